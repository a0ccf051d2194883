namespace VelveNix.Helper
{
    /// <summary>
    /// App keys: the default signing key and the one used on Dolby-capable devices (same
    /// placeholders as UrlHelper.KEY and AlbumPage).
    /// </summary>
    public static class AppConstants
    {
        public const string sign_key = "YOUR_DEFAULT_APP_KEY";
        public const string sign_key_new = "YOUR_ALTERNATE_APP_KEY";
    }
}
