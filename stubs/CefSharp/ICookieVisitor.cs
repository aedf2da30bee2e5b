// Stand-in for CefSharp's ICookieVisitor (the Chromium browser, which no registry here serves).
namespace CefSharp
{
    /// <summary>
    /// 쿠키 관리자가 쿠키마다 부르는 방문자
    /// </summary>
    public interface ICookieVisitor
    {
        /// <summary>
        /// 쿠키 한 개를 받는다.
        /// </summary>
        /// <param name="cookie">쿠키</param>
        /// <param name="count">몇 번째 쿠키인지(0부터)</param>
        /// <param name="total">쿠키 수</param>
        /// <param name="deleteCookie">true로 두면 이 쿠키를 지운다.</param>
        /// <returns>다음 쿠키도 받을지 여부</returns>
        bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie);
    }
}
