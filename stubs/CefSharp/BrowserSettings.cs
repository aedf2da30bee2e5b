// Stand-in for CefSharp's BrowserSettings (the Chromium browser, which no registry here serves): only the member TeldeNix sets.
namespace CefSharp
{
    /// <summary>
    /// 브라우저 한 개의 설정
    /// </summary>
    public class BrowserSettings
    {
        /// <summary>
        /// 애플리케이션 캐시 사용 상태
        /// </summary>
        public CefState ApplicationCache { get; set; }
    }
}
