using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// Win32 API
    /// </summary>
    internal static class NativeMethods
    {
        internal const uint GenericWrite = 0x40000000;
        internal const uint OpenExisting = 3;

        /// <summary>
        /// 맨 앞에 있는 창
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// 창을 만든 프로세스 아이디
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// 파일이나 장치(LPT 포트 등)를 연다.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern SafeFileHandle CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);
    }
}
