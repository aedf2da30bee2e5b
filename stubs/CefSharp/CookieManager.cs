// Stand-in for the cookie store behind CefSharp's Cef.GetGlobalCookieManager (the Chromium browser, which no registry here
// serves): keeps in memory the cookies set, each under its URL.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CefSharp
{
    /// <summary>
    /// 메모리에 쿠키를 두는 쿠키 관리자
    /// </summary>
    internal class CookieManager : ICookieManager
    {
        private readonly List<KeyValuePair<string, Cookie>> cookies = new List<KeyValuePair<string, Cookie>>();

        public Task<bool> SetCookieAsync(string url, Cookie cookie)
        {
            this.cookies.RemoveAll(x => x.Key == url && x.Value.Name == cookie.Name);
            this.cookies.Add(new KeyValuePair<string, Cookie>(url, cookie));
            return Task.FromResult(true);
        }

        public bool VisitAllCookies(ICookieVisitor visitor)
        {
            var all = this.cookies.ToArray();
            for (int i = 0; i < all.Length; i++)
            {
                bool deleteCookie = false;
                bool goOn = visitor.Visit(all[i].Value, i, all.Length, ref deleteCookie);
                if (deleteCookie)
                {
                    this.cookies.Remove(all[i]);
                }

                if (!goOn)
                {
                    break;
                }
            }

            return true;
        }

        public Task<int> DeleteCookiesAsync(string url, string name)
        {
            return Task.FromResult(this.cookies.RemoveAll(x =>
                (string.IsNullOrEmpty(url) || x.Key == url) && (string.IsNullOrEmpty(name) || x.Value.Name == name)));
        }
    }
}
