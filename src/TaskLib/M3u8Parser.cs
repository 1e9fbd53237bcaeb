using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using sellano;
using sellano.entity;

namespace TaskLib
{
    /// <summary>
    /// Reads an HLS playlist into M3u8 and its Fragments, segment URLs resolved against the
    /// playlist's own. A master playlist is followed to its first variant.
    /// </summary>
    public static class M3u8Parser
    {
        /// <summary>
        /// Tags apply to the URI lines after them. The byte range is cleared after each segment;
        /// the key, IV and duration carry over until a tag replaces them.
        /// </summary>
        public static M3u8 Parse(string text, string url, Dictionary<string, string> headers)
        {
            M3u8 playlist = new M3u8 { Fragments = new List<Fragment>() };
            Uri baseUri = new Uri(url);
            int sequence = 0;
            double time = 0;
            string keyUri = null;
            byte[] iv = null;
            string range = null;
            long nextOffset = 0;
            bool variant = false;
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.StartsWith("#EXT-X-MEDIA-SEQUENCE:"))
                {
                    // 22 is the length of "#EXT-X-MEDIA-SEQUENCE:".
                    sequence = Convert.ToInt32(line.Substring(22));
                }
                else if (line.StartsWith("#EXT-X-STREAM-INF"))
                {
                    variant = true;
                }
                else if (line.StartsWith("#EXTINF:"))
                {
                    // "#EXTINF:9.009,title" gives 9.009. The invariant culture keeps "." as the
                    // decimal point.
                    time = double.Parse(line.Substring(8).Split(',')[0], CultureInfo.InvariantCulture);
                }
                else if (line.StartsWith("#EXT-X-KEY:"))
                {
                    // Only AES-128 keeps a key URI. Any other METHOD, NONE included, leaves the
                    // following segments undecrypted.
                    keyUri = Attribute(line, "METHOD") == "AES-128" ? new Uri(baseUri, Attribute(line, "URI")).ToString() : null;
                    string ivText = Attribute(line, "IV");
                    // Substring(2) drops the "0x" prefix of the IV.
                    iv = ivText == null ? null : HexToBytes(ivText.Substring(2));
                }
                else if (line.StartsWith("#EXT-X-BYTERANGE:"))
                {
                    string[] parts = line.Substring(17).Split('@');
                    long length = Convert.ToInt64(parts[0]);
                    // Without "@offset" a range follows the previous one: "1000@0" then "500" give
                    // 0-999 and 1000-1499.
                    long offset = parts.Length > 1 ? Convert.ToInt64(parts[1]) : nextOffset;
                    // Inclusive "first-last", the form Open splits for AddRange.
                    range = offset + "-" + (offset + length - 1);
                    nextOffset = offset + length;
                }
                else if (line == "#EXT-X-DISCONTINUITY")
                {
                    playlist.DISCONTINUITY = true;
                }
                else if (line.Length > 0 && !line.StartsWith("#"))
                {
                    string segmentUrl = new Uri(baseUri, line).ToString();
                    // In a master playlist the first URI after EXT-X-STREAM-INF is fetched and
                    // parsed instead. Everything read so far is discarded.
                    if (variant)
                    {
                        return Parse(Encoding.UTF8.GetString(TaskDownloader.Fetch(segmentUrl, headers, null)), segmentUrl, headers);
                    }
                    Fragment fragment = new Fragment();
                    // The index is the position in the playlist; the download names part files by
                    // it and joins them in this order.
                    fragment.Index = playlist.Fragments.Count;
                    fragment.URL = segmentUrl;
                    fragment.Name = line;
                    fragment.Time = time;
                    fragment.Sn = sequence;
                    fragment.KeyURI = keyUri;
                    // An explicit IV wins. Otherwise the segment's media sequence number is used.
                    fragment.IV = keyUri == null ? null : iv ?? SequenceIV(sequence);
                    fragment.Range = range;
                    fragment.Headers = headers;
                    playlist.Fragments.Add(fragment);
                    // After MEDIA-SEQUENCE:10 the third segment gets Sn 12.
                    sequence++;
                    range = null;
                }
            }
            return playlist;
        }

        /// <summary>
        /// The value of NAME=value or NAME="value" in a tag's attribute list; null when missing.
        /// </summary>
        internal static string Attribute(string line, string name)
        {
            // "[:,]" anchors at the start of an attribute. Group 2 holds a quoted value and group
            // 3 a bare one.
            Match match = Regex.Match(line, "[:,]" + name + "=(\"([^\"]*)\"|([^,]*))");
            return match.Success ? match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value : null;
        }

        /// <summary>
        /// Short hex is padded on the left: "1" gives fifteen zero bytes, then 0x01. Digits past 32
        /// are ignored.
        /// </summary>
        private static byte[] HexToBytes(string hex)
        {
            byte[] bytes = new byte[16];
            hex = hex.PadLeft(32, '0');
            for (int i = 0; i < 16; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// The media sequence number as a 16-byte big-endian IV.
        /// </summary>
        private static byte[] SequenceIV(int sequence)
        {
            byte[] bytes = new byte[16];
            for (int i = 0; i < 4; i++)
            {
                // Sequence 258 ends the IV with 0x01, 0x02; the first 12 bytes stay zero.
                bytes[15 - i] = (byte)(sequence >> (8 * i));
            }
            return bytes;
        }
    }
}
