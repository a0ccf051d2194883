/*
 * Keeps two bindable lists for offline video: finished items built as AlbumModel objects and
 * in-progress items built as DownloadingVideoModel objects. Both are read from the offline table
 * through DataBaseHelper.GetAllOffline and merged by video id, so a repeated load adds only unseen
 * rows. Progress reports go through UpdateDownloadingVideo, which updates the matching row and
 * pauses any other row still shown as downloading, both on screen and in the database. Static
 * checks gate a new download: free space must cover the file plus a fixed reserve. After that,
 * users with neither a deadline setting nor a cookie plus download setting "1" are held to ten
 * downloads a day, counted in a dated setting string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.UserControls;
using Windows.Storage;
using Windows.UI.Popups;
using Windows.UI.Core;
using System.Xml.Linq;
using Windows.Media.Core;
using Windows.Storage.Pickers;

namespace BrareRo.ViewModel
{
    public class OfflineDownloadViewModel:DORDATORViewModelBase
    {      
        private ObservableCollection<AlbumModel> _downloadedVideo=null; //影集数据
        private ObservableCollection<DownloadingVideoModel> _downloadingVideo = null; //影集数据

        public ObservableCollection<AlbumModel> DownloadedVideo
        {
            get
            {
                return _downloadedVideo;
            }
            set
            {
                _downloadedVideo = value;
                NotifyPropertyChanged("DownloadedVideo");
            }
        }
        public ObservableCollection<DownloadingVideoModel> DownloadingVideo
        {
            get
            {
                return _downloadingVideo;
            }
            set
            {
                _downloadingVideo = value;
                NotifyPropertyChanged("DownloadingVideo");
            }
        }

        /// <summary>
        /// Removes the first downloading row whose TvID matches. The break right after Remove stops
        /// the foreach before it moves on over the changed collection. An unknown id or a null list
        /// leaves everything as it is.
        /// </summary>
        public void RemoveOneVideo(string TvId)
        {
            if (DownloadingVideo != null)
            {
                foreach (var item in DownloadingVideo)
                {
                    if (item.TvID == TvId)
                    {
                        DownloadingVideo.Remove(item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads rows with the "1" selector and replaces DownloadedVideo with the merged result.
        /// Passing the current collection as Downloaded appends only albums with new ids to it. A
        /// null rows result leaves the property untouched.
        /// </summary>
        public void GetDownloadedVideos(ObservableCollection<AlbumModel> Downloaded = null)
        {
            var rows = DataBaseHelper.GetAllOffline("1");
            if (rows != null)
            {
                DownloadedVideo = GetOfflineAlbumCollection(rows, Downloaded);
            }
        }

        /// <summary>
        /// Works like GetDownloadedVideos but uses the "0" selector and builds DownloadingVideo
        /// rows. Existing entries in Downloading keep their live progress, because matching ids are
        /// skipped rather than rebuilt.
        /// </summary>
        public void GetDownloadingVideos(ObservableCollection<DownloadingVideoModel> Downloading = null)
        {
            var rows = DataBaseHelper.GetAllOffline("0");
            if (rows != null)
            {
                DownloadingVideo = GetDownloadingVideo(rows, Downloading);
            }
        }

        /// <summary>
        /// Space kept free on top of any file: 500 × 1024 × 1024 = 524,288,000 bytes, added to the
        /// file length in CheckSpace.
        /// </summary>
        private const long ReserveSpace = 500L * 1024L * 1024L;
        /// <summary>
        /// Toast text for the daily limit in CheckCanDownload. The ten it mentions matches the
        /// limit checked there and in WriteDownloadTimes.
        /// </summary>
        private static string DownloadsMsg = "亲，没登录每天只能缓存10部影片哦，登录一下吧";
        public static string NoDiskSpaceMsg = "存储空间不足，请清理一些空间后离线吧！";


        /// <summary>
        /// 更新正在下载的影片
        /// </summary>
        public void UpdateDownloadingVideo(string TvId, long DownloadSize, long TotalSize)
        {
            // Loads the list first when none is held yet, so a progress report can arrive before
            // the list has been loaded.
            if (DownloadingVideo == null)
            {
                GetDownloadingVideos();
            }
            foreach (var video in DownloadingVideo)
            {
                if (video.TvID == TvId)
                {                   
                    // Example: 50 of 200 bytes gives 0.25, a bar width of 0.25 × GetValue(250),
                    // and the text "(25.00%)".
                    double percent = (double)DownloadSize / (double)TotalSize;
                    video.ProgressWidth = percent * GetValue(250);
                    // The image is only reassigned when it differs, so the same image is not set
                    // again on every progress report.
                    if (video.DownloadStatusImg != DownloadingVideoModel.DownloadingStatus)
                    {
                        video.DownloadStatusImg = DownloadingVideoModel.DownloadingStatus;
                    }                    
                    video.DownloadStatus = "离线中";
                    video.DownloadPercent = "("+(percent*100).ToString("#0.00")+"%)";
                    video.DownloadTotalSize = (DownloadSize/Constant.MB).ToString("#0.00")+"MB/"+(TotalSize/Constant.MB).ToString("#0.00")+"MB";
                }
                else if(video.DownloadStatus=="离线中")
                {
                    // Any other row still shown as downloading is switched to paused, both in the
                    // view and through UpdateOfflineStatus. Only the id being reported stays in
                    // the downloading state.
                    video.DownloadStatusImg = DownloadingVideoModel.PauseStatus;
                    video.DownloadStatus = "暂停";
                    DataBaseHelper.UpdateOfflineStatus(video.TvID, "暂停");
                }                
            }
        }

        //获取离线视频列表
        private static ObservableCollection<DownloadingVideoModel> GetDownloadingVideo(ObservableCollection<OfflineDataBase> rows, ObservableCollection<DownloadingVideoModel> Downloading = null)
        {
            // A null target starts a fresh list. Otherwise rows are merged into the caller's
            // collection in place, and that same instance is returned.
            if (Downloading == null)
            {
                Downloading = new ObservableCollection<DownloadingVideoModel>();
            }
            foreach (var row in rows)
            {
                // Rows whose TvId is already present are skipped, so an id never appears twice and
                // existing progress values are kept.
                bool isNew = true;
                foreach (var item in Downloading)
                {
                    if (row.TvId == item.TvID)
                    {
                        isNew = false;
                        break;
                    }
                }

                if (isNew)
                {
                    var model = new DownloadingVideoModel();
                    model.TvID = row.TvId;
                    model.Title = row.TvName;
                    model.Fullname = row.TvName;
                    model.ImgUrl = row.ImgUrl;

                    // Status mapping: "离线中" gets the downloading image, "等待中" gets the waiting
                    // image, and any other stored text gets the paused image. A row with no status
                    // is treated as waiting.
                    if (row.DownloadStatus != null)
                    {
                        model.DownloadStatus = row.DownloadStatus;
                        if (model.DownloadStatus == "离线中")
                        {
                            model.DownloadStatusImg = DownloadingVideoModel.DownloadingStatus;
                        }
                        else if (model.DownloadStatus == "等待中")
                        {
                            model.DownloadStatusImg = DownloadingVideoModel.WaitingStatus;
                        }
                        else
                        {
                            model.DownloadStatusImg = DownloadingVideoModel.PauseStatus;
                        }
                    }
                    else
                    {
                        model.DownloadStatusImg = DownloadingVideoModel.WaitingStatus;
                        model.DownloadStatus = "等待中";
                    }

                    // Progress fields start empty and zero; UpdateDownloadingVideo fills them once
                    // reports arrive.
                    model.DownloadPercent = "";
                    model.DownloadedSize = 0;
                    model.TotalSize = 0;
                    model.DownloadTotalSize = "";
                    model.ProgressWidth = 0;
                    // Rows without a name are dropped and never shown.
                    if (model.Title != null)
                        Downloading.Add(model);
                }
            }
            return Downloading;
        }

        // 获取小影集对象集合
        public static ObservableCollection<AlbumModel> GetOfflineAlbumCollection(ObservableCollection<OfflineDataBase> rows, ObservableCollection<AlbumModel> Downloaded = null)
        {
            // Merges finished rows into Downloaded by First_Tv_ID, which is the row's TvId. The
            // first album for an id wins, and albums whose final Title (the row's TvName) is null
            // are skipped.
            if (Downloaded == null)
            {
                Downloaded = new ObservableCollection<AlbumModel>();
            }
            foreach (var item in rows)
            {
                var model = GetOfflineAlbum(item);
                if (model.Title != null)
                {
                    bool isNew = true;
                    foreach (var downloaded in Downloaded)
                    {
                        if (model.First_Tv_ID == downloaded.First_Tv_ID)
                        {
                            isNew = false;
                            break;
                        }
                    }
                    if (isNew)
                    {
                        Downloaded.Add(model);
                    }
                }
            }
            return Downloaded;
        }

        // 获取小影集对象
        public static AlbumModel GetOfflineAlbum(OfflineDataBase offline)
        {
            var model = new AlbumModel();
            model.Title = offline.Title;
            model.AlbumId = offline.AlbumId;
            model.CategoryId = Utility.ToInt32(offline.CategoryId);
            model.ImgUrl = offline.ImgUrl;
            model.EpisodeCount = Utility.ToInt32(offline.Episode_count);

            if (offline.AddTime != null)
            {
                model.AddTime = offline.AddTime;
            }
            else
            {
                model.AddTime = "";
            }

            // Computes midnight today in seconds from VvLogHelper.StandardTime, with the fraction
            // cut off at the '.'. AddTime is read as seconds on the same scale.
            var now = DateTime.Now;
            double todayTotalSeconds = Utility.ToDouble((new DateTime(now.Year, now.Month, now.Day) - VvLogHelper.StandardTime).TotalSeconds.ToString().Split('.').ElementAt(0));
            double YesterdayTotalSeconds = todayTotalSeconds - 1 * 24 * 3600;

            // Buckets, with midnight at T: AddTime ≥ T gives 今天/b, and T − 86,400 ≤ AddTime < T
            // gives 昨天/c. Older or empty times give 更早/d. Compared as text, b, c, d order today,
            // yesterday, earlier.
            if (string.IsNullOrEmpty(model.AddTime))
            {
                model.SortedKey = "更早";
                model.OrderKey = "d";
            }
            else if (Utility.ToDouble(model.AddTime) >= todayTotalSeconds)
            {
                model.SortedKey = "今天";
                model.OrderKey = "b";
            }
            else if (Utility.ToDouble(model.AddTime) >= YesterdayTotalSeconds)
            {
                model.SortedKey = "昨天";
                model.OrderKey = "c";
            }
            else
            {
                model.SortedKey = "更早";
                model.OrderKey = "d";
            }

            model.PlayRecordName = offline.TvName;
            // Category 3 shows the album title with the episode number, and category 6 shows the
            // source name with the issue from TvYear. Other categories keep TvName.
            if (model.CategoryId == 3)
            {
                // This reads model.Title while it still holds the album title; Title is replaced
                // with TvName only afterwards.
                model.PlayRecordName = model.Title + "\n第" + offline.Order + "集";
            }
            else if (model.CategoryId == 6 && offline.SourceName != null && offline.TvYear != null)
            {
                // TvYear here may already end in "期". Trim('期') removes that character from both
                // ends before it is added again, which stops a doubled "期期". Note that this also
                // changes offline.TvYear on the row itself.
                if (offline.TvYear.Contains("期"))
                {
                    offline.TvYear = offline.TvYear.Trim('期');
                }
                model.PlayRecordName = offline.SourceName + "\n第" + offline.TvYear + "期";
            }
            if (offline.Desc != null)
            {
                if (offline.Desc.Length > 4)
                {
                    if (offline.Desc.Substring(0, 4) == "[本地]")
                    {
                        model.PlayRecordName = model.PlayRecordName;
                    }
                }
            }
            // From here on, Title is the row's TvName, which is also the value
            // GetOfflineAlbumCollection tests for null.
            model.Title = offline.TvName;
            model.Desc = offline.AlbumDesc;
            model.First_Tv_ID = offline.TvId;
            return model;
        }

        /// <summary>
        /// 记录未登录用户下载次数
        /// 每天只能下载10次
        /// </summary>
        public static void WriteDownloadTimes()
        {
            // Stores today's date with the count plus one; for example, a stored count of 3
            // becomes 4, and at 10 nothing is written. Because ReadDownloadTimes yields 0 for an
            // earlier day, the first write on a new day stores 1.
            int count = ReadDownloadTimes();
            if (count < 10)
            {
                var time = DateTime.Today.Year.ToString() + "_" + DateTime.Today.Month.ToString() + "_" + DateTime.Today.Day.ToString() + "_" + (count + 1).ToString();
                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.DownloadTimes, time);
            }
        }

        /// <summary>
        /// 获取用户下载次数，如果不是当天则清0
        /// </summary>
        public static int ReadDownloadTimes()
        {
            // The setting holds year_month_day_count. The count is kept only when the stored year,
            // month and day are each at least today's, so a record from an earlier day reads as 0.
            string time = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.DownloadTimes);
            int count = 0;
            if (!string.IsNullOrEmpty(time))
            {
                var y = Utility.ToInt32(time.Split('_').First());
                var m = Utility.ToInt32(time.Split('_').ElementAt(1));
                var d = Utility.ToInt32(time.Split('_').ElementAt(2));
                if (y >= DateTime.Today.Year)
                {
                    if (m >= DateTime.Today.Month)
                    {
                        if (d >= DateTime.Today.Day)
                        {
                            count = Utility.ToInt32(time.Split('_').ElementAt(3));
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// 检查用户下载量
        /// </summary>
        public static async Task<bool> CheckCanDownload(long fileSize)
        {
            //检查剩余空间
            if (!await CheckSpace(fileSize))
            {
                return false;
            }
            // Space is checked first, so a full disk shows only the space toast. The daily limit
            // is skipped when a deadline setting exists, or when a cookie exists and the download
            // setting is "1". Everyone else is refused once ten downloads are recorded for today.
            // This check does not count the download; only WriteDownloadTimes raises the count.
            var cookie = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);
            var deadline = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.deadline);
            var settingDownload = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.DownLoadSetting);
            if (!string.IsNullOrEmpty(deadline) || (!string.IsNullOrEmpty(cookie) && !string.IsNullOrEmpty(settingDownload) && settingDownload == "1"))
            {
                return true;
            }
            else
            {

                if (ReadDownloadTimes() >= 10)
                {
                    Toast.ShowMessage(DownloadsMsg, 3);
                    return false;
                }
                else
                {
                    return true;
                }
            }

        }

        /// <summary>
        /// Returns false and shows NoDiskSpaceMsg when the reserve plus fileLen exceeds free space.
        /// For example, 600 MiB free and a 120 MiB file means 620 MiB is needed, so the check
        /// fails. The default fileLen of 10240 bytes asks for the reserve plus 10 KiB.
        /// </summary>
        public async static Task<bool> CheckSpace(long fileLen = 10240)
        {
            //检查本机盘是否剩余足够空间
            var freeSpace = await FileHelper.GetFreeSpace();
            if (ReserveSpace + fileLen > freeSpace)
            {
                Toast.ShowMessage(NoDiskSpaceMsg, 3);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Nothing is cleared here; both lists keep their contents across a reset.
        /// </summary>
        public override void ResetData()
        {
        }
    }
}
