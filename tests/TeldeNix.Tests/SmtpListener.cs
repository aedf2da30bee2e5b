/*
 * The constructor binds a port that the OS picks and starts TakeOneMail at once on the thread
 * pool, so a client can connect before anyone awaits Mail. TakeOneMail serves one connection and
 * answers every command with 250, except DATA (354) and QUIT (221). It keeps the lines up to the
 * lone dot and stops the listener after QUIT.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

/// <summary>
/// An SMTP server on loopback that takes one mail and hands back its DATA.
/// </summary>
internal sealed class SmtpListener
{
    private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

    public SmtpListener()
    {
        this.listener.Start();
        this.Port = ((IPEndPoint)this.listener.LocalEndpoint).Port;
        // Mail completes only when the one conversation has finished.
        this.Mail = Task.Run(this.TakeOneMail);
    }

    public int Port { get; }

    public Task<string> Mail { get; }

    private async Task<string> TakeOneMail()
    {
        // Only the first connection is accepted, and a later client is never served.
        using (var client = await this.listener.AcceptTcpClientAsync())
        using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
        using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
        {
            var data = new StringBuilder();
            writer.WriteLine("220 localhost");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.StartsWith("DATA"))
                {
                    writer.WriteLine("354 go on");
                    // Message lines are stored as sent, headers included, up to the terminating
                    // lone dot.
                    while ((line = reader.ReadLine()) != ".")
                    {
                        data.AppendLine(line);
                    }
                }

                // After DATA the line is the lone dot, so the message itself gets the 250 reply.
                writer.WriteLine(line.StartsWith("QUIT") ? "221 bye" : "250 ok");
                if (line.StartsWith("QUIT"))
                {
                    break;
                }
            }

            this.listener.Stop();
            return data.ToString();
        }
    }
}
