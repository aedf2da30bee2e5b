/*
 * Checks that EtcHelper.IsValidJson accepts a JSON object or array, even padded with spaces, and
 * rejects anything else.
 */
using TeldeNix.Hepler;
using Xunit;

public class SocketMessageTests
{
    [Theory]
    [InlineData("{\"action\":\"ORDER\"}", true)]
    [InlineData(" [1,2] ", true)]
    [InlineData("123", false)]
    [InlineData("{\"action\":}", false)]
    public void OnlyAnObjectOrArrayIsTaken(string message, bool taken)
    {
        Assert.Equal(taken, EtcHelper.IsValidJson(message));
    }
}
