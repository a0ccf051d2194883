/*
 * Acts as the application object: it holds app-wide static state that pages and helpers read and
 * write, picks a layout resource dictionary from the portrait screen width, and builds the root
 * Frame. Launch arguments from tiles and push notifications, voice commands and file-picker
 * continuations are each sent to a page. InitApp runs first, so the base URL, device id and
 * database tables exist before any navigation. Network changes re-init the base URL and resume
 * downloads, and suspension saves navigation state and ends tracking. CheckPushChannel uploads the
 * push channel URI only when it differs from the one already stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.Graphics.Display;
using Windows.Networking.Connectivity;
using Windows.Networking.PushNotifications;
using Windows.Storage;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;
using BrareRo.Common;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.UserControls;
using BrareRo.View;
using UnhandledExceptionEventArgs = Windows.UI.Xaml.UnhandledExceptionEventArgs;

namespace BrareRo
{
    /// <summary>
    /// 提供特定于应用程序的行为，以补充默认的应用程序类。
    /// </summary>
    public sealed partial class App : Application, IXamlMetadataProvider
    {
        /// <summary>
        /// 平台信息
        /// </summary>
        public static string p_info;

        /// <summary>
        /// 唯一标识符
        /// </summary>
        public static string Did;

        public static int channelIdFromShellTile;

        public static string BaseUrl_Json;

        /// <summary>
        /// 网络类型（默认使用wifi）
        /// </summary>
        public static string NetWorkTypeNumber = "1";

        /// <summary>
        /// Holds the frame's original content transitions while they are switched off for the first
        /// navigation; RootFrame_FirstNavigated puts them back.
        /// </summary>
        private TransitionCollection transitions;

        public static string Port = "4097";

        public static XDocument DORDATORMoreInfo { get; set; }

        public static bool IsSupportQimo = true;

        public static bool IsFirstStartApp = true;

        public static int SelectedId = -1;

        public static string ScreenResolution = "480*800";

        public static Stream imgStr = null;

        public static string CurrentPage = "";

        public static string IsUseUMengLog = "";

        //是否回到首页(离线缓存页面中使用)
        public static Boolean isMainPageToOffline = false;
        //是否直接进入视频播放页(用于搜索关键词直达使用)
        public static Boolean isFromStone = false;
        //视频播放页是否关闭
        public static Boolean isRemove = false;
        //视频播放页面关闭后是否退出away
        public static Boolean isBackFromoffline = false;
        public const double OffsetBig = 0.87;
        public const double OffsetSmall = 0.16;
        public const int Db_CategoryId = 1015;
        public static bool isFromShellTile = false;
        public static bool isFromPush = false;
        public static bool isFromListShellTile = false;
        public static bool isFromRankShellTile = false;
        /// <summary>
        /// 是否通过语音助手打开(true表示不播放贴片广告,打开App后变为false)
        /// </summary>
        public static bool IsFromCortana = false;
        //分享视频ID
        public static string tvIdForShare = "";
        //用于整体使用产生PingBack
        public static VvLog VvData = new VvLog();
        public static History history = new History();
        /// <summary>
        /// 用于播放记录上传、及时播放PingBack计算
        /// </summary>
        public static string ChannelID = "0";
        /// <summary>
        /// 用于播放记录上传广告参数
        /// </summary>
        public static string isSHowAD = "-1";
        /// <summary>
        /// 选择主搜索：0;选择语音搜索：1
        /// </summary>
        public static int MySearchModel = 0;
        //详情页加载事件ID
        public static string eventID = "";
        public static string bkt = "";
        /// <summary>
        /// 是否NFC碰一下成功执行
        /// </summary>
        public static bool isNfcBinded = false;

        public static bool IsBackground = false;

        /// <summary>
        /// 当前视频播放是否为全屏
        /// </summary>
        public static bool IsFullMode = false;
        /// <summary>
        /// 是否有贴片广告
        /// </summary>
        public static bool IsRegistSuccess = false;
        public static double Offset = 0.05;
        /// <summary>
        /// 资源类型(用于播放记录) 0:正片 1:片头广告
        /// </summary>
        public static int Res_Type = 0;
        /// <summary>
        /// 是否为及时播放
        /// </summary>
        public static string Init_Type = "0";

        //点击视频按钮的时间
        public static string ClickVideoTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); 

        public static string[] Db_Support_UA = new[] { "id318", "RM-1087", "930", "RM-1045", "830","NOKIA RM-984" };

        public static bool LowTvTypePlayMp4Switch = true;

        /// <summary>
        /// Stays 0.0 unless InitApp finds a portrait orientation, and its string form selects the
        /// layout dictionary in AdapteUIByResolution.
        /// </summary>
        public static double ActualWidth = 0.0;

        public static string rightAppId = "00000000-0000-0000-0000-000000000000";

        public static int isRptSend = 0;

        /// <summary>
        /// Base for AddResource, so a relative path such as Themes/UI_Adapter_480.xaml resolves
        /// inside the app package.
        /// </summary>
        public static Uri baseUri = new Uri("ms-appx:///");
        /// <summary>
        /// 初始化单一实例应用程序对象。这是执行的创作代码的第一行，
        /// 已执行，逻辑上等同于 main() 或 WinMain()。
        /// </summary>
        public App()
        {
            // Loads the App.xaml resources first, because OnLaunched later looks up MyFrameStyle
            // in Application.Current.Resources.
            InitializeComponent();
            // Handlers are attached in the constructor so suspension, network changes and
            // unhandled exceptions are covered from the first launch or activation.
            Suspending += OnSuspending;
            //网络状态刷新事件
            NetworkInformation.NetworkStatusChanged += NetworkInformation_NetworkStatusChanged;
            UnhandledException += App_UnhandledException;
        }

        private void App_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Every unhandled exception that reaches here is marked handled, so the app keeps
            // running instead of being torn down.
            e.Handled = true;
        }

        private async void NetworkInformation_NetworkStatusChanged(object sender)
        {
            // The profile is read again on each change, and the shared NetworkHelper value is
            // refreshed before anything else uses it.
            NetworkHelper.InternetConnectionProfile = NetworkInformation.GetInternetConnectionProfile();
            if (NetworkHelper.InternetConnectionProfile != null)
            {
                // A cellular (WWAN) connection shows a warning toast, but the base URL is still
                // rebuilt and downloads still resume.
                if (NetworkHelper.InternetConnectionProfile.IsWwanConnectionProfile)
                    Toast.ShowMessage(PromtMessage.MsgGSM, 3);
                UrlHelper.InitBaseUrl();
                await Downloader.ResumeDownload();
            }
            else
            {
                // A null profile means no internet connection, which is recorded as network type
                // "-1" for code that reads NetWorkTypeNumber.
                NetWorkTypeNumber = "-1";
            }
        }

        private void AddResource(string resourceUri)
        {
            ResourceDictionary dictionary = new ResourceDictionary();
            // The relative path is combined with the ms-appx base, so the dictionary is read from
            // the app package.
            dictionary.Source = new Uri(baseUri, resourceUri);
            // The dictionary is merged into the application resources, so its keys become visible
            // to every page.
            Application.Current.Resources.MergedDictionaries.Add(dictionary);
            dictionary = null;
        }

        private void AdapteUIByResolution(string width)
        {
            // Matches on the text of ActualWidth, which InitApp rounds up with Math.Ceiling, so a
            // width of 415.2 becomes "416" and loads the 1080_5 adapter.
            switch (width)
            {
                case "400":
                    AddResource("Themes/UI_Adapter_480.xaml");
                    break;
                case "450":
                    AddResource("Themes/UI_Adapter_720.xaml");
                    break;
                case "384":
                    AddResource("Themes/UI_Adapter_768.xaml");
                    break;
                case "416":
                case "416.0":
                    AddResource("Themes/UI_Adapter_1080_5.xaml");
                    break;
                case "491":
                case "491.0":
                    AddResource("Themes/UI_Adapter_1080_6.xaml");
                    break;
                case "515":
                case "515.0":
                    AddResource("Themes/UI_Adapter_720_6.xaml");
                    break;
                case "600":
                    AddResource("Themes/UI_Adapter_1440.xaml");
                    break;
                // Any width not listed, including "0" when the app starts outside portrait, falls
                // back to the 480 adapter.
                default:
                    AddResource("Themes/UI_Adapter_480.xaml");
                    break;
            }
        }
        private void InitApp()
        {
            // Layout is chosen from ActualWidth, which starts at 0.0 and
            // is set here in portrait, where the width is the screen's short side.
            if (DisplayInformation.GetForCurrentView().CurrentOrientation == DisplayOrientations.Portrait ||
             DisplayInformation.GetForCurrentView().CurrentOrientation == DisplayOrientations.PortraitFlipped)
                ActualWidth = Math.Ceiling(CoreWindow.GetForCurrentThread().Bounds.Width);
            
            // Must run after ActualWidth is set, and before any page is created, so page styles
            // can find the adapter keys.
            AdapteUIByResolution(ActualWidth.ToString());

            UrlHelper.InitBaseUrl();//初始化服务器地址
            // Did is filled here, so code that reads App.Did before InitApp has run sees null.
            Did = DeviceInfo.GetDeviceUniqueId();//设备唯一标识
            DataBaseHelper.InitTable();
        }
        /// <summary>
        /// Restores the content transitions after the first navigation of the root frame.
        /// </summary>
        private void RootFrame_FirstNavigated(object sender, NavigationEventArgs e)
        {
            var rootFrame = sender as Frame;
            // Restores the transitions saved in OnLaunched or OnActivated, or uses a default
            // NavigationThemeTransition when none were saved.
            rootFrame.ContentTransitions = this.transitions ?? new TransitionCollection() { new NavigationThemeTransition() };
            // Unsubscribes itself, so the transitions are restored once, after the first
            // navigation only.
            rootFrame.Navigated -= this.RootFrame_FirstNavigated;
        }

        /// <summary>
        /// 在应用程序由最终用户正常启动时进行调用。  
        /// 将在启动应用程序以打开特定文件等情况下使用。
        /// </summary>
        /// <param name="e">有关启动请求和过程的详细信息。</param>
        protected override async void OnLaunched(LaunchActivatedEventArgs e)
        {
            // Runs before any navigation, so pages can rely on the base URL, device id and tables.
            InitApp();//初始化服务器地址、本地数据库.
            await Downloader.ResumeDownload();//继续下载
            Frame rootFrame = Window.Current.Content as Frame;

            // A non-empty argument comes from a tile or a push toast. A frame created in this
            // branch is not registered with SuspensionManager, and CheckPushChannel is not called
            // for it.
            if (!string.IsNullOrEmpty(e.Arguments))
            {
                //App磁贴携带的参数
                if (rootFrame == null)
                {
                    rootFrame = new Frame();
                    //为了适配WP和PC,代码写在Xaml更方便
                    rootFrame.Style = Application.Current.Resources["MyFrameStyle"] as Style;
                    Window.Current.Content = rootFrame;
                }
                // Channel tile arguments are passed to ChannelPage as the whole string.
                if (e.Arguments.StartsWith("FromChannel=Channel"))
                {
                    if (!rootFrame.Navigate(typeof(ChannelPage), e.Arguments))
                    {
                        throw new Exception("Failed to navigate to ChannelPage");
                    }
                }
                else
                {
                    if (e.Arguments.StartsWith("FromDetail=AlbumPage"))
                    {
                        //解析App磁贴中的参数
                        NavigateData NavData = new NavigateData();
                        // "FromDetail=AlbumPage" is 20 characters long, so Substring(20) keeps
                        // only the text that follows it, for example "FromDetail=AlbumPage123"
                        // gives "123".
                        NavData.FromDetail = e.Arguments.Substring(20);
                        if (!rootFrame.Navigate(typeof(AlbumPage), NavData))
                        {
                            throw new Exception("Failed to navigate to ChannelPage");
                        }
                    }
                    else
                    {
                        // Arguments that match neither prefix are split on '_', and only exactly
                        // three parts are treated as a push payload.
                        int partCount = e.Arguments.Split('_').Count();
                        if (partCount == 3)
                        { 
                            // Marks this play as a push-started play, with source type 19 and sub
                            // type 0 for the play logs.
                            Init_Type="1";
                            VvData.PlayLog_From_Type = "19";
                            VvData.PlayLog_From_Sub_Type = "0";
                            string[] parts = e.Arguments.Split('_');
                            if (!string.IsNullOrEmpty(parts[1]) && !string.IsNullOrWhiteSpace(parts[1]))
                            {
                                isFromPush = true;
                                NavigateData data = new NavigateData();
                                // Rejoins the second and third parts, so "a_123_456" passes
                                // PushData "123_456" to AlbumPage.
                                data.PushData = parts[1] + "_" + parts[2];
                                if (!rootFrame.Navigate(typeof(AlbumPage), data))
                                {
                                    throw new Exception("Failed to navigate to ChannelPage");
                                }
                            }
                            else
                            {
                                // Three parts with an empty or blank middle part go to MainPage
                                // with the raw arguments.
                                if (!rootFrame.Navigate(typeof(MainPage), e.Arguments))
                                {
                                    throw new Exception("Failed to create initial page");
                                }
                            }
                        }
                    }
                }
            }
            else if (rootFrame == null)
            {
                // 创建要充当导航上下文的框架，并导航到第一页
                rootFrame = new Frame();
                //为了适配WP和PC,代码写在Xaml更方便
                rootFrame.Style = Application.Current.Resources["MyFrameStyle"] as Style;

                // 将框架与 SuspensionManager 键相关联
                SuspensionManager.RegisterFrame(rootFrame, "AppFrame");

                // Keeps at most one page in the frame's page cache.
                rootFrame.CacheSize = 1;

                // Saved navigation state is restored only when the previous run was terminated by
                // the system, not after a user close or a first launch.
                if (e.PreviousExecutionState == ApplicationExecutionState.Terminated)
                {
                    try
                    {
                        //如果需要，加载状态
                        await SuspensionManager.RestoreAsync();
                    }
                    catch (SuspensionManagerException)
                    {
                        // 状态还原中出现的异常可以安全地忽略
                        // - 只是将应用程序回滚到已知的启动状态
                    }

                }
                //创建PushChannel
                CheckPushChannel();

                // 将框架放在当前窗口中
                Window.Current.Content = rootFrame;
            }
            // Also reached after the argument branch: an argument with a part count other than
            // three navigated nowhere, so MainPage is opened here with those arguments.
            if (rootFrame.Content == null)
            {
                // 配置新页面，并通过将所需信息作为导航
                // 参数传入来创建新页
                if (rootFrame.ContentTransitions != null)
                {
                    // Copies the frame's transitions before clearing them, so the first page
                    // appears without an animation and RootFrame_FirstNavigated can restore them
                    // afterwards.
                    this.transitions = new TransitionCollection();
                    foreach (var c in rootFrame.ContentTransitions)
                    {
                        this.transitions.Add(c);
                    }
                }

                rootFrame.ContentTransitions = null;

                // Subscribed before Navigate, because Navigated fires during that call.
                rootFrame.Navigated += this.RootFrame_FirstNavigated;

                if (!rootFrame.Navigate(typeof(MainPage), e.Arguments))
                {
                    throw new Exception("Failed to create initial page");
                }
            }

            // 确保当前窗口处于活动状态
            Window.Current.Activate();
            // Tracking starts only after the window is activated; OnSuspending ends it with
            // EndTrack.
            await UMengLog.StartTrack();
        }
        /// <summary>
        /// 应用程序已激活(但未在运行)时调用  
        /// </summary>
        /// <param name="args">有关激活请求和过程的详细信息。</param>
        protected override async void OnActivated(IActivatedEventArgs args)
        {
            // Activation also starts tracking and resumes downloads, whatever the activation kind.
            await UMengLog.StartTrack();
            await Downloader.ResumeDownload();//继续下载
            // 在激活时还原视图之前，不要重复应用程序初始化
            if (args.Kind == ActivationKind.PickFileContinuation)
            {
                // The cast gives null for other argument types, and the check below then skips
                // navigation.
                var pickedArgs = args as FileOpenPickerContinuationEventArgs;
                var rootFrame = Window.Current.Content as Frame;

                if (rootFrame != null && pickedArgs != null && pickedArgs.Files != null && pickedArgs.Files.Count > 0)
                {
                    // The picked file is handed over through a static property, and the page is
                    // opened without a navigation parameter.
                    PhotoChooserPage.PickedFile = pickedArgs.Files[0];
                    rootFrame.Navigate(typeof(PhotoChooserPage));
                }
            }
            else if (args.Kind == ActivationKind.VoiceCommand)
            {
                // Set before navigation, so the pages opened by voice can skip the pre-roll ad.
                IsFromCortana = true;
                // 初始化应用程序
                var rootFrame = Window.Current.Content as Frame;
                // A cold start by voice needs InitApp and a new frame. Unlike OnLaunched, this
                // frame gets no MyFrameStyle and no push channel check.
                if (rootFrame == null)
                {
                    InitApp();
                    // 当导航堆栈尚未还原时，不要重复应用程序初始化
                    // 创建要充当导航上下文的框架，并导航到第一页
                    rootFrame = new Frame();

                    // 将框架与 SuspensionManager 键相关联
                    SuspensionManager.RegisterFrame(rootFrame, "AppFrame");

                    rootFrame.CacheSize = 1;

                    // 将框架放在当前窗口中
                    Window.Current.Content = rootFrame;
                }
                if (rootFrame.Content == null)
                {
                    if (rootFrame.ContentTransitions != null)
                    {
                        this.transitions = new TransitionCollection();
                        foreach (var c in rootFrame.ContentTransitions)
                        {
                            this.transitions.Add(c);
                        }
                    }

                    rootFrame.ContentTransitions = null;
                    rootFrame.Navigated += this.RootFrame_FirstNavigated;
                }

                var speechResult = ((VoiceCommandActivatedEventArgs)args).Result;
                // The first rule path entry is the command name that the switch below matches; an
                // unmatched name navigates nowhere.
                var commandName = speechResult.RulePath[0];
                var voiceNavigateToPage = speechResult.SemanticInterpretation.Properties["NavigationTarget"][0];
                switch (commandName)
                {
                    case "启动":
                        rootFrame.Navigate(typeof(MainPage));
                        break;
                    case "播放":
                        // Drops the first two characters of the spoken text and uses the rest as
                        // the search key; an empty remainder navigates nowhere.
                        var voiceCommand_Play = ((VoiceCommandActivatedEventArgs)args).Result.Text.Substring(2);
                        if (string.IsNullOrEmpty(voiceCommand_Play))
                            break;
                        NavigateData navigateData = new NavigateData()
                        {
                            SearchKey = voiceCommand_Play,
                        };
                        rootFrame.Navigate(typeof(AlbumPage), navigateData);
                        break;
                    case "搜索":
                        // Same trimming as for play, but the key opens SearchResult instead of
                        // AlbumPage.
                        var voiceCommand_Search = ((VoiceCommandActivatedEventArgs)args).Result.Text.Substring(2);
                        if (string.IsNullOrEmpty(voiceCommand_Search))
                            break;
                        NavigateData searchData = new NavigateData()
                        {
                            SearchKey = voiceCommand_Search,
                        };
                        rootFrame.Navigate(typeof(SearchResult), searchData);
                        break;
                    case "离线视频":
                        rootFrame.Navigate(typeof(OfflineDownloadPage));
                        break;
                    case "播放记录":
                        rootFrame.Navigate(typeof(PlayRecordsPage));
                        break;
                    case "我的收藏":
                        rootFrame.Navigate(typeof(FavoritPage));
                        break;
                }
            }

            // 确保当前窗口处于活动状态
            Window.Current.Activate();
        }

        private void ResponsVoiceCommand()
        {
        }
        /// <summary>
        /// 在将要挂起应用程序执行时调用。  在不知道应用程序
        /// 无需知道应用程序会被终止还是会恢复，
        /// 并让内存内容保持不变。
        /// </summary>
        /// <param name="sender">挂起的请求的源。</param>
        /// <param name="e">有关挂起请求的详细信息。</param>
        private async void OnSuspending(object sender, SuspendingEventArgs e)
        {
            // The deferral keeps suspension waiting until both awaits finish; Complete must stay
            // after them, or state could be cut off half-saved.
            var deferral = e.SuspendingOperation.GetDeferral();

            await SuspensionManager.SaveAsync();

            //退出应用或途中最小化
            await UMengLog.EndTrack();

            deferral.Complete();
        }

        /// <summary>
        /// 远程上传设备标识
        /// </summary>
        public static async void CheckPushChannel()
        {
            PushNotificationChannel channel = null;

            try
            {
                // Because the method is async void, callers cannot wait for it, and every failure
                // here ends the method quietly.
                channel = await PushNotificationChannelManager.CreatePushNotificationChannelForApplicationAsync();
            }
            catch (Exception)
            {
                return;
            }

            // A missing channel or an empty URI leaves nothing to register.
            if (channel == null || String.IsNullOrEmpty(channel.Uri))
                return;

            #region 服务端允许接收频道通知
            // A stored value of "0" means the server refuses channel notifications, so the channel
            // is closed; a missing value or any other value goes on to register.
            string canReceive = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.CanReceiveMessage);
            if (!string.IsNullOrEmpty(canReceive))
            {
                if (canReceive == "0")
                {
                    channel.Close();
                    return;
                }
            }
            #endregion

            // The URI is URL-encoded once and used both as the request parameter and as the stored
            // value, so the comparison below is between encoded forms.
            string encodedUri = WebUtility.UrlEncode(channel.Uri);
            var settings = ApplicationData.Current.LocalSettings.Values;
            string key = "PushChanneUri";
            if (settings.Keys.Contains(key))
            {
                var currentChannel = settings[key].ToString();
                // The upload is skipped when the encoded URI equals the stored one, so an
                // unchanged channel is sent only once.
                if (!string.IsNullOrWhiteSpace(currentChannel) && encodedUri == currentChannel)
                {
                    return;
                }
            }

            var request = (HttpWebRequest)WebRequest.Create(UrlHelper.MakeCollectDeviceTokenUrl(encodedUri));
            try
            {
                // The server reports success with a body of exactly "0".
                WebResponse response = await request.GetResponseAsync();
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    if (sr.ReadToEnd() == "0")
                        settings[key] = encodedUri;
            }
            catch (Exception)
            {
                // Network and server errors are swallowed; nothing is stored, and the next check
                // tries again.
                return;
            }

            encodedUri = null;
            settings = null;
            key = null;
        }
    }
}
