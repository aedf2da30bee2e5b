/*
 * Checks that SendMailHelper.SynchronizationSendMail builds an error report from static shared
 * state (Settings.Default for the SMTP host and port, MailContent for the store fields) and never
 * throws. The first test runs an in-process SmtpListener and waits for the mail it captures. It
 * then decodes the base64 parts and looks for the store fields and a line logged just before the
 * send. The second test points the port at a closed socket and expects exactly one new line in
 * today's Main log.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using TeldeNix.Hepler;
using TeldeNix.Properties;
using Xunit;

public class MailTests
{
    [Fact]
    public async Task ErrorReportIsMailedWithStoreFieldsAndTodaysLog()
    {
        // The listener is accepting before the send starts, so the connection is not refused.
        var smtp = new SmtpListener();
        Settings.Default["SmtpHost"] = "127.0.0.1";
        Settings.Default["SmtpPort"] = smtp.Port;
        MailContent.StoreID = "store-7";
        MailContent.StoreName = "Pizza";
        MailContent.StoreTelNumber = "02-123-4567";
        MailContent.OwnerID = "owner-9";
        // This line must come back in the decoded mail, which shows that today's log goes out with
        // the report.
        EtcHelper.LogWrite("before the report");

        SendMailHelper.SynchronizationSendMail();

        // WhenAny returns whichever task ends first, so a mail that never arrives fails the test
        // after ten seconds instead of hanging it.
        Assert.Same(smtp.Mail, await Task.WhenAny(smtp.Mail, Task.Delay(10000)));
        var mail = await smtp.Mail;
        Assert.Contains("Log_Main_" + DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.CurrentCulture) + ".log", mail);
        // Each run of lines made only of base64 characters has its whitespace removed and is
        // decoded as UTF-8, so encoded body and attachment text can be searched.
        var decoded = string.Concat(Regex.Matches(mail, @"(?m)(^[A-Za-z0-9+/=]+\r?\n)+").Cast<Match>()
            .Select(m => Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Replace(m.Value, @"\s", "")))));
        Assert.All(new[] { "store-7", "Pizza", "02-123-4567", "owner-9", "before the report" }, s => Assert.Contains(s, decoded));
    }

    [Fact]
    public void FailedSendIsLoggedNotThrown()
    {
        // Binding port 0 and then stopping leaves a port that was just free and now has no
        // listener, so the connect is refused.
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        Settings.Default["SmtpHost"] = "127.0.0.1";
        Settings.Default["SmtpPort"] = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        // The log file grows over the day, so only lines added after this count are checked.
        var before = TodaysLog.Lines("Main").Length;

        SendMailHelper.SynchronizationSendMail();

        Assert.Contains("오류 보고 메일 발송 실패", Assert.Single(TodaysLog.Lines("Main").Skip(before)));
    }
}
