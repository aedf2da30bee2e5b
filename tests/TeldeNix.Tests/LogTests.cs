/*
 * Checks that EtcHelper.LogWrite appends lines beginning with a bracketed short-date stamp to the
 * day's Main or named log. Also checks that the updater's LogWrite still writes when the culture's
 * short date contains slashes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using TeldeNix.Hepler;
using Xunit;

public class LogTests
{
    [Fact]
    public void EachCallAppendsATimestampedLineToTodaysFile()
    {
        var stamp = "[" + DateTime.Today.ToString("d", CultureInfo.CurrentCulture);
        // Counting existing lines first skips entries left in the same day's files by earlier
        // runs.
        var mainBefore = TodaysLog.Lines("Main").Length;
        var socketBefore = TodaysLog.Lines("Socket").Length;

        EtcHelper.LogWrite("main one");
        EtcHelper.LogWrite("main two");
        EtcHelper.LogWrite("Socket", "socket one");
        EtcHelper.LogWrite("Socket", "socket two");

        var written = TodaysLog.Lines("Main").Skip(mainBefore).Concat(TodaysLog.Lines("Socket").Skip(socketBefore)).ToArray();
        // A line's message is the text after the first "] ", which closes the stamp.
        Assert.Equal(new[] { "main one", "main two", "socket one", "socket two" }, written.Select(l => l.Substring(l.IndexOf("] ") + 2)));
        Assert.All(written, l => Assert.StartsWith(stamp, l));
    }

    [Fact]
    public void TheUpdateLogIsWrittenWhenTheShortDateUsesSlashes()
    {
        var culture = Thread.CurrentThread.CurrentCulture;
        // en-US short dates contain slashes, which Windows file names cannot hold. The finally
        // block restores the culture for later tests.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        try
        {
            var minute = DateTime.Now.ToString("HHmm", CultureInfo.CurrentCulture);
            ApplicationUpdater.Helper.EtcHelper.LogWrite("updater line");

            var day = "c:\\OBLADEXLog\\UpdateLog_" + DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.CurrentCulture) + "__";
            // The file name carries the minute. If the clock crossed a minute after minute was
            // taken, the current minute's file is read instead.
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
