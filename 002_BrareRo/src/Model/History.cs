using System;
using System.Threading.Tasks;
using BrareRo.Helper;

namespace BrareRo.Model
{
    /// <summary>
    /// The play record of the video being played (App.history): the history row plus the album's
    /// channel, episode count and intro end; saved to the history table when playback stops.
    /// </summary>
    public class History : HistoryDataBase
    {
        public string ChannelId { get; set; }

        /// <summary>
        /// Number of episodes of the album.
        /// </summary>
        public int AllSet { get; set; }

        /// <summary>
        /// End of the intro in seconds, where playback starts when skipping is on.
        /// </summary>
        public double StartTime { get; set; }

        /// <summary>
        /// Starts the record of the album's current episode.
        /// </summary>
        public static void InitHistory(AlbumModel album)
        {
            History history = new History();
            history.AlbumId = album.AlbumId;
            history.ChannelId = album.CategoryId.ToString();
            history.CategoryId = history.ChannelId;
            history.ImgUrl = album.ImgUrl;
            history.SoureName = album.Column_name;
            history.AllSet = Utility.ToInt32(album.TvSets);
            history.Episode_count = history.AllSet;
            history.VideoName = album.Title;
            TvModel tv = album.CurrentTv;
            if (tv != null)
            {
                history.TvId = tv.TvId;
                history.Order = tv.Order;
                history.TvYear = tv.Year;
                history.StartTime = Utility.ToDouble(tv.StartTime);
                if (!string.IsNullOrEmpty(tv.TvTitle))
                {
                    history.VideoName = tv.TvTitle;
                }
            }
            App.history = history;
        }

        /// <summary>
        /// Starts the record of a downloaded episode; its description marks it as local.
        /// </summary>
        public static void InitHistory(OfflineDataBase offline)
        {
            History history = new History();
            history.AlbumId = offline.AlbumId;
            history.TvId = offline.TvId;
            history.ChannelId = offline.CategoryId;
            history.CategoryId = offline.CategoryId;
            history.ImgUrl = offline.ImgUrl;
            history.SoureName = offline.SourceName;
            history.TvYear = offline.TvYear;
            history.Order = offline.Order;
            history.AllSet = Utility.ToInt32(offline.TvSets);
            history.Episode_count = Utility.ToInt32(offline.Episode_count);
            history.StartTime = Utility.ToDouble(offline.StartTime);
            history.VideoName = string.IsNullOrEmpty(offline.TvName) ? offline.Title : offline.TvName;
            history.VideoPlayTime = Utility.ToDouble(offline.PlayedTime);
            history.Desc = "[本地]";
            App.history = history;
        }

        /// <summary>
        /// Stores the played position of App.history in the history table, with a description of
        /// how far it was watched (a finished video starts again next time); with post, the record
        /// also goes to the cloud history, or with onlySave is kept for the next upload.
        /// </summary>
        public static async Task SaveHistory(TimeSpan playedTime, bool isEnd, bool post, bool onlySave = false)
        {
            History history = App.history;
            if (history == null || string.IsNullOrEmpty(history.TvId))
            {
                return;
            }
            history.VideoPlayTime = isEnd ? 0 : Math.Floor(playedTime.TotalSeconds);
            history.Addtime = ((long)(DateTime.Now - VvLogHelper.StandardTime).TotalSeconds).ToString();
            string local = history.Desc != null && history.Desc.StartsWith("[本地]") ? "[本地]" : "";
            history.Desc = local + GetDesc(history.VideoName, playedTime, isEnd);
            DataBaseHelper.HistoryAdd(history);
            if (post)
            {
                // The view logs (vv and kdb) go out with every uploaded record.
                VvLogHelper.LogData = VvLogHelper.MakeVvPostData();
                VvLogHelper.PostVvlogAsync();
                VvLogHelper.GetKdbPostData();
                VvLogHelper.PostKdbLogAsync();
                await VvLogHelper.PostHistoryAsync(onlySave);
            }
        }

        /// <summary>
        /// How far the video was watched, as the records page shows it.
        /// </summary>
        public static string GetDesc(string videoName, TimeSpan playedTime, bool isEnd)
        {
            if (isEnd)
            {
                return string.Format(PromtMessage.MsgHistoryDesc, videoName);
            }
            else if (playedTime.TotalMinutes < 1)
            {
                return string.Format(PromtMessage.MsgLessOneMinuters, videoName);
            }
            else if (playedTime.TotalHours < 1)
            {
                return string.Format(PromtMessage.MsgNormalTime, videoName, playedTime.Minutes);
            }
            return string.Format(PromtMessage.MsgHourTime, videoName, (int)playedTime.TotalHours, playedTime.Minutes);
        }
    }
}
