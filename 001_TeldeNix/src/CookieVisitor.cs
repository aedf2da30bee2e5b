using CefSharp;

namespace TeldeNix
{
    /// <summary>
    /// 브라우저의 쿠키를 MainWindow.CookieMap에 이름별로 담는다. 닫을 때 저장되어 다음 실행시 복원된다.
    /// </summary>
    internal class CookieVisitor : ICookieVisitor
    {
        public bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie)
        {
            MainWindow.CookieMap[cookie.Name] = cookie;
            return true;
        }
    }
}
