/*
 * Classifies HTTP content-type strings into media categories and maps them to file extensions,
 * using static dictionaries and lists that the static constructor builds once. Every lookup is an
 * exact match on the whole string with the default ordinal, case-sensitive comparer, so a value
 * such as "video/mp4; codecs=x" matches nothing. GetMime checks the video, image and other maps in
 * that order and returns the first extension found, or an empty string. Nothing in this class
 * reads the two black lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fiddler;
using System.Windows.Forms;
using System.IO;

namespace sellano.utils
{
    public class Mime
    {
        public static Dictionary<string, string> videoMap;
        public static Dictionary<string, string> ImageMap;
        public static Dictionary<string, string> BookMap;
        public static Dictionary<string, string> OtherMap;
        public static Dictionary<string, string> FilterMap;
        public static List<string> EXTENSION_BLACK_LIST;
        public static List<string> MIME_BLACK_LIST;

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so a repeated key in any map would make the
        /// type initializer fail and every member of Mime throw TypeInitializationException. The
        /// lists allow repeats, such as "text/css", which does not change Contains.
        /// </summary>
        static Mime()
        {
            videoMap = new Dictionary<string, string>();
            videoMap.Add("video/mpeg", ".mpeg");
            videoMap.Add("video/ogg", ".ogg");
            videoMap.Add("video/webm", ".webm");
            videoMap.Add("video/mp4", ".mp4");
            videoMap.Add("video/f4v", ".f4v");
            videoMap.Add("video/3gpp", ".3gp");
            videoMap.Add("application/f4v", ".f4v");
            videoMap.Add("application/x-sdp", ".sdp");
            videoMap.Add("video/x-ms-wmv", ".wmv");
            videoMap.Add("video/x-m4v", ".m4v");
            videoMap.Add("video/x-ms-asf", ".asf");
            videoMap.Add("application/x-mms-framed", ".asf");
            videoMap.Add("application/vnd.ms-asf", ".asf");
            videoMap.Add("video/x-flv", ".flv");
            videoMap.Add("application/octet-stream-flv", ".flv");
            videoMap.Add("video/avi", ".avi");
            videoMap.Add("video/divx", ".divx");
            // Holds playlist and stream types. GetMime also consults this map, but none of the Is
            // methods do.
            OtherMap = new Dictionary<string, string>();
            OtherMap.Add("text/x-m3u", ".m3u");
            OtherMap.Add("application/x-mpegURL", ".m3u");
            OtherMap.Add("application/vnd.apple.mpegurl", ".m3u8");
            OtherMap.Add("application/vnd.apple.mpegurl.audio", ".m3u8");
            OtherMap.Add("video/vnd.mpegurl", ".m3u");
            // Differs from the "application/x-mpegURL" key only in case. Under the case-sensitive
            // comparer they are two separate keys, and Add does not throw.
            OtherMap.Add("application/x-mpegurl", ".m3u");
            OtherMap.Add("audio/mpegurl", ".m3u");
            OtherMap.Add("audio/x-mpegurl", ".m3u");
            OtherMap.Add("application/octet-stream-f4v", ".f4v");
            // Through this entry, GetMime("application/octet-stream") returns ".m3u8" for any
            // generic binary response.
            OtherMap.Add("application/octet-stream", ".m3u8");
            ImageMap = new Dictionary<string, string>();
            ImageMap.Add("image/jpeg", ".jpeg");
            ImageMap.Add("image/png", ".png");
            ImageMap.Add("image/jpg", ".jpg");
            ImageMap.Add("image/gif", ".gif");
            BookMap = new Dictionary<string, string>();
            BookMap.Add("text/plain", ".txt");
            BookMap.Add("application/octet-stream-txt", ".txt");
            BookMap.Add("application/x-gzip-txt", ".txt");
            FilterMap = new Dictionary<string, string>();
            FilterMap.Add("application/xml", ".xml");
            // Entries keep the leading dot, the same form that Path.GetExtension returns from
            // GetUrlExtension.
            List<string> extensions = new List<string>();
            extensions.Add(".jpg");
            extensions.Add(".png");
            extensions.Add(".jpeg");
            extensions.Add(".gif");
            extensions.Add(".html");
            extensions.Add(".htm");
            extensions.Add(".js");
            extensions.Add(".css");
            extensions.Add(".shtml");
            extensions.Add(".swf");
            extensions.Add(".php");
            extensions.Add(".json");
            extensions.Add(".xml");
            extensions.Add(".txt");
            EXTENSION_BLACK_LIST = extensions;
            List<string> mimes = new List<string>();
            mimes.Add("text/plain");
            mimes.Add("text/html");
            mimes.Add("image/jpeg");
            mimes.Add("image/png");
            mimes.Add("image/jpg");
            mimes.Add("image/gif");
            mimes.Add("text/javascript");
            mimes.Add("text/css");
            mimes.Add("text/x-shtml");
            mimes.Add("application/x-shockwave-flash");
            mimes.Add("text/php");
            mimes.Add("application/json");
            mimes.Add("application/xml");
            mimes.Add("text/vnd.wap.wml");
            mimes.Add("application/rtf");
            mimes.Add("application/x-javascript");
            mimes.Add("application/x-javascritpt");
            mimes.Add("image/vnd.wap.wbmp");
            mimes.Add("application/vnd.wap.wap-otaprovisioning+xml");
            mimes.Add("text/css");
            mimes.Add("text/x-java-source");
            mimes.Add("text/rtf");
            mimes.Add("text/sgml");
            mimes.Add("text/tab-separated-values");
            mimes.Add("text/vnd.wap.wml");
            mimes.Add("text/vnd.wap.wmlscript");
            mimes.Add("application/x-gzip-javascript");
            mimes.Add("application/x-bzip2-javascript");
            mimes.Add("application/x-gzip-css");
            mimes.Add("application/x-gzip-txt");
            mimes.Add("application/x-gzip-json");
            mimes.Add("application/vnd.apple.pkpass");
            mimes.Add("application/AMF");
            mimes.Add("image/bmp");
            MIME_BLACK_LIST = mimes;
        }

        /// <summary>
        /// Throws ArgumentNullException for a null content type. Unlike GetMime, it has no catch.
        /// </summary>
        public static bool IsVideo(string contentType)
        {
            return videoMap.ContainsKey(contentType);
        }

        public static bool IsFilter(string contentType)
        {
            return FilterMap.ContainsKey(contentType);
        }

        public static bool isImage(string contentType)
        {
            return ImageMap.ContainsKey(contentType);
        }

        public static bool isBook(string contentType)
        {
            return BookMap.ContainsKey(contentType);
        }

        /// <summary>
        /// Builds a new two-item list on each call. Neither string is a key in any map, so GetMime
        /// returns "" for both.
        /// </summary>
        public static bool isStream(string contentType)
        {
            List<string> contentTypes = new List<string>();
            contentTypes.Add("application/octet-stream-m3u8");
            contentTypes.Add("application/octet-stream-java-stream");
            return contentTypes.Contains(contentType);
        }

        public static string GetUrlExtension(string url)
        {
            return Path.GetExtension(new Uri(url).AbsolutePath);
        }

        public static string GetMime(string contentType)
        {
            string extension = "";
            // ContainsKey throws on a null key, and this catch turns that into the empty-string
            // result.
            try
            {
                // A key present in several maps would take the earlier map's value. At present no
                // key appears in more than one of these three maps. BookMap and FilterMap are not
                // consulted, so "text/plain" yields "".
                if (videoMap.ContainsKey(contentType))
                {
                    extension = videoMap[contentType];
                }
                else
                if (ImageMap.ContainsKey(contentType))
                {
                    extension = ImageMap[contentType];
                }
                else
                if (OtherMap.ContainsKey(contentType))
                {
                    extension = OtherMap[contentType];
                }
            }
            catch { }
            // Returns "" when no map matches or when the input was null.
            return extension;
        }
    }
}
