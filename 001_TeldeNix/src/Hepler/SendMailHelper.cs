/*
 * Sends one error-report email with the shop details held in MailContent, the assembly version
 * and, if it exists, today's main log file. Sender, recipient and SMTP server all come from
 * application settings, and any failure is only logged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using TeldeNix.Properties;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// 오류 보고 메일 Helper
    /// </summary>
    internal class SendMailHelper
    {
        /// <summary>
        /// 가게 정보와 버전, 오늘의 로그를 담은 오류 보고 메일을 바로(동기식으로) 보낸다.
        /// 보내지 못하면 로그만 남긴다.
        /// </summary>
        public static void SynchronizationSendMail()
        {
            // Only today's file is looked for, so logs from earlier days are never attached.
            var logFile = "c:\\OBLADEXLog\\Log_Main_" + DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.CurrentCulture) + ".log";

            try
            {
                // The report goes from and to the same configured address. The usings dispose the
                // client and the message, along with the message's attachment streams.
                using (var mail = new MailMessage(Settings.Default.ErrorMailAddress, Settings.Default.ErrorMailAddress))
                using (var client = new SmtpClient(Settings.Default.SmtpHost, Settings.Default.SmtpPort))
                {
                    mail.SubjectEncoding = Encoding.UTF8;
                    mail.BodyEncoding = Encoding.UTF8;
                    mail.Subject = "[cynobex 주문접수] 오류 보고 " + MailContent.StoreName;
                    // A MailContent value that is not yet set is null and concatenates as an empty
                    // string, so a report sent before the shop details arrive still goes out with
                    // blank fields.
                    mail.Body = "가게 아이디 : " + MailContent.StoreID + "\n" +
                        "가게이름 : " + MailContent.StoreName + "\n" +
                        "가게 전화번호 : " + MailContent.StoreTelNumber + "\n" +
                        "로그인 아이디 : " + MailContent.OwnerID + "\n" +
                        "버전 : " + Assembly.GetExecutingAssembly().GetName().Version;

                    if (File.Exists(logFile))
                    {
                        // The log is read fully into memory, so no handle on the file stays open
                        // while the message is sent.
                        mail.Attachments.Add(new Attachment(new MemoryStream(File.ReadAllBytes(logFile)), Path.GetFileName(logFile)));
                    }

                    client.Send(mail);
                }
            }
            catch (Exception e)
            {
                // Missing settings, an unreachable server or an unreadable log all end here. The
                // one-argument LogWrite writes to the Main log.
                EtcHelper.LogWrite("오류 보고 메일 발송 실패 " + e.Message);
            }
        }
    }
}
