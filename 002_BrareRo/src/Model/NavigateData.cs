namespace BrareRo.Model
{
    /// <summary>
    /// Navigation parameter of the album and search pages.
    /// </summary>
    public class NavigateData
    {
        public string AlbumId { get; set; }
        public string TvId { get; set; }
        public string Vid { get; set; }
        public string PlayTime { get; set; }
        public string PushData { get; set; }
        public string SearchKey { get; set; }
        public string FromDetail { get; set; }
    }
}
