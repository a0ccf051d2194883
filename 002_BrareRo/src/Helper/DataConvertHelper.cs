using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BrareRo.Model;
using TorleLio;
using Windows.UI.Xaml;

namespace BrareRo.Helper
{
    /// <summary>
    /// Maps TorleLio's service models (AlbumInfo, AlbumResponse, EpisodeInfo, StreamInfo) to the
    /// app's AlbumModel, TvModel and Resource.
    /// </summary>
    public static class DataConvertHelper
    {
        /// <summary>
        /// many_id of the home page requests: all channels, then the first channel (with the focus) and the rest.
        /// </summary>
        public static string MANY_ID = "";
        public static string MANY_ID_Step1 = "1";
        public static string MANY_ID_Step2 = "2,7,4,22,25,6,10,5,3,9,16,13,21,17,20,15,12,24,26,8,11";

        /// <summary>
        /// Stream types asked for with an album (the y argument of GetAlbumAsync).
        /// </summary>
        public static string TV_TYPE = "8,4,128,16";

        private static readonly Dictionary<int, string> CategoryTitles = new Dictionary<int, string>
        {
            { 1, "电影" }, { 2, "电视剧" }, { 3, "纪录片" }, { 4, "动漫" }, { 5, "音乐" }, { 6, "综艺" },
            { 7, "娱乐" }, { 8, "游戏" }, { 9, "旅游" }, { 10, "片花" }, { 11, "公开课" }, { 12, "教育" },
            { 13, "时尚" }, { 15, "少儿" }, { 16, "微电影" }, { 17, "体育" }, { 20, "广告" }, { 21, "生活" },
            { 22, "搞笑" }, { 24, "财经" }, { 25, "资讯" }, { 26, "汽车" }, { 27, "原创" }, { 28, "军事" },
            { App.Db_CategoryId, "杜比专区" }, { 10000, "热点" }
        };

        /// <summary>
        /// Channel name of a category id; "" for an unknown id.
        /// </summary>
        public static string GetCategoryTitleById(int categoryId)
        {
            string title;
            return CategoryTitles.TryGetValue(categoryId, out title) ? title : "";
        }

        /// <summary>
        /// The list-level fields of an album.
        /// </summary>
        public static AlbumModel Convert2AlbumModel4List(AlbumInfo info)
        {
            AlbumModel model = new AlbumModel();
            Fill(info, model);
            return model;
        }

        private static void Fill(AlbumInfo info, AlbumModel model)
        {
            model.AlbumId = info.AlbumId;
            model.CategoryId = Utility.ToInt32(info.ChannelId);
            model.Title = info.Title;
            // The album's video type (_vt) is its purchase type: "0" free, "1"/"2" paid.
            model.Purchase_type = info.VideoType;
            model.ImgUrl = info._img;
            model.V2_img = info.v2_img;
            model.V3_img = info.v3_img;
            model.Score = Utility.ToDouble(info.Score);
            model.Tags = info.tag;
            model.Year = info.year;
            model.Desc = info.desc;
            model.Mainactors = info.Actors;
            model.Actors = info.Actors;
            model.CreateTime = info.AddedDate;
            model.Vv = info.ViewCount;
            model.Up = info.UpVotes;
            model.UpCount = Utility.ToLong(info.UpVotes);
            model.Down = info.down;
            model.DownCount = Utility.ToLong(info.down);
            model.Iplimit = info.IpRestricted;
            model.Tv_focus = info.TvFocus;
            model.Column_name = info.Column;
            model.Is_zb = info.IsLive;
            model.Rec_cid = info.rec_cid;
            model.FocusImgUrl = info.focusImg;
            model.TvSets = info.EpisodeCount;
            // Publish_sets first: Tv_sets reads it for categories 2 and 4.
            model.Publish_sets = Utility.ToInt32(string.IsNullOrEmpty(info.PlayStatus) ? info.EpisodeCount : info.PlayStatus).ToString();
            model.Tv_sets = Utility.ToInt32(info.EpisodeCount).ToString();
        }

        /// <summary>
        /// A focus entry: the album with the focus picture and title.
        /// </summary>
        public static AlbumModel Convert2AlbumModel4List(AlbumResponse response)
        {
            AlbumModel model = Convert2AlbumModel4List(response.Album);
            if (!string.IsNullOrEmpty(response.FeaturePage))
            {
                model.FocusImgUrl = response.FeaturePage;
            }
            model.FocusTitle = string.IsNullOrEmpty(response.FeatureTitle) ? model.Title : response.FeatureTitle;
            return model;
        }

        /// <summary>
        /// The whole album with its current and next episode, the current block's episodes and the
        /// block names.
        /// </summary>
        public static void Convert2AlbumModel(AlbumInfo info, ref AlbumModel model)
        {
            if (model == null)
            {
                model = new AlbumModel();
            }
            Fill(info, model);
            Tv tv = info.Episodes;
            if (tv == null)
            {
                return;
            }
            TvModel current = model.CurrentTv;
            if (tv.current != null)
            {
                Convert2TvModel(tv.current, ref current);
                model.CurrentTv = current;
                model.First_Tv_ID = current.TvId;
                model.Vid = current.Vid;
                model.VideoUrl = current.Url;
                model.Duration = current.Duration;
            }
            if (tv.next != null)
            {
                TvModel next = null;
                Convert2TvModel(tv.next, ref next);
                model.NextTv = next;
            }
            if (tv.other != null)
            {
                // Episodes are numbered from the first one of the current block ("1-20").
                int categoryId = model.CategoryId;
                int first = string.IsNullOrEmpty(tv.block_now) ? 1 : Utility.ToInt32(tv.block_now.Split('-')[0]);
                model.EpisodeList = new ObservableCollection<TvModel>(tv.other.Select(o => SetEpisode(o.Split('~'), categoryId)));
                for (int i = 0; i < model.EpisodeList.Count; i++)
                {
                    model.EpisodeList[i].Order = first + i;
                }
                foreach (TvModel episode in new[] { current, model.NextTv })
                {
                    TvModel listed = episode == null ? null : model.EpisodeList.FirstOrDefault(t => t.TvId == episode.TvId);
                    if (listed != null)
                    {
                        episode.Order = listed.Order;
                    }
                }
            }
            if (tv.block != null)
            {
                model.BlockList = new ObservableCollection<string>(tv.block);
            }
            if (current != null)
            {
                current.Block_now = tv.block_now;
            }
        }

        /// <summary>
        /// Fills the episode model (a new one when null) from the service's episode.
        /// </summary>
        public static void Convert2TvModel(EpisodeInfo info, ref TvModel tv)
        {
            if (tv == null)
            {
                tv = new TvModel();
            }
            tv.TvId = info.Id;
            tv.AlbumId = info.albumid;
            tv.TvTitle = info.Name;
            tv.Description = info.desc;
            tv.StartTime = info.StartTime;
            tv.EndTime = info.EndTime;
            tv.Vid = info.VideoId;
            tv.Url = info.url;
            tv.DownloadUrl = info._durl;
            tv.Length = Utility.ToInt32(info.len);
            tv.DownloadLength = Utility.ToInt32(info._dlen);
            tv.Duration = info.len;
            tv.SubTitle = info.subtitle;
            tv.ResType = info._res;
            tv.WebUrl = info.web_url;
            tv.Auth = info.auth;
            tv.Msg = info.msg;
            tv.Year = info.OnlineDate;
            tv.TvResources = new ObservableCollection<Resource>(ConvertResources(info.res));
            tv.DbResources = ConvertResources(info.db_res);
            // The stream played by default: the first stream's f4v address, else its url.
            Resource first = tv.TvResources.FirstOrDefault();
            tv.DefaultVid = first == null ? info.url : (string.IsNullOrEmpty(first.F4v_url) ? first.Url : first.F4v_url);
        }

        private static List<Resource> ConvertResources(List<StreamInfo> streams)
        {
            List<Resource> list = new List<Resource>();
            if (streams != null)
            {
                for (int i = 0; i < streams.Count; i++)
                {
                    StreamInfo s = streams[i];
                    list.Add(new Resource
                    {
                        Sort = i,
                        Type = s.Type,
                        Title = s.Definition,
                        ShowType = s.Definition,
                        Url = s.url,
                        Length = Utility.ToInt32(s.len),
                        Vid = s.VideoId,
                        F4v_url = s.f4v_url
                    });
                }
            }
            return list;
        }

        /// <summary>
        /// An episode of a block list entry "tvId~name~length~vid".
        /// </summary>
        public static TvModel SetEpisode(string[] fields, int categoryId)
        {
            TvModel tv = new TvModel();
            tv.TvId = fields.ElementAtOrDefault(0);
            tv.TvTitle = fields.ElementAtOrDefault(1);
            tv.Length = Utility.ToInt32(fields.ElementAtOrDefault(2));
            tv.Duration = fields.ElementAtOrDefault(2);
            tv.Vid = fields.ElementAtOrDefault(3);
            tv.IsPrevue = Visibility.Collapsed;
            tv.IsOffline = Visibility.Collapsed;
            return tv;
        }

        /// <summary>
        /// Sets the text lines of a channel list item: title, the channel's detail (score for
        /// movies, episodes for series and animation, year for variety, plays otherwise) and tags.
        /// </summary>
        public static void ConvertItem(int categoryId, ref AlbumModel album)
        {
            album.ItemTitle = album.Title;
            switch (categoryId)
            {
                case 1:
                    album.ItemDetail = album.Score.ToString("0.0");
                    break;
                case 2:
                case 4:
                    album.ItemDetail = album.Tv_sets;
                    break;
                case 6:
                    album.ItemDetail = album.Year;
                    break;
                default:
                    album.ItemDetail = album.Vv;
                    break;
            }
            album.ItemTags = album.Tags;
        }
    }
}
