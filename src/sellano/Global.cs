/*
 * Holds process-wide settings and shared state as public static fields that any code can read or
 * change. The static constructor fills in the defaults once, before the class is first used, so
 * readers never see these fields uninitialised. Lists and the key dictionary start empty; flags
 * and counts start at fixed values.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Fiddler;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using sellano.entity;

namespace sellano
{
    public class Global
    {
        /// <summary>
        /// The runtime runs this once, before any member of Global is first accessed. SoftName and
        /// SiteURL are not set here, so they stay null until some code assigns them.
        /// </summary>
        static Global()
        {
            Global.SAVE_DIR = "SAVE_DIR";
            Global.CURRENT_VERSION = "CURRENT_VERSION";
            Global.HOST = "HOST";
            // Starts empty; each entry maps a string key to its byte array.
            Global.KEY_VALUES = new Dictionary<string, byte[]>();
            Global.MESSAGE = "";
            Global.User = new User();
            Global.WATER_MARK = "WATER_MARK";
            Global.PART_VIDEO = "PART_VIDEO";
            Global.DOWNLOAD_FAILE = "DOWNLOAD_FAILE";
            Global.NO_POWER = "NO_POWER";
            Global.SNIFFE_CONTENT_M3U8 = true;
            Global.EXCEPT_LESS_2M_VIDEO = true;
            // 2 * 1024 * 1024 gives 2,097,152 bytes, the 2 MB figure that EXCEPT_LESS_2M_VIDEO
            // names.
            Global.EXCEPT_VIDEO_SIZE = 2 * 1024 * 1024;
            Global.BEFORE_QUEST = new List<string>();
            Global.FILTER_MP2T = false;
            Global.KV_LIST = new List<string>();
            Global.BASE64_KEY = false;
            Global.HasUrlM3u8 = false;
            Global.HasUrlMp4 = false;
            Global.AUTORATEANDTIME = true;
            Global.AUTODOWNLOAD = false;
            // Starts at 0; it is an int, not a flag, so it can hold other values.
            Global.proxy = 0;
            // Starts at 3 tasks and 6 threads; both are plain ints and can be changed while the
            // program runs.
            Global.TASKCOUNT = 3;
            Global.THREADCOUNT = 6;
            // The login form body, with the user name and the password as its two fields.
            Global.Postdate = "username={0}&password={1}";
            // Separates the user name from the password in None.dat.
            Global.GUID = "6f1c2d9e-4b7a-4e85-9c3d-2a5b8f0e7d41";
        }

        public static string SAVE_DIR;

        public static string CURRENT_VERSION;

        public static string HOST;

        public static Dictionary<string, byte[]> KEY_VALUES;

        public static string MESSAGE;
        public static User User;

        public static string WATER_MARK;

        public static string PART_VIDEO;

        public static string DOWNLOAD_FAILE;

        public static string NO_POWER;

        public static bool SNIFFE_CONTENT_M3U8;

        public static bool EXCEPT_LESS_2M_VIDEO;

        public static int EXCEPT_VIDEO_SIZE;

        public static List<string> BEFORE_QUEST;

        public static bool FILTER_MP2T;

        public static List<string> KV_LIST;

        public static bool BASE64_KEY;

        public static bool HasUrlM3u8;

        public static bool HasUrlMp4;

        public static bool AUTORATEANDTIME;

        public static bool AUTODOWNLOAD;

        public static int proxy;

        public static string SoftName;

        public static string SiteURL;

        public static int TASKCOUNT;

        public static int THREADCOUNT;

        public static string Postdate;

        public static string GUID;
    }
}
