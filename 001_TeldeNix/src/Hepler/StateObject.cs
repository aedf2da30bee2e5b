using System.Net.Sockets;
using System.Text;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// 소켓 비동기 수신 상태
    /// </summary>
    internal class StateObject
    {
        public Socket workSocket;

        public byte[] buffer = new byte[256];

        public StringBuilder sb = new StringBuilder();
    }
}
