using System;
using System.IO.Ports;
using System.Text;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// 영수증 출력 Helper
    /// </summary>
    internal class PrintHelper
    {
        /// <summary>
        /// 영수증 한 장을 출력한다. LPT 포트는 PrintTool로, 그 밖의 포트는 시리얼 포트로 보낸다.
        /// 열 수 없는 포트는 Print 로그에 남기고 넘어가서 다른 프린터는 그대로 출력한다.
        /// </summary>
        /// <param name="text">영수증 내용</param>
        /// <param name="port">포트 이름(COM1, LPT1 등)</param>
        /// <param name="baudRate">시리얼 포트 속도</param>
        public static void PrintOut(string text, string port, int baudRate)
        {
            try
            {
                if (port.StartsWith("LPT", StringComparison.OrdinalIgnoreCase))
                {
                    using (var printTool = new PrintTool())
                    {
                        if (printTool.SendToPrint(port, text) == 0)
                        {
                            EtcHelper.LogWrite("Print", port + " 출력 실패");
                        }
                    }
                }
                else
                {
                    using (var serialPort = new SerialPort(port, baudRate))
                    {
                        var bytes = Encoding.Default.GetBytes(text);
                        serialPort.Open();
                        serialPort.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch (Exception e)
            {
                EtcHelper.LogWrite("Print", port + " 출력 실패 " + e.Message);
            }
        }
    }
}
