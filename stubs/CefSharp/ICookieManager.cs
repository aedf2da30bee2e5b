// Stand-in for CefSharp's ICookieManager (the Chromium browser, which no registry here serves): only the members TeldeNix calls.
using System.Threading.Tasks;

namespace CefSharp
{
    /// <summary>
    /// 브라우저 쿠키 저장소
    /// </summary>
    public interface ICookieManager
    {
        /// <summary>
        /// 주소에 쿠키를 저장한다.
        /// </summary>
        Task<bool> SetCookieAsync(string url, Cookie cookie);

        /// <summary>
        /// 저장된 쿠키마다 visitor를 부른다.
        /// </summary>
        bool VisitAllCookies(ICookieVisitor visitor);

        /// <summary>
        /// 주소와 이름이 맞는 쿠키를 지운다. 빈 값은 모두와 맞는다.
        /// </summary>
        Task<int> DeleteCookiesAsync(string url, string name);
    }
}
