/*
 * Writes the captions of the local machine's Plug and Play devices that report no configuration
 * error to a per-day log file. It asks ProcessConnection for connection options and a CIMV2 scope
 * on the current machine, and runs a WMI query through a searcher. It then rebuilds the day's file
 * with a heading line and appends one caption per device.
 */
using System;
using System.Globalization;
using System.IO;
using System.Management;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// Device search helper.
    /// </summary>
    public static class DeviceSearchHelper
    {
        /// <summary>
        /// Gets the deivce info.
        /// </summary>
        public static void GetDeivceInfo()
        {
            ConnectionOptions connectionOptions = ProcessConnection.ProcessConnectionOptions();
            ManagementScope managementScope = ProcessConnection.ConnectionScope(Environment.MachineName, connectionOptions, @"\root\CIMV2");
            // ConfigManagerErrorCode = 0 limits results to devices that report no Device Manager
            // error code.
            ObjectQuery objectQuery = new ObjectQuery("SELECT * FROM Win32_PnPEntity WHERE ConfigManagerErrorCode = 0");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(managementScope, objectQuery);

            EtcHelper.LogWrite("GetDeviceInfo 진행중");

            using (searcher)
            {
                string device_caption = null;

                string sPath = @"c:\OBLADEXLog";

                if(!new DirectoryInfo(sPath).Exists)
                {
                    Directory.CreateDirectory(sPath);
                }

                // The file name carries today's date as yyyy-MM-dd, so each day gets its own file
                // and repeated runs on one day reuse the same name.
                string filePath = sPath + @"\Log_DeviceInfo_" + DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.CurrentCulture) + ".log";

                FileInfo file = new FileInfo(filePath);
                if(!file.Exists)
                {
                    using (StreamWriter outputFile = new StreamWriter(filePath))
                    {
                        outputFile.WriteLine("장치관리자 항목");
                    }
                }
                else
                {
                    // 기존 파일 삭제
                    file.Delete();

                    using (StreamWriter outputFile = new StreamWriter(filePath))
                    {
                        outputFile.Flush();
                        outputFile.WriteLine("장치관리자 항목");
                    }
                }

                // Get() runs the query here and again in the foreach; when nothing matches, only
                // the heading line stays in the file.
                if(searcher.Get().Count > 0)
                {
                    using (StreamWriter outputFile = File.AppendText(filePath))
                    {
                        foreach (ManagementObject member in searcher.Get())
                        {
                            if (member != null)
                            {
                                object captionObj = member["Caption"];

                                // Devices without a Caption are skipped rather than written as
                                // blank lines.
                                if (captionObj != null)
                                {
                                    device_caption = captionObj.ToString();
                                    outputFile.WriteLine(device_caption);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
