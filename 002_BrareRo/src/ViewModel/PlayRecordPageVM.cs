/*
 * Builds the play-history view. PlayRecords is rebuilt with remind records first, then filled
 * either from a list passed in when a cookie setting exists or from local history rows turned into
 * AlbumModel items. Groups is then rebuilt from PlayRecords as day buckets keyed by SortedKey.
 * History rows get the same today, yesterday and earlier buckets, and the same episode or issue
 * labels, as offline albums, but the label is written into Title itself. GroupInfoList carries
 * each group's items and its header Key.
 */
using BrareRo.Helper;
using BrareRo.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BrareRo.ViewModel
{
    public class PlayRecordPageVM:DORDATORViewModelBase
    {
        private ObservableCollection<AlbumModel> _playRecords = null; //播放记录
        private ObservableCollection<AlbumModel> _remindRecords = null; //追剧提醒

        public ObservableCollection<AlbumModel> PlayRecords
        {
            get
            {
                return _playRecords;
            }
            set
            {
                _playRecords = value;
                NotifyPropertyChanged("PlayRecords");
            }
        }
        public ObservableCollection<AlbumModel> RemindRecords
        {
            get
            {
                return _remindRecords;
            }
            set
            {
                _remindRecords = value;
                NotifyPropertyChanged("RemindRecords");
            }
        }

        private ObservableCollection<GroupInfoList<AlbumModel>> _groups = null;

        public ObservableCollection<GroupInfoList<AlbumModel>> Groups
        {
            get
            {
                return _groups;
            }
            set
            {
                _groups = value;
                NotifyPropertyChanged("Groups");
            }
        }

        /// <summary>
        /// Needs PlayRecords to be non-null, since the query runs on it directly. Sorting by
        /// OrderKey before grouping matters: groups come out in order of first appearance, so b
        /// (今天), c (昨天) and d (更早) follow one another. Items inside a group keep their sorted
        /// order.
        /// </summary>
        internal ObservableCollection<GroupInfoList<AlbumModel>> GetGroupsBySortKey()
        {
            var groups = new ObservableCollection<GroupInfoList<AlbumModel>>();

            //完成分组操作
            var query = from item in PlayRecords
                        orderby item.OrderKey
                        group item by item.SortedKey into g
                        select new { GroupName = g.Key, Items = g };

            // 把数据放到集合中去
            foreach (var g in query)
            {
                GroupInfoList<AlbumModel> info = new GroupInfoList<AlbumModel>();
                info.Key = g.GroupName;
                foreach (var item in g.Items)
                {
                    info.Add(item);
                }
                groups.Add(info);
            }
            return groups;
        }

        /// <summary>
        /// 获取播放记录
        /// </summary>
        /// <param name="historyList"></param>
        public void OnGetPlayRecords(ObservableCollection<AlbumModel> historyList = null)
        {
            // Setting the property to null after Clear raises a change for it. It also leaves
            // PlayRecords null, so the remind records below always go into a fresh list.
            if (PlayRecords != null)
            {
                PlayRecords.Clear();
                PlayRecords = null;
            }
            // Remind records are placed ahead of any history items.
            if (RemindRecords != null && RemindRecords.Count > 0 && PlayRecords == null)
            {
                PlayRecords = new ObservableCollection<AlbumModel>();
                foreach (var record in RemindRecords)
                {
                    PlayRecords.Add(record);
                }
            }

            var cookie_qencry = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);
            // With a cookie, items come from historyList; without one, they come from the local
            // history table.
            if (!string.IsNullOrEmpty(cookie_qencry))
            {
                if (historyList != null)
                {
                    if (PlayRecords == null)
                    {
                        PlayRecords = new ObservableCollection<AlbumModel>();
                    }

                    foreach (var item in historyList)
                    {
                        PlayRecords.Add(item);
                    }
                    // The caller's list is emptied after its items are copied, so the caller must
                    // not expect its contents afterwards.
                    Groups = GetGroupsBySortKey();
                    historyList.Clear();
                    historyList = null;
                }
                else
                {
                    // With a cookie but no list, PlayRecords is cleared, including any remind
                    // records just copied in, and Groups is left as it was.
                    if (PlayRecords != null)
                    {
                        PlayRecords.Clear();
                    }
                }
            }
            else
            {
                var historyRows = DataBaseHelper.GetHistoryDataBase();
                if (historyRows != null)
                {
                    if (PlayRecords == null)
                    {
                        PlayRecords = new ObservableCollection<AlbumModel>();
                    }

                    // Passing null returns a new collection with one album per id. It is walked
                    // from the end, so the last row returned by the database comes first.
                    ObservableCollection<AlbumModel> albums = GetHisAlbumCollection(historyRows, null);
                    if (albums != null)
                    {
                        for (int i = albums.Count - 1; i > -1; i--)
                        {
                            PlayRecords.Add(albums[i]);
                        }
                    }
                    Groups = GetGroupsBySortKey();
                }
                else
                {
                    if (PlayRecords != null)
                    {
                        PlayRecords.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// 重置追剧提醒
        /// </summary>
        public void ResetRemindRecords()
        {
            // Clears and drops the remind list, so the next OnGetPlayRecords call starts without
            // it.
            if (RemindRecords != null)
            {
                RemindRecords.Clear();
                RemindRecords = null;
            }
        }


        // 获取影集对象集合
        public static ObservableCollection<AlbumModel> GetHisAlbumCollection(ObservableCollection<HistoryDataBase> historyRows, ObservableCollection<AlbumModel> albums = null)
        {
            // Keeps the first album for each TvId and skips items whose Title is null. When albums
            // is given, results are merged into it.
            if (albums == null)
            {
                albums = new ObservableCollection<AlbumModel>();
            }
            foreach (var item in historyRows)
            {
                var model = GetHisAlbum(item);
                if (model.Title != null)
                {
                    bool isNew = true;
                    foreach (var downloaded in albums)
                    {
                        if (model.First_Tv_ID == downloaded.First_Tv_ID)
                        {
                            isNew = false;
                            break;
                        }
                    }
                    if (isNew)
                    {
                        albums.Add(model);
                    }
                }
            }
            return albums;
        }

        // 获取影集对象
        public static AlbumModel GetHisAlbum(HistoryDataBase historyDataBase)
        {
            var model = new AlbumModel();
            model.VideoPlayTime = historyDataBase.VideoPlayTime;
            model.Title = historyDataBase.VideoName;
            model.AlbumId = historyDataBase.AlbumId;
            model.CategoryId = Utility.ToInt32(historyDataBase.CategoryId);
            model.ImgUrl = historyDataBase.ImgUrl;
            model.Publish_sets = historyDataBase.Episode_count.ToString();

            if (historyDataBase.Addtime != null)
            {
                model.AddTime = historyDataBase.Addtime;
            }
            else
            {
                model.AddTime = "";
            }

            var now = DateTime.Now;
            // Uses the same bucket rule as offline albums: midnight today in seconds since
            // VvLogHelper.StandardTime, with yesterday starting 86,400 seconds earlier. For
            // example, an AddTime equal to midnight exactly counts as 今天.
            double todayTotalSeconds = Utility.ToDouble((new DateTime(now.Year, now.Month, now.Day) - VvLogHelper.StandardTime).TotalSeconds.ToString().Split('.').ElementAt(0));
            double YesterdayTotalSeconds = todayTotalSeconds - 1 * 24 * 3600;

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

            // The episode text is written into Title itself; for example, VideoName "A" with Order
            // 5 becomes "A", a line break, then "第5集".
            if (model.CategoryId == 3 && model.Title != null)
            {
                model.Title = model.Title + "\n第" + historyDataBase.Order + "集";
            }
            else if (model.CategoryId == 6 && historyDataBase.SoureName != null && historyDataBase.TvYear != null)
            {
                // Trim also rewrites TvYear on the passed row. For example, "3期" becomes "3",
                // which gives "第3期".
                if (historyDataBase.TvYear.Contains("期"))
                {
                    historyDataBase.TvYear = historyDataBase.TvYear.Trim('期');
                }
                model.Title = historyDataBase.SoureName + "\n第" + historyDataBase.TvYear + "期";
            }

            if (historyDataBase.Desc != null)
            {
                if (historyDataBase.Desc.Length > 4)
                {
                    if (historyDataBase.Desc.Substring(0, 4) == "[本地]")
                    {
                        model.Title = model.Title;
                    }
                }
            }
            // Desc is kept as stored, including any "[本地]" prefix.
            model.Desc = historyDataBase.Desc;
            model.First_Tv_ID = historyDataBase.TvId;
            return model;
        }

        /// <summary>
        /// Groups is cleared only when PlayRecords is present. RemindRecords is left alone and is
        /// cleared only by ResetRemindRecords.
        /// </summary>
        public override void ResetData()
        {
            if (PlayRecords != null)
            {
                PlayRecords.Clear();
                PlayRecords = null;
                if(Groups!=null)
                {
                    Groups.Clear();
                    Groups = null;
                }
            }
        }
    }

    /// <summary>
    /// Key holds the group's SortedKey text, and the list holds the items as object. The new
    /// GetEnumerator returns the base enumerator typed as IEnumerator&lt;object&gt;, and it applies
    /// only where the static type is GroupInfoList.
    /// </summary>
    public class GroupInfoList<T> : List<object>
    {
        public object Key { get; set; }

        public new System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return base.GetEnumerator();
        }
    }
}
