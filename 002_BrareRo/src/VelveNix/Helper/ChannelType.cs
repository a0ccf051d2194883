namespace VelveNix.Helper
{
    /// <summary>
    /// Channel ids (category ids of the video service) that the channel page compares with.
    /// </summary>
    public enum ChannelType
    {
        CHANNEL_MOVIE = 1,
        CHANNEL_TV = 2,
        CHANNEL_CARTOON = 4,
        CHANNEL_ALBUM = 6,
        CHANNEL_CARTOONDOWN = 15,
        CHANNEL_LIVE = 17
    }
}
