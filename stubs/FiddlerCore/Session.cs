// Part of the FiddlerCore stand-in (see FiddlerApplication.cs): one finished request and its reply.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Fiddler
{
    public class Session
    {
        public string fullUrl { get; set; }
        public string RequestMethod { get; set; }
        public HTTPHeaders RequestHeaders { get; set; }
        public byte[] requestBodyBytes { get; set; }
        public int responseCode { get; set; }
        public HTTPHeaders ResponseHeaders { get; set; }
        public byte[] responseBodyBytes { get; set; }
    }

    public class HTTPHeaderItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class HTTPHeaders : IEnumerable<HTTPHeaderItem>
    {
        private readonly List<HTTPHeaderItem> items = new List<HTTPHeaderItem>();

        /// <summary>
        /// The first value under the name, compared without case; null when there is none.
        /// </summary>
        public string this[string name]
        {
            get
            {
                HTTPHeaderItem found = items.Find(item => string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase));
                return found == null ? null : found.Value;
            }
        }

        /// <summary>
        /// Reads "Name: value" lines after the first line, up to the first empty one.
        /// </summary>
        internal static HTTPHeaders Parse(string[] lines)
        {
            HTTPHeaders headers = new HTTPHeaders();
            for (int i = 1; i < lines.Length && lines[i].Length > 0; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0)
                {
                    headers.items.Add(new HTTPHeaderItem { Name = lines[i].Substring(0, colon).Trim(), Value = lines[i].Substring(colon + 1).Trim() });
                }
            }
            return headers;
        }

        public IEnumerator<HTTPHeaderItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
