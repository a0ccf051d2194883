using SQLite;

namespace BrareRo.Model
{
    /// <summary>
    /// SQLite-net table of offline videos, one row per episode. OfflineStatus "0" = not finished,
    /// "1" = downloaded; DownloadStatus is the shown state (等待中, 离线中, 暂停).
    /// </summary>
    public class OfflineDataBase
    {
        /// <summary>
        /// Being the primary key, TvId allows at most one row per episode id.
        /// </summary>
        [PrimaryKey, Indexed]
        public string TvId { get; set; }
        /// <summary>
        /// When this is null or empty, History.InitHistory names the video by Title instead.
        /// </summary>
        public string TvName { get; set; }
        public string AlbumId { get; set; }
        public string Title { get; set; }
        public string ImgUrl { get; set; }
        public string TvSets { get; set; }
        public string CategoryId { get; set; }
        public double Score { get; set; }
        public string Voters { get; set; }
        public string Duration { get; set; }
        public string Tags { get; set; }
        public string Year { get; set; }
        public string TvYear { get; set; }
        public string ColumnName { get; set; }
        public string SourceName { get; set; }
        public string Episode_count { get; set; }
        public string Directors { get; set; }
        public string Mainactors { get; set; }
        public string Actors { get; set; }
        public string CreateTime { get; set; }
        public string AlbumDesc { get; set; }
        public string Desc { get; set; }
        public string Iplimit { get; set; }
        public string DownloadStatus { get; set; }
        public string OfflineStatus { get; set; }
        public string FileLen { get; set; }
        public int TvFileLen { get; set; }
        public int Order { get; set; }
        public string Vid { get; set; }
        /// <summary>
        /// End of the intro in seconds, as text; it becomes History.StartTime.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Played position in seconds, as text; it becomes History.VideoPlayTime, where text that
        /// does not parse gives 0.
        /// </summary>
        public string PlayedTime { get; set; }
        public string AddTime { get; set; }
    }
}
