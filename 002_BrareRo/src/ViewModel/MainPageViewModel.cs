/*
 * Holds the bindable state for the home and personal pages: the user's header image, nickname,
 * credit and VIP mark, a fixed list of category channels, and the home feed of focus albums and
 * category channels. InitChannels rebuilds the channel list from localized resource strings,
 * picking some entries by comparing UrlHelper.KEY with a fixed string. GetMainPageData fetches the
 * personalized feed one step (0 to 2) at a time and appends channels to the backing list,
 * numbering albums with the shared LayoutPos counter. ResetMainPageData empties the feed so that
 * GetMainPageData's count check lets a later fetch through.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Collections.ObjectModel;
using BrareRo.Model;
using Windows.UI.Xaml.Media.Imaging;
using BrareRo.Helper;
using Windows.UI.Xaml;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.ApplicationModel.Resources;
using Windows.Networking.Connectivity;
using TorleLio.Model;
using Windows.ApplicationModel.Background;

namespace BrareRo.ViewModel
{
    /// <summary>
    /// 这个是个人中心的数据上下文
    /// </summary>
    public class MainPageViewModel : DORDATORViewModelBase
    {
        /// <summary>
        /// 本季栏目对象
        /// </summary>
        private Channel _currentChannelCategory;
        /// <summary>
        /// The setter raises the change notification on every assignment, even for the same value.
        /// The profile properties further down compare first and notify only when the value really
        /// changes.
        /// </summary>
        public Channel CurrentChannelCategory
        {
            get { return _currentChannelCategory; }
            set { _currentChannelCategory = value; NotifyPropertyChanged("CurrentChannelCategory"); }
        }
        public string Ys_click = string.Empty;
        private string focusSource;
        public string FocusSource
        {
            get { return focusSource; }
            set { focusSource = value; NotifyPropertyChanged("FocusSource"); }
        }
        private string focusTitle;
        public string FocusTitle
        {
            get { return focusTitle; }
            set { focusTitle = value; NotifyPropertyChanged("FocusTitle"); }
        }


        private ObservableCollection<Channel> _indexChannels;
        public ObservableCollection<Channel> IndexChannels
        {
            get { return _indexChannels; }
            set { _indexChannels = value; NotifyPropertyChanged("IndexChannels"); }
        }

        /// <summary>
        /// Starts as the packaged default icon path, so the header has an image until a different
        /// path is assigned.
        /// </summary>
        private string _userHeader = "/Resources/DefaultIcon.png";
        public string UserHeader
        {
            get { return _userHeader; }
            set
            {
                if (value != _userHeader)
                {
                    _userHeader = value;
                    NotifyPropertyChanged("UserHeader");
                }
            }
        }
        private string _credit ;
        public string Credit
        {
            get { return _credit; }
            set
            {
                if (value != _credit)
                {
                    _credit = value;
                    NotifyPropertyChanged("Credit");
                }
            }
        }
        /// <summary>
        /// The initial text is the sign-in / register prompt, kept until a nickname is assigned.
        /// </summary>
        private string _nickname="登录 / 注册";
        public string Nickname
        {
            get { return _nickname; }
            set
            {
                if (value != _nickname)
                {
                    _nickname = value;
                    NotifyPropertyChanged("Nickname");
                }
            }
        }
        /// <summary>
        /// Collapsed by default, so the VIP mark stays hidden until it is set to Visible.
        /// </summary>
        private Visibility _isVip = Visibility.Collapsed;
        /// <summary>
        /// 是否vip用户
        /// </summary>
        public Visibility IsVip
        {
            get { return _isVip; }
            set
            {
                if (value != _isVip)
                {
                    _isVip = value;
                    NotifyPropertyChanged("IsVip");
                }
            }
        }
       
        /// <summary>
        /// Left at the enum default, which is Visibility.Visible, so the tip shows until something
        /// collapses it.
        /// </summary>
        private Visibility _isShowTip;
        /// <summary>
        /// 是否显示首页下拉提示
        /// </summary>
        public Visibility IsShowTip
        {
            get { return _isShowTip; }
            set
            {
                if (value != _isShowTip)
                {
                    _isShowTip = value;
                    NotifyPropertyChanged("IsShowTip");
                }
            }
        }
        private ObservableCollection<Channel> _mainPageChannels;
        /// <summary>
        /// 首页数据集合
        /// </summary>
        public ObservableCollection<Channel> MainPageChannels
        {
            // Lazily creates an empty collection, so readers get an empty collection rather than
            // null, even after ResetMainPageData sets the field to null. Creating it here raises
            // no change notification.
            get
            {
                if (_mainPageChannels == null)
                    _mainPageChannels = new ObservableCollection<Channel>();
                return _mainPageChannels;
            }
            set { _mainPageChannels = value; NotifyPropertyChanged("MainPageChannels"); }
        }

        private ObservableCollection<AlbumModel> _mainFocusList;
        /// <summary>
        /// 主增对象
        /// </summary>
        public ObservableCollection<AlbumModel> MainFocusList
        {
            get { return _mainFocusList; }
            set { _mainFocusList = value; NotifyPropertyChanged("MainFocusList"); }
        }

        private ObservableCollection<HotKey> _searchHotKeys;
        /// <summary>
        /// 热搜数据
        /// </summary>
        public ObservableCollection<HotKey> SearchHotKeys
        {
            get { return _searchHotKeys; }
            set { _searchHotKeys = value; NotifyPropertyChanged("SearchHotKeys"); }
        }

        private ObservableCollection<HotKey> _keyWords;
        /// <summary>
        /// 热搜数据
        /// </summary>
        public ObservableCollection<HotKey> KeyWords
        {
            get { return _keyWords; }
            set { _keyWords = value; NotifyPropertyChanged("KeyWords"); }
        }

        private ICommand _getPlayRecords;
        private ICommand _getSearchHotKeys;
        /// <summary>
        /// 正在下载服务器视像
        /// </summary>
        private string _imageType;
        public string ImageType
        {
            get { return _imageType; }
            set { _imageType = value; NotifyPropertyChanged("ImageType"); }
        }

        /// <summary>
        /// Only GetMainPageData writes it, and only when the service returned data, so an offline
        /// or empty fetch keeps the previous time.
        /// </summary>
        public DateTime RefreshTime;//记录当前更新时间
        /// <summary>
        /// 记录当前版面的模块顺序位置
        /// </summary>
        public int LayoutPos = 0;
        /// <summary>
        /// 初始化栏目数据
        /// </summary>
        public void InitChannels()
        {
            // The old list is cleared and dropped before a new one is built. The setter then tells
            // bindings about the replacement.
            if (IndexChannels != null)
            {
                IndexChannels.Clear();
                IndexChannels = null;
            }
            IndexChannels = new ObservableCollection<Channel>();
            if(IndexChannels.Count==0)
            {
                ResourceLoader loader = new ResourceLoader();
                // UrlHelper.KEY decides the ends of the list. When it equals the fixed string, a
                // channel with App.Db_CategoryId comes first, giving 1 + 24 = 25 channels. When it
                // differs, channels 27 and 28 are added at the end instead, giving 24 + 2 = 26.
                if (UrlHelper.KEY == "YOUR_APP_KEY")
                {
                    IndexChannels.Add(new Channel(App.Db_CategoryId, loader.GetString("DolbyZone"), loader.GetString("DolbyZoneTitle")));
                }
                // Each Channel takes a numeric category id plus a name and a title looked up by
                // key in the app's resources. The order of the Add calls is the order of the list.
                IndexChannels.Add(new Channel(10000, loader.GetString("Hot"), loader.GetString("HotTitle")));
                IndexChannels.Add(new Channel(1, loader.GetString("Movie"), loader.GetString("MovieTitle")));
                IndexChannels.Add(new Channel(2, loader.GetString("TvDramas"), loader.GetString("TvDramasTitle")));
                IndexChannels.Add(new Channel(7, loader.GetString("Entertainment"), loader.GetString("EntertainmentTitle")));
                IndexChannels.Add(new Channel(4, loader.GetString("Animation"), loader.GetString("AnimationTitle")));
                IndexChannels.Add(new Channel(22, loader.GetString("Funny"), loader.GetString("FunnyTitle")));
                IndexChannels.Add(new Channel(25, loader.GetString("Information"), loader.GetString("InformationTitle")));
                IndexChannels.Add(new Channel(6, loader.GetString("Variety"), loader.GetString("VarietyTitle")));
                IndexChannels.Add(new Channel(10, loader.GetString("FilmClips"), loader.GetString("FilmClipsTitle")));
                IndexChannels.Add(new Channel(5, loader.GetString("Music"), loader.GetString("MusicTitle")));
                IndexChannels.Add(new Channel(3, loader.GetString("Documentaries"), loader.GetString("DocumentariesTitle")));
                IndexChannels.Add(new Channel(9, loader.GetString("Travel"), loader.GetString("TravelTitle")));
                IndexChannels.Add(new Channel(16, loader.GetString("Micromovies"), loader.GetString("MicromoviesTitle")));
                IndexChannels.Add(new Channel(13, loader.GetString("Fashion"), loader.GetString("FashionTitle")));
                IndexChannels.Add(new Channel(21, loader.GetString("Lifes"), loader.GetString("LifesTitle")));
                IndexChannels.Add(new Channel(17, loader.GetString("Sports"), loader.GetString("SportsTitle")));
                IndexChannels.Add(new Channel(20, loader.GetString("Advertisement"), loader.GetString("AdvertisementTitle")));
                IndexChannels.Add(new Channel(15, loader.GetString("Children"), loader.GetString("ChildrenTitle")));
                IndexChannels.Add(new Channel(12, loader.GetString("Education"), loader.GetString("EducationTitle")));
                IndexChannels.Add(new Channel(24, loader.GetString("Business"), loader.GetString("BusinessTitle")));
                IndexChannels.Add(new Channel(26, loader.GetString("Car"), loader.GetString("CarTitle")));
                IndexChannels.Add(new Channel(8, loader.GetString("Game"), loader.GetString("GameTitle")));
                IndexChannels.Add(new Channel(11, loader.GetString("OpenClass"), loader.GetString("OpenClassTitle")));
                IndexChannels.Add(new Channel(102, loader.GetString("syleVoProduction"), loader.GetString("syleVoProductionTitle")));
                if (UrlHelper.KEY != "YOUR_APP_KEY")
                {
                    IndexChannels.Add(new Channel(27, loader.GetString("Original"), loader.GetString("OriginalTitle")));
                    IndexChannels.Add(new Channel(28, loader.GetString("Military"), loader.GetString("MilitaryTitle")));
                }
            }
        }

        public async Task GetMainPageData(int step = 0)
        {
            try
            {
                string manyId = string.Empty;
                int share = 0;
                // Example: step 2 sends MANY_ID_Step2 with share 1. Steps 0 and 1 send their own
                // id sets with share 0. Any other step sends an empty id string with share 0.
                switch (step)
                {
                    case 0:
                        manyId = DataConvertHelper.MANY_ID;
                        break;
                    case 1:
                        manyId = DataConvertHelper.MANY_ID_Step1;
                        break;
                    case 2:
                        manyId = DataConvertHelper.MANY_ID_Step2;
                        share = 1;
                        break;
                    default:
                        break;
                }
                // The request is made only while the feed holds at most one channel. Once it has
                // two or more, the call returns without fetching.
                if (this.MainPageChannels == null || this.MainPageChannels.Count <= 1)
                {
                    PersonalityMainPageModel mainPageData = null;
                    // When offline, no request is made and mainPageData stays null, so nothing
                    // below runs.
                    if (NetworkHelper.CheckNetworkIsAvailable())
                    {
                        mainPageData = await TorleLio.DorlaNor.GetPersonalityMainPageData(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, TorleLio.ConstValue.Platform_Phone, manyId, share);
                    }
                    if (mainPageData != null)
                    {
                        this.RefreshTime = DateTime.Now;
                    }
                    if (mainPageData != null)
                    {
                        // The focus list is filled only once, and an existing MainFocusList is
                        // kept. It takes the albums of the first focus group whose CategoryId is
                        // "0" and that holds more than two albums, then stops looking. If no group
                        // qualifies, MainFocusList stays an empty collection.
                        if (mainPageData.FocusList != null && mainPageData.FocusList.Count > 0 && this.MainFocusList == null)
                        {
                            this.MainFocusList = new ObservableCollection<AlbumModel>();
                            for (int i = 0; i < mainPageData.FocusList.Count; i++)
                            {
                                if (mainPageData.FocusList[i].CategoryId.CompareTo("0") == 0 && mainPageData.FocusList[i].AlbumList.Count > 2)
                                {
                                    foreach (var album in mainPageData.FocusList[i].AlbumList)
                                    {
                                        this.MainFocusList.Add(DataConvertHelper.Convert2AlbumModel4List(album));
                                    }
                                    break;
                                }
                            }
                        }
                        // Channels are appended through the backing field, so the property
                        // setter's notification is not raised. Bindings see each Add through the
                        // collection's own change events.
                        if (this._mainPageChannels == null)
                        {
                            this._mainPageChannels = new ObservableCollection<Channel>();
                        }
                        for (int i = 0; i < mainPageData.ChannelsModel.Count; i++)
                        {
                            Channel channel;
                            channel = new Channel();
                            channel.AlbumList = new ObservableCollection<AlbumModel>();
                            // The channel name comes from DataConvertHelper's lookup by category
                            // id, not from a name in the response.
                            channel.Name = DataConvertHelper.GetCategoryTitleById(mainPageData.ChannelsModel[i].CategoryId.ToInt32());
                            channel.Id = mainPageData.ChannelsModel[i].CategoryId.ToInt32();
                            channel.EventId = mainPageData.ChannelsModel[i].EventId;
                            channel.From_rec = mainPageData.ChannelsModel[i].From_rec;
                            foreach (var album in mainPageData.ChannelsModel[i].AlbumList)
                            {
                                AlbumModel albumModel;
                                albumModel = DataConvertHelper.Convert2AlbumModel4List(album);
                                // LayoutPos keeps counting across channels and across calls, so
                                // each step continues where the previous one ended. Example:
                                // starting at 0, two channels of 3 albums each get positions 0 to
                                // 5 and leave LayoutPos at 6. Nothing in this class resets it.
                                albumModel.Position = this.LayoutPos;
                                this.LayoutPos++;
                                if (step <= 1)
                                {
                                    //第1、2步的专辑全部重置为1
                                    albumModel.Area = 1;
                                }
                                else
                                {
                                    // From step 2 on, Area is the channel's index plus 2, so the
                                    // first channel's albums get area 2 and the second channel's
                                    // get area 3.
                                    albumModel.Area = i + 2;
                                }
                                channel.AlbumList.Add(albumModel);
                            }
                            this._mainPageChannels.Add(channel);
                        }
                    }
                }
            }
            catch (Exception ex) { }
        }


        /// <summary>
        /// The feed is cleared and then nulled, and the next read of MainPageChannels creates a new
        /// empty collection. LayoutPos, MainFocusList and RefreshTime are left unchanged.
        /// </summary>
        public void ResetMainPageData()
        {
            if (this.MainPageChannels != null)
            {
                this.MainPageChannels.Clear();
            }
            this.MainPageChannels = null;
        }
        public override void ResetData()
        {
        }
    }
}
