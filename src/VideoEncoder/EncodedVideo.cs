/*
 * Holds the result of one encoding run as the output video path, thumbnail path, log text and a
 * success flag, with no checks on what is assigned.
 */
namespace VideoEncoder
{
    public class EncodedVideo
    {
        private string encodedVideoPath;
        private string thumbnailPath;
        private string encodingLog;
        private bool success;

        public string EncodedVideoPath { get => encodedVideoPath; set => encodedVideoPath = value; }
        public string ThumbnailPath { get => thumbnailPath; set => thumbnailPath = value; }
        public string EncodingLog { get => encodingLog; set => encodingLog = value; }
        public bool Success { get => success; set => success = value; }
    }
}
