using SQLite;

namespace BrareRo.Model
{
    /// <summary>
    /// SQLite-net table of the local play history, one row per episode.
    /// </summary>
    public class HistoryDataBase
    {
        [PrimaryKey, Indexed]
        public string TvId { get; set; }
        public string AlbumId { get; set; }
        public string VideoName { get; set; }
        /// <summary>
        /// Played position in seconds.
        /// </summary>
        public double VideoPlayTime { get; set; }
        /// <summary>
        /// Seconds since 1970-01-01 on the local clock, as text.
        /// </summary>
        public string Addtime { get; set; }
        public string CategoryId { get; set; }
        public string Desc { get; set; }
        public int Episode_count { get; set; }
        public string ImgUrl { get; set; }
        public int Order { get; set; }
        public string SoureName { get; set; }
        public string TvYear { get; set; }
    }
}
