/*
 * Runs the app's home hub page: the constructor takes shared view models from application
 * resources, and OnNavigatedTo builds the continueStartup delegate, which refreshes stale data,
 * fills in the user and credit display and, on a new navigation, calls LoadingXmlData.
 * LoadingXmlData settles the user agent and key, loads the home data in two stages through
 * GetMainPageData, then handles version, rating and update prompts. Once both stages are in, the
 * scroll viewer and scroll bar found in the visual tree drive display statistics. InitStartHeight
 * gives each channel a vertical start, GetAlbums4PingBack turns a scroll offset into newly visible
 * albums, and SendPingBack gathers their ids into the _cid, _albumIds and _area fields, which
 * PostDisplayPingback sends and then clears. The Loaded handler can also move an older
 * offline-video index and its files into the offline database, or delete them, while the other
 * handlers cover the back button, tiles, app bar and navigation taps.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Text;
using System.Linq;
using System.Net;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Windows.Data.Xml.Dom;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Media.SpeechRecognition;
using Windows.UI.Notifications;
using Windows.UI.StartScreen;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;
using Windows.Storage;
using Windows.Graphics.Display;
using Windows.Phone.UI.Input;
using Windows.Networking.Connectivity;
using Windows.System;
using Newtonsoft.Json.Linq;
using BrareRo.Controls;
using BrareRo.Common;
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.UserControls;
using BrareRo.ViewModel;
using Windows.UI;
using Windows.UI.Xaml.Input;
using Windows.Foundation.Metadata;
using UMeng.Analytics;
using UMeng.Analytics.WindowsPhone;
using Windows.UI.ViewManagement;



namespace BrareRo.View
{
    /// <summary>
    /// An empty page that can be used on its own or navigated to within a Frame.
    /// </summary>
    public sealed partial class MainPage : DORDATORBasePage
    {
        /// <summary>
        /// Created in the constructor and given OnNavigatedTo and OnNavigatedFrom first, before
        /// this page's own work; its LoadState and SaveState handlers below are empty.
        /// </summary>
        private NavigationHelper navigationHelper;
        private ObservableDictionary defaultViewModel = new ObservableDictionary();

        /// <summary>
        /// Starts from App.rightAppId and is put into every store link on the page; a forced update
        /// (type "2") replaces it with the server's DownLoadUrl when that value does not begin with
        /// "http".
        /// </summary>
        private string rightAppId = App.rightAppId;

        /// <summary>
        /// Shared instance from the application resources, so other pages see the same channels and
        /// focus list; continueStartup fetches it again if it is null.
        /// </summary>
        private MainPageViewModel _mainVM;
        /// <summary>
        /// Shared resource instance; ChannelTitle_Click and Channel_Tap set its
        /// CurrentChannelCategory just before navigating, so the channel page reads the category
        /// from here.
        /// </summary>
        private AlbumCollectionViewModel _albumCollectionVm;
        /// <summary>
        /// Unlike the other view models this one is created per page; AccountGrid_Tap sets its
        /// NeedRefreshFavoritOffline flag, and OnNavigatedFrom saves that flag on back navigation.
        /// </summary>
        private FavoritPageViewModel _favoritVm;
        /// <summary>
        /// Hidden web view that GetUserAgent adds to LayoutRoot so it can read the browser's user
        /// agent string through a script notification.
        /// </summary>
        private WebView _userAgentWebView;
        /// <summary>
        /// Cleared at the end of each continueStartup run and set after LoadingXmlData has looked
        /// at the version info, so the update dialog can appear at most once per startup run.
        /// </summary>
        private bool isUpdatePromptShown;
        /// <summary>
        /// Fetched lazily from the application resources inside continueStartup.
        /// </summary>
        private OfflineDownloadViewModel offVM;
        private TimeSpan TIMESPAN = TimeSpan.FromMilliseconds(10000);
        /// <summary>
        /// Set to true only by ShowFirstDoSomething when the stored first-start flag differs from
        /// the current version; while true, the progress bar is not shown before LoadingXmlData.
        /// </summary>
        private bool isFirstTime = false;
        /// <summary>
        /// Update type from the last version check; a value of "2" makes the next continueStartup
        /// run clear it and exit the app.
        /// </summary>
        private string UpdateType;
        private const string channelName = "VelveNixUpadatesChannel";
        private const string pushfileName = "VelveNixSettings.dat";
        private const int pushConnectTimeout = 30;
        /// <summary>
        /// First ScrollBar found under the home scroll viewer; its ValueChanged handler records
        /// _stopValue and asks for the second data stage when the list reaches the bottom.
        /// </summary>
        private ScrollBar _scrollBar;
        /// <summary>
        /// Rebuilt on every OnNavigatedTo; it runs at once, or waits for GoAhead_Tap while the
        /// friendly reminder is on screen.
        /// </summary>
        private EventHandler continueStartup;
        /// <summary>
        /// Guards the old offline-file check in MainPage_Loaded; it becomes true when there is
        /// nothing to move, when the move or removal finishes, or after the folder deletion under
        /// the matching key.
        /// </summary>
        private bool IsOperateOldFileCompleted;

        #region Vst
        /// <summary>
        /// Last scroll bar value; ScrollChannel_ViewChanged uses it as the vertical offset when it
        /// decides which albums are in view.
        /// </summary>
        private double _stopValue;
        /// <summary>
        /// Comma-separated category ids built by SendPingBack and reset to empty by
        /// PostDisplayPingback once the request returns.
        /// </summary>
        private string _cid;
        /// <summary>
        /// Comma-separated album ids, built and reset in the same way as _cid.
        /// </summary>
        private string _albumIds;
        /// <summary>
        /// Comma-separated area codes; each entry is "001" followed by the album's Area as three
        /// digits.
        /// </summary>
        private string _area;
        /// <summary>
        /// EventId of the channel that gave the last album added to the current pingback; it is
        /// overwritten, not joined, when albums come from several channels.
        /// </summary>
        private string _event;
        /// <summary>
        /// Height of one row of two album buttons, bottom margin included; it divides pixel
        /// distances into row counts.
        /// </summary>
        private int perBlockHeight;
        /// <summary>
        /// Height of a channel title button, added once per channel by InitStartHeight.
        /// </summary>
        private int channelTitleHeight;
        /// <summary>
        /// Window height in pixels, taken as the visible height of the list.
        /// </summary>
        private int _viewPortHeight;
        /// <summary>
        /// Cached home scroll viewer; while it is null, InitScrollChannel still has to look it up
        /// and attach its handlers.
        /// </summary>
        private ScrollViewer scrollChannel;
        #endregion

        #region 离线
        //旧的离线索引文件就在LocalFolder下（FileHelper的目录参数为空即LocalFolder本身）
        private string oldDir = null;
        //目前的离线
        private string oldDownloadedFile = "offlineDataNew1.dat";
        /// <summary>
        /// Index of downloads that had not finished; MoveDownloadingVideo moves these into the
        /// current temp download folder and resumes them.
        /// </summary>
        private string oldDownloadingFile = "downloadingOfflineNew1.dat";
        /// <summary>
        /// Folder of finished old videos, each stored as "&lt;TvId&gt;.mp4"; the path is a full
        /// path, so it is opened with GetFolderFromPathAsync.
        /// </summary>
        private string oldVideoDir = Windows.Storage.ApplicationData.Current.LocalFolder.Path + "\\PPSDownLoad\\Video\\";
        /// <summary>
        /// Folder of unfinished old videos, also named "&lt;TvId&gt;.mp4".
        /// </summary>
        private string oldTempVideoDir = Windows.Storage.ApplicationData.Current.LocalFolder.Path + "\\PPSDownLoad\\Temp\\";
        //更新6.3.1的第一个版本的离线
        private string ppsDownloadDir = ApplicationData.Current.LocalFolder.Path + "\\PPSDownLoad";
        /// <summary>
        /// Deleted by DeletePpsOfflineVideos only when the key matches.
        /// </summary>
        private string ppsDataDir = ApplicationData.Current.LocalFolder.Path + "\\PPSDownLoadData";
        /// <summary>
        /// Deleted together with the two folders above by DeletePpsOfflineVideos.
        /// </summary>
        private string ppsImageCacheDir = ApplicationData.Current.LocalFolder.Path + "\\ImageCahce";
        #endregion

        /// <summary>
        /// Copies the title of the focus item at curIndex into FocusTitle; a null or empty list, or
        /// an index at or past its end (for example 5 in a list of 5), leaves the title as it was.
        /// </summary>
        private void SwichImageHandle(int curIndex)
        {
            if (_mainVM.MainFocusList != null && _mainVM.MainFocusList.Count > 0 && _mainVM.MainFocusList.Count > curIndex)
            {
                _mainVM.FocusTitle = _mainVM.MainFocusList[curIndex].FocusTitle;
            }
        }

        /// <summary>
        /// CloseLoading has to run after InitializeComponent, because the progress bar it touches
        /// is a named XAML element that only exists once the markup is loaded.
        /// </summary>
        public MainPage()
        {
            _mainVM = Application.Current.Resources["MainPageViewModelDataSource"] as MainPageViewModel;
            _favoritVm = new FavoritPageViewModel();
            _albumCollectionVm = Application.Current.Resources["AlbumCollectionViewModelDataSource"] as AlbumCollectionViewModel;
            InitializeComponent();
            Unloaded += MainPage_Unloaded;
            Loaded += MainPage_Loaded;
            CloseLoading();

            navigationHelper = new NavigationHelper(this);
            navigationHelper.LoadState += this.NavigationHelper_LoadState;
            navigationHelper.SaveState += this.NavigationHelper_SaveState;
        }

        /// <summary>
        /// Removing the back handler here and adding it again in MainPage_Loaded means only a page
        /// that is on screen reacts to the hardware back button.
        /// </summary>
        private void MainPage_Unloaded(object sender, RoutedEventArgs e)
        {
            HardwareButtons.BackPressed -= HardwareButtons_BackPressed;
        }

        /// <summary>
        /// Unless the stored exit preference is exactly "1", the back press is marked handled so
        /// the app stays open and the exit confirmation grid appears; with "1" the event is left
        /// alone and the default back behaviour goes ahead.
        /// </summary>
        private void HardwareButtons_BackPressed(object sender, Windows.Phone.UI.Input.BackPressedEventArgs e)
        {
            string toExit = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.Key_Exit);
            if (string.IsNullOrEmpty(toExit) || toExit.CompareTo("1") != 0)
            {
                e.Handled = true;
                ExitGrid.Visibility = Visibility.Visible;
                commandBar.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Each load hooks the back button again, locks portrait, starts installing voice commands
        /// in the background, sends the startup pingback, warns on the network type "4", and then
        /// handles old offline files until that work is recorded as complete.
        /// </summary>
        private async void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            HardwareButtons.BackPressed += HardwareButtons_BackPressed;
            DisplayInformation.AutoRotationPreferences = DisplayOrientations.Portrait;
            this.InitialVoice();
            // While the friendly reminder covers the page, the command bar stays hidden;
            // GoAhead_Tap shows it later.
            if (FriendlyReminder.Visibility != Visibility.Visible)
            {
                commandBar.Visibility = Visibility.Visible;
            }

            //底层支持启动量
            SurportViewPingback();
            // The check just below reads App.NetWorkTypeNumber right after this call.
            NetworkHelper.GetNetWorkTypeNumber();
            if (App.NetWorkTypeNumber == "4")
                Toast.ShowMessage(PromtMessage.MsgGSM, 5);
            // The flag belongs to this page instance, so every Loaded on an instance that has not
            // finished the work checks the old files again.
            if (!IsOperateOldFileCompleted)
            {
                // Under this key the old PPS folders are deleted without asking; the call is not
                // awaited, so Loaded goes on at once.
                if (UrlHelper.KEY == "APP_KEY_PLACEHOLDER_A")
                {
                    DeletePpsOfflineVideos();
                }
                else
                    if (await FindOldOfflineVideo())
                    {
                        // OK moves the old videos and Cancel deletes them; any other result leaves
                        // the flag false, so the question comes back on the next load.
                        MessageBoxResult result = await MessageBox.Show("由于系统升级，之前的离线视频需要移动以后才能正常观看", "是否要保留离线视频", MessageBoxButton.OKCancel);
                        if (result == MessageBoxResult.OK)
                        {
                            // The moving cover and its progress bar block the page while files
                            // move, and the command bar is hidden so it can't be used during the
                            // move.
                            commandBar.Visibility = Visibility.Collapsed;
                            MovingCover.Visibility = Visibility.Visible;
                            Movingbar.IsOnProgress = true;
                            // The flag takes MoveOfflineVideo's result, and the completion toast
                            // appears only when that result is true.
                            if (IsOperateOldFileCompleted = await MoveOfflineVideo())
                            {
                                Toast.ShowMessage("离线视频移动完成", 3);
                            }
                            // Whatever the result, the command bar comes back and the cover and
                            // progress bar go away.
                            commandBar.Visibility = Visibility.Visible;
                            MovingCover.Visibility = Visibility.Collapsed;
                            Movingbar.IsOnProgress = false;
                        }
                        else if (result == MessageBoxResult.Cancel)
                        {
                            // If deleting fails, the flag stays false and the user is asked again
                            // on the next load.
                            IsOperateOldFileCompleted = await RemoveOfflineVideo();
                        }
                    }
                    else
                    {
                        // Neither old index file exists, so there is nothing to move.
                        IsOperateOldFileCompleted = true;
                    }

            }
        }

        /// <summary>
        /// Depth-first, pre-order walk that adds every descendant of type T to matches in
        /// visual-tree order and returns the same list; the root itself is not tested.
        /// InitScrollChannel depends on this order when it takes the first ScrollBar and buttons[0]
        /// and buttons[1].
        /// </summary>
        private static List<T> FindVisualChildren<T>(DependencyObject obj, List<T> matches) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T)
                    matches.Add((T)child);
                FindVisualChildren<T>(child, matches);
            }
            return matches;
        }

        /// <summary>
        /// Breadth-first search that returns the matching child on the shallowest level, scanning
        /// each level's children from last to first, so of two matches at the same depth the later
        /// one wins; the root is not tested and null comes back when nothing matches.
        /// </summary>
        private T FindChildOfType<T>(DependencyObject root) where T : class
        {
            var queue = new Queue<DependencyObject>();
            queue.Enqueue(root);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                for (int i = VisualTreeHelper.GetChildrenCount(current) - 1; 0 <= i; i--)
                {
                    var child = VisualTreeHelper.GetChild(current, i);
                    var typedChild = child as T;
                    if (typedChild != null)
                    {
                        return typedChild;
                    }
                    queue.Enqueue(child);
                }
            }
            return null;
        }

        /// <summary>
        /// Intermediate view changes are skipped, so one pingback is worked out per settled scroll
        /// rather than per animation frame; the offset used is the one the scroll bar stored, not
        /// the viewer's.
        /// </summary>
        private void ScrollChannel_ViewChanged(object sender, ScrollViewerViewChangedEventArgs e)
        {
            if (!e.IsIntermediate)
            {
                List<AlbumModel> albumList = GetAlbums4PingBack(_stopValue);
                SendPingBack(albumList);
            }
        }

        /// <summary>
        /// Runs on every scroll bar change and stores the value for ScrollChannel_ViewChanged
        /// before anything else.
        /// </summary>
        private void _scrollBar_ValueChanged(object sender, RangeBaseValueChangedEventArgs e)
        {
            _stopValue = e.NewValue;

            // GetValue returns the dependency properties boxed, hence the casts to double below.
            ScrollBar sb = sender as ScrollBar;
            object value = sb.GetValue(RangeBase.ValueProperty);
            object max = sb.GetValue(RangeBase.MaximumProperty);
            // The Maximum > 0 test skips lists that fit in the window; otherwise an exact bottom,
            // such as value 3000 with max 3000, may start the second data stage.
            if ((double)max > 0 && (double)value == (double)max)
            {
                //如果已经请求了，就不要请求
                int count = _mainVM.MainPageChannels.Count;
                // A single channel means the second stage has not been appended yet; once more
                // channels exist, reaching the bottom does not start another request.
                if (count == 1)
                {
                    _mainVM.GetMainPageData(2);
                }
            }
        }

        /// <summary>
        /// Startup pingback: counts one view of the home page.
        /// </summary>
        private async void SurportViewPingback()
        {
            // The bool result of SendRequst is discarded, and because this is async void the
            // Loaded handler does not wait for it.
            await CommonDataService.SendRequst(UrlHelper.MakePingBackUrl("type=startup&usract=1&platform=35&ppuid="
                + IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.uid)));
        }

        /// <summary>
        /// Turns a scroll offset into the albums that have newly come into view, two per row,
        /// counting only channels whose From_rec is "1". Each chosen album gets IsPingback set, so
        /// later scrolls never report it again; the result is null when nothing new is visible.
        /// </summary>
        private List<AlbumModel> GetAlbums4PingBack(double value)
        {
            // Stays null unless at least one unreported album is found, so callers get null rather
            // than an empty list.
            List<AlbumModel> albumList = null;

            // The loop stops one short of the last channel so that i + 1 is always a valid index;
            // with a single channel the body never runs and the method returns null.
            for (int i = 0; i < _mainVM.MainPageChannels.Count - 1; i++)
            {
                //调整一种整体情况:scroll到最上边的情况
                if (value < _mainVM.MainPageChannels[0].StartHeight && _mainVM.MainPageChannels[0].From_rec == "1")
                {
                    // Rows of channel 0 visible in the window: for example, viewport 800,
                    // StartHeight 245, offset 0 and perBlockHeight 200 give (800 - 245) / 200 = 2
                    // rows, which is 4 albums.
                    int rowCount = (int)(_viewPortHeight - (_mainVM.MainPageChannels[0].StartHeight - value)) / perBlockHeight;
                    if (rowCount * 2 > _mainVM.MainPageChannels[0].AlbumList.Count) //如果大于当前0栏位的总数，说明其实不是这种情况
                        break;

                    // All albums from the first one up to rowCount * 2 are taken; any that were
                    // reported before are skipped by the IsPingback test.
                    for (int j = 0; j < rowCount * 2; j++) //只会执行一次
                    {
                        if (!_mainVM.MainPageChannels[0].AlbumList[j].IsPingback)
                        {
                            if (albumList == null)
                            {
                                albumList = new List<AlbumModel>();
                            }
                            albumList.Add(_mainVM.MainPageChannels[0].AlbumList[j]);
                            _mainVM.MainPageChannels[0].AlbumList[j].IsPingback = true;
                            _event = _mainVM.MainPageChannels[0].EventId;
                        }
                    }

                    // The top-of-list case decides the whole result, so no later channel is
                    // checked.
                    break;
                }
                // Finds the channel whose area contains the offset, between its StartHeight and
                // the next channel's StartHeight.
                if (value >= _mainVM.MainPageChannels[i].StartHeight && value < _mainVM.MainPageChannels[i + 1].StartHeight && _mainVM.MainPageChannels[i].From_rec == "1")
                {
                    int channelIndex = i;
                    // Rows of channel i already scrolled past, plus one: with StartHeight 245,
                    // offset 700 and perBlockHeight 200 this is 455 / 200 + 1 = 3, so reporting
                    // starts at album index 6.
                    int rowCount = (int)(value - _mainVM.MainPageChannels[channelIndex].StartHeight) / perBlockHeight + 1;
                    // While channel i still has albums beyond those rows, the rest of channel i is
                    // reported; otherwise the next channel is treated as the one in view.
                    if (rowCount * 2 < _mainVM.MainPageChannels[channelIndex].AlbumList.Count)
                    {
                        for (int j = rowCount * 2; j < _mainVM.MainPageChannels[channelIndex].AlbumList.Count; j++) //只会执行一次
                        {
                            if (!_mainVM.MainPageChannels[channelIndex].AlbumList[j].IsPingback)
                            {
                                if (albumList == null)
                                {
                                    albumList = new List<AlbumModel>();
                                }
                                albumList.Add(_mainVM.MainPageChannels[channelIndex].AlbumList[j]);
                                _mainVM.MainPageChannels[channelIndex].AlbumList[j].IsPingback = true;
                                _event = _mainVM.MainPageChannels[channelIndex].EventId;
                            }
                        }
                    }
                    else
                    {
                        // Every row of channel i has been passed, so the next channel is the one
                        // in view. channelIndex moves forward so the preload step below looks one
                        // channel further.
                        for (int k = 0; k < _mainVM.MainPageChannels[channelIndex + 1].AlbumList.Count; k++) //只会执行一次
                        {
                            if (!_mainVM.MainPageChannels[channelIndex + 1].AlbumList[k].IsPingback)
                            {
                                if (albumList == null)
                                {
                                    albumList = new List<AlbumModel>();
                                }
                                albumList.Add(_mainVM.MainPageChannels[channelIndex + 1].AlbumList[k]);
                                _mainVM.MainPageChannels[channelIndex + 1].AlbumList[k].IsPingback = true;
                                _event = _mainVM.MainPageChannels[channelIndex + 1].EventId;
                            }
                        }
                        channelIndex = channelIndex + 1;
                    }

                    // This counts how many rows of the following channel already show at the
                    // bottom of the viewport. It reads channelIndex + 1; past the last channel
                    // there is none.
                    if (channelIndex + 1 >= _mainVM.MainPageChannels.Count)
                        break;
                    // Rows of the following channel visible at the bottom of the window; with
                    // viewport 800, next StartHeight 2000 and offset 700 this is (800 - 1300) /
                    // 200 = -2, so the loop below does not run.
                    int preload = (int)(_viewPortHeight - (_mainVM.MainPageChannels[channelIndex + 1].StartHeight - value)) / perBlockHeight;
                    // More visible rows than the channel has albums means the estimate does not
                    // fit, and nothing is added from that channel.
                    if (preload * 2 > _mainVM.MainPageChannels[channelIndex + 1].AlbumList.Count)
                        break;

                    for (int l = 0; l < preload * 2; l++) //可能执行多次
                    {
                        if (!_mainVM.MainPageChannels[channelIndex + 1].AlbumList[l].IsPingback)
                        {
                            if (albumList == null)
                            {
                                albumList = new List<AlbumModel>();
                            }
                            albumList.Add(_mainVM.MainPageChannels[channelIndex + 1].AlbumList[l]);
                            _mainVM.MainPageChannels[channelIndex + 1].AlbumList[l].IsPingback = true;
                            _event = _mainVM.MainPageChannels[channelIndex + 1].EventId;
                        }
                    }

                    break;
                }
            }
            // Each chosen album goes to PrintDebug, whose body is empty.
            if (albumList != null)
            {
                foreach (AlbumModel item in albumList)
                {
                    PrintDebug(item.CategoryId.ToString(), item.Title + item.Position);
                }
            }

            return albumList;

        }

        /// <summary>
        /// Adds the albums' ids to the pingback fields and posts them; a null or empty list returns
        /// before anything is sent. The fields are only added to here, and PostDisplayPingback
        /// resets them after the request.
        /// </summary>
        private void SendPingBack(List<AlbumModel> albumList)
        {
            if (albumList == null || albumList.Count == 0)
                return;

            foreach (AlbumModel album in albumList)
            {
                //推荐频道，使用Rec_cid
                if (string.IsNullOrEmpty(_cid))
                {
                    // An album from a recommendation has a Rec_cid, which is reported in place of
                    // its own CategoryId.
                    if (!string.IsNullOrEmpty(album.Rec_cid))
                        _cid = album.Rec_cid;
                    else
                        _cid = album.CategoryId.ToString();
                }
                else
                {
                    if (!string.IsNullOrEmpty(album.Rec_cid))
                        _cid += ("," + album.Rec_cid);
                    else
                        _cid += ("," + album.CategoryId.ToString());
                }

                if (string.IsNullOrEmpty(_albumIds))
                {
                    _albumIds = album.AlbumId;
                }
                else
                {
                    _albumIds += ("," + album.AlbumId);
                }

                if (string.IsNullOrEmpty(_area))
                {
                    // Area is padded to three digits, so an Area of 7 becomes "001007".
                    _area = "001" + album.Area.ToString("000");
                }
                else
                {
                    _area += (",001" + album.Area.ToString("000"));
                }
            }
            // Sends the values gathered so far; _event is whichever channel EventId
            // GetAlbums4PingBack set last.
            PostDisplayPingback(_event, _cid, _albumIds, _area);
        }

        /// <summary>
        /// Builds the display pingback query and sends it through MakePingBackUrl; all errors are
        /// swallowed, so a failed pingback is dropped silently.
        /// </summary>
        private async void PostDisplayPingback(string eventParams, string cid, string albumlist, string areaid)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("type=showlizard20130613");
                sb.Append("&usract=1");
                sb.Append("&ppuid=" + IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.uid));
                // For an eventParams such as "event_id=e1&x=y" this adds "&source_event=e1"; the
                // full string is then added again just below. A null eventParams throws here, and
                // the catch ends the method before the fields are reset.
                foreach (string item in eventParams.Split('&'))
                {
                    if (item.Contains("event_id"))
                        sb.Append("&source_event=" + item.Split('=').Last());
                }
                sb.Append("&" + eventParams);
                sb.Append("&cid=" + _cid);
                sb.Append("&platform=35");
                sb.Append("&albumlist=" + albumlist);
                sb.Append("&areaid=" + areaid);
                string pingBack = UrlHelper.MakePingBackUrl(sb.ToString());
                // The send result only decides the debug print; the fields below are reset whether
                // the request succeeded or not.
                if (await CommonDataService.SendRequst(pingBack))
                {
                    PrintDebug("首页显示pingbackUrl： ", pingBack);
                }
                // Resetting the shared fields lets the next SendPingBack start fresh lists instead
                // of adding to albums already sent.
                _cid = string.Empty;
                _albumIds = string.Empty;
                _area = string.Empty;
                eventParams = string.Empty;
                PrintDebug("pingback: ", sb.ToString());
                sb = null;
                pingBack = null;
            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// Builds the click statistics string for recommended albums only (Rec_cid set and not "0")
        /// and stores it in App.VvData.YS for the playback flow; other albums leave the previous
        /// value in place.
        /// </summary>
        private void PrepareClickPingbackParam(AlbumModel albumModel)
        {
            if (!string.IsNullOrEmpty(albumModel.Rec_cid) && albumModel.Rec_cid.CompareTo("0") != 0)
            {
                string eventid = string.Empty;
                int order = 0;
                // The channel whose Id matches Rec_cid supplies the EventId, and the album's index
                // inside it becomes the rank; if no album matches, rank stays 0, the same as the
                // first album.
                for (int i = 0; i < _mainVM.MainPageChannels.Count; i++)
                {
                    if (albumModel.Rec_cid == _mainVM.MainPageChannels[i].Id.ToString())
                    {
                        eventid = _mainVM.MainPageChannels[i].EventId;
                        for (int j = 0; j < _mainVM.MainPageChannels[i].AlbumList.Count; j++)
                        {
                            if (albumModel.AlbumId == _mainVM.MainPageChannels[i].AlbumList[j].AlbumId)
                            {
                                order = j;
                                break;
                            }
                        }
                        break;
                    }
                }
                // When no channel matches, eventid is empty and the string reads "aid=<id>&"
                // followed by the rank and area parts, with no source_event.
                _mainVM.Ys_click = "aid=" + albumModel.AlbumId + "&" + eventid;
                foreach (string item in eventid.Split('&'))
                {
                    if (item.Contains("event_id"))
                        _mainVM.Ys_click += ("&source_event=" + item.Split('=').Last());
                }
                // For an album at index 3 with Area 12 this adds "&rank=3&areaid=001012".
                _mainVM.Ys_click += "&rank=" + order.ToString();
                _mainVM.Ys_click += ("&areaid=001" + albumModel.Area.ToString("000"));
                App.VvData.YS = _mainVM.Ys_click;
                PrintDebug("点击ys：", App.VvData.YS);

            }
        }

        /// <summary>
        /// The home list's scroll viewer and its scroll bar get the statistics handlers once; the heights come from the
        /// layout: the first channel's title button, its first album button (with its bottom margin) and the window.
        /// </summary>
        private void InitScrollChannel()
        {
            // Handlers are attached only on the first call, because scrollChannel is cached; the
            // heights below are measured again on every call.
            if (scrollChannel == null)
            {
                scrollChannel = FindChildOfType<ScrollViewer>(MainPageHub);
                scrollChannel.ViewChanged += ScrollChannel_ViewChanged;
                // First throws when the viewer has no ScrollBar in its visual tree, which is why
                // this runs only after the list has been filled.
                _scrollBar = FindVisualChildren<ScrollBar>(scrollChannel, new List<ScrollBar>()).First();
                _scrollBar.ValueChanged += _scrollBar_ValueChanged;
            }
            List<Button> buttons = FindVisualChildren<Button>(scrollChannel, new List<Button>());
            // The heights rely on the pre-order from FindVisualChildren, with the first button
            // being the first channel's title and the second its first album; a 180-pixel album
            // button with a 20-pixel bottom margin gives perBlockHeight 200.
            channelTitleHeight = (int)buttons[0].ActualHeight;
            perBlockHeight = (int)(buttons[1].ActualHeight + buttons[1].Margin.Bottom);
            // The window height stands in for the viewport, so anything above the list inside the
            // window counts as visible area.
            _viewPortHeight = (int)Window.Current.Bounds.Height;
        }

        /// <summary>
        /// Gives each channel the vertical offset where it starts: channel 0 uses the fixed value
        /// 245, and every later channel adds the previous one's rows and one title height. It needs
        /// perBlockHeight and channelTitleHeight from InitScrollChannel, or all channels after the
        /// first would start at 245.
        /// </summary>
        private void InitStartHeight()
        {
            for (int i = 0; i < _mainVM.MainPageChannels.Count; i++)
            {
                if (i == 0)
                {
                    _mainVM.MainPageChannels[i].StartHeight = 245;
                }
                else if (i > 0)
                {
                    // Album count / 2 uses integer division, so 7 albums count as 3 rows; for
                    // example, 245 + 6 / 2 * 200 + 50 = 895.
                    _mainVM.MainPageChannels[i].StartHeight = _mainVM.MainPageChannels[i - 1].StartHeight + _mainVM.MainPageChannels[i - 1].AlbumList.Count / 2 * perBlockHeight + channelTitleHeight;
                }
            }
        }

        /// <summary>
        /// Empty body, so every PrintDebug call on this page does nothing.
        /// </summary>
        private void PrintDebug(string title, string content)
        {
        }

        /// <summary>
        /// Hides the command bar while the Qimo control is open.
        /// </summary>
        private void QimoButton_Click(object sender, RoutedEventArgs e)
        {
            commandBar.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Brings the command bar back when the Qimo control is closed.
        /// </summary>
        private void ExitControler_Click(object sender, RoutedEventArgs e)
        {
            commandBar.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides the command bar again when the Qimo operation completes.
        /// </summary>
        private void QimoOperateCompleted(object sender, RoutedEventArgs e)
        {
            commandBar.Visibility = Visibility.Collapsed;
        }

        #region 频道Tap

        //区分Tap和Holding
        private void Album_Hold(object sender, HoldingRoutedEventArgs e)
        {
        }

        #endregion

        #region NavigationHelper registration

        public NavigationHelper NavigationHelper
        {
            get { return this.navigationHelper; }
        }

        private void NavigationHelper_LoadState(object sender, LoadStateEventArgs e)
        {

        }

        private void NavigationHelper_SaveState(object sender, SaveStateEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Forwards to the navigation helper first, then decides whether the friendly reminder
        /// blocks startup and builds continueStartup, which runs at once or after the user taps
        /// continue.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            navigationHelper.OnNavigatedTo(e);

            // firstIn defaults to "1", so on back navigation, or under the excluded keys, the
            // reminder is skipped and continueStartup runs right away.
            string firstIn = "1";
            // Under either of the two keys compared here the reminder is never shown.
            if (UrlHelper.KEY != "APP_KEY_PLACEHOLDER_B" && UrlHelper.KEY != "APP_KEY_PLACEHOLDER_A")
            {
                if (e.NavigationMode == Windows.UI.Xaml.Navigation.NavigationMode.New)
                {
                    // GoAhead_Tap and Exit_Tap save "0" once the box is ticked, so any non-empty
                    // stored value skips the reminder.
                    firstIn = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.ShowFriendlyReminder);
                }

                // An empty saved value means the user never chose "don't show again". The hub is
                // disabled and continueStartup waits for GoAhead_Tap.
                if (string.IsNullOrEmpty(firstIn))
                {
                    MainPageHub.IsHitTestVisible = false;
                    FriendlyReminder.Visibility = Visibility.Visible;
                    commandBar.Visibility = Visibility.Collapsed;

                }
            }
            // The lambda captures e, so a run deferred until GoAhead_Tap still sees this
            // navigation's mode.
            continueStartup = new EventHandler(async (a, b) =>
            {
                // Data more than ten minutes old is reloaded; for example, a refresh 12 minutes
                // ago gives TotalMinutes 12 and resets the data when a network is available.
                TimeSpan refreshSpan = DateTime.Now - _mainVM.RefreshTime;
                if (refreshSpan.TotalMinutes >= 10)
                {
                    if (NetworkHelper.CheckNetworkIsAvailable())
                    {
                        _mainVM.ResetMainPageData();
                    }
                    else
                    {
                        // Without a network the user chooses between leaving the app and the
                        // offline page; any choice then ends this run before the user and page
                        // data are set up.
                        MessageBoxResult result = await MessageBox.Show("请检查网络连接状态或看看之前离线的", "星河影音", MessageBoxButton.OfflineExit);
                        if (result == MessageBoxResult.Exit)
                        {
                            Application.Current.Exit();
                        }
                        else if (result == MessageBoxResult.Offline)
                        {
                            Frame.Navigate(typeof(OfflineDownloadPage));
                        }
                        return;
                    }
                }

                // AppBarButton_Click sets this flag to true before opening the offline page, and
                // it is cleared here on return.
                App.isMainPageToOffline = false;
                if (_mainVM == null)
                {
                    _mainVM = Application.Current.Resources["MainPageViewModelDataSource"] as MainPageViewModel;
                }
                // Channels are built only when the list is missing or empty, so a back navigation
                // keeps the existing ones.
                if (_mainVM.IndexChannels == null || _mainVM.IndexChannels.Count == 0)
                {
                    _mainVM.InitChannels();
                }
                if (offVM == null)
                {
                    offVM = Application.Current.Resources["OfflineDownloadViewModelDataSource"] as OfflineDownloadViewModel;
                }

                //user
                string cookie_qencry = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);
                string nickName = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.nickname);
                string deadLine = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.deadline);
                string uid = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.uid);
                string usericon = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.usericon);
                // No stored login cookie means a guest, so the credit, header, nickname and VIP
                // badge go back to their defaults.
                if (string.IsNullOrEmpty(cookie_qencry))
                {
                    _mainVM.Credit = string.Empty;
                    _mainVM.IsShowTip = Visibility.Visible;
                    _mainVM.UserHeader = "/Resources/DefaultIcon.png";
                    _mainVM.Nickname = "登录/注册";
                    _mainVM.IsVip = Visibility.Collapsed;
                }
                else
                {
                    //刷新积分
                    if (NetworkHelper.CheckNetworkIsAvailable())
                         await DownloadHistory();

                    // The user info is also requested by RequestVipInfo below; this request only
                    // updates the stored credit before the credit text is built.
                    string jsonData = await CommonDataService.GetJsonData(UrlHelper.MakeGetUserInfoUrl(uid));
                    if (null!=jsonData)
                    {
                        // A response missing albumIdList or albumArray, or no JSON at all, keeps
                        // the stored credits.
                        try
                        {
                            var credits = JObject.Parse(jsonData);
                            if ((string)credits["code"] == "1")
                            {
                                // The first id in albumIdList names the albumArray entry that
                                // holds creditRest.
                                var albumid = (string)credits["albumIdList"][0]["idlist"][0];
                                var usercredit = (string)credits["albumArray"][albumid]["creditRest"];
                                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.usercredit,usercredit);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    _mainVM.UserHeader = usericon;
                    // The credit text comes from the stored setting, so a failed request above
                    // shows the previously saved credit.
                    _mainVM.Credit = "积分： " + IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.usercredit);

                    // Any non-empty stored deadline counts as VIP; the value itself is not parsed.
                    if (!string.IsNullOrEmpty(deadLine))
                    {
                        _mainVM.IsVip = Visibility.Visible;
                    }
                    else
                    {
                        _mainVM.IsVip = Visibility.Collapsed;
                    }

                    _mainVM.IsShowTip = Visibility.Collapsed;

                    //——————直接从本地无法获取用户信息——有网络的时候再从网上获取用户信息————

                    RequestVipInfo(uid);
                }

                // The nickname falls back to the uid; when both are empty, Nickname keeps whatever
                // it held before.
                if (!string.IsNullOrEmpty(nickName))
                {
                    _mainVM.Nickname = nickName;
                }
                else
                {
                    if (!string.IsNullOrEmpty(uid))
                    {
                        _mainVM.Nickname = uid;
                    }
                }

                // Clearing the flag lets LoadingXmlData show the update dialog once more in this
                // run.
                isUpdatePromptShown = false;
                MainPageHub.IsHitTestVisible = true;
                // A type "2" left from an earlier version check means a forced update, so the app
                // exits rather than continuing.
                if (UpdateType != null && UpdateType == "2")
                {
                    UpdateType = null;
                    Application.Current.Exit();
                }

                try
                {
                    // A new navigation that is not a return from the offline page loads
                    // everything; a back navigation or return from offline reloads only when there
                    // are no channels; any other mode only refreshes the pin flags.
                    if (e.NavigationMode == NavigationMode.New && !App.isBackFromoffline)
                    {
                        if (!isFirstTime)
                        {
                            Loading();
                        }

                        LoadingXmlData();
                    }
                    else if (e.NavigationMode == NavigationMode.Back || App.isBackFromoffline)
                    {
                        MainPageHub.Focus(FocusState.Programmatic);
                        if ((_mainVM == null)
                            || _mainVM.MainPageChannels == null
                            || _mainVM.MainPageChannels.Count == 0)
                        {
                            if (!isFirstTime)
                            {
                                Loading();
                            }
                            LoadingXmlData();
                        }
                        else
                        {
                            // The data is already there, so only the focus image string is
                            // rebuilt.
                            GoAnimation();
                        }
                        // CheckPintoStart walks IndexChannels, so it runs only when that list
                        // exists.
                        if (_mainVM.IndexChannels != null)
                        {
                            CheckPintoStart();
                        }
                    }
                    else
                    {
                        if (_mainVM.IndexChannels != null)
                        {
                            CheckPintoStart();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any error during this step just hides the progress bar; nothing is shown to
                    // the user.
                    CloseLoading();
                }
            });
            // When the reminder is shown, firstIn is empty, so continueStartup is deferred until the
            // user taps continue.
            if (!string.IsNullOrEmpty(firstIn))
            {
                continueStartup(new object(), new EventArgs()); //第一次启动的时候，欢迎界面时间足够长，不会有复原获取用户信息失败的问题

            }
        }

        /// <summary>
        /// Clears the App launch-source flags whenever the page is left; on a back navigation it
        /// also saves the favorites refresh flag as "1" or "0".
        /// </summary>
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            navigationHelper.OnNavigatedFrom(e);
            App.isFromShellTile = false;
            App.isFromListShellTile = false;
            App.isFromStone = false;
            if (e.NavigationMode == NavigationMode.Back)
            {
                var refreshText = _favoritVm.NeedRefreshFavoritOffline ? "1" : "0";
                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.Key_NeedRefreshFavorit, refreshText);
            }
        }

        /// <summary>
        /// 请求VIP信息
        /// </summary>
        /// <param name="uid"></param>
        private async void RequestVipInfo(string uid)
        {
            string jsonData = await CommonDataService.GetJsonData(UrlHelper.MakeGetUserInfoUrl(uid));
            try
            {
                var credits = JObject.Parse(jsonData);
                if ((string)credits["code"] == "1")
                {
                    var albumid = (string)credits["albumIdList"][0]["idlist"][0];
                    var usercredit = (string)credits["albumArray"][albumid]["creditRest"];
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.usercredit, usercredit);
                    _mainVM.Credit = "积分： " + usercredit;
                }
            }
            catch (Exception)
            {
                _mainVM.Credit = "积分： " + "0";
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private async void LoadingXmlData()
        {
            try
            {
                var uaString = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.UserAgent);
                if (string.IsNullOrEmpty(uaString))
                {
                    // If the web view never reports a non-empty agent, this await does not
                    // complete and nothing after it runs.
                    uaString = await GetUserAgent();
                }
                // The key may change here, and that has to happen before GetMainPageData below
                // sends its first request.
                AdaptKeyByUserAgent(uaString);

                // Not awaited, so the version check below runs while the home data is still
                // loading.
                GetMainPageData();

                AppVersion av = await CommonDataService.GetApplicationVersionInfo(UrlHelper.MakeInitLoginUrl(DeviceInfo.GetResolution()));
                if (av != null)
                {

                    UpdateType = av.UpdateType;
                    // Any login code other than "A00000" clears the stored user info and resets
                    // the header image.
                    if (av.LoginCode != "A00000")
                    {
                        _mainVM.UserHeader = "/Resources/DefaultIcon.png";
                        IsolatedSettingsHelper.ClearUserInfo();
                    }
                    // The rating prompt appears once per version: saving VersionInit into IsScore
                    // stops it until VersionInit changes.
                    if (!string.IsNullOrEmpty(App.p_info))
                    {
                        string scoreInfo = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.IsScore);
                        if (string.IsNullOrEmpty(scoreInfo) || scoreInfo != UrlHelper.VersionInit)
                        {
                            IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.IsScore, UrlHelper.VersionInit);
                            this.ScoreInfoTextBlock.Text = App.p_info;
                            this.ScoreInfo.Visibility = Visibility.Visible;
                        }
                    }
                    if (av.P_Url != null)
                    {
                        //启动量
                        PostStartupCount(av.P_Url);
                    }
                    if (isUpdatePromptShown == false)
                    {

                        // Type "1" is an optional update and "2" a forced one; any other value
                        // shows no dialog.
                        switch (av.UpdateType)
                        {
                            case "1":
                                {
                                    //更新的类型是1的选择性进行更新
                                    if (App.IsFirstStartApp == true)
                                    {
                                        int ReminderTimes = 0;

                                        //升级提醒
                                        bool remindUpdate = false;

                                        // On network type "4" the reminder appears once per
                                        // version: a stored "X_1" where X equals the current
                                        // VersionInit stops it, and a different X or no setting
                                        // shows it again.
                                        if (App.NetWorkTypeNumber == "4")
                                        {

                                            string updateBy3g = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.UpdateRemindTimes3G);
                                            if (updateBy3g == null)
                                            {
                                                remindUpdate = true;
                                            }
                                            else
                                            {
                                                string remindedVersion = updateBy3g.Split('_').First();
                                                //如果下发的版本号不等于配置文件中的版本号，就认为需要提醒
                                                if (remindedVersion != UrlHelper.VersionInit)
                                                {
                                                    remindUpdate = true;
                                                }
                                            }

                                            if (remindUpdate)
                                            {
                                                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.UpdateRemindTimes3G, UrlHelper.VersionInit + "_" + "1");
                                            }
                                        }
                                        else
                                        {
                                            // On other networks the reminder appears up to three
                                            // times per version: a stored "X_2" gives
                                            // ReminderTimes 2, which is under 3, so it is shown
                                            // and "X_3" is saved; at 3 it stops. A new version
                                            // resets the count to 0 first.
                                            string updateByWiFi = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.UpdateRemindTimesWiFi);
                                            if (updateByWiFi == null)
                                            {
                                                remindUpdate = true;
                                            }
                                            else
                                            {
                                                string remindedVersion = updateByWiFi.Split('_').First();
                                                ReminderTimes = Utility.ToInt32(updateByWiFi.Split('_').Last());

                                                //如果下发的版本号不等于配置文件中的版本号，就认为需要提醒，否则累加
                                                if (remindedVersion != UrlHelper.VersionInit)
                                                {
                                                    ReminderTimes = 0;
                                                }

                                                if (ReminderTimes < 3)
                                                {
                                                    remindUpdate = true;
                                                }
                                            }

                                            if (remindUpdate)
                                            {
                                                ReminderTimes++;
                                                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.UpdateRemindTimesWiFi, UrlHelper.VersionInit + "_" + ReminderTimes);
                                            }
                                        }

                                        if (remindUpdate)
                                        {
                                            // Only OK opens the store page; Cancel just closes the
                                            // dialog.
                                            if (await MessageBox.Show(av.Changes, LoadString.GetString("Update"), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                                            {
                                                await Launcher.LaunchUriAsync(new Uri("ms-windows-store:navigate?appid=" + rightAppId));
                                            }
                                        }
                                    }
                                    break;
                                }
                            case "2":
                                {
                                    //强制更新的时候也提示
                                    if (App.IsFirstStartApp == true)
                                    {
                                        await MessageBox.Show(av.Changes, LoadString.GetString("Update"), MessageBoxButton.OK);

                                        //取服务端的版本号来跳转
                                        if (av.DownLoadUrl.Substring(0, 4) != "http")
                                        {
                                            rightAppId = av.DownLoadUrl;
                                        }
                                        await Launcher.LaunchUriAsync(new Uri("ms-windows-store:navigate?appid=" + rightAppId));
                                    }
                                    break;
                                }
                        }
                    }

                    // isUpdatePromptShown makes the update prompt appear at most once until continueStartup clears
                    // it again.
                    isUpdatePromptShown = true;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Sends a POST with no body to the startup-count URL and does not wait; the callback
        /// fetches the response stream without reading it, and every error is swallowed.
        /// </summary>
        private void PostStartupCount(string url)
        {
            var request = (HttpWebRequest)System.Net.WebRequest.Create(url);

            request.ContentType = "application/x-www-form-urlencoded";

            request.Method = "POST";

            request.BeginGetResponse(new AsyncCallback((result_) =>
            {
                try
                {
                    var response = (HttpWebResponse)request.EndGetResponse(result_);
                    response.GetResponseStream();

                }
                catch
                {
                }
            }), request);
        }

        /// <summary>
        /// Gets the browser user agent by loading a page whose onload script calls
        /// window.external.notify with navigator.userAgent into a hidden web view; the returned
        /// task completes from the ScriptNotify handler.
        /// </summary>
        public Task<String> GetUserAgent()
        {
            TaskCompletionSource<String> completionSource
                 = new TaskCompletionSource<string>();
            _userAgentWebView = new WebView()
            {
                Visibility = Visibility.Collapsed,
            };
            Canvas.SetZIndex(_userAgentWebView, -100);
            LayoutRoot.Children.Add(_userAgentWebView);
            string userAgentPage = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"">
                                <html>
                                <head>
                                <script language=""JavaScript"" type=""text/JavaScript"">
                                function printUA() {
	                                window.external.notify(navigator.userAgent);
                                }
                                </script>
                                </head>
                                <body onload=""printUA();""></body>
                                </html>";
            _userAgentWebView.NavigateToString(userAgentPage);
            _userAgentWebView.ScriptNotify += new NotifyEventHandler((sender, e) =>
            {
                var ua = e.Value;

                if (!string.IsNullOrEmpty(ua))
                {
                    // Keeps the last two ';' sections and cuts them at the first ')': "x (a; b; c
                    // d)" gives " b" + " c d)", which becomes "b c d".
                    string[] uaSections = ua.Split(';');
                    string uaResult = uaSections[uaSections.Count() - 2] +
                                      uaSections[uaSections.Count() - 1];
                    if (uaResult.Contains(")"))
                    {
                        uaResult = uaResult.Substring(0, uaResult.IndexOf(")")).Trim();
                    }

                    // Saving the result lets later startups read it from settings and skip the web
                    // view entirely.
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.UserAgent, uaResult);
                    completionSource.SetResult(uaResult);
                }
            });
            return completionSource.Task;
        }

        /// <summary>
        /// Only under the key compared here, and only when the agent contains one of the
        /// App.Db_Support_UA entries, it switches the key and rebuilds the channels and base URL;
        /// an empty agent changes nothing.
        /// </summary>
        public void AdaptKeyByUserAgent(string ua)
        {
            //内置浏览器UA中的类型是全的，通过下面验证后，切换到另一个KEY
            if (!string.IsNullOrEmpty(ua) && UrlHelper.KEY == "APP_KEY_PLACEHOLDER_C")
            {
                bool needAdapt = false;
                foreach (string item in App.Db_Support_UA)
                {
                    if (ua.Contains(item))
                    {
                        needAdapt = true;
                        break;
                    }
                }

                if (needAdapt)
                {
                    UrlHelper.KEY = "APP_KEY_PLACEHOLDER_D";
                    _mainVM.InitChannels();
                    UrlHelper.InitBaseUrl();
                }
            }
        }

        /// <summary>
        /// Task.Run keeps the voice command install off the Loaded path; nothing waits for it or
        /// sees its result.
        /// </summary>
        private void InitialVoice()
        {
            Task.Run(() => { return InstallVoiceCommands(); });
        }

        /// <summary>
        /// Installs the voice command sets from the packaged definition file; any failure, such as
        /// a missing file, is swallowed.
        /// </summary>
        private async Task InstallVoiceCommands()
        {
            try
            {
                StorageFile storageFile = await StorageFile.GetFileFromApplicationUriAsync(new Uri("ms-appx:///VoiceCommandDefinition_8.1.xml"));
                await VoiceCommandManager.InstallCommandSetsFromStorageFileAsync(storageFile);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the first data stage; if there are no focus items it stops after hiding the
        /// progress bar, so the second stage, scroll setup and pingbacks never happen. Otherwise it
        /// fills the tiles and focus images, waits for the second stage, measures the layout,
        /// computes start heights and reports the albums visible at offset 0, in that order, since
        /// each step needs the one before it.
        /// </summary>
        private async void GetMainPageData()
        {
            await _mainVM.GetMainPageData(1);// method: 1版本

            if (_mainVM.MainFocusList == null || _mainVM.MainFocusList.Count == 0)
            {
                CloseLoading();
            }
            else
            {
                CheckPintoStart();
                TilesUpdate(_mainVM.MainFocusList);
                GoAnimation();
                _mainVM.FocusTitle = _mainVM.MainFocusList[0].FocusTitle;
                CloseLoading();
                await _mainVM.GetMainPageData(2);
                InitScrollChannel();
                InitStartHeight();
                SendPingBack(GetAlbums4PingBack(0));
                _mainVM.LayoutPos = 0;
            }
        }

        /// <summary>
        /// Shows an indeterminate progress bar; CloseLoading undoes both settings.
        /// </summary>
        private void Loading()
        {
            mainProgressBar.IsIndeterminate = true;
            mainProgressBar.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Hides the progress bar and stops its animation.
        /// </summary>
        private void CloseLoading()
        {
            mainProgressBar.IsIndeterminate = false;
            mainProgressBar.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Joins the focus image URLs with "%rfarrseparator%" between them and none at the end:
        /// ["u1", "u2"] gives "u1%rfarrseparator%u2", and an empty list gives "".
        /// </summary>
        private void GoAnimation()
        {
            StringBuilder str = new StringBuilder();
            string separator = "%rfarrseparator%";
            for (int i = 0; i < _mainVM.MainFocusList.Count; i++)
            {
                if (i < _mainVM.MainFocusList.Count - 1)
                {
                    str.Append(_mainVM.MainFocusList[i].FocusImgUrl + separator);
                }
                else
                {
                    str.Append(_mainVM.MainFocusList[i].FocusImgUrl);
                }
            }
            _mainVM.FocusSource = str.ToString();
        }

        /// <summary>
        /// Channel 10000 can never be pinned; any other channel can be pinned only while no
        /// secondary tile with its id string exists, which is the id ChannelPintoStart_Click uses.
        /// </summary>
        private void CheckPintoStart()
        {
            int length = _mainVM.IndexChannels.Count;
            for (int i = 0; i < length; i++)
            {
                if (_mainVM.IndexChannels[i].Id == 10000)
                {
                    _mainVM.IndexChannels[i].CanPin = false;
                }
                else
                {
                    string id = _mainVM.IndexChannels[i].Id.ToString();
                    if (SecondaryTile.Exists(id))
                    {
                        _mainVM.IndexChannels[i].CanPin = false;
                    }
                    else
                    {
                        _mainVM.IndexChannels[i].CanPin = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs once per version: a stored flag that differs from VersionInit sets isFirstTime,
        /// saves the current version and calls InitIntroduction, whose body is empty.
        /// </summary>
        private void ShowFirstDoSomething()
        {
            string flag = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.IsFirstStart);
            if (string.IsNullOrEmpty(flag) || flag != UrlHelper.VersionInit)
            {
                isFirstTime = true;

                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.IsFirstStart, UrlHelper.VersionInit);

                InitIntroduction();
            }
        }

        #region 瘦界面不需要init

        private void InitIntroduction()
        {
        }
        #endregion

        #region 频道Tap

        /// <summary>
        /// Needs a network; it fills App.VvData's play-log source from the album's place on the
        /// page and then opens the album page, passing Vid too when the album has one.
        /// </summary>
        private void Album_Click(object sender, RoutedEventArgs e)
        {
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                AlbumModel album = (sender as Button).DataContext as AlbumModel;
                if (album != null)
                {
                    //进入播放页面的ys 拼接
                    PrepareClickPingbackParam(album);
                    // Position is compared with cumulative album counts, so a Position inside
                    // channel 0's range counts as a first-channel click.
                    if (album.Position < _mainVM.MainPageChannels[0].AlbumList.Count)
                    {
                        App.VvData.PlayLog_From_Type = "2";
                        App.VvData.PlayLog_From_Sub_Type = "99";
                        App.VvData.PlayLog_Category_ID = "0";
                    }
                    else
                    {
                        App.VvData.PlayLog_From_Type = "3";
                        App.VvData.PlayLog_From_Sub_Type = "-1";
                        App.VvData.PlayLog_Category_ID = album.CategoryId.ToString();
                    }
                    int totalAlbum = 0;
                    int lastChannelCount = 0;
                    for (int i = 0; i < _mainVM.MainPageChannels.Count; i++)
                    {
                        totalAlbum = totalAlbum + _mainVM.MainPageChannels[i].AlbumList.Count;
                        if (i == _mainVM.MainPageChannels.Count - 1)
                        {
                            lastChannelCount = _mainVM.MainPageChannels[i].AlbumList.Count;
                        }
                    }
                    // Positions in the last channel's range get category "102": with channels of
                    // 6, 10 and 8 albums the total is 24, and Position 16 or more qualifies.
                    if (album.Position - (totalAlbum - lastChannelCount) >= 0)
                    {
                        App.VvData.PlayLog_Category_ID = "102";
                    }
                    NavigateData albumNavData = new NavigateData();
                    if (string.IsNullOrEmpty(album.Vid))
                    {
                        albumNavData.AlbumId = album.AlbumId;
                        Frame.Navigate(typeof(AlbumPage), albumNavData);
                    }
                    else
                    {
                        albumNavData.AlbumId = album.AlbumId;
                        albumNavData.Vid = album.Vid;
                        Frame.Navigate(typeof(AlbumPage), albumNavData);
                    }
                }
            }
            else
            {
                Toast.ShowNoNetworkTip();
            }
        }

        /// <summary>
        /// The button Tag has to be a boxed int, because of the unboxing cast; a negative category
        /// id does nothing. The category is set on the shared view model for the channel page to
        /// read.
        /// </summary>
        private void ChannelTitle_Click(object sender, RoutedEventArgs e)
        {
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                _albumCollectionVm.IsDataInvalid = false;
                int categoryID = (int)((sender as Button).Tag);
                if (categoryID < 0)
                {
                    return;
                }
                if (_albumCollectionVm == null)
                {
                    _albumCollectionVm = Application.Current.Resources["AlbumCollectionViewModelDataSource"] as AlbumCollectionViewModel;
                }
                _albumCollectionVm.CurrentChannelCategory = new Channel();
                _albumCollectionVm.CurrentChannelCategory.Id = categoryID;
                _albumCollectionVm.CurrentChannelCategory.Name = DataConvertHelper.GetCategoryTitleById(categoryID);
                Frame.Navigate(typeof(ChannelPage));
            }
            else
            {
                Toast.ShowNoNetworkTip();
            }
        }

        #endregion

        #region 频道Tap menuflyout

        /// <summary>
        /// 热门
        /// </summary>
        private void HotPoint_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                Frame.Navigate(typeof(HotPage));
            }
            else
            {
                Toast.ShowNoNetworkTip();
            }
        }

        /// <summary>
        /// 轮播
        /// </summary>
        private void FocusStackPanel_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                App.SelectedId = 0;
                Frame.Navigate(typeof(FocusListPage));
            }
            else
            {
                Toast.ShowNoNetworkTip();
            }
        }

        /// <summary>
        /// 帐号
        /// </summary>
        private void AccountGrid_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry)))
            {
                Frame.Navigate(typeof(Account));

                _favoritVm.NeedRefreshFavoritOffline = true;
                if (_favoritVm.LocalFavoritList != null)
                {
                    _favoritVm.LocalFavoritList.Clear();
                }
                _favoritVm.DelLocalFile();
            }
            else
            {
                Frame.Navigate(typeof(UserPage));
            }
        }

        /// <summary>
        /// 通知消息
        /// </summary>
        private void MsgGrid_Tap(object sender, TappedRoutedEventArgs e)
        {
            Frame.Navigate(typeof(MessagePage));
        }

        /// <summary>
        /// 播放记录
        /// </summary>
        private void RecordsGrid_Tap(object sender, TappedRoutedEventArgs e)
        {
            Frame.Navigate(typeof(PlayRecordsPage));
        }

        /// <summary>
        /// 收藏
        /// </summary>
        private void FavoritGrid_Tap(object sender, TappedRoutedEventArgs e)
        {
            Frame.Navigate(typeof(FavoritPage));
        }

        /// <summary>
        /// 下载
        /// </summary>
        private void DownloadGrid_Tap(object sender, TappedRoutedEventArgs e)
        {
            Frame.Navigate(typeof(OfflineDownloadPage));
        }

        private void ActivityGrid_Tap(object sender, TappedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// Hides the flyout first, since a hold opens it on the same button; channel 10000 goes to
        /// the hot page and every other channel to the channel page.
        /// </summary>
        private void Channel_Tap(object sender, TappedRoutedEventArgs e)
        {
            (sender as Button).Flyout.Hide();
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                _albumCollectionVm.IsDataInvalid = false;
                App.SelectedId = -1;
                Channel channel = (sender as Button).DataContext as Channel;
                if (channel != null)
                {
                    // The existing category object is reused when there is one, so only Id, Name
                    // and NameEn change.
                    if (_albumCollectionVm.CurrentChannelCategory == null)
                    {
                        _albumCollectionVm.CurrentChannelCategory = new Channel();
                    }
                    _albumCollectionVm.CurrentChannelCategory.Id = channel.Id;
                    _albumCollectionVm.CurrentChannelCategory.Name = channel.Name;
                    _albumCollectionVm.CurrentChannelCategory.NameEn = channel.NameEn;
                    if (_albumCollectionVm.CurrentChannelCategory.Id == 10000)
                    {
                        Frame.Navigate(typeof(HotPage));
                    }
                    else
                    {
                        Frame.Navigate(typeof(ChannelPage));
                    }
                }
            }
            else
            {
                Toast.ShowNoNetworkTip();
            }
        }

        /// <summary>
        /// Holding opens the button's flyout, and a tap hides it again in Channel_Tap.
        /// </summary>
        private void Channel_Holding(object sender, HoldingRoutedEventArgs e)
        {
            Button itemButton = sender as Button;
            itemButton.Flyout.ShowAt(itemButton);
        }

        /// <summary>
        /// Pins a channel only when CheckPintoStart has marked it pinnable and no tile with its id
        /// exists yet; the tile's logo comes from Resources by NameEn, so "movie" would use
        /// "moviepin.png".
        /// </summary>
        private async void ChannelPintoStart_Click(object sender, RoutedEventArgs e)
        {
            Channel channel = (sender as MenuFlyoutItem).DataContext as Channel;
            if (channel != null)
            {
                if (channel.CanPin)
                {
                    int id = channel.Id;
                    if (!SecondaryTile.Exists(id.ToString()))
                    {
                        Uri uri = new Uri("ms-appx:///Resources/" + channel.NameEn + "pin.png");
                        // The tile id is the channel id string, which is what SecondaryTile.Exists
                        // checks, and its arguments read "FromChannel=Channel" followed by the id.
                        string tileArguments = "FromChannel=Channel" + channel.Id;
                        SecondaryTile secondaryTile = new SecondaryTile(channel.Id + "", channel.Name, tileArguments, uri, TileSize.Square150x150);
                        secondaryTile.VisualElements.ShowNameOnSquare150x150Logo = false;
                        secondaryTile.VisualElements.ForegroundText = ForegroundText.Light;
                        await secondaryTile.RequestCreateAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the action from the button's Label text, so a label changed in XAML no longer
        /// matches any case here and the tap does nothing.
        /// </summary>
        private async void AppBarButton_Click(object sender, RoutedEventArgs e)
        {
            AppBarButton appbarButton = e.OriginalSource as AppBarButton;
            if (appbarButton != null && appbarButton.Label != null)
            {
                switch (appbarButton.Label)
                {
                    // Settings label: opens the settings page.
                    case "设置":
                        Frame.Navigate(typeof(SettingPage));
                        break;
                    // Rate-and-review label: opens the store review page for rightAppId.
                    case "打分评价":
                        await Launcher.LaunchUriAsync(new Uri("ms-windows-store:reviewapp?appid=" + rightAppId));
                        break;
                    // Help-and-feedback label: opens that page only when a network is available.
                    case "帮助反馈":
                        if (NetworkHelper.CheckNetworkIsAvailable())
                        {
                            Frame.Navigate(typeof(HelpAndFeedback));
                        }
                        else
                        {
                            Toast.ShowNoNetworkTip();
                        }
                        break;
                    // Search label: logs the tap and opens search only when a network is
                    // available.
                    case "搜索":
                        if (NetworkHelper.CheckNetworkIsAvailable())
                        {
                            UMengLog.SendLog(UMengLog.AppBar_Search);
                            Frame.Navigate(typeof(Search));
                        }
                        else
                        {
                            Toast.ShowNoNetworkTip();
                        }
                        break;
                    // Offline label: the flag set here is read back as false when continueStartup
                    // runs again.
                    case "离线":
                        {
                            UMengLog.SendLog(UMengLog.AppBar_Offline);
                            App.isMainPageToOffline = true;
                            Frame.Navigate(typeof(OfflineDownloadPage));
                        }
                        break;
                    // Play-history label: logs the tap and opens the play records page.
                    case "播放记录":
                        UMengLog.SendLog(UMengLog.AppBar_History);
                        Frame.Navigate(typeof(PlayRecordsPage));
                        break;
                    // Check-for-updates label: a stored UpdateVersion equal to VersionInit shows a
                    // dialog that can open the store, and any other value shows a toast with the
                    // current version.
                    case "检查更新":
                        {
                            string version = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.UpdateVersion);

                            if (!string.IsNullOrEmpty(version) && version == UrlHelper.VersionInit)
                            {
                                var vs = await MessageBox.Show(LoadString.GetString("MsgLatestVersion"), LoadString.GetString("Update"), MessageBoxButton.OKCancel);
                                if (vs == MessageBoxResult.OK)
                                {
                                    await Launcher.LaunchUriAsync(new Uri("ms-windows-store:navigate?appid=" + rightAppId));
                                }
                            }
                            else
                            {
                                Toast.ShowMessage(LoadString.GetString("LatestVersion") + UrlHelper.VersionInit, 3);
                            }

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// 赞，wait的时候使用
        /// </summary>
        private void GoAhead_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (cBox.IsChecked == true)
            {
                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.ShowFriendlyReminder, "0");
            }
            FriendlyReminder.Visibility = Visibility.Collapsed;
            MainPageHub.IsHitTestVisible = true;
            commandBar.Visibility = Visibility.Visible;
            continueStartup(new object(), new EventArgs());
        }

        /// <summary>
        /// 差评。请退出
        /// </summary>
        private void Exit_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (cBox.IsChecked == true)
            {
                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.ShowFriendlyReminder, "0");
            }
            Application.Current.Exit();
        }

        /// <summary>
        /// 打分
        /// </summary>
        private async void GoScore_Tap(object sender, TappedRoutedEventArgs e)
        {
            ScoreInfo.Visibility = Visibility.Collapsed;
            await Launcher.LaunchUriAsync(new Uri("ms-windows-store:reviewapp?appid=" + rightAppId));
        }

        /// <summary>
        /// 暂不打分
        /// </summary>
        private void WaitNext_Tap(object sender, TappedRoutedEventArgs e)
        {
            ScoreInfo.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 退出应用程序
        /// </summary>
        private void Exit_Ok(object sender, TappedRoutedEventArgs e)
        {
            Uri uri = new Uri(UrlHelper.MakeExitAppUrl());
            HttpWebRequest MyHttpRequest = (HttpWebRequest)WebRequest.Create(uri);
            MyHttpRequest.Method = "POST";
            MyHttpRequest.BeginGetResponse(new AsyncCallback((result_) =>
            {
                Stream responseStream = null;
                try
                {
                    using (WebResponse MyHttpResponse = MyHttpRequest.EndGetResponse(result_))
                    {
                        responseStream = MyHttpResponse.GetResponseStream();
                        StreamReader streamReader = new StreamReader(responseStream);
                        streamReader.ReadToEnd();
                    }
                }
                catch
                { }
                finally
                {
                    if (responseStream != null)
                    {
                        responseStream.Dispose();
                    }
                }
            }), MyHttpRequest);

            if (cbExit.IsChecked == true)
            {
                // With "1" saved, HardwareButtons_BackPressed no longer shows the exit grid on
                // later runs.
                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.Key_Exit, "1");
            }

            Application.Current.Exit();
        }

        /// <summary>
        /// Loads cloud play history only when there are no local play records; every error,
        /// including a missing key in the JSON, is swallowed.
        /// </summary>
        private async Task DownloadHistory()
        {
            try
            {
                var _playRecordPageVm = Application.Current.Resources["PlayRecordPageVMDataSource"] as PlayRecordPageVM;
                {
                    if (_playRecordPageVm.PlayRecords == null || _playRecordPageVm.PlayRecords.Count == 0)
                    {
                        string jsonData = await CommonDataService.GetJsonData(UrlHelper.MakeCloudHistoryUrl(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry), "1", "0", null, null));
                        if (!string.IsNullOrEmpty(jsonData))
                        {
                            var jData = JObject.Parse(jsonData);
                            // The download_result count is read before the remind records, so a
                            // response without it throws and no remind records are read either.
                            int count = jData["response"]["download_result"]["data"].Count();
                            int remindCount = 0;
                            // This is a substring test on the raw JSON text, not a check of the
                            // parsed structure.
                            if (jsonData.Contains("remind_result"))
                            {
                                remindCount = jData["response"]["remind_result"]["data"].Count();
                                if (remindCount > 0)
                                {
                                    if (_playRecordPageVm.RemindRecords == null)
                                    {
                                        _playRecordPageVm.RemindRecords = new System.Collections.ObjectModel.ObservableCollection<AlbumModel>();
                                    }
                                    else
                                    {
                                        if (_playRecordPageVm.RemindRecords.Count > 0)
                                        {
                                            _playRecordPageVm.RemindRecords.Clear();
                                        }
                                    }
                                    for (int i = 0; i < remindCount; i++)
                                    {
                                        AlbumModel playinfo = XmlDataParser.GetRemindSmallAlbum(jData["response"]["remind_result"]["data"][i]);
                                        if (playinfo != null)
                                        {
                                            // Remind entries get fixed sort keys so they group
                                            // together.
                                            playinfo.SortedKey = "有更新";
                                            playinfo.OrderKey = "a";
                                            _playRecordPageVm.RemindRecords.Add(playinfo);
                                        }
                                    }
                                }
                            }

                            if (count > 0)
                            {
                                #region 方法1

                                // The local history table is cleared only when the cloud returned
                                // records, so an empty cloud list keeps the local history.
                                DataBaseHelper.HistoryClear();
                                ObservableCollection<AlbumModel> albumList = new ObservableCollection<AlbumModel>();
                                // Walks the server list from last to first, so albumList ends up
                                // in the reverse of the server's order.
                                for (int i = count - 1; i > -1; i--)
                                {
                                    HistoryDataBase item = DataBaseHelper.GetHistoryDataBase(jData["response"]["download_result"]["data"][i]);
                                    DataBaseHelper.CloudHistoryAdd(DataBaseHelper.GetCloudHistoryDataBase(jData["response"]["download_result"]["data"][i]));
                                    albumList.Add(PlayRecordPageVM.GetHisAlbum(item));
                                }
                                _playRecordPageVm.OnGetPlayRecords(albumList);
                                #endregion
                            }
                        }
                    }
                    _playRecordPageVm = null;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Closes the exit confirmation without exiting and brings back the command bar.
        /// </summary>
        private void Exit_Cancel(object sender, TappedRoutedEventArgs e)
        {
            ExitGrid.Visibility = Visibility.Collapsed;
            commandBar.Visibility = Visibility.Visible;
        }

        private void TestButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void TestDNSButton_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region 离线

        /// <summary>
        /// True when either old index file is in LocalFolder; the second check runs only when the
        /// first file is missing.
        /// </summary>
        private async Task<bool> FindOldOfflineVideo()
        {
            return (await FileHelper.IsFileExists(oldDownloadedFile, oldDir) || await FileHelper.IsFileExists(oldDownloadingFile, oldDir));
        }

        /// <summary>
        /// Moves finished videos first, then unfinished ones, which also resumes downloading; the
        /// two results are not checked.
        /// </summary>
        private async Task<bool> MoveOfflineVideo()
        {
            await MoveDownloadedVideo();
            await MoveDownloadingVideo();
            return true;
        }

        /// <summary>
        /// Deletes both index files and the whole old download folder permanently; any failure,
        /// such as a folder that is not there, returns false, and the Loaded prompt comes back next
        /// time.
        /// </summary>
        private async Task<bool> RemoveOfflineVideo()
        {
            try
            {
                // 旧索引文件就在LocalFolder下；旧视频目录Video、Temp都在PPSDownLoad中，按完整路径整个删除（FileHelper只认LocalFolder下一级目录名）
                await FileHelper.DeleteFile(oldDownloadedFile, oldDir);
                await FileHelper.DeleteFile(oldDownloadingFile, oldDir);
                await (await StorageFolder.GetFolderFromPathAsync(ppsDownloadDir)).DeleteAsync(StorageDeleteOption.PermanentDelete);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads each album in the finished-download index, marks it done, moves its
        /// "&lt;TvId&gt;.mp4" into the current download folder with overwrite, and adds it to the
        /// offline database. The index is deleted only after every album is handled; an exception
        /// leaves it in place and returns false.
        /// </summary>
        private async Task<bool> MoveDownloadedVideo()
        {
            bool returnOK = false;
            try
            {
                if (await FileHelper.IsFileExists(oldDownloadedFile, oldDir))
                {
                    XDocument indexDocument = await ReadXml(oldDownloadedFile);
                    if (indexDocument != null)
                    {
                        foreach (var albumElement in indexDocument.Element("qiyidownload").Elements("album"))
                        {
                            if (albumElement != null)
                            {
                                OfflineDataBase item = new OfflineDataBase();
                                ConvertToOfflineDataBaseItem(albumElement, ref item);
                                // Overrides the "0" status that ConvertToOfflineDataBaseItem sets,
                                // since these downloads are complete.
                                item.OfflineStatus = "1";
                                item.DownloadStatus = "已完成";
                                //添加数据库——
                                string fileName = item.TvId + ".mp4";
                                // FileHelper只认LocalFolder下一级目录名，旧视频目录是完整路径
                                StorageFile sourceFile = (await (await StorageFolder.GetFolderFromPathAsync(oldVideoDir)).GetFilesAsync()).FirstOrDefault(f => f.Name == fileName);
                                if (sourceFile != null)
                                {
                                    //移动文件
                                    StorageFolder destinationFolder = await FileHelper.CreateDir(Downloader.DownloadDir);
                                    await (sourceFile.MoveAsync(destinationFolder, fileName, NameCollisionOption.ReplaceExisting));
                                }
                                DataBaseHelper.AddOffline(item);
                            }
                        }
                    }
                    await FileHelper.DeleteFile(oldDownloadedFile, oldDir);
                    returnOK = true;
                }
            }
            catch (Exception ex)
            {

            }
            return returnOK;
        }

        /// <summary>
        /// Same steps as MoveDownloadedVideo for the unfinished index, with files going to the temp
        /// folder; the status comes from the index and the converter, and downloads resume after
        /// the index is deleted.
        /// </summary>
        private async Task<bool> MoveDownloadingVideo()
        {
            bool returnOK = false;
            try
            {
                if (await FileHelper.IsFileExists(oldDownloadingFile, oldDir))
                {
                    XDocument indexDocument = await ReadXml(oldDownloadingFile);
                    if (indexDocument != null)
                    {
                        foreach (var albumElement in indexDocument.Element("qiyidownload").Elements("album"))
                        {
                            if (albumElement != null)
                            {
                                OfflineDataBase item = new OfflineDataBase();

                                ConvertToOfflineDataBaseItem(albumElement, ref item);
                                //添加数据库——
                                string fileName = item.TvId + ".mp4";

                                // FileHelper只认LocalFolder下一级目录名，旧临时视频目录是完整路径
                                StorageFile sourceFile = (await (await StorageFolder.GetFolderFromPathAsync(oldTempVideoDir)).GetFilesAsync()).FirstOrDefault(f => f.Name == fileName);
                                if (sourceFile != null)
                                {

                                    StorageFolder destinationFolder = await FileHelper.CreateDir(Downloader.TempDownloadDir);
                                    await (sourceFile.MoveAsync(destinationFolder, fileName, NameCollisionOption.ReplaceExisting));

                                }
                                DataBaseHelper.AddOffline(item);
                            }
                        }
                    }
                    await FileHelper.DeleteFile(oldDownloadingFile, oldDir);

                    //移动完成后回复下载
                    await Downloader.ResumeDownload();
                    returnOK = true;
                }
            }
            catch (Exception ex)
            {

            }
            return returnOK;
        }

        /// <summary>
        /// Reads an old index from LocalFolder and parses it; malformed XML throws, and the
        /// callers' catch handles it.
        /// </summary>
        private async Task<XDocument> ReadXml(string fileNamer)
        {
            StorageFile file = await FileHelper.GetFile(fileNamer, oldDir);
            var result = await FileIO.ReadTextAsync(file);
            return XDocument.Parse(result);
        }

        /// <summary>
        /// Copies the album's child elements and its first episode into the record; a missing
        /// element makes .Value throw on null, which ends that index's move in the caller. Duration
        /// is set twice, and the episode's tv_duration is the value that remains.
        /// </summary>
        private void ConvertToOfflineDataBaseItem(XElement item, ref OfflineDataBase albumDataBase)
        {
            albumDataBase.AlbumId = item.Element("album_id").Value;
            albumDataBase.Title = item.Element("title").Value;
            albumDataBase.ImgUrl = item.Element("img").Value;
            albumDataBase.TvSets = item.Element("TvSets").Value;
            albumDataBase.CategoryId = item.Element("category_id").Value;
            albumDataBase.Score = Utility.ToDouble(item.Element("score").Value);
            albumDataBase.Voters = item.Element("voters").Value;
            albumDataBase.Duration = item.Element("duration").Value;
            albumDataBase.Tags = item.Element("tag").Value;
            albumDataBase.Year = item.Element("year").Value;
            albumDataBase.TvYear = item.Element("TvYear").Value;
            albumDataBase.ColumnName = item.Element("SoureName").Value;
            albumDataBase.Episode_count = item.Element("episode_count").Value;
            albumDataBase.Directors = item.Element("directors").Value;
            albumDataBase.Mainactors = item.Element("mainactors").Value;
            albumDataBase.Actors = item.Element("actors").Value;
            albumDataBase.CreateTime = item.Element("createtime").Value;
            albumDataBase.AlbumDesc = item.Element("desc").Value;
            albumDataBase.Iplimit = item.Element("ip_limit").Value;
            albumDataBase.DownloadStatus = item.Element("downloadstatus").Value;
            albumDataBase.FileLen = item.Element("filelen").Value;
            albumDataBase.TvId = item.Element("episodes").Element("episode").Element("tv_id").Value;
            albumDataBase.TvName = item.Element("episodes").Element("episode").Element("tv_name").Value;
            albumDataBase.Order = Utility.ToInt32(item.Element("episodes").Element("episode").Element("order").Value);
            albumDataBase.Vid = item.Element("episodes").Element("episode").Element("vid").Value;
            albumDataBase.StartTime = item.Element("episodes").Element("episode").Element("start_time").Value;
            albumDataBase.EndTime = item.Element("episodes").Element("episode").Element("end_time").Value;
            albumDataBase.Duration = item.Element("episodes").Element("episode").Element("tv_duration").Value;
            albumDataBase.TvFileLen = Utility.ToInt32(item.Element("episodes").Element("episode").Element("tv_file_len").Value);
            albumDataBase.Url = item.Element("episodes").Element("episode").Element("url").Value;
            albumDataBase.PlayedTime = item.Element("episodes").Element("episode").Element("played_time").Value;
            albumDataBase.OfflineStatus = "0";

        }
        #endregion 离线

        /// <summary>
        /// 删除旧版离线视频文件
        /// </summary>
        private async Task DeletePpsOfflineVideos()
        {
            if (UrlHelper.KEY != "APP_KEY_PLACEHOLDER_A")
            {
                return;
            }
            try
            {

                if (await FileHelper.IsDirExists(ppsDownloadDir))
                {
                    await FileHelper.DeleteFolder(ppsDownloadDir);
                }

                if (await FileHelper.IsDirExists(ppsDataDir))
                {
                    await FileHelper.DeleteFolder(ppsDataDir);
                }
                if (await FileHelper.IsDirExists(ppsImageCacheDir))
                {
                    await FileHelper.DeleteFolder(ppsImageCacheDir);
                }
                IsOperateOldFileCompleted = true;
            }
            catch (Exception ex) { }
        }

        #region 动态磁贴

        /// <summary>
        /// Clears the app tile, enables the queue and sends one wide image tile for each of the
        /// first five focus images at most; an image URL that is not valid XML text makes LoadXml
        /// throw, and the rest are skipped.
        /// </summary>
        private void TilesUpdate(ObservableCollection<AlbumModel> MainFocusList)
        {
            if (MainFocusList != null && MainFocusList.Count > 0)
            {
                TileUpdater tileUpdater = TileUpdateManager.CreateTileUpdaterForApplication();
                tileUpdater.EnableNotificationQueue(true);
                
                tileUpdater.Clear();
                string tileTemplate = @"<tile><visual version='3' addImageQuery='true'><binding template='TileWide310x150ImageAndText01' fallback='TileWideImageAndText01'><image id='1' src='{0}' alt='Web image'/></binding></visual></tile>";
                XmlDocument tileXml = new XmlDocument();
                try
                {
                    for (int i = 0; i < MainFocusList.Count; i++)
                    {
                        if (i == 5)
                        {
                            break;
                        }
                        string xmlString = string.Format(tileTemplate,
                              MainFocusList[i].FocusImgUrl);

                        // One XmlDocument is reused; LoadXml replaces its content before each
                        // notification is built from it.
                        tileXml.LoadXml(xmlString);

                        TileNotification tile = new TileNotification(tileXml);

                        tileUpdater.Update(tile);
                    }
                }
                catch (Exception ex)
                { }
            }
        }

        #endregion
    }
}
