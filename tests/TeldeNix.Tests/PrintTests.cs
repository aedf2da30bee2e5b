/*
 * Checks that PrintHelper.PrintOut logs one line naming a serial port it cannot open, without
 * throwing.
 */
using System.Linq;
using TeldeNix.Hepler;
using Xunit;

public class PrintTests
{
    [Fact]
    public void APortThatCannotBeOpenedIsLoggedAndPassedOver()
    {
        var before = TodaysLog.Lines("Print").Length;

        PrintHelper.PrintOut("receipt\n", "COM99", 9600);

        Assert.Contains("COM99", Assert.Single(TodaysLog.Lines("Print").Skip(before)));
    }
}
