// Stand-in for CefSharp's Cef class (the Chromium browser, which no registry here serves): only the members TeldeNix calls.
namespace CefSharp
{
    /// <summary>
    /// 브라우저 전역 초기화, 종료와 쿠키 관리자
    /// </summary>
    public static class Cef
    {
        private static readonly CookieManager GlobalCookieManager = new CookieManager();

        /// <summary>
        /// 설정을 받아 브라우저를 초기화한다.
        /// </summary>
        /// <param name="settings">브라우저 설정</param>
        /// <returns>초기화되었는지 여부</returns>
        public static bool Initialize(CefSettings settings)
        {
            return settings != null;
        }

        /// <summary>
        /// 브라우저를 종료한다. 이 대역에는 정리할 브라우저 프로세스가 없다.
        /// </summary>
        public static void Shutdown()
        {
        }

        /// <summary>
        /// 모든 브라우저가 함께 쓰는 쿠키 관리자
        /// </summary>
        /// <returns>쿠키 관리자</returns>
        public static ICookieManager GetGlobalCookieManager()
        {
            return GlobalCookieManager;
        }
    }
}
