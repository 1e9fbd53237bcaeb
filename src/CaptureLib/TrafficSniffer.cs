using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Fiddler;
using sellano;
using sellano.entity;
using sellano.utils;
using TaskLib;

namespace CaptureLib
{
    /// <summary>
    /// Runs the capture proxy on 127.0.0.1:8888 and turns each finished session that carries a
    /// video or a playlist into a task, on the rules of Mime and Global.
    /// </summary>
    public class TrafficSniffer
    {
        public const int PORT = 8888;

        private readonly Action<Entity> addTask;
        private readonly Action<string, bool> changeUserPicture;

        public TrafficSniffer(Action<Entity> addTask, Action<string, bool> changeUserPicture)
        {
            this.addTask = addTask;
            this.changeUserPicture = changeUserPicture;
        }

        public void Start()
        {
            FiddlerApplication.AfterSessionComplete += OnSessionComplete;
            FiddlerApplication.Startup(PORT);
        }

        /// <summary>
        /// Each finished session lands here. A URL already listed as a playlist key is stored and
        /// is never made a task. Any other session is classified, filtered by size and handed to
        /// addTask.
        /// </summary>
        private void OnSessionComplete(Session session)
        {
            string url = session.fullUrl;
            byte[] body = session.responseBodyBytes;
            // RememberKeys adds to KV_LIST from other capture sessions, so both read and write
            // under its lock.
            lock (Global.KV_LIST)
            {
                if (Global.KV_LIST.Contains(url))
                {
                    // The body is stored as received. DecodeKey turns it into key bytes only when
                    // a segment needs it.
                    Global.KEY_VALUES[url] = body;
                    return;
                }
            }

            string rawType = session.ResponseHeaders["Content-Type"] ?? "";
            // "Video/MP4; charset=utf-8" becomes "video/mp4". A missing header gives "".
            string contentType = rawType.ToLower().Split(';')[0].Trim();
            EntityEnum type = Classify(contentType, Mime.GetUrlExtension(url).ToLower(), body);
            // The Content-Length header when present, else the number of body bytes actually
            // received.
            long length = Convert.ToInt64(session.ResponseHeaders["Content-Length"] ?? body.Length.ToString());
            // Only videos are dropped by size. With EXCEPT_LESS_2M_VIDEO on, any video below
            // EXCEPT_VIDEO_SIZE bytes is skipped, and playlists always pass.
            if (type == EntityEnum.OTHER || (type == EntityEnum.VIDEO && Global.EXCEPT_LESS_2M_VIDEO && length < Global.EXCEPT_VIDEO_SIZE))
            {
                return;
            }

            Entity entity = new Entity();
            entity.URL = url;
            entity.Method = session.RequestMethod;
            entity.Headers = new Dictionary<string, string>();
            foreach (HTTPHeaderItem header in session.RequestHeaders)
            {
                entity.Headers[header.Name] = header.Value;
            }
            entity.PostData = session.requestBodyBytes;
            entity.ContentType = contentType;
            entity.Length = length;
            entity.Type = type;
            entity.Encoding = Encoding.UTF8;
            Match charset = Regex.Match(rawType, "charset=\"?([^;\"]+)", RegexOptions.IgnoreCase);
            try
            {
                if (charset.Success)
                {
                    entity.Encoding = Encoding.GetEncoding(charset.Groups[1].Value.Trim());
                }
            }
            catch (ArgumentException)
            {
                // An unknown charset keeps UTF-8.
            }
            // Only a playlist keeps its body, so the download can parse what was captured. Its key
            // URIs are listed before the task is added, so a key response that arrives afterwards
            // is kept.
            if (type == EntityEnum.M3U8)
            {
                entity.Body = body;
                RememberKeys(entity.Encoding.GetString(body), url);
            }
            addTask(entity);
        }

        /// <summary>
        /// The order settles overlaps. Content sniffing and the URL switches run before the
        /// blacklists, so with HasUrlM3u8 on a blacklisted ".m3u8" URL is still a playlist.
        /// </summary>
        private static EntityEnum Classify(string contentType, string extension, byte[] body)
        {
            // Only the first 7 bytes are compared, so a body shorter than 7 bytes never matches.
            if (Global.SNIFFE_CONTENT_M3U8 && Encoding.ASCII.GetString(body, 0, Math.Min(7, body.Length)) == "#EXTM3U")
            {
                return EntityEnum.M3U8;
            }
            if (Global.HasUrlM3u8 && extension == ".m3u8")
            {
                return EntityEnum.M3U8;
            }
            if (Global.HasUrlMp4 && extension == ".mp4")
            {
                return EntityEnum.VIDEO;
            }
            if (Mime.MIME_BLACK_LIST.Contains(contentType) || Mime.EXTENSION_BLACK_LIST.Contains(extension) || Mime.IsFilter(contentType))
            {
                return EntityEnum.OTHER;
            }
            if (contentType == "video/mp2t" || extension == ".ts")
            {
                return Global.FILTER_MP2T ? EntityEnum.OTHER : EntityEnum.VIDEO;
            }
            if (Mime.IsVideo(contentType))
            {
                return EntityEnum.VIDEO;
            }
            // Types found in OtherMap or accepted by isStream are handled as playlists.
            return Mime.OtherMap.ContainsKey(contentType) || Mime.isStream(contentType) ? EntityEnum.M3U8 : EntityEnum.OTHER;
        }

        /// <summary>
        /// Each #EXT-X-KEY URI of a playlist goes into Global.KV_LIST, so that the key's own
        /// response is kept, as it was received, in Global.KEY_VALUES when it passes.
        /// </summary>
        private static void RememberKeys(string playlist, string url)
        {
            foreach (string line in playlist.Split('\n'))
            {
                string uri = line.StartsWith("#EXT-X-KEY") ? M3u8Parser.Attribute(line.Trim(), "URI") : null;
                if (uri != null)
                {
                    // A relative key URI is resolved against the playlist URL, so the listed form
                    // is absolute, like session.fullUrl.
                    string keyUrl = new Uri(new Uri(url), uri).ToString();
                    lock (Global.KV_LIST)
                    {
                        if (!Global.KV_LIST.Contains(keyUrl))
                        {
                            Global.KV_LIST.Add(keyUrl);
                        }
                    }
                }
            }
        }
    }
}
