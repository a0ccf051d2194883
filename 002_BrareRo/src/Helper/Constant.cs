/*
 * Holds shared numeric limits, storage folder names and user prompt text as compile-time
 * constants.
 */
namespace BrareRo.Helper
{
    public static class Constant
    {
        /// <summary>
        /// Bytes per mebibyte, 1024 × 1024, typed double so dividing a byte count gives fractional
        /// megabytes, e.g. 1572864 / MB = 1.5.
        /// </summary>
        public const double MB = 1048576;
        public const int TryToPlayPercent = 5;

        public const string DataDir = "Data";
        public const string CacheDir = "Cache";
        public const string ImageCacheDir = "ImageCache";
        /// <summary>
        /// Nested relative paths use escaped Windows backslash separators.
        /// </summary>
        public const string TileDir = "Shared\\ShellContent";
        public const string TransferDir = "Shared\\Transfers";
        public const string DownloadDir = "Download";
        public const string PosterDir = "Posters";
        public const string IPDUploadDir = "UGCUpload";
        /// <summary>
        /// Chinese prompts for no network, delete confirmations, cellular playback and list-refresh
        /// retry.
        /// </summary>
        public const string NoNetAvailableMsg = "当前网络不可用，请检查您的网络设置";
        public const string ConfirmDeleteMsg = "删除后您将无法恢复，是否继续？";
        public const string ConfirmDeleteAllMsg = "全部删除后您将无法恢复，是否继续？";
        public const string ConfirmCellularMsg = "您正在使用手机网络，可能会产生流量费用，是否继续播放？";
        public const string RetryToRefreshListMsg = "刷新列表失败，是否重试？";
    }
}
