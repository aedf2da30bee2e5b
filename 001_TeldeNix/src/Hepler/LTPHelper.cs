using System;
using System.IO;
using System.Text;
using System.Threading;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// LPT 포트 출력 Helper
    /// </summary>
    internal class LTPHelper
    {
        private FileStream stream;

        /// <summary>
        /// LPT 포트를 연다. FileStream은 장치 이름을 받지 않으므로 CreateFile로 연다.
        /// </summary>
        /// <param name="port">포트 이름(LPT1 등)</param>
        /// <returns>열었으면 true</returns>
        public bool Open(string port)
        {
            var handle = NativeMethods.CreateFile(port, NativeMethods.GenericWrite, 0, IntPtr.Zero, NativeMethods.OpenExisting, 0, IntPtr.Zero);
            if (handle.IsInvalid)
            {
                handle.Dispose();
                return false;
            }

            this.stream = new FileStream(handle, FileAccess.Write);
            return true;
        }

        /// <summary>
        /// 문자열을 Encoding.Default 바이트로 보낸다.
        /// </summary>
        /// <param name="text">보낼 문자열</param>
        /// <returns>보낸 바이트 수</returns>
        public int Write(string text)
        {
            var bytes = Encoding.Default.GetBytes(text);
            this.stream.Write(bytes, 0, bytes.Length);
            this.stream.Flush();
            return bytes.Length;
        }

        /// <summary>
        /// 포트를 닫는다. 두 번 불러도 된다.
        /// </summary>
        public void Close()
        {
            Interlocked.Exchange(ref this.stream, null)?.Dispose();
        }
    }
}
