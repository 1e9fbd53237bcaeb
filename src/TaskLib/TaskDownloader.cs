using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using sellano;
using sellano.entity;

namespace TaskLib
{
    /// <summary>
    /// Downloads one task into Global.SAVE_DIR: a VIDEO task's URL as Name plus GetExtension(), an
    /// M3U8 task's segments, decrypted where AES-128 and joined in playlist order, as Name plus
    /// ".ts". Throws when the download fails or the task is removed.
    /// </summary>
    public class TaskDownloader
    {
        private readonly Entity entity;
        private readonly Func<bool> removed;
        private readonly Stopwatch watch = new Stopwatch();

        public TaskDownloader(Entity entity, Func<bool> removed)
        {
            this.entity = entity;
            this.removed = removed;
        }

        /// <summary>
        /// The watch starts once per download, so Speed is the average since the start.
        /// </summary>
        public void Download()
        {
            Directory.CreateDirectory(Global.SAVE_DIR);
            watch.Start();
            if (entity.Type == EntityEnum.M3U8)
            {
                DownloadPlaylist();
            }
            else
            {
                DownloadFile();
            }
        }

        private void DownloadFile()
        {
            using (HttpWebResponse response = Open(entity.URL, entity.Headers, null))
            using (Stream input = response.GetResponseStream())
            using (FileStream output = File.Create(Path.Combine(Global.SAVE_DIR, entity.Name + entity.GetExtension())))
            {
                // ContentLength is -1 when the server sends none; progress then stays at 0%.
                long total = response.ContentLength;
                long done = 0;
                byte[] buffer = new byte[65536];
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // Checked once per 64 KB chunk. A removed task stops there, and what was
                    // written stays on disk.
                    ThrowIfRemoved();
                    output.Write(buffer, 0, read);
                    done += read;
                    ShowProgress(total > 0 ? done * 100 / total : 0, done);
                }
            }
        }

        private void DownloadPlaylist()
        {
            // A captured body is parsed as is. Only a task without one fetches the playlist again.
            byte[] text = entity.Body ?? Fetch(entity.URL, entity.Headers, null);
            M3u8 playlist = M3u8Parser.Parse((entity.Encoding ?? Encoding.UTF8).GetString(text), entity.URL, entity.Headers);
            // The duration is the sum of the EXTINF values.
            double seconds = playlist.Fragments.Sum(fragment => fragment.Time);
            if (Global.AUTORATEANDTIME)
            {
                // "hh" is the hours within a day, so 25 hours show as 01:00:00.
                entity.FormatTime = TimeSpan.FromSeconds(seconds).ToString(@"hh\:mm\:ss");
            }

            string path = Path.Combine(Global.SAVE_DIR, entity.Name + ".ts");
            int finished = 0;
            long bytes = 0;
            // A THREADCOUNT of zero or less still runs one segment at a time.
            ParallelOptions options = new ParallelOptions { MaxDegreeOfParallelism = Math.Max(1, Global.THREADCOUNT) };
            Parallel.ForEach(playlist.Fragments, options, fragment =>
            {
                ThrowIfRemoved();
                byte[] data = Fetch(fragment.URL, fragment.Headers, fragment.Range);
                if (fragment.KeyURI != null)
                {
                    fragment.Key = KeyFor(fragment.KeyURI);
                    data = Decrypt(data, fragment.Key, fragment.IV);
                }
                // Segments finish in any order, so each goes to its own file "<name>.ts.<Index>"
                // until the join.
                File.WriteAllBytes(path + "." + fragment.Index, data);
                // Workers update the counters concurrently. The percent counts finished segments,
                // not bytes.
                ShowProgress(Interlocked.Increment(ref finished) * 100 / playlist.Fragments.Count, Interlocked.Add(ref bytes, data.Length));
            });

            using (FileStream output = File.Create(path))
            {
                // A failed segment throws out of ForEach before this point, so a join only happens
                // when every part exists. Each part file is deleted once copied.
                foreach (Fragment fragment in playlist.Fragments)
                {
                    byte[] data = File.ReadAllBytes(path + "." + fragment.Index);
                    output.Write(data, 0, data.Length);
                    File.Delete(path + "." + fragment.Index);
                }
            }
            if (Global.AUTORATEANDTIME && seconds > 0)
            {
                // 45,000,000 bytes over 180 s give 45,000,000 × 8 / 180 / 1000 = 2000kbps.
                entity.Rate = (long)(bytes * 8 / seconds / 1000) + "kbps";
            }
        }

        private byte[] KeyFor(string uri)
        {
            // The lock is held through the fetch, so each key is fetched once and other segments
            // wait for it.
            lock (Global.KEY_VALUES)
            {
                if (!Global.KEY_VALUES.ContainsKey(uri))
                {
                    Global.KEY_VALUES[uri] = Fetch(uri, entity.Headers, null);
                }
                // The stored bytes stay raw and are decoded on every read.
                return DecodeKey(Global.KEY_VALUES[uri]);
            }
        }

        /// <summary>
        /// A key served as base64 text is decoded while BASE64_KEY is on; any other is kept as it is.
        /// </summary>
        public static byte[] DecodeKey(byte[] body)
        {
            if (Global.BASE64_KEY)
            {
                string text = Encoding.ASCII.GetString(body).Trim();
                // The text must be a whole base64 string: 24 characters decode to 16 bytes.
                // Anything else is returned unchanged.
                if (text.Length > 0 && text.Length % 4 == 0 && Regex.IsMatch(text, "^[A-Za-z0-9+/]+={0,2}$"))
                {
                    return Convert.FromBase64String(text);
                }
            }
            return body;
        }

        /// <summary>
        /// CBC with PKCS7 padding. Bad padding or a wrong key size throws and fails the task.
        /// </summary>
        private static byte[] Decrypt(byte[] data, byte[] key, byte[] iv)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }

        private void ShowProgress(long percent, long done)
        {
            entity.Progress = percent + "%";
            // Average KB/s since the start. The 0.001 s floor avoids dividing by zero on the first
            // chunk.
            entity.Speed = (long)(done / 1024 / Math.Max(watch.Elapsed.TotalSeconds, 0.001)) + "KB/s";
        }

        private void ThrowIfRemoved()
        {
            if (removed())
            {
                // Run catches this, wrapped by Parallel.ForEach or not, and marks the task failed.
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// The whole body of a GET, with the task's headers and, when given, a byte range "first-last".
        /// </summary>
        internal static byte[] Fetch(string url, Dictionary<string, string> headers, string range)
        {
            using (HttpWebResponse response = Open(url, headers, range))
            using (MemoryStream body = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(body);
                return body.ToArray();
            }
        }

        private static HttpWebResponse Open(string url, Dictionary<string, string> headers, string range)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Downloads bypass the system proxy, which points at the capture while it runs.
            request.Proxy = null;
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    HttpHelper.SetHeaderValue(request.Headers, header.Key, header.Value);
                }
            }
            if (range != null)
            {
                string[] bounds = range.Split('-');
                // AddRange(first, last) sends "Range: bytes=first-last".
                request.AddRange(Convert.ToInt64(bounds[0]), Convert.ToInt64(bounds[1]));
            }
            return (HttpWebResponse)request.GetResponse();
        }
    }
}
