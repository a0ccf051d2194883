/*
 * Holds the album page's data. RequestAlbum loads an album or one of its episodes, converts it,
 * and fills the current ids, quality list, model and episode blocks. Later calls for blocks,
 * recommendations and quality read Model, so they do nothing until RequestAlbum has succeeded.
 * Album and block requests go through GetAlbum, which adds the shared settings: base address,
 * resolution type, user id and cookie. Comments remember their last address so a publish can
 * reread them, and ResetData empties everything for the next album.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.Model;
using TorleLio;
using Windows.UI.Xaml;

namespace BrareRo.ViewModel
{
    /// <summary>
    /// 专辑页：专辑与当前剧集、分段剧集、推荐、评论、清晰度
    /// </summary>
    public class AlbumPageViewModel : DORDATORViewModelBase
    {
        private AlbumModel _model;
        /// <summary>
        /// Only this class replaces it. It is null after a failed RequestAlbum or after ResetData.
        /// </summary>
        public AlbumModel Model
        {
            get { return _model; }
            private set
            {
                _model = value;
                NotifyPropertyChanged("Model");
            }
        }

        private string _curAlbumId;
        public string CurAlbumId
        {
            get { return _curAlbumId; }
            set
            {
                _curAlbumId = value;
                NotifyPropertyChanged("CurAlbumId");
            }
        }

        private string _curTvId;
        public string CurTvId
        {
            get { return _curTvId; }
            set
            {
                _curTvId = value;
                NotifyPropertyChanged("CurTvId");
            }
        }

        /// <summary>
        /// Start position handed over by navigation, in milliseconds.
        /// </summary>
        public string PlayTime { get; set; }

        private string _noDataText;
        public string NoDataText
        {
            get { return _noDataText; }
            set
            {
                _noDataText = value;
                NotifyPropertyChanged("NoDataText");
            }
        }

        private string _playerStatus;
        public string PlayerStatus
        {
            get { return _playerStatus; }
            set
            {
                _playerStatus = value;
                NotifyPropertyChanged("PlayerStatus");
            }
        }

        private int _progress;
        public int Progress
        {
            get { return _progress; }
            set
            {
                _progress = value;
                NotifyPropertyChanged("Progress");
            }
        }

        /// <summary>
        /// The same instance is cleared and refilled rather than replaced, so bindings keep
        /// working; the same holds for the three recommendation lists.
        /// </summary>
        public ObservableCollection<Comment> Comments { get; set; } = new ObservableCollection<Comment>();

        private List<BlockModel> _episodeBlockList;
        public List<BlockModel> EpisodeBlockList
        {
            get { return _episodeBlockList; }
            set
            {
                _episodeBlockList = value;
                NotifyPropertyChanged("EpisodeBlockList");
            }
        }

        public ObservableCollection<AlbumModel> RecommendList_before { get; set; } = new ObservableCollection<AlbumModel>();
        public ObservableCollection<AlbumModel> RecommendList_after { get; set; } = new ObservableCollection<AlbumModel>();
        public ObservableCollection<AlbumModel> RecommendList_zebra { get; set; } = new ObservableCollection<AlbumModel>();

        private ObservableCollection<Resource> _tvType;
        public ObservableCollection<Resource> TvType
        {
            get { return _tvType; }
            set
            {
                _tvType = value;
                NotifyPropertyChanged("TvType");
            }
        }

        /// <summary>
        /// Sent as the x parameter of the album request.
        /// </summary>
        public X_PARAM PlayType { get; set; }

        public bool IsPlayPrevue { get; set; }

        private string _commentsUrl;

        /// <summary>
        /// Passes App.Res_Type, so a ChangeVid made before a request changes the quality that is
        /// asked for.
        /// </summary>
        private static Task<AlbumInfo> GetAlbum(string manyId, X_PARAM x, string block = "")
        {
            return DorlaNor.GetAlbumAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, ConstValue.Platform_Phone, manyId, App.Res_Type, x, "", "", DataConvertHelper.TV_TYPE, block,
                IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.uid), IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry));
        }

        /// <summary>
        /// 请求专辑（及指定剧集）；失败时 Model 为 null
        /// </summary>
        public async Task RequestAlbum(string albumId, string tvId)
        {
            // For album "123" and episode "456" the id sent is "123_456"; an empty tvId requests
            // the album alone.
            AlbumInfo result = await GetAlbum(string.IsNullOrEmpty(tvId) ? albumId : albumId + "_" + tvId, PlayType);
            // On failure only Model is cleared; CurAlbumId, CurTvId, TvType and EpisodeBlockList
            // keep their previous values.
            if (result == null || result.Episodes == null || result.Episodes.current == null)
            {
                Model = null;
                return;
            }
            AlbumModel model = new AlbumModel();
            DataConvertHelper.Convert2AlbumModel(result, ref model);
            // Episodes that lack an album id take the album's. NextTv may be null, and a null
            // EpisodeList is replaced by an empty one.
            foreach (TvModel tv in new[] { model.CurrentTv, model.NextTv }.Concat(model.EpisodeList ?? new ObservableCollection<TvModel>()))
            {
                if (tv != null && string.IsNullOrEmpty(tv.AlbumId))
                {
                    tv.AlbumId = model.AlbumId;
                }
            }
            // The ids and quality list are set before Model, so listeners to Model's change
            // already see matching values. EpisodeBlockList is still the old list at that moment.
            CurAlbumId = model.AlbumId;
            CurTvId = model.CurrentTv.TvId;
            TvType = model.CurrentTv.TvResources;
            Model = model;
            EpisodeBlockList = MakeBlocks(result.Episodes, model);
        }

        /// <summary>
        /// One block per block name; the current block holds the episodes sent with the album.
        /// </summary>
        private static List<BlockModel> MakeBlocks(Tv tv, AlbumModel model)
        {
            List<BlockModel> blocks = new List<BlockModel>();
            // When the response's block list is empty but not null, the Add below changes that
            // same list.
            List<string> names = tv.block ?? new List<string>();
            // With no block names but more than one episode, one block is made, named block_now or
            // "1-N". For example, 24 episodes and no block_now give "1-24". A single episode gives
            // no blocks, which hides the episode tab.
            if (names.Count == 0 && model.EpisodeList != null && model.EpisodeList.Count > 1)
            {
                names.Add(string.IsNullOrEmpty(tv.block_now) ? "1-" + model.EpisodeList.Count : tv.block_now);
            }
            foreach (string name in names)
            {
                // A block is current if it matches block_now or is the only one. For example, with
                // ["1-50","51-100"] and block_now "51-100", only the second block is visible and
                // holds the episodes; the first is empty and collapsed.
                bool current = name == tv.block_now || names.Count == 1;
                blocks.Add(new BlockModel
                {
                    Block = name,
                    TvList = current && model.EpisodeList != null ? model.EpisodeList : new ObservableCollection<TvModel>(),
                    TvListVisibility = current ? Visibility.Visible : Visibility.Collapsed
                });
            }
            return blocks;
        }

        /// <summary>
        /// 按分段请求剧集
        /// </summary>
        public Task<AlbumInfo> RequestEpisodeListByBlock(string block)
        {
            // Uses CurAlbumId and always EGET_ALBUMINFO, whatever PlayType is.
            return GetAlbum(CurAlbumId, X_PARAM.EGET_ALBUMINFO, block);
        }

        /// <summary>
        /// Reloads the episode blocks around the current episode.
        /// </summary>
        public async Task GetEpisodeBlockList(bool isAsc)
        {
            if (Model == null || Model.CurrentTv == null)
            {
                return;
            }
            // Requests the album with the current episode, so the returned blocks centre on that
            // episode.
            AlbumInfo result = await GetAlbum(Model.AlbumId + "_" + Model.CurrentTv.TvId, X_PARAM.EGET_ALBUMINFO);
            if (result != null && result.Episodes != null)
            {
                AlbumModel model = new AlbumModel();
                DataConvertHelper.Convert2AlbumModel(result, ref model);
                // Every episode in the reply gets the current album's id.
                foreach (TvModel tv in model.EpisodeList ?? new ObservableCollection<TvModel>())
                {
                    tv.AlbumId = Model.AlbumId;
                }
                Model.CurrentTv.Block_now = result.Episodes.block_now;
                // Replaces only the blocks; Model.EpisodeList is left as it was. A null reply
                // keeps the old blocks.
                EpisodeBlockList = MakeBlocks(result.Episodes, model);
            }
        }

        /// <summary>
        /// 推荐：m_bee 猜你喜欢，m_zebra 连播，m_squirrel 播完推荐
        /// </summary>
        public async Task RequestRecommendList(int size, string area)
        {
            if (Model == null)
            {
                return;
            }
            // Always asks for page 1 with the given size.
            List<AlbumInfo> list = await DorlaNor.GetRecommendListAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, ConstValue.Platform_Phone, Model.AlbumId, Model.CategoryId.ToString(), area, 1, size);
            // "m_zebra" fills RecommendList_zebra, "m_squirrel" fills RecommendList_after, and any
            // other area fills RecommendList_before.
            ObservableCollection<AlbumModel> target = area == "m_zebra" ? RecommendList_zebra : area == "m_squirrel" ? RecommendList_after : RecommendList_before;
            // A failed request leaves the old contents, because the list is cleared only after a
            // reply arrives.
            if (list == null)
            {
                return;
            }
            target.Clear();
            // This list gets the album itself first, so a size of n yields n+1 items.
            if (target == RecommendList_before)
            {
                // 猜你喜欢的第一项是本专辑
                Model.AddImgUrl = "/icons/favorit_addTo.png";
                target.Add(Model);
            }
            foreach (AlbumInfo info in list)
            {
                AlbumModel album = DataConvertHelper.Convert2AlbumModel4List(info);
                album.AddImgUrl = "/icons/favorit_addTo.png";
                target.Add(album);
            }
        }

        /// <summary>
        /// 读取评论；url 为 null 时重读上一次的地址
        /// </summary>
        public async Task GetComments(string url, Action<Exception> callback = null)
        {
            // A null url reuses the last address, so GetComments("u") followed by
            // GetComments(null) reads "u" again.
            _commentsUrl = url ?? _commentsUrl;
            Exception error = null;
            // Any failure in fetching or parsing is caught and handed to the callback. A parse
            // failure leaves the old comments, and a failure inside the loop leaves a partial
            // list.
            try
            {
                string json = await CommonDataService.GetJsonData(_commentsUrl);
                CommentInfo info = JsonConvert.DeserializeObject<CommentInfo>(json);
                Comments.Clear();
                if (info != null && info.albumArray != null)
                {
                    // Comments follow the order in AlbumIdList[0].Idlist when present, otherwise
                    // the dictionary's key order. Ids missing from albumArray are skipped.
                    IEnumerable<string> ids = info.AlbumIdList != null && info.AlbumIdList.Length > 0 && info.AlbumIdList[0].Idlist != null ? info.AlbumIdList[0].Idlist : info.albumArray.Keys;
                    foreach (string id in ids)
                    {
                        CommentValues value;
                        if (info.albumArray.TryGetValue(id, out value))
                        {
                            Comments.Add(new Comment
                            {
                                UserIcon = value.UserInfo == null ? null : value.UserInfo.Icon,
                                UserName = value.UserInfo == null ? null : value.UserInfo.UName,
                                PublishTime = DateTimeOffset.FromUnixTimeSeconds(value.AddTime).ToLocalTime().ToString("yyyy-MM-dd HH:mm"),
                                Content = value.Content
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            // Set after success and after failure alike; any empty list shows the no-comments
            // text.
            NoDataText = Comments.Count == 0 ? "暂无评论" : string.Empty;
            if (callback != null)
            {
                callback(error);
            }
        }

        /// <summary>
        /// 发表评论，成功后重读评论
        /// </summary>
        public async Task PublishComment(string url, string content)
        {
            // Any non-null response counts as success, after which the last comment address is
            // read again.
            if (await CommonDataService.GetJsonData(url) != null)
            {
                await GetComments(null);
            }
        }

        /// <summary>
        /// 切换清晰度：128 极速，4 流畅，8 高清，16 超清
        /// </summary>
        public void ChangeVid(int resType)
        {
            // Stored even when no resource matches, so later requests still ask for this quality.
            App.Res_Type = resType;
            // Resource types are compared as text, so 8 matches Type "8".
            Resource resource = Model == null || Model.CurrentTv == null || Model.CurrentTv.TvResources == null ? null
                : Model.CurrentTv.TvResources.FirstOrDefault(r => r.Type == resType.ToString());
            if (resource != null)
            {
                // Prefers the f4v address and falls back to Url when it is empty.
                Model.CurrentTv.DefaultVid = string.IsNullOrEmpty(resource.F4v_url) ? resource.Url : resource.F4v_url;
            }
        }

        /// <summary>
        /// Collections are cleared in place rather than replaced, so existing bindings stay
        /// attached.
        /// </summary>
        public override void ResetData()
        {
            Model = null;
            CurAlbumId = null;
            CurTvId = null;
            PlayTime = null;
            TvType = null;
            EpisodeBlockList = null;
            Comments.Clear();
            RecommendList_before.Clear();
            RecommendList_after.Clear();
            RecommendList_zebra.Clear();
            _commentsUrl = null;
        }
    }
}
