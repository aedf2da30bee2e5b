using System.Management;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// WMI 연결 Helper
    /// </summary>
    internal static class ProcessConnection
    {
        /// <summary>
        /// 현재 사용자 권한으로 연결하는 옵션
        /// </summary>
        /// <returns>연결 옵션</returns>
        public static ConnectionOptions ProcessConnectionOptions()
        {
            return new ConnectionOptions
            {
                Impersonation = ImpersonationLevel.Impersonate,
                Authentication = AuthenticationLevel.Default,
                EnablePrivileges = true,
            };
        }

        /// <summary>
        /// 컴퓨터의 WMI 네임스페이스에 연결한다.
        /// </summary>
        /// <param name="machineName">컴퓨터 이름</param>
        /// <param name="options">연결 옵션</param>
        /// <param name="path">네임스페이스 경로(\root\CIMV2 등)</param>
        /// <returns>연결된 범위</returns>
        public static ManagementScope ConnectionScope(string machineName, ConnectionOptions options, string path)
        {
            var scope = new ManagementScope(@"\\" + machineName + path, options);
            scope.Connect();
            return scope;
        }
    }
}
