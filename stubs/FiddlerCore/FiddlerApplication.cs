// Stand-in for FiddlerCore, which no registry here serves: a small HTTP proxy written from the
// calls this program makes. It listens on 127.0.0.1, forwards each plain HTTP request to its
// origin, writes the reply back to the client unchanged and then hands the finished Session to
// the AfterSessionComplete handlers. CONNECT (HTTPS) is tunnelled through unread: this stand-in
// decrypts nothing and makes no certificates.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Fiddler
{
    public delegate void SessionStateHandler(Session oSession);

    public static class FiddlerApplication
    {
        private static TcpListener listener;

        public static event SessionStateHandler AfterSessionComplete;

        /// <summary>
        /// Starts listening on 127.0.0.1 at the given port; each client is served on its own thread.
        /// </summary>
        public static void Startup(int port)
        {
            TcpListener started = new TcpListener(IPAddress.Loopback, port);
            started.Start();
            listener = started;
            new Thread(() => Accept(started)) { IsBackground = true }.Start();
        }

        public static void Shutdown()
        {
            TcpListener stopping = listener;
            listener = null;
            if (stopping != null)
            {
                stopping.Stop();
            }
        }

        private static void Accept(TcpListener from)
        {
            try
            {
                while (true)
                {
                    TcpClient client = from.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream clientStream = client.GetStream();
                    byte[] head = ReadHead(clientStream);
                    if (head == null)
                    {
                        return;
                    }
                    string[] lines = Encoding.ASCII.GetString(head).Split(new[] { "\r\n" }, StringSplitOptions.None);
                    string[] requestLine = lines[0].Split(' ');
                    HTTPHeaders headers = HTTPHeaders.Parse(lines);
                    if (requestLine[0] == "CONNECT")
                    {
                        Tunnel(clientStream, requestLine[1]);
                        return;
                    }
                    Session session = new Session();
                    session.RequestMethod = requestLine[0];
                    session.fullUrl = requestLine[1];
                    session.RequestHeaders = headers;
                    session.requestBodyBytes = ReadExactly(clientStream, Convert.ToInt32(headers["Content-Length"] ?? "0"));
                    Forward(session, clientStream);
                    SessionStateHandler handlers = AfterSessionComplete;
                    if (handlers != null)
                    {
                        handlers(session);
                    }
                }
                catch (Exception)
                {
                    // A broken connection ends this session only.
                }
            }
        }

        /// <summary>
        /// Sends the request to its origin with the connection closing after the reply, copies the
        /// reply to the client as it arrives, and keeps a copy to fill the session's response.
        /// </summary>
        private static void Forward(Session session, Stream clientStream)
        {
            Uri uri = new Uri(session.fullUrl);
            StringBuilder request = new StringBuilder();
            request.Append(session.RequestMethod).Append(' ').Append(uri.PathAndQuery).Append(" HTTP/1.1\r\n");
            foreach (HTTPHeaderItem item in session.RequestHeaders)
            {
                string name = item.Name.ToLowerInvariant();
                if (name != "connection" && name != "proxy-connection" && name != "keep-alive")
                {
                    request.Append(item.Name).Append(": ").Append(item.Value).Append("\r\n");
                }
            }
            request.Append("Connection: close\r\n\r\n");

            MemoryStream reply = new MemoryStream();
            using (TcpClient origin = new TcpClient(uri.Host, uri.Port))
            {
                NetworkStream originStream = origin.GetStream();
                byte[] requestHead = Encoding.ASCII.GetBytes(request.ToString());
                originStream.Write(requestHead, 0, requestHead.Length);
                originStream.Write(session.requestBodyBytes, 0, session.requestBodyBytes.Length);
                byte[] buffer = new byte[65536];
                int read;
                while ((read = originStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    clientStream.Write(buffer, 0, read);
                    reply.Write(buffer, 0, read);
                }
            }

            byte[] all = reply.ToArray();
            int end = IndexOfHeadEnd(all, 0, all.Length);
            string[] lines = Encoding.ASCII.GetString(all, 0, end < 0 ? all.Length : end).Split(new[] { "\r\n" }, StringSplitOptions.None);
            session.responseCode = Convert.ToInt32(lines[0].Split(' ')[1]);
            session.ResponseHeaders = HTTPHeaders.Parse(lines);
            byte[] body = new byte[end < 0 ? 0 : all.Length - end - 4];
            Array.Copy(all, all.Length - body.Length, body, 0, body.Length);
            string transfer = session.ResponseHeaders["Transfer-Encoding"];
            session.responseBodyBytes = transfer != null && transfer.ToLowerInvariant().Contains("chunked") ? Dechunk(body) : body;
        }

        private static void Tunnel(NetworkStream clientStream, string target)
        {
            int colon = target.LastIndexOf(':');
            using (TcpClient origin = new TcpClient(target.Substring(0, colon), Convert.ToInt32(target.Substring(colon + 1))))
            {
                NetworkStream originStream = origin.GetStream();
                byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection Established\r\n\r\n");
                clientStream.Write(established, 0, established.Length);
                Thread upstream = new Thread(() => Pump(clientStream, originStream, origin.Client)) { IsBackground = true };
                upstream.Start();
                Pump(originStream, clientStream, null);
                upstream.Join(1000);
            }
        }

        private static void Pump(Stream from, Stream to, Socket closeWhenDone)
        {
            try
            {
                byte[] buffer = new byte[65536];
                int read;
                while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
                {
                    to.Write(buffer, 0, read);
                }
                if (closeWhenDone != null)
                {
                    closeWhenDone.Shutdown(SocketShutdown.Send);
                }
            }
            catch (Exception)
            {
                // One side closed.
            }
        }

        /// <summary>
        /// Reads up to and including the blank line that ends the request head; null when the
        /// client closed first.
        /// </summary>
        private static byte[] ReadHead(Stream stream)
        {
            MemoryStream head = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                head.WriteByte((byte)b);
                // Only the byte just read can complete the blank line, so only the last four are looked at.
                if (IndexOfHeadEnd(head.GetBuffer(), Math.Max(0, (int)head.Length - 4), (int)head.Length) >= 0)
                {
                    return head.ToArray();
                }
            }
            return null;
        }

        private static int IndexOfHeadEnd(byte[] data, int start, int length)
        {
            for (int i = start; i + 3 < length; i++)
            {
                if (data[i] == '\r' && data[i + 1] == '\n' && data[i + 2] == '\r' && data[i + 3] == '\n')
                {
                    return i;
                }
            }
            return -1;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] data = new byte[count];
            int done = 0;
            while (done < count)
            {
                int read = stream.Read(data, done, count - done);
                if (read <= 0)
                {
                    throw new EndOfStreamException();
                }
                done += read;
            }
            return data;
        }

        private static byte[] Dechunk(byte[] body)
        {
            MemoryStream plain = new MemoryStream();
            int position = 0;
            while (position < body.Length)
            {
                int lineEnd = Array.IndexOf(body, (byte)'\n', position);
                string size = Encoding.ASCII.GetString(body, position, lineEnd - position).Trim().Split(';')[0];
                int length = Convert.ToInt32(size, 16);
                if (length == 0)
                {
                    break;
                }
                plain.Write(body, lineEnd + 1, length);
                position = lineEnd + 1 + length + 2;
            }
            return plain.ToArray();
        }
    }
}
