using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using BrareRo.Model;
using Newtonsoft.Json.Linq;
using SQLite;
using Windows.Storage;

namespace BrareRo.Helper
{
    /// <summary>
    /// The app's SQLite database (local folder, sylevo.db): play history, cloud history, offline
    /// videos and favourites.
    /// </summary>
    public static class DataBaseHelper
    {
        public const string DbName = "sylevo.db";

        private static SQLiteConnection _db;

        internal static SQLiteConnection Db
        {
            get
            {
                if (_db == null)
                {
                    _db = new SQLiteConnection(Path.Combine(ApplicationData.Current.LocalFolder.Path, DbName));
                }
                return _db;
            }
        }

        /// <summary>
        /// Creates the tables that do not exist yet.
        /// </summary>
        public static void InitTable()
        {
            Db.CreateTable<HistoryDataBase>();
            Db.CreateTable<CloudHistoryDataBase>();
            Db.CreateTable<OfflineDataBase>();
            Db.CreateTable<FavoritDataBase>();
        }

        #region 历史记录
        /// <summary>
        /// Adds or replaces the local history row of the record's episode.
        /// </summary>
        public static void HistoryAdd(HistoryDataBase history)
        {
            Db.InsertOrReplace(history, typeof(HistoryDataBase));
        }

        /// <summary>
        /// All local history rows in the order they were stored.
        /// </summary>
        public static ObservableCollection<HistoryDataBase> GetHistoryDataBase()
        {
            return new ObservableCollection<HistoryDataBase>(Db.Query<HistoryDataBase>("select * from HistoryDataBase order by rowid"));
        }

        public static HistoryDataBase GetHistoryByTvID(string tvId)
        {
            return Db.Query<HistoryDataBase>("select * from HistoryDataBase where TvId = ?", tvId).FirstOrDefault();
        }

        /// <summary>
        /// The latest history row of the album.
        /// </summary>
        public static HistoryDataBase GetHistoryByAlbumID(string albumId)
        {
            return Db.Query<HistoryDataBase>("select * from HistoryDataBase where AlbumId = ? order by rowid desc", albumId).FirstOrDefault();
        }

        public static bool IsHistoryExistsByAlbumID(string albumId)
        {
            return GetHistoryByAlbumID(albumId) != null;
        }

        /// <summary>
        /// Deletes the episode from the local and the cloud history.
        /// </summary>
        public static void HistoryDelete(string tvId)
        {
            Db.Execute("delete from HistoryDataBase where TvId = ?", tvId);
            Db.Execute("delete from CloudHistoryDataBase where TvId = ?", tvId);
        }

        /// <summary>
        /// Empties the local and the cloud history.
        /// </summary>
        public static void HistoryClear()
        {
            Db.DeleteAll<HistoryDataBase>();
            Db.DeleteAll<CloudHistoryDataBase>();
        }

        public static void CloudHistoryAdd(CloudHistoryDataBase history)
        {
            if (history != null && history.TvId != null)
            {
                Db.InsertOrReplace(history);
            }
        }

        public static CloudHistoryDataBase GetCloudHistoryByTvID(string tvId)
        {
            return Db.Query<CloudHistoryDataBase>("select * from CloudHistoryDataBase where TvId = ?", tvId).FirstOrDefault();
        }

        public static CloudHistoryDataBase GetCloudHistoryByAlbumID(string albumId)
        {
            return Db.Query<CloudHistoryDataBase>("select * from CloudHistoryDataBase where AlbumId = ? order by rowid desc", albumId).FirstOrDefault();
        }

        public static bool IsCloudHistoryExistsByAlbumID(string albumId)
        {
            return GetCloudHistoryByAlbumID(albumId) != null;
        }

        /// <summary>
        /// One item of the cloud history download (response.download_result.data[i]).
        /// </summary>
        public static HistoryDataBase GetHistoryDataBase(JToken item)
        {
            HistoryDataBase history = new HistoryDataBase();
            FillHistory(item, history);
            return history;
        }

        public static CloudHistoryDataBase GetCloudHistoryDataBase(JToken item)
        {
            CloudHistoryDataBase history = new CloudHistoryDataBase();
            FillHistory(item, history);
            return history;
        }

        private static void FillHistory(JToken item, HistoryDataBase history)
        {
            history.TvId = (string)item["tvId"];
            history.AlbumId = (string)item["albumId"];
            history.VideoName = (string)item["videoName"];
            history.VideoPlayTime = Utility.ToDouble((string)item["videoPlayTime"]);
            history.Addtime = (string)item["addtime"];
            history.CategoryId = (string)item["channelId"];
            history.ImgUrl = (string)item["videoImageUrl"];
            history.Episode_count = Utility.ToInt32((string)item["allSet"]);
            history.Order = Utility.ToInt32((string)item["videoOrder"]);
            history.TvYear = (string)item["tvYear"];
            history.SoureName = (string)item["sourceName"];
            // As for a local record: a position of 0 is what a record watched to the end uploads.
            history.Desc = History.GetDesc(history.VideoName, TimeSpan.FromSeconds(history.VideoPlayTime), history.VideoPlayTime == 0);
        }
        #endregion

        #region 离线
        /// <summary>
        /// Adds the offline row, or replaces the stored row of the same episode.
        /// </summary>
        public static void AddOffline(OfflineDataBase offline)
        {
            Db.InsertOrReplace(offline);
        }

        /// <summary>
        /// The offline rows with the given OfflineStatus ("0" not finished, "1" downloaded), in the
        /// order they were added.
        /// </summary>
        public static ObservableCollection<OfflineDataBase> GetAllOffline(string offlineStatus)
        {
            return new ObservableCollection<OfflineDataBase>(Db.Query<OfflineDataBase>("select * from OfflineDataBase where OfflineStatus = ? order by rowid", offlineStatus));
        }

        public static OfflineDataBase GetOfflineByTvId(string offlineStatus, string tvId)
        {
            return Db.Query<OfflineDataBase>("select * from OfflineDataBase where OfflineStatus = ? and TvId = ?", offlineStatus, tvId).FirstOrDefault();
        }

        public static ObservableCollection<OfflineDataBase> GetOfflineByAlbumId(string offlineStatus, string albumId)
        {
            return new ObservableCollection<OfflineDataBase>(Db.Query<OfflineDataBase>("select * from OfflineDataBase where OfflineStatus = ? and AlbumId = ? order by \"Order\"", offlineStatus, albumId));
        }

        /// <summary>
        /// The album's offline rows sorted by episode order, taking the one at index.
        /// </summary>
        public static OfflineDataBase GetOneOfflineByAlbumIdWithOrder(string offlineStatus, string albumId, int index)
        {
            return GetOfflineByAlbumId(offlineStatus, albumId).ElementAtOrDefault(index);
        }

        /// <summary>
        /// Sets the shown download state (DownloadStatus) of the episode.
        /// </summary>
        public static void UpdateOfflineStatus(string tvId, string downloadStatus)
        {
            Db.Execute("update OfflineDataBase set DownloadStatus = ? where TvId = ?", downloadStatus, tvId);
        }

        public static void DeleteOffline(string offlineStatus, string tvId)
        {
            Db.Execute("delete from OfflineDataBase where OfflineStatus = ? and TvId = ?", offlineStatus, tvId);
        }

        public static void ClearOffline(string offlineStatus)
        {
            Db.Execute("delete from OfflineDataBase where OfflineStatus = ?", offlineStatus);
        }

        /// <summary>
        /// True when the episode is downloaded.
        /// </summary>
        public static bool IsLocalVideoExists(string tvId)
        {
            return tvId != null && GetOfflineByTvId("1", tvId) != null;
        }

        /// <summary>
        /// True when the episode, or with no tv id any episode of the album, is downloaded.
        /// </summary>
        public static bool IsLocalVideoExists(string albumId, string tvId)
        {
            if (tvId != null)
            {
                return IsLocalVideoExists(tvId);
            }
            return GetOneOfflineByAlbumIdWithOrder("1", albumId, 0) != null;
        }

        /// <summary>
        /// The downloaded episode of the album that follows the given order.
        /// </summary>
        public static OfflineDataBase GetNextOffline(string albumId, int order)
        {
            return Db.Query<OfflineDataBase>("select * from OfflineDataBase where OfflineStatus = '1' and AlbumId = ? and \"Order\" > ? order by \"Order\" limit 1", albumId, order).FirstOrDefault();
        }

        public static bool IsNextOfflineExists(string albumId, int order)
        {
            return GetNextOffline(albumId, order) != null;
        }

        /// <summary>
        /// A new offline row (not finished, waiting) for the album's current episode; fileLen is
        /// the episode's download length.
        /// </summary>
        public static OfflineDataBase GetOfflineDataBase(AlbumModel album, string fileLen)
        {
            TvModel tv = album.CurrentTv;
            OfflineDataBase offline = new OfflineDataBase();
            offline.AlbumId = album.AlbumId;
            offline.Title = album.Title;
            offline.ImgUrl = album.ImgUrl;
            offline.TvSets = album.TvSets;
            offline.CategoryId = album.CategoryId.ToString();
            offline.Score = album.Score;
            offline.Voters = album.Voters;
            offline.Tags = album.Tags;
            offline.Year = album.Year;
            offline.ColumnName = album.Column_name;
            offline.Episode_count = album.EpisodeCount.ToString();
            offline.Directors = album.Directors;
            offline.Mainactors = album.Mainactors;
            offline.Actors = album.Actors;
            offline.CreateTime = album.CreateTime;
            offline.AlbumDesc = album.Desc;
            offline.Iplimit = album.Iplimit;
            offline.TvId = tv.TvId;
            offline.TvName = tv.TvTitle;
            offline.Order = tv.Order;
            offline.Vid = tv.Vid;
            offline.StartTime = tv.StartTime;
            offline.EndTime = tv.EndTime;
            offline.Duration = tv.Duration;
            offline.TvYear = tv.Year;
            offline.Url = tv.Url;
            offline.TvFileLen = Utility.ToInt32(fileLen);
            offline.FileLen = fileLen;
            offline.DownloadStatus = "等待中";
            offline.OfflineStatus = "0";
            offline.AddTime = ((long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            return offline;
        }
        #endregion
    }
}
