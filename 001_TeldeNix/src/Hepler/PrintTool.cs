using System;
using System.ComponentModel;
using System.Threading;

namespace TeldeNix.Hepler
{
    public class PrintTool : IDisposable
    {
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Signalled by the worker when it finishes, so SendToPrint can block until result is
        /// final.
        /// </summary>
        private readonly ManualResetEvent workDone = new ManualResetEvent(false);
        LTPHelper lptHelper;

        /// <summary>
        /// The printer and buffer pass from SendToPrint to the worker thread through these fields.
        /// </summary>
        string receiveprinter;
        string receivebuffer;

        /// <summary>
        /// Written on the worker thread and read by SendToPrint only after workDone is signalled.
        /// </summary>
        int result;

        /// <summary>
        /// Runs the open and write on a BackgroundWorker but blocks the caller until it finishes,
        /// so the call is synchronous; it returns Write's value, or 0 when the port does not open.
        /// </summary>
        public int SendToPrint(string printer, string buffer)//포트가 문자열을 받아줌
        {
            lptHelper = new LTPHelper();
            // Reset so a failed open reports 0 instead of the previous call's result.
            result = 0;
            workDone.Reset();

            receiveprinter = printer;
            receivebuffer = buffer;

            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync();//쓰레드 보냄

            // The result is read once the worker has finished writing.
            workDone.WaitOne();
            lptHelper.Close();
            return result;
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EtcHelper.LogWrite("lpt close 쓰레드안. close 시작.");
            // Close is called here as well as in SendToPrint.
            lptHelper.Close();
            EtcHelper.LogWrite("lpt close 쓰레드안. close 완료.");

        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)//포트가 열림
        {
            // On a failed open nothing is written and result stays 0.
            try
            {
                if (lptHelper.Open(receiveprinter))
                {
                    EtcHelper.LogWrite("LPT 포트 열기 성공");
                    result = lptHelper.Write(receivebuffer);
                    EtcHelper.LogWrite("LPT 포트 리턴값      " + result);
                }
            }
            finally
            {
                // Set in finally so WaitOne in SendToPrint returns even if Open or Write throws;
                // the exception goes to the completed event, not to the caller.
                workDone.Set();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                 // The worker is null if SendToPrint was never called.
                 backgroundWorker?.Dispose();
                 workDone.Dispose();
            }

        }
    }
}
