using CefSharp;

namespace TeldeNix
{
    /// <summary>
    /// 브라우저의 요청 수를 센다. 화면 로딩이 끝났는지 검증하기 위함.
    /// </summary>
    internal class RequestHandlerCustom : IRequestHandler
    {
        /// <summary>
        /// 브라우저가 요청한 수
        /// </summary>
        public int NrOfCalls { get; private set; }

        public bool OnBeforeBrowse(string url, bool isRedirect)
        {
            this.NrOfCalls++;
            return false;
        }
    }
}
