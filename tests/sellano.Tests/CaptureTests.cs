using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CaptureLib;
using Microsoft.Win32;
using ProxyLib;
using sellano.entity;
using Xunit;

namespace sellano.Tests
{
    public class CaptureTests : WorkingFolderTest
    {
        private static readonly List<Entity> caught = new List<Entity>();
        private static readonly TestServer server = new TestServer();

        static CaptureTests()
        {
            new TrafficSniffer(entity => { lock (caught) { caught.Add(entity); } }, (name, loggedIn) => { }).Start();
        }

        /// <summary>
        /// Fetches the URL through the capture proxy, as a browser pointed at it would, and returns
        /// the body the client received and the task made of it, or null when none was made.
        /// </summary>
        private static Entity Sniff(string url, out byte[] received)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", TrafficSniffer.PORT))
            using (MemoryStream reply = new MemoryStream())
            {
                byte[] request = Encoding.ASCII.GetBytes("GET " + url + " HTTP/1.1\r\nHost: " + new Uri(url).Authority + "\r\n\r\n");
                client.GetStream().Write(request, 0, request.Length);
                client.GetStream().CopyTo(reply);
                string text = Encoding.ASCII.GetString(reply.ToArray());
                received = reply.ToArray().Skip(text.IndexOf("\r\n\r\n") + 4).ToArray();
            }
            Thread.Sleep(300);
            lock (caught)
            {
                return caught.LastOrDefault(entity => entity.URL == url);
            }
        }

        private static Entity Sniff(string path, string contentType, byte[] body)
        {
            byte[] received;
            return Sniff(server.Add(path, contentType, body), out received);
        }

        private static byte[] Bytes(int count)
        {
            byte[] data = new byte[count];
            new Random(count).NextBytes(data);
            return data;
        }

        [Fact]
        public void VideoOverTwoMegabytes_PassesUnchangedAndBecomesAVideoTask()
        {
            byte[] video = Bytes(3 * 1024 * 1024);
            byte[] received;
            Entity task = Sniff(server.Add("/watch/movie.mp4", "video/MP4; charset=gbk", video), out received);
            Assert.Equal(video, received);
            Assert.Equal(EntityEnum.VIDEO, task.Type);
            Assert.Equal("video/mp4", task.ContentType);
            Assert.Equal(video.Length, task.Length);
            Assert.Equal("GET", task.Method);
            Assert.Equal(new Uri(server.Root).Authority, task.Headers["Host"]);
            Assert.Equal(936, task.Encoding.CodePage);
        }

        [Fact]
        public void SmallVideosPagesAndScripts_GiveNoTask()
        {
            Assert.Null(Sniff("/small.mp4", "video/mp4", Bytes(1024 * 1024)));
            Assert.Null(Sniff("/page", "text/html", Bytes(3 * 1024 * 1024)));
            Assert.Null(Sniff("/app.js", "application/javascript", Bytes(3 * 1024 * 1024)));
            Global.EXCEPT_LESS_2M_VIDEO = false;
            Assert.NotNull(Sniff("/small-kept.mp4", "video/mp4", Bytes(1024 * 1024)));
        }

        [Fact]
        public void Playlists_BecomeM3u8Tasks_AndTheirKeysAreKept()
        {
            byte[] playlist = Encoding.ASCII.GetBytes("#EXTM3U\n#EXT-X-KEY:METHOD=AES-128,URI=\"keys/a.key\"\n#EXTINF:10,\ns.ts\n");
            Entity typed = Sniff("/live/typed.m3u8", "application/vnd.apple.mpegurl", playlist);
            Assert.Equal(EntityEnum.M3U8, typed.Type);
            Assert.Equal(playlist, typed.Body);
            Assert.Contains(server.Root + "/live/keys/a.key", Global.KV_LIST);
            Assert.Equal(EntityEnum.M3U8, Sniff("/live/plain", "text/plain", playlist).Type);
            Global.SNIFFE_CONTENT_M3U8 = false;
            Assert.Null(Sniff("/live/plain-off", "text/plain", playlist));

            Global.BASE64_KEY = true;
            byte[] key = Encoding.ASCII.GetBytes(Convert.ToBase64String(Bytes(16)));
            Assert.Null(Sniff("/live/keys/a.key", "text/plain", key));
            Assert.Equal(key, Global.KEY_VALUES[server.Root + "/live/keys/a.key"]);
        }

        [Fact]
        public void TsSegments_AreTasksOnlyWhileTheFilterIsOff()
        {
            Assert.Equal(EntityEnum.VIDEO, Sniff("/seg/1.ts", "video/mp2t", Bytes(3 * 1024 * 1024)).Type);
            Global.FILTER_MP2T = true;
            Assert.Null(Sniff("/seg/2.ts", "video/mp2t", Bytes(3 * 1024 * 1024)));
            Assert.Null(Sniff("/seg/3.ts", "application/octet-stream", Bytes(3 * 1024 * 1024)));
        }

        [Fact]
        public void UrlRules_TakeM3u8AndMp4PathsWhateverTheirType()
        {
            Assert.Null(Sniff("/url/a.m3u8", "text/html", Bytes(100)));
            Global.HasUrlM3u8 = true;
            Global.HasUrlMp4 = true;
            Assert.Equal(EntityEnum.M3U8, Sniff("/url/b.m3u8", "text/html", Bytes(100)).Type);
            Assert.Equal(EntityEnum.VIDEO, Sniff("/url/c.mp4", "text/plain", Bytes(3 * 1024 * 1024)).Type);
        }

        [Fact]
        public void ProxySettings_PointAtTheCaptureAndAreRestored()
        {
            const string key = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
            using (RegistryKey settings = Registry.CurrentUser.CreateSubKey(key))
            {
                settings.SetValue("ProxyEnable", 0, RegistryValueKind.DWord);
                settings.SetValue("ProxyServer", "localhost:3128");
            }
            ProxyHelper.Prepare();
            Assert.Equal(1, Registry.CurrentUser.OpenSubKey(key).GetValue("ProxyEnable"));
            Assert.Equal("127.0.0.1:8888", Registry.CurrentUser.OpenSubKey(key).GetValue("ProxyServer"));
            ProxyHelper.Restore();
            Assert.Equal(0, Registry.CurrentUser.OpenSubKey(key).GetValue("ProxyEnable"));
            Assert.Equal("localhost:3128", Registry.CurrentUser.OpenSubKey(key).GetValue("ProxyServer"));
        }
    }
}
