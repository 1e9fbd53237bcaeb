/*
 * Declares enums of named constants only: download task kinds, then two category sets whose
 * members keep matching numbers, IMAGE 1, VIDEO 2, BOOK 4.
 */
namespace sellano.entity
{
     public enum TaskEnum
    {
        /**
         * 下载普通文件 -1-图片，html，java，css，html,png
         */
        DOWNLOAD,
        /// <summary>
        /// 下载m3u8视频 并识别音频，
        /// </summary>
        DownloadAndGetAudio,
        /**
         * 视频m3u8下载，并拼接成mp4文件
         */
        DOWNLOAD_COMBINE_VIDEO,

        /**
         * 视频m3u8下载，并拼接成mp4文件
         */
        DOWNLOAD_COMBINE_AUDIO_VIDEO,
    }
    public enum RadioTypeEnum
    {
        /// <summary>
        /// ALL comes first, so it is the enum's default value, 0.
        /// </summary>
        ALL, 
        IMAGE,
        VIDEO,
        SEARCH,

        BOOK
    }

    public enum EntityEnum
    {
        /// <summary>
        /// OTHER holds 0, the default; M3U8 takes 3, the slot SEARCH uses above.
        /// </summary>
        OTHER,
        IMAGE,
        VIDEO,

        M3U8,
        BOOK
    }
}
