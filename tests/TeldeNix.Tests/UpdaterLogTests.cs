using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

public class UpdaterLogTests
{
    [Fact]
    public void TheUpdateLogIsWrittenWhenTheShortDateUsesSlashes()
    {
        var culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        try
        {
            var minute = DateTime.Now.ToString("HHmm", CultureInfo.CurrentCulture);
            ApplicationUpdater.Helper.EtcHelper.LogWrite("updater line");

            var day = "c:\\OBLADEXLog\\UpdateLog_" + DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.CurrentCulture) + "__";
            var file = File.Exists(day + minute + ".log") ? day + minute + ".log" : day + DateTime.Now.ToString("HHmm", CultureInfo.CurrentCulture) + ".log";
            var lines = File.ReadAllLines(file);
            Assert.EndsWith("] updater line", lines[lines.Length - 1]);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
