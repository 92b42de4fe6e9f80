// Stand-in for the game's time server (TimeManager's Gettime.php): a small HTTP/1.1 server on
// 127.0.0.1 that answers every request with the machine's local time as MM-dd-yyyy/HH:mm:ss.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns
{
    public sealed class TimeServer : IDisposable
    {
        private readonly TcpListener listener;

        public TimeServer()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Url = "http://127.0.0.1:" + port + "/Gettime.php";
            var thread = new Thread(AcceptLoop);
            thread.IsBackground = true;
            thread.Name = "TimeServer";
            thread.Start();
        }

        public string Url { get; }

        // The time the server gives; the machine's local clock unless a test sets another.
        public Func<DateTime> Clock { get; set; } = () => DateTime.Now;

        public void Dispose()
        {
            listener.Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(client));
            }
        }

        private void Answer(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 5000;
                    ReadRequestHead(stream);
                    string body = Clock().ToString("MM-dd-yyyy/HH:mm:ss", CultureInfo.InvariantCulture);
                    byte[] bodyBytes = Encoding.ASCII.GetBytes(body);
                    string head = "HTTP/1.1 200 OK\r\n"
                        + "Content-Type: text/plain\r\n"
                        + "Content-Length: " + bodyBytes.Length + "\r\n"
                        + "Connection: close\r\n"
                        + "\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(bodyBytes, 0, bodyBytes.Length);
                    stream.Flush();
                }
                catch (Exception)
                {
                    // A client that went away or sent nothing gets no answer.
                }
            }
        }

        // Reads up to the blank line that ends the request's headers (or until the client stops).
        private static void ReadRequestHead(NetworkStream stream)
        {
            int matched = 0;
            byte[] end = { 13, 10, 13, 10 };
            while (matched < end.Length)
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    return;
                }
                matched = b == end[matched] ? matched + 1 : (b == end[0] ? 1 : 0);
            }
        }
    }
}
