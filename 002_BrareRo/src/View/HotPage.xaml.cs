/*
 * Shows a scrolling list of hot videos and plays at most one of them inline, by setting a row's
 * RealMp4Url and toggling that row's visibility flags. A tap on a row's play control runs
 * PlayVideo, which saves the previous video's history, fetches album details when needed, resolves
 * the mp4 address and hands it to the row. The player's state-change, opened and ended handlers
 * then record timing and buffering figures in App.VvData. A per-frame callback keeps
 * playedTimeSpan current, and a scroll-state handler recomputes currentIndex and stops the row in
 * playingIndex once the list moves off it. Loaded must run first: it attaches the frame callback,
 * the one-second play counter and the scroll listener, and Unloaded detaches the first two.
 */
using BrareRo.Common;
using BrareRo.Controls;
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.Foundation;
using Windows.Graphics.Display;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace BrareRo.View
{
    /// <summary>
    /// 热门页面
    /// </summary>
    public sealed partial class HotPage : DORDATORBasePage
    {
        /// <summary>
        /// Taken once from the application resources, so every instance of this page works on the
        /// same list object.
        /// </summary>
        public HotPageViewModel hotPageVM;
        /// <summary>
        /// The last positive playback position seen by the frame callback. Each history save reads
        /// it, and MediaEnded resets it so the same run is not saved twice.
        /// </summary>
        private TimeSpan playedTimeSpan;
        /// <summary>
        /// Assigned only in Player_CurrentStateChanged, so it is the last MediaElement that changed
        /// state. Player_MediaOpened and the pause toggle depend on it.
        /// </summary>
        MediaElement CurrentPlayer;
        DispatcherTimer playSecondsTimer;

        private bool canCount = true;                       //能否计数
        private int previousIndex;                          //上一帧的播放索引
        private int currentIndex;                           //当前播放索引
        /// <summary>
        /// Set only in Player_MediaOpened. The scroll handler compares it with currentIndex to
        /// decide whether the playing row must be stopped.
        /// </summary>
        private int playingIndex;                           //正在播放的索引
        private bool pauseMode = true;                      //是否暂停模式
        /// <summary>
        /// One start mark reused for three timings: the album request, the address request, and
        /// Opening to MediaOpened.
        /// </summary>
        private DateTime loadStartTime;                     //临时时间
        /// <summary>
        /// The list's inner ScrollViewer, found on Loaded. The scroll handler reads its offsets.
        /// </summary>
        private ScrollViewer scrollViewer;


        /// <summary>
        /// NavigationHelper 用于协助页面导航并
        /// 管理进程生存期
        /// </summary>
        private readonly NavigationHelper navigationHelper;

        public HotPage()
        {
            this.InitializeComponent();
            // Caching keeps this instance and its index and pause fields across a back navigation,
            // which OnNavigatedTo relies on to resume play.
            this.NavigationCacheMode = NavigationCacheMode.Enabled;
            this.navigationHelper = new NavigationHelper(this);
            // Sets the display-wide rotation preference to portrait when the page is constructed.
            DisplayInformation.AutoRotationPreferences = DisplayOrientations.Portrait;
        }

        /// <summary>
        /// 获取与此 <see cref="Page"/> 关联的 <see cref="NavigationHelper"/>。
        /// </summary>
        public NavigationHelper NavigationHelper
        {
            get { return this.navigationHelper; }
        }

        #region 定义事件处理程序
        /// <summary>
        /// 使用在导航过程中传递的内容填充页。
        /// </summary>
        /// <param name="e">提供导航方法所需的数据。</param>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // Logging constants are reset on every arrival, because other pages may have changed
            // the shared App.VvData.
            InitVvLogData();

            if (hotPageVM == null)
            {
                hotPageVM = Application.Current.Resources["HotPageViewModelDataSource"] as HotPageViewModel;
            }
            if (hotPageVM.HotPointVideo == null)
            {
                hotPageVM.HotPointVideo = new ObservableCollection<AlbumModel>();
            }
            //如果是导航到视频详情页返回时，修正播放状态
            if (e.NavigationMode == NavigationMode.Back)
            {
                // The count check keeps currentIndex in range when the list was cleared or
                // reloaded while the user was away.
                if (hotPageVM.HotPointVideo.Count > currentIndex)
                {
                    // pauseMode is false here only when OnNavigatedFrom saw the current row
                    // without its play icon, meaning it was playing. That row is reloaded through
                    // PlayVideo.
                    if (!pauseMode)
                    {
                        // PlayVideo sets previousIndex to currentIndex again at its end, so this
                        // only matters while that call is still awaiting.
                        previousIndex = currentIndex - 1;
                        PlayVideo();
                    }
                }
            }
        }

        /// <summary>
        /// 每次页面导航的处理代码
        /// </summary>
        /// <param name="e"></param>
        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
        }

        /// <summary>
        /// 如果页面发生导航则会调用这个函数
        /// </summary>
        /// <param name="e"></param>
        protected override async void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

            // A collapsed play icon marks the row that is playing. That state is carried into
            // pauseMode so a back navigation can restart it.
            if (hotPageVM.HotPointVideo.Count > currentIndex)
            {
                if ((hotPageVM.HotPointVideo[currentIndex].IsPlayIconVisible == Visibility.Collapsed))
                {
                    pauseMode = false;
                }
            }
            // When the row was paused, its source is cleared so the player does not continue after
            // the user returns.
            if (pauseMode && hotPageVM.HotPointVideo.Count > currentIndex)
            {
                hotPageVM.HotPointVideo[currentIndex].RealMp4Url = string.Empty;
            }
            // When NeedClearData is set, the watched position is saved, the list is emptied, and
            // caching is turned off so the frame does not reuse this instance.
            if (NeedClearData)
            {
                if (playedTimeSpan.TotalSeconds > 0)
                {
                    await Model.History.SaveHistory(playedTimeSpan, false, true);
                }
                hotPageVM.HotPointVideo.Clear();
                hotPageVM.IsDataEnd = false;
                this.NavigationCacheMode = NavigationCacheMode.Disabled;
            }
        }

        /// <summary>
        /// 页面被加载的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HotPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs once per rendered frame to sample the player position into playedTimeSpan.
            CompositionTarget.Rendering += CompositionTarget_Rendering;
            // Each Loaded creates a new one-second timer. While canCount allows it, the timer adds
            // one to PlayLog_Rpt per tick, which gives the played seconds.
            playSecondsTimer = new DispatcherTimer();
            playSecondsTimer.Interval = TimeSpan.FromSeconds(1);
            playSecondsTimer.Tick += PlaySecondsTimer_Tick;
            playSecondsTimer.Start();

            scrollViewer = this.FindChildOfType<ScrollViewer>(this.hotList);
            if (scrollViewer != null)
            {
                // The ScrollViewer's first visual child is its template root, and that root holds
                // the visual state groups.
                FrameworkElement childOfScrollView = VisualTreeHelper.GetChild(scrollViewer, 0) as FrameworkElement;
                if (childOfScrollView != null)
                {
                    // Every change of this group's state triggers the index recalculation in
                    // VisualStateGroup_CurrentStateChanged. If the group or any element on the way
                    // is missing, no listener is attached.
                    VisualStateGroup scrollingStates = this.FindVisualState(childOfScrollView, "ScrollingIndicatorStates");
                    if (scrollingStates != null)
                    {
                        scrollingStates.CurrentStateChanged += VisualStateGroup_CurrentStateChanged;
                    }
                }
            }

            // NeedRefreshData comes from the base page and decides whether the list is fetched
            // again on each load.
            if (NeedRefreshData)
            {
                hotPageVM.GetData();
            }
        }


        /// <summary>
        /// Undoes what Loaded attached: the position tracker and the play-time counter.
        /// </summary>
        private void HotPage_Unloaded(object sender, RoutedEventArgs e)
        {
            CompositionTarget.Rendering -= CompositionTarget_Rendering;
            // The Tick handler stays attached to the stopped timer. The next Loaded builds a new
            // timer anyway.
            playSecondsTimer.Stop();
        }

        /// <summary>
        /// 和视频相关的交互处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        #region 视频相关：是否暂停模式，分享，点赞，踩
        private void FenXiang_Tapped(object sender, TappedRoutedEventArgs e)
        {
            // Share, like and dislike act on the list's selected item: the row the tap has just
            // selected.
            int index = hotList.SelectedIndex;
            if (index > -1)
            {
                // The album id goes through a static field on App. Only the title is passed as the
                // navigation parameter.
                App.tvIdForShare = hotPageVM.HotPointVideo[index].AlbumId;
                Frame.Navigate(typeof(SharePage), hotPageVM.HotPointVideo[index].Title);
            }
        }

        private async void Down_Tapped(object sender, TappedRoutedEventArgs e)
        {
            int index = hotList.SelectedIndex;
            if (index > -1)
            {
                // The count and the icon path change locally before the upload is awaited, so the
                // row updates at once. "-1" marks a dislike and "1" a like in the upload.
                hotPageVM.HotPointVideo[index].DownCount++;
                hotPageVM.HotPointVideo[index].ImageCai = "/icons/caiafter.png";
                hotPageVM.ResetItem(index);
                await VvLogHelper.UploadUpOrDownInfo(hotPageVM.HotPointVideo[index].CurrentTv.TvId, hotPageVM.HotPointVideo[index].AlbumId, "-1");
            }
        }

        private async void Up_Tapped(object sender, TappedRoutedEventArgs e)
        {
            int index = hotList.SelectedIndex;
            if (index > -1)
            {
                hotPageVM.HotPointVideo[index].UpCount++;
                hotPageVM.HotPointVideo[index].ImageDing = "/icons/dingafter.png";
                hotPageVM.ResetItem(index);
                await VvLogHelper.UploadUpOrDownInfo(hotPageVM.HotPointVideo[index].CurrentTv.TvId, hotPageVM.HotPointVideo[index].AlbumId, "1");
            }
        }

        /// <summary>
        /// 暂停与继续切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PauseOrPlay_Tapped(object sender, TappedRoutedEventArgs e)
        {
            // With no row selected there is nothing to play or pause (currentIndex keeps its row).
            if (hotList.SelectedIndex < 0)
            {
                return;
            }
            currentIndex = hotList.SelectedIndex;
            if (hotPageVM.HotPointVideo.Count > currentIndex)
            {
                // An empty RealMp4Url means no source is loaded for this row, so play starts from
                // scratch rather than toggling a player.
                if (string.IsNullOrEmpty(hotPageVM.HotPointVideo[currentIndex].RealMp4Url))
                {
                    pauseMode = false;
                    // PlayVideo runs synchronously until its first await. When playedTimeSpan is
                    // zero, its loop that hides every player has already run by this point, so the
                    // next lines re-show this row's player.
                    PlayVideo();
                    hotPageVM.HotPointVideo[currentIndex].IsPlayIconVisible = Visibility.Collapsed;
                    hotPageVM.HotPointVideo[currentIndex].IsPlayerVisible = Visibility.Visible;
                    // Any other row that was showing no play icon, and so was active, gets its
                    // icon back, and its player is hidden. Only the current row keeps an active
                    // look.
                    for (int i = 0; i < hotPageVM.HotPointVideo.Count; i++)
                    {
                        if (i == currentIndex)
                        {
                            hotPageVM.HotPointVideo[i].IsPlayIconVisible = Visibility.Collapsed;
                        }
                        else
                        {
                            if (hotPageVM.HotPointVideo[i].IsPlayIconVisible == Visibility.Collapsed)
                            {
                                hotPageVM.HotPointVideo[i].IsPlayIconVisible = Visibility.Visible;
                            }
                            hotPageVM.HotPointVideo[i].IsPlayerVisible = Visibility.Collapsed;
                        }
                    }
                    return;
                }
                // A loaded row is toggled through the last MediaElement that reported a state
                // change. Playing pauses, Paused resumes, and Closed reloads through PlayVideo.
                if (CurrentPlayer != null)
                {
                    if (CurrentPlayer.CurrentState == MediaElementState.Playing)
                    {
                        CurrentPlayer.Pause();
                        hotPageVM.HotPointVideo[currentIndex].IsPlayIconVisible = Visibility.Visible;
                        pauseMode = true;    //获取当前模式为暂停模式，离开页面时置空原地址，避免返回之前继续播放
                        return;
                    }
                    else if (CurrentPlayer.CurrentState == MediaElementState.Paused)
                    {
                        hotPageVM.HotPointVideo[currentIndex].IsPlayIconVisible = Visibility.Collapsed;
                        CurrentPlayer.Play();
                        pauseMode = true;
                        return;
                    }
                    else if (CurrentPlayer.CurrentState == MediaElementState.Closed)
                    {
                        pauseMode = false;
                        PlayVideo();
                    }
                }
            }
        }

        #endregion

        #region 历史播放记录相关
        /// <summary>
        /// 用来记录历史剧集状态的计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CompositionTarget_Rendering(object sender, object e)
        {
            if (CurrentPlayer != null)
            {
                // Zero positions are ignored, so a player that resets to the start does not wipe
                // the last watched time before it is saved.
                if (CurrentPlayer.Position.TotalSeconds > 0)
                {
                    playedTimeSpan = CurrentPlayer.Position;
                }
            }
        }
        #endregion

        #region 和vvlog上报相关

        /// <summary>
        /// 用于计播放时长
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlaySecondsTimer_Tick(object sender, object e)
        {
            if (canCount)
            {
                App.VvData.PlayLog_Rpt++;
            }
        }

        /// <summary>
        /// 播放视频的相关代码
        /// </summary>
        private async void PlayVideo()
        {
            // An index at or past the list length does nothing, not even the previousIndex update
            // at the end.
            if (currentIndex < hotPageVM.HotPointVideo.Count)
            {
                if (pauseMode == false)
                {
                    // Marks the click time for the play report, formatted with a 24-hour clock.
                    App.ClickVideoTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // The previous video's position is saved before any row is reset. Otherwise
                    // the loop below would lose which video was playing.
                    if (playedTimeSpan.TotalSeconds > 0)
                    {
                        await Model.History.SaveHistory(playedTimeSpan, false, true);
                    }
                    // Clearing every row's source and spinner means at most one row has media
                    // loaded once the new address is set.
                    for (int i = 0; i < hotPageVM.HotPointVideo.Count; i++)
                    {
                        hotPageVM.HotPointVideo[i].IsPlayerVisible = Visibility.Collapsed;
                        hotPageVM.HotPointVideo[i].RealMp4Url = string.Empty;
                        hotPageVM.HotPointVideo[i].IsProgressVisible = Visibility.Collapsed;
                        hotPageVM.HotPointVideo[i].IsProgress = false;
                    }
                    hotPageVM.HotPointVideo[currentIndex].IsProgressVisible = Visibility.Visible;
                    hotPageVM.HotPointVideo[currentIndex].IsProgress = true;
                    loadStartTime = DateTime.Now;
                    // Album details are requested only when the item has no TV data or no URL. On
                    // failure, or with no TV data to play, the play icon comes back and nothing is
                    // loaded.
                    if (hotPageVM.HotPointVideo[currentIndex].CurrentTv == null || String.IsNullOrEmpty(hotPageVM.HotPointVideo[currentIndex].CurrentTv.Url))
                    {
                        // The album details fill in the TV data and publish status that the
                        // playback and the history entry below need.
                        var albumInfo = await TorleLio.DorlaNor.GetAlbumAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, TorleLio.ConstValue.Platform_Phone, hotPageVM.HotPointVideo[currentIndex].AlbumId, App.Res_Type, TorleLio.X_PARAM.ENORMAL_PLAY, "", "", "8,4,128", "", "", "");
                        if (albumInfo != null)
                        {
                            if (albumInfo.Episodes != null && albumInfo.Episodes.current != null)
                            {
                                var tv = hotPageVM.HotPointVideo[currentIndex].CurrentTv;
                                // Convert2TvModel takes the reference by ref and may replace it,
                                // so the result is written back to the item, not just to the local
                                // copy.
                                DataConvertHelper.Convert2TvModel(albumInfo.Episodes.current, ref tv);
                                hotPageVM.HotPointVideo[currentIndex].CurrentTv = tv;
                            }
                            if (!string.IsNullOrEmpty(albumInfo.PlayStatus))
                            {
                                hotPageVM.HotPointVideo[currentIndex].Publish_sets = albumInfo.PlayStatus;
                            }
                        }
                        if (albumInfo == null || hotPageVM.HotPointVideo[currentIndex].CurrentTv == null)
                        {
                            hotPageVM.HotPointVideo[currentIndex].IsPlayIconVisible = Visibility.Visible;
                            hotPageVM.HotPointVideo[currentIndex].IsProgressVisible = Visibility.Collapsed;
                            hotPageVM.HotPointVideo[currentIndex].IsProgress = false;
                            return;
                        }
                    }
                    // API load time is the milliseconds from loadStartTime to now; for example, 350.5
                    // means the album request took about a third of a second. It is measured even
                    // when no request was made.
                    App.VvData.PlayLog_Api_LoadTime = (DateTime.Now - loadStartTime).TotalMilliseconds.ToString();
                    App.VvData.PlayLog_Category_ID = hotPageVM.HotPointVideo[currentIndex].CategoryId.ToString();

                    //初始化当前历史记录
                    Model.History.InitHistory(hotPageVM.HotPointVideo[currentIndex]);

                    // loadStartTime is reset so that the address load time and the later MediaOpened
                    // load time each measure only their own step.
                    loadStartTime = DateTime.Now;
                    //获取最新mp4地址
                    string mp4Url = await Downloader.GetDownloadUrl(hotPageVM.HotPointVideo[currentIndex].CurrentTv.Url);
                    App.VvData.PlayLog_Addr_LoadTime = (DateTime.Now - loadStartTime).TotalMilliseconds.ToString();
                    // A null address leaves the player hidden. The spinner is still removed below,
                    // so the row shows neither spinner nor player.
                    if (mp4Url != null)
                    {
                        hotPageVM.HotPointVideo[currentIndex].RealMp4Url = mp4Url;
                        hotPageVM.HotPointVideo[currentIndex].IsPlayerVisible = Visibility.Visible;
                    }
                    hotPageVM.HotPointVideo[currentIndex].IsProgressVisible = Visibility.Collapsed;
                    hotPageVM.HotPointVideo[currentIndex].IsProgress = false;
                }
                else
                {
                    // In pause mode nothing is loaded: every play icon is hidden and then only the
                    // current row's icon is shown.
                    for (int i = 0; i < hotPageVM.HotPointVideo.Count; i++)
                    {
                        hotPageVM.HotPointVideo[i].IsPlayIconVisible = Visibility.Collapsed;
                    }
                    hotPageVM.HotPointVideo[currentIndex].IsPlayIconVisible = Visibility.Visible;
                }
                previousIndex = currentIndex;
            }
        }

        /// <summary>
        /// 配置设备所有相关的信息，请求参数用
        /// </summary>
        private void InitVvLogData()
        {
            // Fixed values sent with every play report from this page. They are not interpreted
            // here.
            App.VvData.PlayLog_Type = "0";
            App.VvData.PlayLog_From_Type = "22";
            App.VvData.PlayLog_From_Sub_Type = "-1";
            App.VvData.PlayLog_ResType = "32";
            App.VvData.PlayLog_CodeType = "mp4";
            App.VvData.PlayLog_IsVV1 = "1";
            App.VvData.PlayLog_IsVV2 = "1";
            App.VvData.PlayLog_IsVideo2 = "1";
            App.ClickVideoTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 状态变更的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Player_CurrentStateChanged(object sender, RoutedEventArgs e)
        {
            // The sender becomes CurrentPlayer, so later toggles act on whichever player last
            // changed state.
            CurrentPlayer = sender as MediaElement;
            //缓冲
            if (CurrentPlayer.CurrentState == MediaElementState.Buffering)
            {
                App.VvData.PlayLog_Buffer_Cnt++;
                // Buffering times build up as a comma-joined list. Three buffering events give
                // three timestamps separated by two commas.
                if (string.IsNullOrEmpty(App.VvData.PlayLog_BufferTime))
                {
                    App.VvData.PlayLog_BufferTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    App.VvData.PlayLog_BufferTime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
                //开始播放
            else if (CurrentPlayer.CurrentState == MediaElementState.Opening)
            {
                // Opening starts a new video: the load timer restarts for MediaOpened, and the
                // buffer count, buffer times and played seconds are reset to zero.
                canCount = true;
                loadStartTime = DateTime.Now;

                App.VvData.PlayLog_Buffer_Cnt = 0;
                App.VvData.PlayLog_BufferTime = "";
                App.VvData.PlayLog_Rpt = 0;
            }
            //暂停事件
            else if (CurrentPlayer.CurrentState == MediaElementState.Paused)
            {
                // Pausing stops the one-second counter, so PlayLog_Rpt counts only time spent
                // playing.
                canCount = false;
            }
            //播放中
            else if (CurrentPlayer.CurrentState == MediaElementState.Playing)
            {
                canCount = true;
            }
        }


        /// <summary>
        /// 媒体打开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Player_MediaOpened(object sender, RoutedEventArgs e)
        {
            // The load time is the milliseconds from the Opening state to now. It is measured from
            // loadStartTime, which the Opening branch set.
            App.VvData.PlayLog_Load_Time = (DateTime.Now - loadStartTime).TotalMilliseconds.ToString();
            // A saved position of 12 seconds makes the player jump to 0:12. A zero value leaves
            // playback at the start.
            if (App.history.VideoPlayTime > 0)
            {
                CurrentPlayer.Position = TimeSpan.FromSeconds(App.history.VideoPlayTime);
            }

            // Records which row actually has open media. The scroll handler stops that row when
            // the list moves elsewhere.
            playingIndex = currentIndex;
        }

        /// <summary>
        /// 播放结束后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void Player_MediaEnded(object sender, RoutedEventArgs e)
        {
            // Passes true as the second argument, where the other saves pass false. The row then
            // returns to its idle look.
            await Model.History.SaveHistory(playedTimeSpan, true, true);
            hotPageVM.HotPointVideo[currentIndex].IsPlayerVisible = Visibility.Collapsed;
            hotPageVM.HotPointVideo[currentIndex].RealMp4Url = string.Empty;
            hotPageVM.HotPointVideo[currentIndex].IsPlayIconVisible = Visibility.Visible;
            // Resetting to zero stops the next PlayVideo or navigation from saving this finished
            // video again.
            playedTimeSpan = TimeSpan.FromSeconds(0);
        }

        #endregion

        /// <summary>
        /// 按层次查找指定类型的第一个子元素
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="root"></param>
        /// <returns></returns>
        private T FindChildOfType<T>(DependencyObject root) where T : class
        {
            // Breadth-first search, so a match nearer the root wins over a deeper one. Children
            // are visited last to first, and the root itself is never tested.
            var queue = new Queue<DependencyObject>();
            queue.Enqueue(root);
            while (queue.Count > 0)
            {
                DependencyObject current = queue.Dequeue();
                for (int i = VisualTreeHelper.GetChildrenCount(current) - 1; 0 <= i; i--)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(current, i);
                    T typedChild = child as T;
                    if (typedChild != null)
                    {
                        return typedChild;
                    }
                    queue.Enqueue(child);
                }
            }
            // Returns null when no descendant has the type. Loaded then skips attaching the scroll
            // listener.
            return null;
        }

        /// <summary>
        /// 根据名称查找元素上的视觉状态组
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private VisualStateGroup FindVisualState(FrameworkElement element, string name)
        {
            if (element == null)
            {
                return null;
            }
            var groups = VisualStateManager.GetVisualStateGroups(element);
            // Names are compared exactly, and the first matching group is returned.
            foreach (VisualStateGroup group in groups)
            {
                if (group.Name == name)
                {
                    return group;
                }
            }
            return null;
        }
        
        #endregion

        #region 热点pin栏的相关操作
        /// <summary>
        /// 监听触发索引变化，用来处理一页多个视频播放的问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VisualStateGroup_CurrentStateChanged(object sender, VisualStateChangedEventArgs e)
        {
            //判断list的状态，根据偏移值计算处当前播放视频的索引
            // When nothing can scroll, ScrollableHeight is 0 and currentIndex keeps its last value
            // instead of being recomputed from the offset.
            if (scrollViewer.ScrollableHeight != 0)
            {
                // The offset is read as a fractional item position. Up to 0.1 counts as the first
                // row.
                var offset = scrollViewer.VerticalOffset;
                if (offset <= 0.1)
                {
                    currentIndex = 0;
                }
                else
                {
                    // Subtracting 0.07 and truncating, then adding one, picks the row. An offset
                    // of 2.5 gives (int)2.43 = 2, plus 1 = 3. An offset of 0.5 gives 0 + 1 = 1.
                    currentIndex = (int)(offset - 0.07) / 1 + 1;
                }
            }
            // When the computed row is not the one with open media, that row is stopped: its
            // source is cleared, its player is hidden and its icon is shown. pauseMode becomes
            // true, so a later PlayVideo only shows the current row's icon.
            if (currentIndex != playingIndex)
            {
                //滚动时先暴力，不考虑慢速滚动
                if (hotPageVM.HotPointVideo.Count > playingIndex)
                {
                    pauseMode = true;
                    var playingItem = hotPageVM.HotPointVideo[playingIndex];
                    playingItem.RealMp4Url = string.Empty;
                    playingItem.IsPlayerVisible = Visibility.Collapsed;
                    playingItem.IsPlayIconVisible = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HotList_OnAtEndEvent(object sender, ScrollViewerViewChangedEventArgs e)
        {
            // Called when the list reaches its end, to request the next batch through the view
            // model.
            if (hotPageVM != null)
            {
                hotPageVM.GetData();
            }
        }
        #endregion
    }
}
