// Stand-in for CefSharp's Cookie (the Chromium browser, which no registry here serves): the fields TeldeNix copies and saves.
using System;

namespace CefSharp
{
    /// <summary>
    /// 브라우저 쿠키
    /// </summary>
    public class Cookie
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string Domain { get; set; }

        public string Path { get; set; }

        public bool Secure { get; set; }

        public bool HttpOnly { get; set; }

        /// <summary>
        /// 만료 시각. 세션 쿠키는 null
        /// </summary>
        public DateTime? Expires { get; set; }

        public DateTime LastAccess { get; set; }
    }
}
