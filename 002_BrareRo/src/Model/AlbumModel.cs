/*
 * Holds one album's data and its per-item display state for data binding: identifiers, descriptive
 * text, image paths, playback and download fields, visibility flags and child lists. Most
 * properties keep a private backing field and pass their own name to NotifyPropertyChanged from
 * PropertyChangeBase. Some of them skip the call when the new value equals the old one. The public
 * fields and auto-properties raise nothing. Tv_sets is derived rather than stored as given: its
 * setter reads CategoryId and publish_sets at the moment of assignment, so both must already hold
 * their final values. BlockList and EpisodeList create an empty collection on first read, while
 * PrevueList does not.
 */
using BrareRo.Helper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Windows.UI.Xaml;

namespace BrareRo.Model
{
    /// <summary>
    /// 专辑实体类
    /// </summary>
    public class AlbumModel : PropertyChangeBase
    {
        /// <summary>
        /// These four are plain public fields, so assigning them never calls NotifyPropertyChanged.
        /// A bound view reading them will not refresh when they change.
        /// </summary>
        public bool IsPingback;
        public int Position;
        public int Area;
        public string Rec_cid;

        /// <summary>
        /// 下一个视频TvModel实体
        /// </summary>
        public TvModel NextTv { get; set; }

        /// <summary>
        /// 专辑类型ID
        /// </summary>
        public int CategoryId { get; set; }

        /// <summary>
        /// 专辑ID
        /// </summary>
        public string AlbumId { get; set; }

        /// <summary>
        /// 专辑的第一集视频ID
        /// </summary>
        public string First_Tv_ID { get; set; }

        /// <summary>
        /// 分享链接
        /// </summary>
        public string Need_juhe { get; set; }

        /// <summary>
        /// 是否可下载
        /// </summary>
        public string DownLoad { get; set; }

        /// <summary>
        /// 私密证
        /// </summary>
        public string MobileCopyright { get; set; }

        /// <summary>
        /// 专辑视频里第一个有效视频的視頻id(264为vid的值，265为tvid的值)
        /// </summary>
        public string Vid { get; set; }

        /// <summary>
        /// 视频ID
        /// </summary>
        public string Docid { get; set; }

        /// <summary>
        /// 专辑视频排序类型
        /// </summary>
        public string QisoSort { get; set; }

        /// <summary>
        /// 专辑上架时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 视频序列号
        /// </summary>
        public string SortedKey { get; set; }

        /// <summary>
        /// 视频序列号
        /// </summary>
        public string OrderKey { get; set; }

        /// <summary>
        /// 视频序列号
        /// </summary>
        public string QidanKey { get; set; }

        /// <summary>
        /// 跳转页专用
        /// </summary>
        public string IsSkip { get; set; }

        /// <summary>
        /// 视频地址
        /// </summary>
        public string VideoUrl { get; set; }

        /// <summary>
        /// Like most setters below, this one stores the value and notifies every time, even when
        /// the same string is assigned again.
        /// </summary>
        private string imgUrl;
        /// <summary>
        /// 图片地址:剧情长图或条形图
        /// </summary>
        public string ImgUrl
        {
            get { return imgUrl; }
            set
            {
                imgUrl = value;
                NotifyPropertyChanged("ImgUrl");
            }
        }

        /// <summary>
        /// 足迹情况下此值为：/icons/footprint.png
        /// </summary>
        private string addImgUrl = "/icons/favorit_addTo.png";
        /// <summary>
        /// Starts from the icon path given in the field initializer above. The setter replaces it
        /// and notifies unconditionally, so the swap to another icon is left to the caller.
        /// </summary>
        public string AddImgUrl
        {
            get { return addImgUrl; }
            set
            {
                addImgUrl = value;
                NotifyPropertyChanged("AddImgUrl");
            }
        }

        private string realMp4Url;
        /// <summary>
        /// 播放地址
        /// </summary>
        public string RealMp4Url
        {
            get { return realMp4Url; }
            set
            {
                realMp4Url = value;
                NotifyPropertyChanged("RealMp4Url");
            }
        }

        /// <summary>
        /// Unlike its neighbours, this setter never calls NotifyPropertyChanged. A change to the
        /// play time is therefore invisible to bindings until something else re-reads the property.
        /// </summary>
        private double _videoPlayTime;
        /// <summary>
        /// 播放的时间
        /// </summary>
        public double VideoPlayTime
        {
            get { return _videoPlayTime; }
            set
            {
                _videoPlayTime = value;
            }
        }

        /// <summary>
        /// Starts Collapsed, as does IsProgressVisible below. The two are independent fields, and
        /// nothing in this class ties one to the other.
        /// </summary>
        private Visibility isPlayerVisible = Visibility.Collapsed;
        /// <summary>
        /// 播放器是否显示专辑播放器
        /// </summary>
        public Visibility IsPlayerVisible
        {
            get { return isPlayerVisible; }
            set
            {
                isPlayerVisible = value;
                NotifyPropertyChanged("IsPlayerVisible");
            }
        }


        private Visibility isProgressVisible = Visibility.Collapsed;
        /// <summary>
        /// 是否显示进度条
        /// </summary>
        public Visibility IsProgressVisible
        {
            get { return isProgressVisible; }
            set
            {
                isProgressVisible = value;
                NotifyPropertyChanged("IsProgressVisible");
            }
        }

        /// <summary>
        /// Has no initializer, so it starts as the enum's default value 0, which is
        /// Visibility.Visible. The play icon is thus shown initially while the player and progress
        /// flags above start hidden.
        /// </summary>
        private Visibility isPlayIconVisible;
        /// <summary>
        /// 是否显示播放图标
        /// </summary>
        public Visibility IsPlayIconVisible
        {
            get { return isPlayIconVisible; }
            set
            {
                isPlayIconVisible = value;
                NotifyPropertyChanged("IsPlayIconVisible");
            }
        }

        /// <summary>
        /// This bool is separate from IsProgressVisible. Setting one does not change the other, so
        /// a caller that wants both in step must set both.
        /// </summary>
        private bool isProgress;
        /// <summary>
        /// 解析进度状态
        /// </summary>
        public bool IsProgress
        {
            get { return isProgress; }
            set
            {
                isProgress = value;
                NotifyPropertyChanged("IsProgress");
            }
        }

        /// <summary>
        /// ImageDing and ImageCai start at the icon paths in these initializers. Their setters
        /// accept any path and notify each time.
        /// </summary>
        private string imageDing = "/icons/ding.png";
        public string ImageDing
        {
            get { return imageDing; }
            set
            {
                imageDing = value;
                NotifyPropertyChanged("ImageDing");
            }
        }

        private string imageCai = "/icons/cai.png";
        public string ImageCai
        {
            get { return imageCai; }
            set
            {
                imageCai = value;
                NotifyPropertyChanged("ImageCai");
            }
        }

        private int _episodeCount;
        /// <summary>
        /// 专辑已下载集数
        /// </summary>
        public int EpisodeCount
        {
            get { return _episodeCount; }
            set
            {
                _episodeCount = value;
                NotifyPropertyChanged("EpisodeCount");
            }
        }

        private string _playRecordName;
        /// <summary>
        /// 播放记录名称
        /// </summary>
        public string PlayRecordName
        {
            get { return _playRecordName; }
            set
            {
                _playRecordName = value;
                NotifyPropertyChanged("PlayRecordName");
            }
        }

        /// <summary>
        /// The size is kept as a string. This class does no arithmetic or formatting on it.
        /// </summary>
        private string _downloadedVideoSize;
        /// <summary>
        /// 已下载完成专辑总大小
        /// </summary>
        public string DownloadedVideoSize
        {
            get { return _downloadedVideoSize; }
            set
            {
                _downloadedVideoSize = value;
                NotifyPropertyChanged("DownloadedVideoSize");
            }
        }
                
        /// <summary>
        /// Defaults to true, so an album can be tapped until a caller sets this to false.
        /// </summary>
        private bool canTap = true;
        /// <summary>
        /// 是否可点击
        /// </summary>
        public bool CanTap
        {
            get { return canTap; }
            set
            {
                canTap = value;
                NotifyPropertyChanged("CanTap");
            }
        }

        /// <summary>
        /// 视频顶
        /// </summary>
        public long UpCount = 0;
        /// <summary>
        /// The display string Up is not linked to the numeric UpCount field above. Assigning either
        /// leaves the other unchanged, and UpCount, being a field, raises no notification. Down and
        /// DownCount below follow the same pattern.
        /// </summary>
        private string up;
        public string Up
        {
            get { return up; }
            set
            {
                up = value;
                NotifyPropertyChanged("Up");
            }
        }

        /// <summary>
        /// 视频踩
        /// </summary>
        public long DownCount = 0;
        private string down;
        public string Down
        {
            get { return down; }
            set
            {
                down = value;
                NotifyPropertyChanged("Down");
            }
        }

        private string v2_img;
        public string V2_img
        {
            get { return v2_img; }
            set
            {
                v2_img = value;
                NotifyPropertyChanged("V2_img");
            }
        }

        private string v3_img;
        public string V3_img
        {
            get { return v3_img; }
            set
            {
                v3_img = value;
                NotifyPropertyChanged("V3_img");
            }
        }

        /// <summary>
        /// 焦点图(长图)
        /// </summary>
        private string tv_focus;
        public string Tv_focus
        {
            get { return tv_focus; }
            set
            {
                tv_focus = value;
                NotifyPropertyChanged("Tv_focus");
            }
        }

        /// <summary>
        /// 第三位16:9图片上的标题(没有就没有title字段)
        /// 明星聚合页-23 儿童聚合页-28 新专辑-29
        /// 视频结果页:第四位专用，此值为奇谱页再看一遍的描述
        /// </summary>
        private string column_name;
        public string Column_name
        {
            get { return column_name; }
            set
            {
                column_name = value;
                NotifyPropertyChanged("Column_name");
            }
        }

        /// <summary>
        /// 当前播放的视频
        /// </summary>
        private TvModel currentTv = new TvModel();
        /// <summary>
        /// The initializer gives every new album its own empty TvModel. Reading CurrentTv therefore
        /// yields a usable object until null is assigned explicitly.
        /// </summary>
        public TvModel CurrentTv
        {
            get { return currentTv; }
            set
            {
                currentTv = value;
                NotifyPropertyChanged("CurrentTv");
            }
        }

        /// <summary>
        /// 视频评分
        /// </summary>
        private double score;
        /// <summary>
        /// Notifies only when the value differs. Because the field starts at 0, setting 0 first
        /// raises nothing. Since NaN != NaN is true for doubles, assigning NaN stores and notifies
        /// on every assignment.
        /// </summary>
        public double Score
        {
            get { return score; }
            set
            {
                if (value != score)
                {
                    score = value;
                    NotifyPropertyChanged("Score");
                }
            }
        }

        private string title;
        /// <summary>
        /// 视频标题
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                // String != compares contents, so assigning the same text again raises no
                // notification, and neither does null over null. The same guarded pattern is used
                // by Desc through Is_zb below, with Tv_sets and TvSets as exceptions.
                if (value != title)
                {
                    title = value;
                    NotifyPropertyChanged("Title");
                }
            }
        }

        private string desc;
        /// <summary>
        /// 视频描述
        /// </summary>
        public string Desc
        {
            get
            {
                return desc;
            }
            set
            {
                if (value != desc)
                {
                    desc = value;
                    NotifyPropertyChanged("Desc");
                }
            }
        }

        private string year;
        /// <summary>
        /// 上映时间
        /// </summary>
        public string Year
        {
            get
            {
                return year;
            }
            set
            {
                if (value != year)
                {
                    year = value;
                    NotifyPropertyChanged("Year");
                }
            }
        }

        private string tags;
        /// <summary>
        /// 视频类型标签
        /// </summary>
        public string Tags
        {
            get
            {
                return tags;
            }
            set
            {
                if (value != tags)
                {
                    tags = value;
                    NotifyPropertyChanged("Tags");
                }
            }
        }

        private string directors;
        /// <summary>
        /// 导演
        /// </summary>
        public string Directors
        {
            get
            {
                return directors;
            }
            set
            {
                if (value != directors)
                {
                    directors = value;
                    NotifyPropertyChanged("Directors");
                }
            }
        }

        private string mainactors;
        /// <summary>
        /// 主演
        /// </summary>
        public string Mainactors
        {
            get
            {
                return mainactors;
            }
            set
            {
                if (value != mainactors)
                {
                    mainactors = value;
                    NotifyPropertyChanged("Mainactors");
                }
            }
        }

        private string actors;
        /// <summary>
        /// 演员列表
        /// </summary>
        public string Actors
        {
            get
            {
                return actors;
            }
            set
            {
                if (value != actors)
                {
                    actors = value;
                    NotifyPropertyChanged("Actors");
                }
            }
        }

        private string createTime;
        /// <summary>
        /// 视频创建时间
        /// </summary>
        public string CreateTime
        {
            get
            {
                return createTime;
            }
            set
            {
                if (value != createTime)
                {
                    createTime = value;
                    NotifyPropertyChanged("CreateTime");
                }
            }
        }

        private string tv_sets;
        /// <summary>
        /// 视频总集数
        /// </summary>
        public string Tv_sets
        {
            get
            {
                return tv_sets;
            }
            set
            {
                // Null or empty input stores "-1" and returns early, so no notification is raised
                // on this path.
                if (string.IsNullOrEmpty(value))
                {
                    tv_sets = "-1";
                    return;
                }
                // Only CategoryId 4 and 2 get the episode suffix. Because CategoryId is read here,
                // it must be assigned before Tv_sets, or the raw value is stored instead.
                if (CategoryId == 4 || CategoryId == 2)
                {
                    // Both sides go through Convert.ToInt32. A non-numeric value or publish_sets
                    // throws FormatException and leaves tv_sets unchanged. A null publish_sets
                    // converts to 0, so any nonzero count goes to the else branch.
                    if (Convert.ToInt32(value) == Convert.ToInt32(publish_sets))
                    {
                        // Example: value "40" with publish_sets "40" stores "40集".
                        tv_sets = value + "集";
                    }
                    else
                    {
                        // Example: value "40" with publish_sets "12" stores "40集(更新至第12集)".
                        // Because publish_sets is read only here, a later change to Publish_sets
                        // does not rewrite this text.
                        tv_sets = value + "集(更新至第" + publish_sets + "集)";
                    }
                }
                else
                {
                    // For every other category the value is stored exactly as given.
                    tv_sets = value;
                }
                // The notification comes only after the stored text has been built, and it fires
                // even when the result equals the previous value.
                NotifyPropertyChanged("Tv_sets");
            }
        }

        private string tvSets;
        /// <summary>
        /// 更新至第几集(别人说专辑数据为：tv_sets 视频数据为：publish_sets)
        /// </summary>
        public string TvSets
        {
            get
            {
                return tvSets;
            }
            // The comparison only guards the store. NotifyPropertyChanged runs on every
            // assignment, including when the value is unchanged.
            set
            {
                if (value != tvSets)
                {
                    tvSets = value;
                }
                NotifyPropertyChanged("TvSets");
            }
        }

        private string publish_sets;
        /// <summary>
        /// 更新至第几集
        /// </summary>
        public string Publish_sets
        {
            get
            {
                return publish_sets;
            }
            set
            {
                // Changing Publish_sets here does not recompute Tv_sets. To refresh that text,
                // Tv_sets has to be assigned again afterwards.
                if (value != publish_sets)
                {
                    publish_sets = value;
                    NotifyPropertyChanged("Publish_sets");
                }
            }
        }

        private string duration;
        /// <summary>
        /// 视频时长
        /// </summary>
        public string Duration
        {
            get
            {
                return duration;
            }
            set
            {
                if (value != duration)
                {
                    duration = value;
                    NotifyPropertyChanged("Duration");
                }
            }
        }

        private string voters;
        /// <summary>
        /// 评分人数
        /// </summary>
        public string Voters
        {
            get
            {
                return voters;
            }
            set
            {
                if (value != voters)
                {
                    voters = value;
                    NotifyPropertyChanged("Voters");
                }
            }
        }

        private string vv;
        /// <summary>
        /// 视频播放次数
        /// </summary>
        public string Vv
        {
            get
            {
                return vv;
            }
            set
            {
                if (value != vv)
                {
                    vv = value;
                    NotifyPropertyChanged("Vv");
                }
            }
        }

        /// <summary>
        /// 是否支持
        /// </summary>
        private string ipLimit;
        public string Iplimit
        {
            get
            {
                return ipLimit;
            }
            set
            {
                if (value != ipLimit)
                {
                    ipLimit = value;
                    NotifyPropertyChanged("Iplimit");
                }
            }
        }

        /// <summary>
        /// 收费类型(收费2.0)
        /// </summary>
        private string purchase_type;
        public string Purchase_type
        {
            get
            {
                return purchase_type;
            }
            set
            {
                if (value != purchase_type)
                {
                    purchase_type = value;
                    NotifyPropertyChanged("Purchase_type");
                }
            }
        }

        /// <summary>
        /// 是否周边视频（周边视频，没有正片，视频页面不推荐旁边视频）
        /// </summary>
        private string is_zb;
        public string Is_zb
        {
            get
            {
                return is_zb;
            }
            set
            {
                if (value != is_zb)
                {
                    is_zb = value;
                    NotifyPropertyChanged("Is_zb");
                }
            }
        }

        private ObservableCollection<string> blockList;
        /// <summary>
        /// 专辑视频各个板块
        /// </summary>
        public ObservableCollection<string> BlockList
        {
            // The getter creates an empty collection when the field is null. Reading BlockList
            // therefore never returns null, even after null was assigned through the setter, and
            // that creation raises no notification.
            get
            {
                if (this.blockList == null)
                {
                    this.blockList = new ObservableCollection<string>();
                }
                return blockList;
            }
            set
            {
                blockList = value;
                NotifyPropertyChanged("BlockList");
            }
        }

        private ObservableCollection<TvModel> episodeList;
        /// <summary>
        /// 视频集列表（专辑详情的选集功能）
        /// </summary>
        public ObservableCollection<TvModel> EpisodeList
        {
            // Same lazy creation as BlockList: the first read after construction, or after null
            // was assigned, installs a new empty collection.
            get
            {
                if (this.episodeList == null)
                {
                    this.episodeList = new ObservableCollection<TvModel>();
                }
                return episodeList;
            }
            set
            {
                episodeList = value;
                NotifyPropertyChanged("EpisodeList");
            }
        }

        /// <summary>
        /// 特别放送(结果页的 特别放送)
        /// </summary>
        private ObservableCollection<TvModel> prevueList;
        /// <summary>
        /// Unlike BlockList and EpisodeList, this list is not created on read. It stays null until
        /// a caller assigns one, so readers must handle null.
        /// </summary>
        public ObservableCollection<TvModel> PrevueList
        {
            get { return prevueList; }
            set
            {
                prevueList = value;
                NotifyPropertyChanged("PrevueList");
            }
        }

        /// <summary>
        /// 相关推荐
        /// </summary>
        public List<AlbumModel> RecommendList { get; set; }

        /// <summary>
        /// 点击播放计数
        /// </summary>
        public string VvFromType { get; set; }

        /// <summary>
        /// 专辑视频自动播放
        /// </summary>
        private bool isAlbumpintostart;
        public bool IsAlbumpintostart
        {
            get { return isAlbumpintostart; }
            set
            {
                isAlbumpintostart = value;
                NotifyPropertyChanged("IsAlbumpintostart");
            }
        }

        /// <summary>
        /// 播放器上全屏按钮是否显示
        /// </summary>
        private Visibility _isVisibility;
        public Visibility IsVisibility
        {
            get { return _isVisibility; }
            set
            {
                _isVisibility = value;
                NotifyPropertyChanged("IsVisibility");
            }
        }

        /// <summary>
        /// 焦点图专用(奇谱对应焦点图（按ps对应）)
        /// </summary>
        private Visibility _isQimoFocus = Visibility.Collapsed;
        public Visibility IsQimoFocus
        {
            get
            {
                // When App.IsSupportQimo is false, the getter reports Collapsed whatever value is
                // stored. A stored Visible shows through only while that flag is true.
                if (!App.IsSupportQimo)
                {
                    return Visibility.Collapsed;
                }
                return _isQimoFocus;
            }
            set
            {
                // The setter always stores and notifies, even while the getter is forcing
                // Collapsed. The stored value takes effect as soon as App.IsSupportQimo becomes
                // true and the property is re-read.
                _isQimoFocus = value;
                NotifyPropertyChanged("IsQimoFocus");
            }
        }

        /// <summary>
        /// 点击播放进度显示：奇谱的第一原创显示
        /// </summary>
        private Visibility _isFirstShow = Visibility.Collapsed;
        public Visibility IsFirstShow
        {
            get { return _isFirstShow; }
            set
            {
                _isFirstShow = value;
                NotifyPropertyChanged("IsFirstShow");
            }
        }

        /// <summary>
        /// ItemTitle, ItemDetail and ItemTags are unguarded notifying strings. No logic in this
        /// class fills or derives them.
        /// </summary>
        private string _itemTitle;
        public string ItemTitle
        {
            get { return _itemTitle; }
            set
            {
                _itemTitle = value;
                NotifyPropertyChanged("ItemTitle");
            }
        }

        private string _itemDetail;
        public string ItemDetail
        {
            get { return _itemDetail; }
            set
            {
                _itemDetail = value;
                NotifyPropertyChanged("ItemDetail");
            }
        }

        private string _itemTags;
        public string ItemTags
        {
            get { return _itemTags; }
            set
            {
                _itemTags = value;
                NotifyPropertyChanged("ItemTags");
            }
        }

        /// <summary>
        /// 为你推荐视频图片接口
        /// </summary>
        private string focusImgUrl;
        public string FocusImgUrl
        {
            get { return focusImgUrl; }
            set
            {
                focusImgUrl = value;
                NotifyPropertyChanged("FocusImgUrl");
            }
        }

        /// <summary>
        /// 为你推荐标题
        /// </summary>
        private string focusTitle;
        public string FocusTitle
        {
            get { return focusTitle; }
            set
            {
                focusTitle = value;
                NotifyPropertyChanged("FocusTitle");
            }
        }

        /// <summary>
        /// IsChecked and IsCheckVisible are separate flags. Hiding the check mark does not clear
        /// the selection, and clearing the selection does not hide the mark.
        /// </summary>
        private bool _isChecked = false;
        /// <summary>
        /// 专辑被选中
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                NotifyPropertyChanged("IsChecked");
            }
        }

        private Visibility _isCheckVisible = Visibility.Collapsed;
        /// <summary>
        /// 是否显示选中
        /// </summary>
        public Visibility IsCheckVisible
        {
            get { return _isCheckVisible; }
            set
            {
                _isCheckVisible = value;
                NotifyPropertyChanged("IsCheckVisible");
            }
        }
    }
}
