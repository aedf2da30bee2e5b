/*
 * Checks that DownLoadHelper.DownloadFile saves a URL's body into the TeldeNix folder under local
 * application data. A one-request HttpListener serves the body on a free loopback port.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using TeldeNix.Hepler;
using Xunit;

public class DownloadTests
{
    [Fact]
    public async Task TheFileLandsInTheTeldeNixFolderOfLocalAppData()
    {
        // Port 0 lets the system pick a free port, which is read and then released for
        // HttpListener.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        var prefix = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
        free.Stop();
        var body = new byte[3000];
        new Random(7).NextBytes(body);
        var target = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\TeldeNix\\" + "download-test.bin";
        File.Delete(target);

        using (var http = new HttpListener())
        {
            http.Prefixes.Add(prefix);
            http.Start();
            var served = Task.Run(() =>
            {
                var context = http.GetContext();
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });

            DownLoadHelper.DownloadFile(prefix + "update.zip", "download-test.bin");

            // If the server does not answer within ten seconds, WhenAny returns the delay task and
            // Assert.Same fails.
            Assert.Same(served, await Task.WhenAny(served, Task.Delay(10000)));
            // The file may be written after DownloadFile returns, so this polls up to 100 times at
            // 100 ms until it holds all 3000 bytes.
            for (int i = 0; i < 100 && !(File.Exists(target) && new FileInfo(target).Length == body.Length); i++)
            {
                await Task.Delay(100);
            }

            Assert.Equal(body, File.ReadAllBytes(target));
        }
    }
}
