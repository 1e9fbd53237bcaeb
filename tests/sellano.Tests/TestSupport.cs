using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using sellano;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sellano.Tests
{
    /// <summary>
    /// Each test runs in a fresh working folder, where the program keeps config.xml, tasks.xml and
    /// None.dat, with Global at its defaults.
    /// </summary>
    public abstract class WorkingFolderTest : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder.
        /// </summary>
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "sellano-test-" + Guid.NewGuid().ToString("N"));
        private readonly string previous = Environment.CurrentDirectory;

        protected WorkingFolderTest()
        {
            Directory.CreateDirectory(folder);
            // The program keeps its files under relative paths, so changing the current folder
            // keeps each test's files apart. Global is static, so it is reset here for every test.
            Environment.CurrentDirectory = folder;
            Global.SAVE_DIR = Path.Combine(folder, "SAVE_DIR");
            Global.SNIFFE_CONTENT_M3U8 = true;
            Global.EXCEPT_LESS_2M_VIDEO = true;
            Global.FILTER_MP2T = false;
            Global.BASE64_KEY = false;
            Global.HasUrlM3u8 = false;
            Global.HasUrlMp4 = false;
            Global.AUTORATEANDTIME = true;
            Global.AUTODOWNLOAD = false;
            Global.TASKCOUNT = 3;
            Global.THREADCOUNT = 6;
            Global.KV_LIST.Clear();
            Global.KEY_VALUES.Clear();
        }

        public void Dispose()
        {
            // Only the folder is restored. The files stay on disk.
            Environment.CurrentDirectory = previous;
        }

        /// <summary>
        /// Calls a member that the program keeps private.
        /// </summary>
        protected static object Call(object target, string method, params object[] args)
        {
            // Passing a Type calls a static member with no instance.
            Type type = target as Type ?? target.GetType();
            // The lookup is by name only, so an overloaded name throws AmbiguousMatchException.
            return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Invoke(target is Type ? null : target, args);
        }

        protected static void WaitFor(Func<bool> condition)
        {
            // The condition is polled every 50 ms for up to 20 seconds. One that is already true
            // returns at once.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }
    }

    /// <summary>
    /// A local HTTP server on 127.0.0.1: each path answers with its content type and body (the
    /// bytes asked for when the request names a Range), an unknown path with 404. Replies can be
    /// held back until Release.
    /// </summary>
    public sealed class TestServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, and Root reads back the one chosen.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Dictionary<string, Tuple<string, byte[]>> replies = new Dictionary<string, Tuple<string, byte[]>>();
        /// <summary>
        /// The event starts set, so replies flow until Hold.
        /// </summary>
        private readonly ManualResetEventSlim released = new ManualResetEventSlim(true);
        public readonly string Root;

        public TestServer()
        {
            listener.Start();
            Root = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Add(string path, string contentType, byte[] body)
        {
            lock (replies)
            {
                replies[path] = Tuple.Create(contentType, body);
            }
            return Root + path;
        }

        public void Hold()
        {
            released.Reset();
        }

        public void Release()
        {
            released.Set();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    // Each connection is answered on its own pool thread, so a held reply blocks
                    // no other request.
                    ThreadPool.QueueUserWorkItem(state => Answer(client));
                }
            }
            catch (Exception)
            {
                // Stopped.
            }
        }

        private void Answer(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    string head = "";
                    // Only the request head is read, one byte at a time, up to the blank line.
                    while (!head.EndsWith("\r\n\r\n"))
                    {
                        head += (char)stream.ReadByte();
                    }
                    string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    string range = lines.FirstOrDefault(line => line.StartsWith("Range:", StringComparison.OrdinalIgnoreCase));
                    Tuple<string, byte[]> reply;
                    lock (replies)
                    {
                        // The query string is dropped, so "/a.ts?x=1" finds "/a.ts".
                        replies.TryGetValue(lines[0].Split(' ')[1].Split('?')[0], out reply);
                    }
                    string status = "404 Not Found";
                    string contentType = "text/plain";
                    byte[] body = new byte[0];
                    if (reply != null)
                    {
                        // Only known paths wait here. A 404 is sent even while replies are held.
                        released.Wait();
                        status = "200 OK";
                        contentType = reply.Item1;
                        body = reply.Item2;
                        if (range != null)
                        {
                            // "bytes=50-149" gives first = 50 and a length of 149 - 50 + 1 = 100.
                            // Both ends must be given.
                            string[] bounds = range.Substring(range.IndexOf('=') + 1).Split('-');
                            int first = int.Parse(bounds[0]);
                            body = reply.Item2.Skip(first).Take(int.Parse(bounds[1]) - first + 1).ToArray();
                            status = "206 Partial Content";
                        }
                    }
                    // Connection: close means one request per connection.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + contentType + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(answer, 0, answer.Length);
                    stream.Write(body, 0, body.Length);
                }
                catch (Exception)
                {
                    // The client went away.
                }
            }
        }

        public void Dispose()
        {
            // Setting the event first lets held replies finish. Stop makes AcceptTcpClient throw,
            // which ends Serve.
            released.Set();
            listener.Stop();
        }
    }
}
