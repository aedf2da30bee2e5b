using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// 프로그램 업데이트 Helper
    /// </summary>
    internal class UpdateHelper
    {
        /// <summary>
        /// 업데이트 파일 주소와 현재 버전을 UpdateArg.txt에 적고 ApplicationUpdater를 실행한 후 프로그램을 종료한다.
        /// </summary>
        /// <param name="url">업데이트 파일(exe 또는 zip) 주소</param>
        public static void UpdateApp(string url)
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\TeldeNix\\";
            Directory.CreateDirectory(path);
            File.WriteAllLines(path + "UpdateArg.txt", new[] { url, Assembly.GetExecutingAssembly().GetName().Version.ToString() });

            EtcHelper.LogWrite("업데이트 시작 " + url);
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + "ApplicationUpdater.exe");
            Application.Current.Shutdown();
        }
    }
}
