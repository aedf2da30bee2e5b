// Stand-in for CefSharp's CefState (the Chromium browser, which no registry here serves).
namespace CefSharp
{
    /// <summary>
    /// 브라우저 기능의 사용 상태
    /// </summary>
    public enum CefState
    {
        Default,
        Enabled,
        Disabled,
    }
}
