using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Windows.Graphics.Display;
using Windows.Storage;
using Windows.System.Display;
using Windows.System.UserProfile;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;
using Newtonsoft.Json;
using DorlaNor.Daos.Implementations;
using DorlaNor.Daos.Interface;
using DorlaNor.DataContracts;
using DorlaNor.DataContracts.VideoSources;
using DorlaNor.PcsDataContracts;
using DorlaNor.Utils;
using VelveNix.Pages;
using DorlaNor.UmengDataContracts;
using System.Windows;
using BrareRo.Controls;
using BrareRo.Views.Controls;
using UmengAnalyticsUniversal;
using BrareRo.Controls.Task40;
using Windows.UI;
using DorlaNor.DaoSqlite;
// “空白页”项模板在 http://go.microsoft.com/fwlink/?LinkId=234238 上有介绍

namespace BrareRo.View
{
    /// <summary>
    /// 可用于自身或导航至 Frame 内部的空白页。
    /// </summary>
    public partial class AlbumPage : DORDATORBasePage
    {

        #region Metro官方推荐的事件处理方法

        /// <summary>
        /// 导航的帮助器。
        /// </summary>
        public Common.NavigationHelper NavigationHelper
        {
            get { return this.navigationHelper; }
        }

        #endregion

        /// <summary>
        /// 视频播放页面：数据字段。
        /// </summary>
        private string girlString = "";
        private int girlID = 0;
        private int selectedType = 0;
        private int selectedTag = 0;
        private bool isFavorit = false;
        private bool isLove = false;

        public AlbumPage()
        {
            this.InitializeComponent();
            #region Metro官方推荐的事件处理方法
            this.navigationHelper = new Common.NavigationHelper(this);
            this.navigationHelper.LoadState += this.NavigationHelper_LoadState;
            #endregion
            this.switchDisplayInformation();
        }

        #region Metro官方推荐的事件处理方法
        private Common.NavigationHelper navigationHelper;
        #endregion

        private void AlbumPage_Loaded(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
        }
        private RunEntity curRunEntity;
        public override void OnRefreshVideoSource(VideoBase arg)
        {
            // Stillworking is set before refreshVideo reads this.curVideoSource, and setting it to
            // true sets that field to null. The argument passed in is therefore the only reference
            // to the source that survives this call.
            this.Stillworking = true;
            this.RefreshCommonSubUI(arg);
            this.refreshVideo(arg);
        }

        /// <summary>
        /// 根据提供的视频地址，刷新视频列表。
        /// 
        /// </summary>
        /// <param name="arg"></param>
        private async void refreshVideo(VideoBase arg)
        {
            this.noNetGrid.Visibility = Visibility.Collapsed;
            //工作队列
            this.curRunSelectItemGetter = arg.GetRunSelectedEpisodeItem;
            this.curChangeSCInfoGetter = arg.GetChanSCInfoPara;
            //检查网络是否可用
            if (!App.CheckNetAvaiable())
            {
                this.Stillworking = false;
                return;
            }

            //------- 操作过程化 ---------

            //1- 获取作品列表

            this.curRunEntity = new RunEntity
            {
                RunType = 1,
                RunMethod = arg.GetCommonRunMethod()
            };

            this.UserPromptStart(arg.GetCommonStoryboard(), arg.GetCommonGridStoryboardVariable(), false);

            // add an extra layer of Process
            await new RunProcess()
                .Add<RunEntity>(new RunEntity
                {
                    RunType = 0,
                    RunMethod = async (sements, Errarg) =>
                    {
                        this.PrintMessage("获取记录详情..");
                        await Task.Delay(0);
                        // When the run reports an error, the single record is fetched again and
                        // applied from the zipped response. Any exception only clears
                        // Stillworking. Without an error, the video info is downloaded from where
                        // it left off.
                        if (Errarg.IsError)
                        {
                            try
                            {
                                // 网络连接问题
                                string API = string.Format(@"http://tvservice.example/phone/API/RefreshSingleVideoRecord/{0}", this.videoModelItem.VideoRecordInfo.videoID);
                                var response = await DorlaNor.Utils.Helper.makeHttpRequest_v2(API);
                                var str = DorlaNor.Utils.Helper.zipStreamToString(response.ResponseContent);
                                this.Stillworking = false;
                                this.videoModelItem.VideoRecordInfo.SetSingleRecordByJson(str);
                            }
                            catch (Exception)
                            {
                                // 服务器问题
                                this.Stillworking = false;
                            }
                        }
                        else
                        {
                            // 重新从中断处下载视频信息（本地没有文件）
                            await this.downLoadVideoInfo(arg);
                        }
                    }
                })
                .Process();

            // 2- 获取点击的Index
            this.PrintMessage("获取点击Index..");
            var selectedEpisodeItem = await this.curRunSelectItemGetter(this.curVideoSource);

            // 3- 获取ChanSC参数
            this.PrintMessage("开始获取sc参数..");
            var changeSC_resp = await this.curChangeSCInfoGetter(this.curVideoSource);

            // 4- play Video (private)
            await this.PlayVideo(arg, selectedEpisodeItem.VideoIndex, 300, selectedEpisodeItem);

            //5- refresh video list callback
            this.RefreshVideoRecordInfoCallback();

            // 6-清除提示栏
            this.UserPromptEnd(arg.GetCommonStoryboard());
        }

        private async Task downLoadVideoInfo(VideoBase arg)
        {
            //1- 获取喜爱者信息 & 专辑作品列表
            var loginResponse = await this.SendLoginRequest();
            // 不论是否成功登陆系统，都继续获取数据

            var albumVideoResponse = await this.SendAlbumVideosRequest(arg);
            // A null album response shows the no-network grid, makes it tappable so it can retry,
            // stops the loading bar and returns before the player is made visible.
            if (null == albumVideoResponse)
            {
                this.noNetGrid.Visibility = Visibility.Visible;
                noNetGrid.IsHitTestVisible = true;
                this.loadingPb.IsIndeterminate = false;
                this.loadingGrid.Visibility = Visibility.Collapsed;
                this.Stillworking = false;
                return;
            }
            videoplayer.Visibility = Visibility.Visible;
            var cardListResponse = await this.SendGetCardListRequest(
                arg.GetUserCardListPara,
                arg.MapToVideoModelItem());
        }

        /// <summary>
        /// 播放视频
        /// </summary>
        private async Task PlayVideo(VideoBase arg, int selectedIndex, int delayTime, EpisodeItem selectedItem)
        {
            var model = this.videoModelItem;
            var videoRecords = model.VideoRecordInfo;
            // The delay gives the page time before the record is read and updated. refreshVideo
            // passes 300 ms; episode changes pass 0.
            await Task.Delay(delayTime);

            var id = videoRecords.videoID;

            // 1- update the BrowseRecord ---
            if (videoRecords != null && !model.isExistBrowseRecord(id))
            {
                videoRecords.BrowseCount++;
                videoRecords.browseTime = videoRecords.getDateTime();
                this.videoModelItem.BrowseRecords.Insert(0, videoRecords);
            }

            // 2- set the Playnumber
            model.PlayCount = videoRecords.playCount;
            Helper.SetHotNumber(this.viewHotNumberTextBlock, model.PlayCount);
            Helper.SetPlayNumber(this.viewPlayNumber, model.PlayCount);

            #region 防止定时任务重复执行

            // 3- add to PlayingList
            await this.addToPlayList(model, selectedIndex);

            //finally - 4. set current play episode
            this.videoModelItem.CurPlayEpisodeIndex = selectedIndex;

            #endregion
        }

        private void RefreshVideoRecordInfoCallback()
        {
            var recordInfo = this.curVideoModelItem.VideoRecordInfo;
            // A LIVE record hides the player, shows the error grid and returns. The comment, list
            // and playback setup below is skipped.
            if (recordInfo.tvTypeString =="LIVE")
            {
                videoplayer.Visibility = Visibility.Collapsed;
                DataErrGrid.Visibility = Visibility.Visible;
                return;
            }

            // Comment paging, the comment text, the quality flag and the header items are reset
            // for each newly loaded record.
            this.commentPage = 1;
            this.commentBox.Text = "";
            this.isQuality = false;
            this.headItems.Clear();

            this.startDisplayInformation();
            // 开机直接播放视频，不需要等待一秒，让手机自己去判断网络状况
            if (curVideoModelItem != null && this.Stillworking == true)
            {

                // change BackGround
                ChangeBackGround();
                //更新最近在看记录
                updateLastPlayList();
                // init播放器
                initIquiyiPlayer();
                // other updated
                otherUpdated();
                this.PrintMessage("<检查绑定>");
                //---- 检查项 ----
                this.checkMyBindings();

                // 取消提示
                this.Stillworking = false;
            }
        }

        /// <summary>
        /// 下载视频
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadButton_Click(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            Application.Current.NavigationService.Navigate(typeof(DownloadVideoPage));
        }

        #region 播放功能

        #region 工具栏

        public async void syleVoPlayer_Tapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            Debug.WriteLine("syleVoPlayer_Tapped");
            // 1.切换是否显示工作栏
            if (this.toolBar.Visibility == Visibility.Visible)
            {
                this.toolBar.Visibility = Visibility.Collapsed;
                // The error grid is shown whenever the toolbar is hidden and hidden whenever the
                // toolbar is shown.
                this.DataErrGrid.Visibility = Visibility.Visible;
            }
            else
            {
                this.toolBar.Visibility = Visibility.Visible;
                this.DataErrGrid.Visibility = Visibility.Collapsed;
            }
            // 2.工具栏转换时长
            if (curVideoModelItem != null && this.syleVoPlayer.NaturalDuration != null)
            {
                // The remaining-time text is set to the total duration in seconds, as a raw number
                // without formatting.
                playRemainTime.Text = this.syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds.ToString();
            }
            this.globeProgress.Value = this.toolBarSlide.Value;

            //3.后台定期检查
            //先思考下，怎么检测到这个视频播放到约等于50%？
            if (this.curVideoModelItem != null && isPlayHalfRecord == false && this.syleVoPlayer.Position.TotalSeconds > this.syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds / 2)
            {
                // The flag is set before the await so that a second tap during the POST cannot
                // send a duplicate.
                isPlayHalfRecord = true;
                //发送播放记录到服务器端
                VideoRecord vr = this.curVideoModelItem.VideoRecordInfo;
                string RecordApi = String.Format(@"http://tvservice.example/phone/API/VideoPlayRecord/{0}/SaveRecord", vr.videoID);
                Debug.WriteLine("RecordAPi:" + RecordApi);
                var videoPlayRecord = new VideoPlayRecord()
                {
                    Title = vr.title,
                    PageUrl = vr.pageUrl,
                    VideoId = vr.videoID
                };
                var Recordjson = JsonConvert.SerializeObject(videoPlayRecord);
                await DorlaNor.Utils.Helper.makeHttpRequest_v2(RecordApi, "POST", Recordjson);
            }
        }

        public void ChangeMode_Tapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            this.tvTypeContainer.Visibility = Visibility.Collapsed;
            // The image source tells which mode the page is in. The full-screen icon means
            // portrait, so tapping switches to landscape, and the other way round.
            if (this.fullScreenImg.Source.Equals(this.fullScreenIcon))
            {
                //全屏
                DisplayInformation.AutoRotationPreferences = DisplayOrientations.Landscape;
                this.fullScreenImg.Source = this.zoomIcon;
                fullScreen();

            }
            else
            {
                DisplayInformation.AutoRotationPreferences = DisplayOrientations.Portrait;
                this.fullScreenImg.Source = this.fullScreenIcon;
                zoom();
            }
        }

        #region <底部底部 - 选集电视迷你条>

        public void tvTypeStackPanel_Tapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            if (this.tvTypeContainer.Visibility == Visibility.Visible)
            {
                this.tvTypeContainer.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.tvTypeContainer.Visibility = Visibility.Visible;
                this.tvTypeChooseList.ScrollIntoView(this.curEpisodeItem);
            }
        }


        private void TvTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selecting the item that is already current does nothing, so the video list is not
            // scrolled again.
            if (this.curTvTypeItem == this.tvTypeChooseList.SelectedItem as TvTypeItem)
            {
                return;
            }
            else
            {
                this.curTvTypeItem = this.tvTypeChooseList.SelectedItem as TvTypeItem;
                this.videolist.ScrollIntoView(this.curEpisodeItem);
            }
        }

        private void TvTypeEpItem_Tapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            var type = (sender as Grid).DataContext as EpisodeItem;
            // The episode list jumps to the first number of the current type only when the model
            // says the tapped episode can be played.
            if (this.videoModelItem.CanPlay(type))
            {
                this.ScrollToFirstVideoNumbers(this.curTvTypeItem);
                this.tvTypeContainer.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        /// <summary>
        /// DORDATORPlayer 工具栏控制程序
        /// </summary>
        #region 开始或暂停

        public void PlayOrPause_Tap(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            this.PlayOrPause();
        }

        private void PlayOrPause()
        {
            //如果现在播放的是在线电台，那么启动歌曲电台
            if (string.Equals(Token.Guid, XMediaHelper.QikuId) == false)
            {
                XMediaHelper.Songs = this.curVideoSource.ToEpisodeModelCollection();
                XMediaHelper.QikuId = Token.Guid;
            }

            if (this.syleVoPlayer.CurrentState == MediaElementState.Playing)
            {
                this.startOrPauseImg.Source = this.playIcon;
                if (this.syleVoPlayer.CanPause)
                {
                    this.syleVoPlayer.Pause();
                }
            }
            else if (this.syleVoPlayer.CurrentState == MediaElementState.Paused || this.syleVoPlayer.CurrentState == MediaElementState.Buffering
                 || this.syleVoPlayer.CurrentState == MediaElementState.Opening || this.syleVoPlayer.CurrentState == MediaElementState.Stopped)
            {
                this.startOrPauseImg.Source = this.pauseIcon;
                this.syleVoPlayer.Play();
            }
        }

        #endregion

        #region 播放下一集

        public void NextVideo_Tap(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            var storeleftText = this.playTime.Text;
            var storemiddleText = this.playTimeMiddle.Text;
            var storeslideValue = playTimeLine.Value;
            var storeProgressValue = playProgress.Value;
            var storeGlobeProgressValue = globeProgress.Value;
            var storeSliderValue = toolBarSlide.Value;

            // The current timeline texts and progress values are saved first. If changing episode
            // leaves curVideoSource null, they are put back so the toolbar does not show blank
            // values.
            this.changeEpisodeByToolBar(1);
            if (this.curVideoSource == null)
            {
                this.playTime.Text = storeleftText;
                this.playTimeMiddle.Text = storemiddleText;
                this.playTimeLine.Value = storeslideValue;
                this.playProgress.Value = storeProgressValue;
                this.globeProgress.Value = storeGlobeProgressValue;
                this.toolBarSlide.Value = storeSliderValue;
            }
            globePlayLeftTimeText.Text = globePlayTimeLeftText.Text;
            UpDateMiddleEpsideText();
        }

        #endregion

        #region <工具栏 - 播放io>

        private void toolBarSlide_DragStarted(object sender, Windows.UI.Xaml.Controls.Primitives.DragStartedEventArgs e)
        {
            // The slider runs from 0 to 100, so its value is a percentage of the duration. For
            // example, a value of 25 on a 2400 s video gives 600 s, shown as 00:10:00.
            var timeSpan = TimeSpan.FromSeconds(this.syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds * this.toolBarSlide.Value / 100);
            this.globePlayLeftTimeText.Text = this.playTime.Text;
            this.playTime.Text = timeSpan.ToString(@"hh\:mm\:ss");
        }

        private void toolBarSlide_DragCompleted(object sender, Windows.UI.Xaml.Controls.Primitives.DragCompletedEventArgs e)
        {
            var player = this.syleVoPlayer.CurrentState;
            if (player == MediaElementState.Paused)
            {
                this.startOrPauseImg.Source = this.playIcon;

                // The seek uses the same percentage-to-seconds conversion as DragStarted. The new
                // position is applied both when paused and when playing or buffering. In the other
                // states the icon and position are left unchanged.
                this.syleVoPlayer.Position = TimeSpan.FromSeconds(this.syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds * this.toolBarSlide.Value / 100);
            }
            if (this.syleVoPlayer.CurrentState == MediaElementState.Playing || this.syleVoPlayer.CurrentState == MediaElementState.Buffering)
            {
                this.startOrPauseImg.Source = this.pauseIcon;
                this.syleVoPlayer.Position = TimeSpan.FromSeconds(this.syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds * this.toolBarSlide.Value / 100);
            }
            //slider start
            this.globePlayLeftTimeText.Text = this.playTime.Text;
            this.globePlayTimeLeftText.Text = TimeSpan.FromSeconds(this.syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds).ToString(@"hh\:mm\:ss");
        }


        #endregion 工具栏slide

        #endregion 工具栏

        #region 改变海报机制

        private void NavigationHelper_LoadState(object sender, Common.LoadStateEventArgs e)
        {
            this.isAlbumSelectionChanged = true;
            this.exitButton.Visibility = Visibility.Visible;
            this.exitButton.IsHitTestVisible = true;
            base.LoadState(sender, e);

            // A null source means there is nothing to refresh. The page keeps whatever it already
            // shows, and only the exit button state set above applies.
            if (this.curVideoSource == null)
            {
                Debug.WriteLine("curVideoSource" + this.curVideoSource);
                return;
            }
            // The page's DataContext is cleared before the refresh and restored to its previous
            // value afterwards. The refresh sets Stillworking, which makes curVideoSource null, so
            // the source is passed in directly and not read back from the field.
            var g = DataContext as VideoBase;
            if (g != this.curVideoSource)
            {
                DataContext = null;
                this.OnRefreshVideoSource(this.curVideoSource);
                DataContext = g;
            }
        }
        public MediaElementState CurrentPlayState { get; private set; }
        public bool IsSeek { get; private set; }

        private bool firstCheck = true;
        private bool isPlayHalfRecord = false;
        private void syleVoPlayer_BufferingProgressChanged(object sender, RoutedEventArgs e)
        {
            // The buffer limit text is refreshed only near the start of playback. That is while
            // the slider is NaN or at most 0.1 out of 100, and only once the media reports a
            // duration.
            if (this.syleVoPlayer.NaturalDuration.HasTimeSpan && (double.IsNaN(this.toolBarSlide.Value) || this.toolBarSlide.Value <= 0.1))
            {
                bufferLimitTextBlock.Text = Helper.GetFileLimitString(this.curVideoSource);
            }

            // 缓存了50%就会开始播放，而不是全部视频下载好才播放?      解决方式，添加一个iDordaTorPlayer.isCachedNotPlaying记录是否为第一次进来
            if (firstCheck && this.syleVoPlayer.BufferingProgress == 1.0)
            {
                //启动时，前50%不会开始播放
                this.syleVoPlayer.Play();
                Debug.WriteLine(this.syleVoPlayer.Position);
                firstCheck = false;
            }
        }

        private void syleVoPlayer_MediaOpened(object sender, RoutedEventArgs e)
        {
            // Both progress bars restart at zero for each newly opened media.
            playProgress.Value = 0;
            governProgress.Value = 0;
        }

        private async void syleVoPlayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            int index = 0;
            if (this.episodeChooseList.SelectedItem != null)
            {
                index = this.episodeChooseList.SelectedIndex;
            }
            else if (this.toolBarEpisodelist.SelectedItem != null)
            {
                index = this.toolBarEpisodelist.SelectedIndex;
            }
            // If the selected index is already past the episode count, there is no next episode,
            // so the method returns early.
            if (index + 1 > this.curVideoSource.Episodes.Count)
            {
                return;
            }

            // The loop tries each following episode in turn, waiting one second before each
            // request. It stops at the first one whose m3u8list is not null. The i + 2 check ends
            // the loop before Items[i + 1] would run past the end.
            for (int i = index + 1; i < this.curVideoSource.Episodes.Count; i++)
            {
                await Task.Delay(1000);
                if (i + 2 > this.curVideoSource.Episodes.Count)
                {
                    break;
                }
                var item1 = this.episodeChooseList.Items[i + 1] as EpisodeItem;
                int ep = item1 == null ? 0 : item1.VideoIndex;
                var video = App.VideoHttpService.GetVideo(new VideoPara(this.curVideoSource, i, 0, ep));
                if (video.m3u8list != null)
                {
                    var item = this.episodeChooseList.Items[i] as EpisodeItem;
                    if (item != null)
                    {
                        // The state-change handler is detached while the source, DataContext and
                        // selection are swapped. This stops the intermediate states from flipping
                        // the play icon. It is re-attached only after PlayVideo completes.
                        this.syleVoPlayer.CurrentStateChanged -= syleVoPlayer_CurrentStateChanged;

                        this.curVideoSource = video;
                        this.girlID = new Random().Next(1, 647);
                        this.checkMyBindings();
                        bufferLimitTextBlock.Text = "缓存播放中...";

                        // DataContext is set to null first so that bindings are re-evaluated even
                        // when the new object compares equal to the old one.
                        DataContext = null;
                        DataContext = video;
                        GlobalViewService.SetSelectedEpisodeItem(video, item);

                        await this.PlayVideo(video, item.VideoIndex, 0, item);

                        this.syleVoPlayer.CurrentStateChanged += syleVoPlayer_CurrentStateChanged;
                        break;
                    }
                }
            }
        }

        private async void syleVoPlayer_MediaFailed(object sender, Windows.UI.Xaml.ExceptionRoutedEventArgs e)
        {
            // The failure dialog is awaited before the player is stopped and its source cleared.
            // After that PlayOrPause runs with the Stopped state, so it calls Play on an empty
            // source and switches to the pause icon.
            await (new MessageDialog("视频播放失败")).ShowAsync();
            this.syleVoPlayer.Stop();
            this.syleVoPlayer.Source = null;
            this.PlayOrPause();
        }

        private void syleVoPlayer_CurrentStateChanged(object sender, RoutedEventArgs e)
        {
            // 若当前状态为暂停，需要将底部工具栏的播放图标切换成暂停。
            // 同时，用户之所以点击，是因为是打开了视频部分的工具栏方便选择选集
            if (syleVoPlayer.CurrentState == MediaElementState.Paused)
            {
                // Only the paused state changes the icon here. Other states leave it as the
                // toolbar handlers set it.
                this.startOrPauseImg.Source = this.playIcon;
            }
        }

        private void syleVoPlayer_ManipulationStarted(object sender, Windows.UI.Xaml.Input.ManipulationStartedRoutedEventArgs e)
        { }
        private void syleVoPlayer_ManipulationDelta(object sender, Windows.UI.Xaml.Input.ManipulationDeltaRoutedEventArgs e)
        { }
        private void syleVoPlayer_ManipulationCompleted(object sender, Windows.UI.Xaml.Input.ManipulationCompletedRoutedEventArgs e)
        { }


        #endregion

        #endregion


        #region 另外的函数部分

        /// <summary>
        /// This method moves playback by selectionOffset episodes. It follows whichever list has a
        /// selection, the episode list first and the toolbar list second, and does nothing if
        /// neither has one. Task.Delay(1000).Wait() blocks the calling thread for one second on
        /// each attempt. PlayVideo is started here without being awaited, so the handler is
        /// re-attached before playback setup finishes.
        /// </summary>
        private void changeEpisodeByToolBar(int selectionOffset)
        {
            if (this.episodeChooseList.SelectedItem != null)
            {
                int index = this.episodeChooseList.SelectedIndex;
                for (int i = index + selectionOffset; i < this.curVideoSource.Episodes.Count; i++)
                {
                    Task.Delay(1000).Wait();
                    if (i + 2 > this.curVideoSource.Episodes.Count)
                    {
                        break;
                    }
                    var item1 = this.episodeChooseList.Items[i + selectionOffset] as EpisodeItem;
                    int ep = item1 == null ? 0 : item1.VideoIndex;
                    var video = App.VideoHttpService.GetVideo(new VideoPara(this.curVideoSource, i, 0, ep));
                    if (video.m3u8list != null)
                    {
                        var item = this.episodeChooseList.Items[i] as EpisodeItem;
                        if (item != null)
                        {
                            this.syleVoPlayer.CurrentStateChanged -= syleVoPlayer_CurrentStateChanged;

                            this.curVideoSource = video;
                            this.girlID = new Random().Next(1, 647);
                            this.checkMyBindings();
                            bufferLimitTextBlock.Text = "缓存播放中...";

                            DataContext = null;
                            DataContext = video;
                            GlobalViewService.SetSelectedEpisodeItem(video, item);

                            this.PlayVideo(video, item.VideoIndex, 0, item);

                            this.syleVoPlayer.CurrentStateChanged += syleVoPlayer_CurrentStateChanged;

                            break;
                        }
                    }
                }
            }
            else if (this.toolBarEpisodelist.SelectedItem != null)
            {
                int index = this.toolBarEpisodelist.SelectedIndex;
                for (int i = index + selectionOffset; i < this.curVideoSource.Episodes.Count; i++)
                {
                    Task.Delay(1000).Wait();
                    if (i + 2 > this.curVideoSource.Episodes.Count)
                    {
                        break;
                    }

                    var item1 = this.toolBarEpisodelist.Items[i + selectionOffset] as EpisodeItem;
                    int ep = item1 == null ? 0 : item1.VideoIndex;
                    var video = App.VideoHttpService.GetVideo(new VideoPara(this.curVideoSource, i, 0, ep));
                    // With an offset of 1, the video is fetched a second time using the VideoIndex
                    // of the item two places back. That second result replaces the first one.
                    if (selectionOffset == 1)
                    {
                        var test = this.toolBarEpisodelist.Items[i - 2] as EpisodeItem;
                        int epi = test == null ? 0 : test.VideoIndex;
                        video = App.VideoHttpService.GetVideo(new VideoPara(this.curVideoSource, i, 0, epi));
                    }

                    if (video.m3u8list != null)
                    {
                        var item = this.toolBarEpisodelist.Items[i] as EpisodeItem;
                        if (item != null)
                        {
                            this.syleVoPlayer.CurrentStateChanged -= syleVoPlayer_CurrentStateChanged;

                            this.curVideoSource = video;
                            this.girlID = new Random().Next(1, 647);
                            this.checkMyBindings();
                            bufferLimitTextBlock.Text = "缓存播放中...";

                            DataContext = null;
                            DataContext = video;

                            GlobalViewService.SetSelectedEpisodeItem(video, item);
                            this.PlayVideo(video, item.VideoIndex, 0, item);

                            this.syleVoPlayer.CurrentStateChanged += syleVoPlayer_CurrentStateChanged;

                            break;
                        }
                    }
                }
            }
        }


        private void UpDateMiddleEpsideText()
        {
            // When the selected item is the last in the toolbar list, there is no next title to
            // show, so both texts are set to a no-more-programs message.
            if (this.toolBarEpisodelist.SelectedIndex + 1 == this.toolBarEpisodelist.Items.Count)
            {
                globePlayMiddleTimeText.Text = "暂无更多节目";
                playTimeMiddle.Text = "";
            }
            else
            {
                var item = this.toolBarEpisodelist.Items[this.toolBarEpisodelist.SelectedIndex + 1];
                this.globePlayMiddleTimeText.Text = (item as EpisodeItem).Title;
                this.playTimeMiddle.Text = "下一节目：" + (item as EpisodeItem).Title;
            }
        }

        private void ReplayTip_Tapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            if (this.replayTipContainer.Visibility == Visibility.Visible)
            {
                this.replayTipContainer.Visibility = Visibility.Collapsed;
                if (this.curVideoSource != null)
                {
                    // Closing the replay tip re-syncs both episode lists to the episode the global
                    // service has stored for this source.
                    this.toolBarEpisodelist.SelectedItem = this.episodeChooseList.SelectedItem = GlobalViewService.GetSelectedEpisodeItem(this.curVideoSource);
                }
            }
            else
            {
                this.replayTipContainer.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 是否还在work呢?
        /// 其实，这个在程序中采用的Task的情境下用处不是很大。所以我就不可控了。。。QAQ
        /// </summary>
        private volatile bool tempStillWorking = false;
        /// <summary>
        /// Setting this property does more than store a flag. False hides the prompt container and
        /// stops the Transitioning storyboard. True marks the album selection as changed and sets
        /// both curVideoSource and curVideoModelItem to null, so set it to true only after the
        /// source has been passed on elsewhere.
        /// </summary>
        public bool Stillworking
        {
            get
            {
                return this.tempStillWorking;
            }

            set
            {
                this.tempStillWorking = value;
                if (Stillworking == false)
                {
                    this.userPromptContainer.Visibility = Visibility.Collapsed;
                    this.Transitioning.Stop();
                }
                else
                {
                    GlobalViewService.IsAlbumSelectionChanged = true;
                    this.curVideoSource = null;
                    this.curVideoModelItem = null;
                }
            }
        }

        /**********************************
         * 切忌不能减速收起面板动画完成过慢，会导致闪烁问题*
         **********************************/
        private void HideReplyPanel()
        {
            // If the show storyboard is still active, or the panel is already collapsed, the panel
            // is collapsed at once without any animation.
            if (sbShowReplyPanel.GetCurrentState() == Windows.UI.Xaml.Media.Animation.ClockState.Active
                || this.commentContainer.Visibility == Visibility.Collapsed)
            {
                this.commentContainer.Visibility = Visibility.Collapsed;
                return;
            }

            //killMargin
            bool needAnimation = false;
            // The hide animation is set to run from 0 to -400 over 500 ms only when it does not
            // already start at 0. Per the note above, this must not run slower, or the panel
            // flickers.
            var margin = this.killMargin.From.Value;
            if (margin != 0)
            {
                needAnimation = true;
                this.killMargin.From = 0;
                this.killMargin.To = -400;
                this.killMargin.Duration = TimeSpan.FromMilliseconds(500);
            }

            bool needHideKeyBoard = false;
            if (this.commentBox.FocusState != FocusState.Unfocused)
            {
                needHideKeyBoard = true;
                // The comment box stops taking taps while the keyboard hides, so it cannot grab
                // focus again. It is re-enabled in the queued work.
                this.commentBox.IsHitTestVisible = false;
                InputPane.GetForCurrentView().TryHide();
            }

            // While the keyboard or animation is dismissing, the progress ring is shown and the
            // reply, refresh and exit buttons are disabled. The queued work restores them and
            // collapses the panel afterwards.
            if (needHideKeyBoard || needAnimation)
            {
                this.progressRing.Visibility = Visibility.Visible;
                this.progressRing.IsActive = true;
                this.replyButton.IsHitTestVisible = false;
                this.refreshButton.IsHitTestVisible = false;
                this.exitButton.IsHitTestVisible = false;

                sbShowReplyPanel.Begin();
                this.AddProcessWork(
                    0,
                    delegate
                    {
                    if (needHideKeyBoard)
                    {
                        this.commentBox.IsHitTestVisible = true;
                    }
                    this.replyButton.IsHitTestVisible = true;
                    this.refreshButton.IsHitTestVisible = true;
                    this.exitButton.IsHitTestVisible = true;

                    this.progressRing.IsActive = false;
                    this.progressRing.Visibility = Visibility.Collapsed;
                    this.commentContainer.Visibility = Visibility.Collapsed;
                });
            }
        }

        private void DataErrGrid_Refresh_Tapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            this.DataErrGrid.Visibility = Visibility.Collapsed;
            this.OnRefreshVideoSource(this.curVideoSource);
        }

        private void DataErrGrid_Back_Tapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            this.DataErrGrid.Visibility = Visibility.Collapsed;
            Application.Current.GoHome();
            XMediaHelper.SetTextOnTitle("");
        }

        #region 初始化数据函数部分

        private void checkMyBindings()
        {
            //绑定空壳数据
            StackTask sTask = new StackTask();
            // Two delegates are pushed onto the stack task: one clears DataContext and one sets it
            // to the current source. Their run order is decided by StackTask.
            sTask.PushItems(
                delegate { this.DataContext = null; },
                delegate { this.DataContext = curVideoSource; });
        }

        #endregion

        #region 时间轴的设置

        /* 必须先在前端写手动绑定好事件触发器，否则后台不能手动修改 */
        private void noNetGrid_Tapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            this.noNetGrid.Visibility = Visibility.Collapsed;
            this.OnRefreshVideoSource(this.curVideoSource);
        }

        private void commentPopButton_Click(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            this.commentButtonContainer.IsHoldingEnabled = false;
            var transform = this.commentButtonContainer.RenderTransform as TranslateTransform;
            var rect = this.commentButtonContainer.GetBoundingRect(this);
            // The translate transform and easing are created only the first time. Later pops reuse
            // them and only reset Y and the animation start.
            if (transform == null)
            {
                this.commentButtonContainer.RenderTransform =
                    transform = new TranslateTransform();
                this.aniCommentButton.To = rect.Bottom - rect.Top - this.commentPopButton.Height;
                this.aniCommentButton.EasingFunction = new CubicEase()
                {
                    EasingMode = EasingMode.EaseInOut
                };
            }
            // Y is the container height minus the button height, so only the button stays visible
            // after sliding.
            transform.Y = rect.Bottom - rect.Top - this.commentPopButton.Height;
            this.aniCommentButton.From = 0;
            this.aniCommentButton.Duration = TimeSpan.FromMilliseconds(300);
            this.commentBox.Text = "";
            this.sbCommentButton.Begin();
            this.commentContainer.Visibility = Visibility.Collapsed;

        }

        #endregion

        #endregion

        private void bvcInstanceStackPanel_Tapped(object sender, Windows.UI.Xaml.Input.TappedRoutedEventArgs e)
        {
            Application.Current.NavigationService.Navigate(typeof(BvcInstancePage),
                (sender as StackPanel).Tag);
        }

        #region 切换视频集数的快捷方法（AutoHide问题存在，存在问题！！！）

        /// <summary>
        /// 当前playIndex为注释选择的集数-根据当前播放进度改变
        /// VideoImage_Tapped打开底部工具栏，startInfoPage停留在之前无法进入的空白页
        /// 此方法可能使得工具栏中的选集与视频列表Header头所显示的不一致，因为VideoImage_Tapped后，底部工具栏只是OverLay活动视图
        /// 注意在AlbumPage_SelectionChanged的修正，使其工具栏解除Holding
        /// 但是播放的时候又把toolBarContainer解除开，属于bug问题！！//已修复！！
        /// </summary>
        /// <param name="playVideoIndex">当前集数</param>
        public override void changeEpisodeFromIndex(int playVideoIndex)
        {
            // There is nothing to switch without a source and its episode list. The loop matches
            // the episode whose Index equals playVideoIndex and only ever handles that first
            // match.
            if(curVideoSource==null ||  curVideoSource.Episodes == null)
            {
                return;
            }
            for (int i =0;i< curVideoSource.Episodes.Count;i++)
            {
                var epItem = curVideoSource.Episodes[i] as VideoIndex;
                if (epItem.Index == playVideoIndex)
                {
                    this.epIndexByIndex = i;
                    int ep = epItem.Index;

                    var video = App.VideoHttpService.GetVideo(new VideoPara(curVideoSource, i, 0, ep));
                    if (video.m3u8list != null)
                    {
                        curVideoSource = video;
                        //根据ep切换视频！！！syleVoPlayer即可
                        this.syleVoPlayer.Source = new Uri(video.m3u8list);

                        //重置当前工作集数为选择集数
                        episodeChooseList.SelectedIndex = i;
                        toolBarEpisodelist.SelectedIndex = i;
                    }
                    else
                    {
                        //获取m3U8对应错误，则绑定列表为-1，保证不出现definiteIndex越界问题
                        this.epIndexByIndex = -1;
                    }
                    break;
                }
            }
            
        }

        #endregion

        #region 以下Test Code

        private void pinButton_Click(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            if (this.curVideoSource == null)
            {
                return;
            }

            this.appBar.IsOpen = false;
            var rc = this.curVideoSource;
            // Pinning is skipped when no source is loaded. The app bar is closed before the tile
            // is pinned.
            PinTileViewModel.Pin(rc.Title, rc.Img, rc.BrifeIntroduction, this.curVideoSource);
        }

        private async void commentButton_Click(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            var transform = this.commentButtonContainer.RenderTransform as TranslateTransform;
            if (transform != null)
            {
                this.commentButtonContainer.IsHoldingEnabled = true;
                this.commentBox.Text = "";
                transform.Y = 0;
            }
            this.commentContainer.Visibility = Visibility.Visible;
            // A 10 ms delay lets the container become visible before focus is requested. A
            // collapsed box does not take focus.
            await Task.Delay(10);
            this.commentBox.Focus(FocusState.Programmatic);
            this.sbCommentButton.Begin();
        }

        private void cancelButton_Click(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            commentContainer.Visibility = Visibility.Collapsed;
            this.commentButtonContainer.IsHoldingEnabled = true;
            // Cancelling resets comment paging and text, matching the reset done when a new record
            // loads.
            this.commentPage = 1;
            this.commentBox.Text = "";
            this.isQuality = false;
        }
    }
    #endregion

    #region 数据类型部分

    /// <summary>
    /// 视频记录类。
    /// </summary>
    public class VideoRecord : DorlaNor.UmengDataContracts.VideoRecord
    {
        /// <summary>
        /// 输出视频id。
        /// </summary>
        string output_videoID
        {
            get
            {
                return this.videoID;
            }
        }

        /// <summary>
        /// 输出播放次数。
        /// </summary>
        public string PlayCountString
        {
            get
            {
                return "播放次数：" + this.playCount;
            }
        }

        /// <summary>
        /// 输出上映时间。
        /// </summary>
        string LastWatchTime
        {
            get
            {
                return "上次看到：" + this.browseTime;
            }
        }

        /// <summary>
        /// 输出电视类型的字符串。
        /// </summary>
        string OutputTvTypeString
        {
            get
            {
                if (this.visitPath != null)
                {
                    // Any path containing "Movie" is a film. Both TV series and anime are shown
                    // under the anime label. Other types are shown as stored, and a null path
                    // gives an empty string.
                    if (this.visitPath.Contains("Movie"))
                        return "电影";
                    else if (this.tvTypeString == "电视剧" || this.tvTypeString == "动漫")
                    {
                        return "动漫";
                    }
                    else if (this.tvTypeString == "综艺")
                        return "综艺";
                    return this.tvTypeString;
                }
                return "";
            }
        }

        /// <summary>
        /// 输出新上架集数的字符串。
        /// </summary>
        public string EpisodeNumString
        {
            get
            {
                if (this.visitPath != null)
                {
                    // Films and non-series titles show no update count. Series show "updated to N
                    // episodes" from updateVideoCount.
                    if (this.visitPath.Contains("Movie") || !this.isSeries)
                        return "";
                    else
                        return string.Format("更新至{0}集", this.updateVideoCount);
                }
                return "";
            }
        }

        /// <summary>
        /// 输出播放的集数
        /// </summary>
        string OutputPlayVideoIndex
        {
            get
            {
                return "播放到：" + this.playVideoIndex + "集";
            }
        }
    }

    #endregion
}
