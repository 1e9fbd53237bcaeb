using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using sellano.entity;
using TaskLib;
using Xunit;

namespace sellano.Tests
{
    public class DownloadTests : WorkingFolderTest
    {
        /// <summary>
        /// A fixed seed gives the same bytes on every run, and different seeds give different
        /// contents, so misplaced bytes show up as a mismatch.
        /// </summary>
        private static byte[] Bytes(int count, int seed)
        {
            byte[] data = new byte[count];
            new Random(seed).NextBytes(data);
            return data;
        }

        private static byte[] Encrypt(byte[] plain, byte[] key, byte[] iv)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(key, iv))
            {
                return encryptor.TransformFinalBlock(plain, 0, plain.Length);
            }
        }

        /// <summary>
        /// The IV is the sequence number in the last byte with the other 15 bytes zero, so only 0
        /// to 255 fit. For example, 7 gives fifteen 0x00 bytes then 0x07.
        /// </summary>
        private static byte[] SequenceIV(int sequence)
        {
            byte[] iv = new byte[16];
            iv[15] = (byte)sequence;
            return iv;
        }

        [Fact]
        public void VideoTask_LandsByteForByteInSaveDir()
        {
            using (TestServer server = new TestServer())
            {
                byte[] video = Bytes(700000, 1);
                Entity task = TaskListTests.NewTask(server.Add("/media/clip.mp4", "video/mp4", video));
                TaskListTests.NewList(TaskListTests.NewGrid(), true).AddTask(task);
                WaitFor(() => task.State == TaskListManager.DONE);
                Assert.Equal(video, File.ReadAllBytes(Path.Combine(Global.SAVE_DIR, "clip.mp4")));
                Assert.Equal("100%", task.Progress);
            }
        }

        [Theory]
        [InlineData("served")]
        [InlineData("base64")]
        [InlineData("sniffed")]
        public void PlaylistTask_DecryptsAndJoinsItsSegmentsInOrder(string keySource)
        {
            using (TestServer server = new TestServer())
            {
                byte[] key = Bytes(16, 2);
                byte[] explicitIV = Bytes(16, 3);
                byte[][] plain = { Bytes(5000, 4), Bytes(6000, 5), Bytes(7000, 6) };
                // The first segment follows MEDIA-SEQUENCE:7, so its IV is 7. The third is 7 + 2 =
                // 9. The second uses the IV written in its own key tag.
                server.Add("/hls/s0.ts", "video/mp2t", Encrypt(plain[0], key, SequenceIV(7)));
                server.Add("/hls/s1.ts", "video/mp2t", Encrypt(plain[1], key, explicitIV));
                server.Add("/hls/s2.ts", "video/mp2t", Encrypt(plain[2], key, SequenceIV(9)));
                // The three key tags name this one URL in three forms: relative to /hls/,
                // absolute, and rooted at the server.
                string keyUrl = server.Root + "/keys/k.bin";
                if (keySource == "served")
                {
                    server.Add("/keys/k.bin", "application/octet-stream", key);
                }
                else if (keySource == "base64")
                {
                    server.Add("/keys/k.bin", "text/plain", Encoding.ASCII.GetBytes(Convert.ToBase64String(key) + "\n"));
                }
                else
                {
                    // In this case the key is never served, so only the value stored under the
                    // full URL can decrypt.
                    Global.KEY_VALUES[keyUrl] = key;
                }
                string playlist = "#EXTM3U\n#EXT-X-MEDIA-SEQUENCE:7\n#EXT-X-KEY:METHOD=AES-128,URI=\"../keys/k.bin\"\n#EXTINF:10.0,\ns0.ts\n"
                    + "#EXT-X-KEY:METHOD=AES-128,URI=\"" + keyUrl + "\",IV=0x" + BitConverter.ToString(explicitIV).Replace("-", "") + "\n#EXTINF:10.0,\ns1.ts\n"
                    + "#EXT-X-KEY:METHOD=AES-128,URI=\"/keys/k.bin\"\n#EXTINF:12.5,\ns2.ts\n#EXT-X-ENDLIST\n";
                Entity task = TaskListTests.NewTask(server.Add("/hls/index.m3u8", "application/vnd.apple.mpegurl", Encoding.ASCII.GetBytes(playlist)), EntityEnum.M3U8);

                DataGridView grid = TaskListTests.NewGrid();
                TaskListManager list = TaskListTests.NewList(grid, true);
                list.AddTask(task);
                if (keySource == "base64")
                {
                    // The key fetched while 自动抓取base64key is off is decoded at start1 once it is ticked.
                    WaitFor(() => task.State == Global.DOWNLOAD_FAILE);
                    Global.BASE64_KEY = true;
                    // start1 acts on the selected row.
                    grid.Rows[0].Cells[0].Selected = true;
                    // The command is repeated until the task leaves the failed state.
                    WaitFor(() => { list.OnCommand(new PictureBox { Name = "start1" }); return task.State != Global.DOWNLOAD_FAILE; });
                }
                // Waiting for either end state lets a failure reach the Assert below instead of
                // running into the timeout.
                WaitFor(() => task.State == TaskListManager.DONE || task.State == Global.DOWNLOAD_FAILE);
                Assert.Equal(TaskListManager.DONE, task.State);
                // Output is named after the playlist and holds the decrypted segments joined in
                // playlist order.
                Assert.Equal(plain.SelectMany(part => part).ToArray(), File.ReadAllBytes(Path.Combine(Global.SAVE_DIR, "index.ts")));
                // 10 + 10 + 12.5 = 32.5 seconds, shown without the fraction.
                Assert.Equal("00:00:32", task.FormatTime);
                Assert.EndsWith("kbps", task.Rate);
            }
        }

        [Fact]
        public void Parser_FollowsTheFirstVariantAndReadsRangesAndMarks()
        {
            using (TestServer server = new TestServer())
            {
                server.Add("/v/low.m3u8", "application/vnd.apple.mpegurl", Encoding.ASCII.GetBytes(
                    "#EXTM3U\n#EXT-X-KEY:METHOD=AES-128,URI=\"k\"\n#EXTINF:4,\na.ts\n#EXT-X-DISCONTINUITY\n#EXT-X-KEY:METHOD=NONE\n"
                    + "#EXT-X-BYTERANGE:100@50\n#EXTINF:5.5,\nall.ts\n#EXT-X-BYTERANGE:20\n#EXTINF:6,\nhttp://127.0.0.1:9/all.ts\n"));
                string master = "#EXTM3U\n#EXT-X-STREAM-INF:BANDWIDTH=1000\nv/low.m3u8\n#EXT-X-STREAM-INF:BANDWIDTH=9000\nv/high.m3u8\n";

                // The master lists low.m3u8 first, so that variant is followed even though
                // high.m3u8 has the larger BANDWIDTH. high.m3u8 is never served.
                M3u8 playlist = M3u8Parser.Parse(master, server.Root + "/master.m3u8", null);

                Assert.True(playlist.DISCONTINUITY);
                // Relative entries are resolved against the variant's folder /v/, and absolute
                // ones are kept.
                Assert.Equal(new[] { server.Root + "/v/a.ts", server.Root + "/v/all.ts", "http://127.0.0.1:9/all.ts" }, playlist.Fragments.Select(f => f.URL));
                Assert.Equal(new[] { 4, 5.5, 6 }, playlist.Fragments.Select(f => f.Time));
                // METHOD=NONE clears the key for every later fragment.
                Assert.Equal(new[] { server.Root + "/v/k", null, null }, playlist.Fragments.Select(f => f.KeyURI));
                // 100@50 covers bytes 50 to 50 + 100 - 1 = 149. A range without an offset
                // continues after the previous one (150 to 169), even across a different URL.
                Assert.Equal(new[] { null, "50-149", "150-169" }, playlist.Fragments.Select(f => f.Range));
                // With no MEDIA-SEQUENCE tag the first sequence number is 0, and that number
                // becomes the IV.
                Assert.Equal(new byte[16], playlist.Fragments[0].IV);
            }
        }

        [Fact]
        public void SecondTask_WaitsWhileTaskCountRunAndFailureShowsDownloadFaile()
        {
            using (TestServer server = new TestServer())
            {
                // One download may run at a time.
                Global.TASKCOUNT = 1;
                TaskListManager list = TaskListTests.NewList(TaskListTests.NewGrid(), true);
                Entity first = TaskListTests.NewTask(server.Add("/first.mp4", "video/mp4", Bytes(1000, 7)));
                // This path is never added, so the server answers 404.
                Entity second = TaskListTests.NewTask(server.Root + "/gone.mp4");
                // Holding the reply keeps the first task running while the second is added.
                server.Hold();
                list.AddTask(first);
                list.AddTask(second);
                Assert.Equal("等待", second.State);
                server.Release();
                WaitFor(() => second.State == Global.DOWNLOAD_FAILE);
                Assert.Equal(TaskListManager.DONE, first.State);
            }
        }
    }
}
