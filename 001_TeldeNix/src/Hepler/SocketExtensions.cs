using System;
using System.Net.Sockets;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// 소켓 확장
    /// </summary>
    internal static class SocketExtensions
    {
        /// <summary>
        /// 상대방이 아직 연결되어 있는지 확인. 상대가 연결을 닫았으면 읽을 수 있다고 나오지만 읽을 데이터가 없다.
        /// </summary>
        /// <param name="socket">소켓</param>
        /// <returns>연결되어 있으면 true</returns>
        public static bool IsConnected(this Socket socket)
        {
            try
            {
                return socket != null && socket.Connected && !(socket.Poll(1, SelectMode.SelectRead) && socket.Available == 0);
            }
            catch (SocketException)
            {
                return false;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
        }
    }
}
