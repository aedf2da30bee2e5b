/*
 * Starts a background download of a URL into the TeldeNix folder under the user's local
 * application data, creating the folder first. It logs the start and any failure through
 * EtcHelper. DownloadFile returns as soon as the transfer is queued, and completion is reported
 * only to the handler built by WebClient_DownloadFileCompleted.
 */
using RestSharp;

using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// Down load helper.
    /// </summary>
    class DownLoadHelper
    {
        /// <summary>
        /// Download file.
        /// </summary>
        /// <param name="url">URL.</param>
        /// <param name="fileName">File name.</param>
        public static void DownloadFile(String url, String fileName)
        {
            using (WebClient myWebClient = new WebClient())
            {
                EtcHelper.LogWrite($"{fileName}다운로드 시작");

                // These ServicePointManager settings are process-wide and apply to every later
                // HTTP connection, not just this download.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.DefaultConnectionLimit = 9999;

                String teldeNixFolderPath = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\TeldeNix\\";

                if (!Directory.Exists(teldeNixFolderPath))
                {
                    Directory.CreateDirectory(teldeNixFolderPath);
                }

                myWebClient.DownloadFileCompleted += WebClient_DownloadFileCompleted(fileName);
                myWebClient.DownloadFileAsync(new Uri(url), Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\TeldeNix\\" + fileName);
            }
        }

        /// <summary>
        /// Webs the client download file completed.
        /// </summary>
        /// <returns>The client download file completed.</returns>
        /// <param name="fileName">File name.</param>
        private static System.ComponentModel.AsyncCompletedEventHandler WebClient_DownloadFileCompleted(string fileName)
        {
            // Logs only when e.Error is set; a successful or cancelled download leaves no log
            // entry.
            void action(object sender, AsyncCompletedEventArgs e)
            {
                 if(e.Error != null)
                 {
                    EtcHelper.LogWrite(e.Error.Message);
                 }
            }

            return action;
        }
    }
}
