using System;
using System.Globalization;
using System.Linq;
using TeldeNix.Hepler;
using Xunit;

public class LogTests
{
    [Fact]
    public void EachCallAppendsATimestampedLineToTodaysFile()
    {
        var stamp = "[" + DateTime.Today.ToString("d", CultureInfo.CurrentCulture);
        var mainBefore = TodaysLog.Lines("Main").Length;
        var socketBefore = TodaysLog.Lines("Socket").Length;

        EtcHelper.LogWrite("main one");
        EtcHelper.LogWrite("main two");
        EtcHelper.LogWrite("Socket", "socket one");
        EtcHelper.LogWrite("Socket", "socket two");

        var written = TodaysLog.Lines("Main").Skip(mainBefore).Concat(TodaysLog.Lines("Socket").Skip(socketBefore)).ToArray();
        Assert.Equal(new[] { "main one", "main two", "socket one", "socket two" }, written.Select(l => l.Substring(l.IndexOf("] ") + 2)));
        Assert.All(written, l => Assert.StartsWith(stamp, l));
    }
}
