// Stand-in for CefSharp's LoadingStateChangedEventArgs (the Chromium browser, which no registry here serves).
using System;

namespace CefSharp
{
    /// <summary>
    /// 페이지 로딩 상태가 바뀐 이벤트
    /// </summary>
    public class LoadingStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 아직 로딩 중인지 여부
        /// </summary>
        public bool IsLoading { get; set; }
    }
}
