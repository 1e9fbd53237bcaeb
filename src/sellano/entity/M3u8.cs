/*
 * Holds an M3U8 playlist's fragment list and flags in settable properties; Fragments stays null
 * until something assigns it.
 */
using System;
using System.Collections.Generic;
namespace sellano.entity
{
    public class M3u8
    {
        public List<Fragment> Fragments { get; set; }

        public bool DISCONTINUITY { get; set; }

        public string Type { get; set; }

        public string Cmd { get; set; }

        public bool IsAudio { get; set; }
    }
}
