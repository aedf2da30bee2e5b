// Stand-in for CefSharp's CefSettings (the Chromium browser, which no registry here serves): only the members TeldeNix sets.
using System.Collections.Generic;

namespace CefSharp
{
    /// <summary>
    /// 브라우저 초기화 설정
    /// </summary>
    public class CefSettings
    {
        /// <summary>
        /// 원격 디버깅 포트
        /// </summary>
        public int RemoteDebuggingPort { get; set; }

        /// <summary>
        /// 캐시 폴더
        /// </summary>
        public string CachePath { get; set; }

        /// <summary>
        /// Chromium 명령줄 인자
        /// </summary>
        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
    }
}
