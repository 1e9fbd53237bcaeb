/*
 * Data holder for one fragment: its position, key and IV bytes, key URI, duration, URL, a request
 * flag, name, sequence number, headers and byte range. Each property reads and writes its private
 * field directly, with no validation and no link between fields.
 */
using System;
using System.Collections.Generic;

namespace sellano
{
    public class Fragment
    {
        private int index;
        private byte[] key;
        private string keyURI;
        private byte[] iv;
        private double time; //以s为单位
        private string url;
        private bool needRequest;

        private string name;
        private int sn;
        private Dictionary<string, string> headers;
        private string range;

        public int Index { get => index; set => index = value; }
        /// <summary>
        /// Key and IV hand out the stored array itself, so changing the returned bytes changes this
        /// fragment.
        /// </summary>
        public byte[] Key { get => key; set => key = value; }
        public byte[] IV { get => iv; set => iv = value; }
        public double Time { get => time; set => time = value; }
        public string URL { get => url; set => url = value; }
        public bool NeedRequest { get => needRequest; set => needRequest = value; }
        public string KeyURI { get => keyURI; set => keyURI = value; }

        public string Name { get => name; set => name = value; }
        public int Sn { get => sn; set => sn = value; }
        /// <summary>
        /// Headers returns the stored dictionary, not a copy, so entries added by a caller show up
        /// on this fragment.
        /// </summary>
        public Dictionary<string, string> Headers { get => headers; set => headers = value; }
        public string Range { get => range; set => range = value; }
    }
}
