// Stand-in for CefSharp's IRequestHandler (the Chromium browser, which no registry here serves): the one call TeldeNix
// handles, before each page request.
namespace CefSharp
{
    /// <summary>
    /// 브라우저의 요청을 받는 처리기
    /// </summary>
    public interface IRequestHandler
    {
        /// <summary>
        /// 브라우저가 주소를 요청하기 전에 불린다.
        /// </summary>
        /// <param name="url">요청 주소</param>
        /// <param name="isRedirect">리다이렉트인지 여부</param>
        /// <returns>true면 요청을 취소한다.</returns>
        bool OnBeforeBrowse(string url, bool isRedirect);
    }
}
