using System;
using System.Globalization;
using System.IO;

/// <summary>
/// Reads the day's log file that EtcHelper.LogWrite(fileName, …) writes.
/// </summary>
internal static class TodaysLog
{
    public static string[] Lines(string fileName)
    {
        var file = "c:\\OBLADEXLog\\Log_" + fileName + "_" + DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.CurrentCulture) + ".log";
        return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
    }
}
