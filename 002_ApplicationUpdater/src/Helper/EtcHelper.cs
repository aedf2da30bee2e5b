/*
 * Writes timestamped log lines to files under c:\OBLADEXLog. The folder is created on demand, and
 * each line is prefixed with the current date and time. Each caller's line goes to a file named by
 * the current date and minute, so entries from different minutes land in separate files.
 */
namespace ApplicationUpdater.Helper
{
    using System;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// 기타 등등 프로그램 수행에 필요한 자질구래한 것들을 모아놓은 Helper
    /// </summary>
    internal class EtcHelper
    {
        /// <summary>
        /// 로그 작성
        /// </summary>
        /// <param name="str">
        /// 로그에 작성하고져 하는 문자열
        /// </param>
        public static void LogWrite(string str)
        {
            string path = @"c:\OBLADEXLog";
            // The name carries the hour and minute, so calls in the same minute share a file; e.g.
            // 14:05 on a given day gives UpdateLog_<date>__1405.log.
            string filename = path + "\\UpdateLog_" + DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.CurrentCulture) + "__" + DateTime.Now.ToString("HHmm", CultureInfo.CurrentCulture) + ".log";
            DirectoryInfo di = new DirectoryInfo(path);
            FileInfo fi = new FileInfo(filename);
            string temp;
            try
            {
                if (!di.Exists)
                {
                    Directory.CreateDirectory(path);
                }

                // A new file is created with a StreamWriter, while an existing one is opened for
                // appending so earlier lines from the same minute are kept.
                if (!fi.Exists)
                {
                    using (StreamWriter sw = new StreamWriter(filename))
                    {
                        temp = string.Format(CultureInfo.CurrentCulture, "[{0}] {1}", DateTime.Now, str);
                        sw.WriteLine(temp);
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(filename))
                    {
                        temp = string.Format(CultureInfo.CurrentCulture, "[{0}] {1}", DateTime.Now, str);
                        sw.WriteLine(temp);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
