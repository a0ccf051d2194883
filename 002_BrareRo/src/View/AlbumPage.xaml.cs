/*
 * Part of the album page that fills the detail text from the view model's category-specific
 * fields, picks how episodes continue playing, and switches the player between a portrait mini
 * layout and a landscape full layout, with an orientation lock. It also highlights the current
 * episode in the episode blocks and turns a resolved video link into the player's source. When
 * playback stops it restarts the video and escalates retries, and it works out the resume position
 * from history, the page argument or a skip-trailers start. These paths share the page's
 * _viewModel, the global App.history record, and flags such as _isPortrait, _isLockScreen and
 * _retryCount, which later calls read back.
 */
namespace BrareRo.View
{
    using System;
    using System.Text;
    using Windows.ApplicationModel;
    using Windows.ApplicationModel.DataTransfer;
    using Windows.Devices.Sensors;
    using Windows.Foundation;
    using Windows.Graphics.Display;
    using Windows.Storage;
    using Windows.Storage.Streams;
    using Windows.System.UserProfile;
    using Windows.UI.ApplicationSettings;
    using Windows.UI.Core;
    using Windows.UI.Notifications;
    using Windows.UI.Popups;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Data;
    using Windows.UI.Xaml.Documents;
    using Windows.UI.Xaml.Input;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Media.Animation;
    using Windows.UI.Xaml.Media.Imaging;
    using Windows.UI.Xaml.Navigation;
    using Helper;
    using Model;
    using ViewModel;
    using UserControls;

    /// <summary>
    /// 专辑页
    /// </summary>
    public partial class AlbumPage : DORDATORBasePage
    {
        #region View绑定数据
        #region 绑定视图显示数据
        /// <summary>
        /// 初始化视图中所有信息
        /// </summary>
        private void SetShowItems()
        {
            // Every later line reads Model and CurrentTv, so without them nothing is touched and
            // the labels keep whatever visibility they had before.
            if (_viewModel == null || _viewModel.Model == null || _viewModel.Model.CurrentTv == null)
                return;

            // CategoryId alone decides which labels appear and which caption each gets; the same
            // value also drives SetContinuousPlayType.
            var channelId = _viewModel.Model.CategoryId;
            #region 视图显示逻辑
            // The per-episode plot line is only ever shown for category 2, and only when the
            // current episode has a description.
            if (channelId == 2)
            {
                if (!string.IsNullOrEmpty(_viewModel.Model.CurrentTv.Description))
                {
                    txtCurDescription.Visibility = Visibility.Visible;
                    txtCurDescription.Text = "本集剧情：" + _viewModel.Model.CurrentTv.Description;
                }
                else
                    txtCurDescription.Visibility = Visibility.Collapsed;
            }
            else
                txtCurDescription.Visibility = Visibility.Collapsed;
            // For the listed categories the count is shown unless TvSets converts to 0; the check
            // reads TvSets while the displayed text uses Tv_sets.
            if (channelId == 2
                || channelId == 4
                || channelId == 3
                || channelId == 11
                || channelId == 9
                || channelId == 12
                || channelId == 15
                )
            {
                if (Helper.Utility.ToInt32(_viewModel.Model.TvSets) == 0)
                {
                    txtEpisodeCount.Visibility = Visibility.Collapsed;
                }
                else
                {
                    txtEpisodeCount.Visibility = Visibility.Visible;
                    txtEpisodeCount.Text = "集数：" + _viewModel.Model.Tv_sets;
                }
            }
            else
                txtEpisodeCount.Visibility = Visibility.Collapsed;
            // An empty year or "0" hides the line. txtYear is made visible first, so any category
            // without a caption branch below must collapse it again.
            if (!string.IsNullOrEmpty(_viewModel.Model.Year) && _viewModel.Model.Year != "0")
            {
                txtYear.Visibility = Visibility.Visible;
                if (channelId == 7)
                {
                    // The suffix is written back into the model's Year, so it lasts past this
                    // call; the Contains test keeps a second call from doubling it ("12" becomes
                    // "12期" once and then stays).
                    if (!_viewModel.Model.Year.Contains("期"))
                    {
                        _viewModel.Model.Year = _viewModel.Model.Year + "期";
                    }
                    txtYear.Text = "时间：" + _viewModel.Model.Year;
                }
                else if (channelId == 6)
                    txtYear.Text = "更新：" + _viewModel.Model.Year;
                else if (channelId == 1 || channelId == 2 || channelId == 4)
                    txtYear.Text = "上映：" + _viewModel.Model.Year;
                else if (channelId == 16)
                    txtYear.Text = "首映：" + _viewModel.Model.Year;
                else if (channelId == 26
                    || channelId == 25)
                    txtYear.Text = "时间：" + _viewModel.Model.Year;
                else
                    txtYear.Visibility = Visibility.Collapsed;
            }
            else
                txtYear.Visibility = Visibility.Collapsed;
            // txtTime is shown only for a non-empty duration in a category outside this list; this
            // method sets its visibility but never its text.
            if (!string.IsNullOrEmpty(_viewModel.Model.Duration))
            {
                if (channelId == 1
                    || channelId == 2
                    || channelId == 4
                    || channelId == 6
                    || channelId == 7
                    || channelId == 16
                    || channelId == 9
                    || channelId == 3
                    || channelId == 11
                    || channelId == 12
                    || channelId == 15
                    || channelId == 26
                    || channelId == 25
                    )
                    txtTime.Visibility = Visibility.Collapsed;
                else
                    txtTime.Visibility = Visibility.Visible;
            }
            else
                txtTime.Visibility = Visibility.Collapsed;
            // Tags are shown with a type caption for any category whenever they are non-empty.
            if (!string.IsNullOrEmpty(_viewModel.Model.Tags))
            {
                txtTages.Visibility = Visibility.Visible;
                txtTages.Text = "类型：" + _viewModel.Model.Tags;
            }
            else
                txtTages.Visibility = Visibility.Collapsed;
            // The caption depends on the category. Categories without a branch hide the actors
            // line even when the field has text.
            if (!string.IsNullOrEmpty(_viewModel.Model.Mainactors))
            {
                txtMainActors.Visibility = Visibility.Visible;
                if (channelId == 1 || channelId == 2 || channelId == 16)
                    txtMainActors.Text = "主演：" + _viewModel.Model.Mainactors;
                else if (channelId == 4
                    || channelId == 15)
                    txtMainActors.Text = "主角：" + _viewModel.Model.Mainactors;
                else if (channelId == 7)
                    txtMainActors.Text = "明星：" + _viewModel.Model.Mainactors;
                else if (channelId == 6)
                    txtMainActors.Text = "主持：" + _viewModel.Model.Mainactors;
                else if (channelId == 11
                    || channelId == 12)
                    txtMainActors.Text = "主讲：" + _viewModel.Model.Mainactors;
                else
                    txtMainActors.Visibility = Visibility.Collapsed;
            }
            else
                txtMainActors.Visibility = Visibility.Collapsed;
            // txtzDirector serves two roles: guests for category 6 and directors for categories 1,
            // 2 and 16.
            if (channelId == 6)
            {
                if (!string.IsNullOrEmpty(_viewModel.Model.Actors))
                {
                    txtzDirector.Visibility = Visibility.Visible;
                    txtzDirector.Text = "嘉宾：" + _viewModel.Model.Actors;
                }
                else
                    txtzDirector.Visibility = Visibility.Collapsed;
            }
            else
                txtzDirector.Visibility = Visibility.Collapsed;
            // The `channelId != 6` guard keeps this block from collapsing the guest line that the
            // block above just set for category 6.
            if (channelId == 1 || channelId == 2
                || channelId == 16)
            {
                if (!string.IsNullOrEmpty(_viewModel.Model.Directors))
                {
                    txtzDirector.Visibility = Visibility.Visible;
                    txtzDirector.Text = "导演：" + _viewModel.Model.Directors;
                }
                else
                    txtzDirector.Visibility = Visibility.Collapsed;
            }
            else if (channelId != 6)
                txtzDirector.Visibility = Visibility.Collapsed;
            // The source line uses Column_name and appears only for category 3.
            if (channelId == 3)
            {
                if (!string.IsNullOrEmpty(_viewModel.Model.Column_name))
                {
                    txtSource.Visibility = Visibility.Visible;
                    txtSource.Text = "来源：" + _viewModel.Model.Column_name;
                }
                else
                    txtSource.Visibility = Visibility.Collapsed;
            }
            else
                txtSource.Visibility = Visibility.Collapsed;

            // gridDesc is collapsed when Desc is empty; txtDescription itself is only changed in
            // the non-empty branch.
            if (!string.IsNullOrEmpty(_viewModel.Model.Desc))
            {
                txtDescription.Visibility = Visibility.Visible;
                txtDescription.Text = "简介：" + _viewModel.Model.Desc;
                gridDesc.Visibility = Visibility.Visible;
            }
            else
            {
                gridDesc.Visibility = Visibility.Collapsed;
            }
            // The play total is always written, even when Vv is empty, leaving only the caption.
            txtVv.Text = "总播放：" + _viewModel.Model.Vv;
            #endregion
        }
        /// <summary>
        /// 连播类型设置
        /// </summary>
        private void SetContinuousPlayType()
        {
            #region 连播类型
            // Only Model is checked here, so this call expects _viewModel to be set already.
            if (_viewModel.Model == null)
                return;
            var channelId = _viewModel.Model.CategoryId;
            // Category 2 gives the drama type; 6, 9, 14 and 102 give the multi type; every other
            // category gives the single type.
            switch (channelId)
            {
                case 2:
                    {
                        _continuousPlayType = ContinuousPlay_Type.ETvDramas;
                        break;
                    }
                case 6:
                case 9:
                case 14:
                case 102:
                    {
                        _continuousPlayType = ContinuousPlay_Type.EMulty;
                        break;
                    }
                default:
                    {
                        _continuousPlayType = ContinuousPlay_Type.ESingle;
                        break;
                    }
            }
            // The global history can override the switch. More than one set in a category other
            // than 2 forces the multi type, so category 1 with AllSet 3 becomes EMulty, while
            // category 2 keeps ETvDramas.
            if (App.history.AllSet > 1 && _viewModel.Model.CategoryId != 2)
                _continuousPlayType = ContinuousPlay_Type.EMulty;
            #endregion
        }
        /// <summary>
        /// 转为小窗口模式
        /// </summary>
        private void ChangeToMiniMode()
        {

            // Mini mode refills Value440 and Value250 through GetValue with those same numbers,
            // whereas full mode overwrites them with the window size.
            _viewModel.Value440 = _viewModel.GetValue(440);
            _viewModel.Value250 = _viewModel.GetValue(250);
            playGrid.SetValue(Grid.RowProperty, 1);
            playGrid.SetValue(Grid.RowProperty, 1);
            playGrid.Margin = new Thickness(0, 20, 0, 0);
            LoadingCoverGrid.Margin = new Thickness(0, 20, 0, 0);
            VideoTitle.MaxWidth = 300;
            HideTvTypeList();
            LogoStackPanel.Visibility = Visibility.Visible;
            pivotAlbum.Visibility = Visibility.Visible;
            // The offline tip comes back only in offline mode. Full mode collapses it
            // unconditionally.
            if (_isOfflineOperateMode)
            {
                tbOfflineTip.Visibility = Visibility.Visible;
            }
            PlayControlGrid.Visibility = Visibility.Collapsed;
            imgFavor.Visibility = Visibility.Collapsed;
            tvTypeStackPanel.Visibility = Visibility.Collapsed;
            NextVideo.Visibility = Visibility.Collapsed;
            VideoTitleGrid.Visibility = Visibility.Collapsed;
            commandBar.Visibility = Visibility.Visible;
            imgChange.Source = new BitmapImage(new Uri("ms-appx:///icons/fullbutton.png"));
            // Both modes refresh the cover state from the player's current state after rearranging
            // the layout.
            SetPlayerConverState(syleVoPlayer.CurrentState);
            // _isPortrait is what ChangeMode_Tapped and imgLock_Tapped read to decide which way to
            // switch and whether locking is allowed.
            _isPortrait = true;
        }
        private void ChangeToFullMode()
        {
            // In full mode the player area is sized to the whole window bounds rather than the
            // fixed mini values.
            var rect = (Window.Current.CoreWindow.Bounds);
            _viewModel.Value440 = rect.Width;
            _viewModel.Value250 = rect.Height;
            playGrid.SetValue(Grid.RowProperty, 0);
            playGrid.SetValue(Grid.RowProperty, 3);
            playGrid.Margin = new Thickness(0);
            LoadingCoverGrid.Margin = new Thickness(0);
            VideoTitle.MaxWidth = 500;
            pivotAlbum.Focus(FocusState.Programmatic);
            HideShareMenu();
            LogoStackPanel.Visibility = Visibility.Collapsed;
            pivotAlbum.Visibility = Visibility.Collapsed;
            tbOfflineTip.Visibility = Visibility.Collapsed;
            DownloadMark.Visibility = Visibility.Collapsed;
            commandBar.Visibility = Visibility.Collapsed;
            imgFavor.Visibility = Visibility.Visible;
            tvTypeStackPanel.Visibility = Visibility.Visible;
            NextVideo.Visibility = Visibility.Visible;
            VideoTitleGrid.Visibility = Visibility.Visible;
            imgChange.Source = new BitmapImage(new Uri("ms-appx:///icons/toMini.png"));
            SetPlayerConverState(syleVoPlayer.CurrentState);
            _isPortrait = false;
        }
        /// <summary>
        /// The tap does not call ChangeToFullMode or ChangeToMiniMode directly. It only changes the
        /// rotation preference and the button image.
        /// </summary>
        private void ChangeMode_Tapped(object sender, TappedRoutedEventArgs e)
        {
            // _isChangeModeTapped is true only while this handler runs and is cleared again at its
            // end.
            _isChangeModeTapped = true;
            if (_isPortrait)
            {
                // Leaving portrait asks the system for either landscape orientation.
                DisplayInformation.AutoRotationPreferences = DisplayOrientations.Landscape | DisplayOrientations.LandscapeFlipped;
                imgChange.Source = new BitmapImage(new Uri("ms-appx:///icons/toMini.png"));
            }
            else
            {
                // Going back to portrait attaches the default accelerometer at an 800 ms report
                // interval so OrientationSensor_ReadingChanged can follow the device. Without an
                // accelerometer this step is skipped.
                _orientationSensor = Accelerometer.GetDefault();
                if (_orientationSensor != null)
                {
                    // Establish the report interval
                    _orientationSensor.ReportInterval = 800;

                    _orientationSensor.ReadingChanged += new TypedEventHandler<Accelerometer, AccelerometerReadingChangedEventArgs>(OrientationSensor_ReadingChanged);
                }
                // Returning to portrait also drops any landscape lock, so imgLock_Tapped starts
                // from the unlocked state next time.
                DisplayInformation.AutoRotationPreferences = DisplayOrientations.Portrait;
                _isLockScreen = false;
                imgChange.Source = new BitmapImage(new Uri("ms-appx:///icons/fullbutton.png"));
            }
            _isChangeModeTapped = false;
        }
        /// <summary>
        /// 锁定屏幕方向
        /// </summary>
        private void imgLock_Tapped(object sender, TappedRoutedEventArgs e)
        {
            // Locking only happens in full mode; a tap while unlocked in portrait does nothing.
            if (!_isLockScreen)
            {
                if (!_isPortrait)
                {
                    _isLockScreen = true;
                    imgLock.Source = new BitmapImage(new Uri("ms-appx:///icons/unlock.png"));
                    // The lock pins plain Landscape, excluding the flipped orientation that
                    // ChangeMode_Tapped allows.
                    DisplayInformation.AutoRotationPreferences = DisplayOrientations.Landscape;
                    UserControls.Toast.ShowMessage("屏幕方向已锁定");
                }
            }
            else
            {
                _isLockScreen = false;
                imgLock.Source = new BitmapImage(new Uri("ms-appx:///icons/lock.png"));
                // On unlock, rotation is freed with None unless _isSettingLockScreen is set, in
                // which case the current preference is left in place.
                if (_isSettingLockScreen == false)
                {
                    DisplayInformation.AutoRotationPreferences = DisplayOrientations.None;
                }
                UserControls.Toast.ShowMessage("已取消屏幕方向锁定");
            }
        }
        /// <summary>
        /// 隐藏左右下角组件
        /// </summary>
        private void HideTimer_Tick(object sender, object e)
        {
            // The timer acts as one-shot. When the player is paused the controls stay visible;
            // otherwise they and the type list are hidden.
            HideTimer.Stop();
            if (syleVoPlayer.CurrentState != Windows.UI.Xaml.Media.MediaElementState.Paused)
            {
                PlayControlGrid.Visibility = Visibility.Collapsed;
                HideTvTypeList();
                if (HideTimer != null)
                    HideTimer.Stop();
            }
        }
        /// <summary>
        /// 设置下集按钮
        /// </summary>
        private void SetNextButton()
        {
            // The next button starts disabled. It is enabled only when there is more than one set
            // and Order is below Episode_count, so Order 5 of 5 stays disabled.
            NextVideo.Source = new BitmapImage(new Uri("ms-appx:///icons/nonextvideo.png"));
            NextVideo.IsHitTestVisible = false;
            if (App.history.AllSet > 1)
            {
                if (App.history.Order < App.history.Episode_count)
                {
                    NextVideo.Source = new BitmapImage(new Uri("ms-appx:///icons/nextvideo.png"));
                    NextVideo.IsHitTestVisible = true;
                    //影片视频切换
                    if (!BrareRo.Helper.NetworkHelper.CheckNetworkIsAvailable() && !BrareRo.Helper.DataBaseHelper.IsNextOfflineExists(App.history.AlbumId, App.history.Order))
                    {
                        NextVideo.Source = new BitmapImage(new Uri("ms-appx:///icons/nonextvideo.png"));
                        NextVideo.IsHitTestVisible = false;
                    }
                }
            }
        }
        #endregion
        #region 设置数据选中项
        /// <summary>
        /// 设置选中项
        /// 1、清空选中项
        /// 2、设置当前视频所处的位置
        /// 3、按照倒序设置选中项
        /// </summary>
        private void SetSeletedIndex(bool isAutoPlay = true)
        {
            // Nothing is highlighted when there is no model or no episode blocks.
            if (_viewModel.Model == null || _viewModel.EpisodeBlockList == null || _viewModel.EpisodeBlockList.Count == 0)
                return;
            
            // Every block's index is reset to -1 first, so only the block holding the current
            // episode ends up with a selection.
            for (var index = 0; index < _viewModel.EpisodeBlockList.Count; index++)
            {
                _viewModel.EpisodeBlockList[index].CurSelectIndex = -1;
                if (_viewModel.EpisodeBlockList[index].TvList == null || _viewModel.EpisodeBlockList[index].TvList.Count == 0)
                {
                    if (_viewModel.Model.CurrentTv.Block_now == _viewModel.EpisodeBlockList[index].Block)
                    {
                        // A block with no loaded episode list highlights by order alone: each
                        // block holds 100 episodes, so order 137 gives index 36 and order 100
                        // index 99 in its block.
                        _viewModel.EpisodeBlockList[index].CurSelectIndex = (_viewModel.Model.CurrentTv.Order - 1) % 100;
                    }
                    continue;
                }
                // In a loaded list, any item still carrying the highlight colour is reset to the
                // plain colour. The item whose TvId matches the current episode gets the highlight
                // and becomes the block's selected index.
                for (var i = 0; i < _viewModel.EpisodeBlockList[index].TvList.Count; i++)
                {
                    if (_viewModel.EpisodeBlockList[index].TvList[i].TvBgColor == "#78a524")
                    {
                        _viewModel.EpisodeBlockList[index].TvList[i].TvBgColor = "#373737";
                    }
                    if (_viewModel.EpisodeBlockList[index].TvList[i].TvId == _viewModel.Model.CurrentTv.TvId)
                    {
                        _viewModel.EpisodeBlockList[index].CurSelectIndex = i;
                        _viewModel.EpisodeBlockList[index].TvList[i].TvBgColor = "#78a524";
                        if (isAutoPlay)
                        {
                            // Each earlier item has already been reset in this loop, so TvList[i -
                            // 1] still carries the highlight only if it also matched the current
                            // TvId. It is then cleared, and scanning goes on when descending or
                            // stops when ascending.
                            if (i > 0)
                            {
                                if (_viewModel.EpisodeBlockList[index].TvList[i - 1].TvBgColor == "#78a524")
                                {
                                    {
                                        _viewModel.EpisodeBlockList[index].TvList[i - 1].TvBgColor = "#373737";
                                        if (!_isAsc)
                                            continue;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // In ascending order a match at position 0 ends the scan of that
                                // block, so later items are not reset in this pass.
                                if (_isAsc)
                                    break;
                            }
                        }
                    }
                }
            }
            // Category 6 is re-sorted through SetEpisodeSort after the highlight is set.
            if (_viewModel.Model.CategoryId == 6)
            {
                SetEpisodeSort();
            }
        }
        private void VideoListPivot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The two indicator images swap sources, so tab 1 shows the focus image on
            // UnFocusImage and the normal one on FocusImage.
            if (VideoListPivot.SelectedIndex == 1)
            {
                FocusImage.Source = new BitmapImage(new Uri("ms-appx:///Resources/Page_number_normal.png"));
                UnFocusImage.Source = new BitmapImage(new Uri("ms-appx:///Resources/Page_number_focus.png"));
            }
            else
            {
                FocusImage.Source = new BitmapImage(new Uri("ms-appx:///Resources/Page_number_focus.png"));
                UnFocusImage.Source = new BitmapImage(new Uri("ms-appx:///Resources/Page_number_normal.png"));
            }
        }
        /// <summary>
        /// When enabled, the label copies ShowType from the selected Resource, and stays unchanged
        /// if nothing is selected. When disabled, the panel ignores taps and the label falls back
        /// to 高清.
        /// </summary>
        private void SetTvTypeStatus(bool isEnable)
        {
            if (isEnable)
            {
                tvTypeStackPanel.IsHitTestVisible = true;
                var selectItem = TvTypeList.SelectedItem as BrareRo.Model.Resource;
                if (selectItem != null)
                    tbDefaultTvType.Text = selectItem.ShowType;
            }
            else
            {
                tvTypeStackPanel.IsHitTestVisible = false;
                tbDefaultTvType.Text = "高清";
            }
        }
        #endregion
        #endregion

        #region 视频等操作
        /// <summary>
        /// mp4链接获取成功
        /// 1、过滤链接
        /// 2、播放视频
        /// </summary>
        /// <param name="VideoUrl"></param>
         private void HandleGetMp4Url(string VideoUrl, Exception exception)
        {
            // GetMp4UrlHandle works as a one-shot gate. The first callback clears it and
            // continues, and any call while it is null returns at once. A failed callback also
            // clears it, and nothing is played.
            if (GetMp4UrlHandle != null)
                GetMp4UrlHandle = null;
            else
                return;
            if (exception == null && VideoUrl != null)
            {
                // The lambda runs on the page's UI thread through the dispatcher. The call is not
                // awaited, so this method returns before the source is set.
                Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
                {
                    VideoUrl = SubVideoUrl(VideoUrl);
                    // A link that SubVideoUrl cannot cut out leaves the player source unchanged.
                    if (VideoUrl != null)
                    {
                        needCountKdb = false;
                        syleVoPlayer.Source = new Uri(VideoUrl);//视频url!
                    }
                });
            }
        }
        /// <summary>
        /// 进度
        /// </summary>
        private void ProgressTimer_Tick(object sender, object e)
        {
            // The bar is simulated rather than measured. Above 95 the timer stops; above 60 each
            // tick adds 0 or 1, otherwise 0 to 2, so 59 can reach at most 61 next tick.
            if (_viewModel.Progress > 95)
            {
                ProgressTimer.Stop();
            }
            else
            {
                Random random = new Random();
                if (_viewModel.Progress > 60)
                {
                    _viewModel.Progress += random.Next(2);
                }
                else
                    _viewModel.Progress += random.Next(3);
            }
        }
        /// <summary>
        /// 播放结束，重新播放
        /// </summary>
        private void MyTime_ReSetPlay(object sender, object e)
        {
            // Nothing happens while playing. On the first stopped tick the replay tip and its
            // animation are shown; on later ticks, once _isShowTip is false, the video is
            // replayed.
            if (syleVoPlayer.CurrentState != MediaElementState.Playing)
            {
                if (_isShowTip)
                {
                    tbReplayTip.Visibility = Visibility.Visible;
                    ShowTip.Begin();
                    ShowTip.Completed += ShowTip_Completed;
                    _isShowTip = false;
                }
                else
                {
                    RePlayVideo();
                }
            }
        }

        /// <summary>
        /// A remembered time from a source change wins over everything else. Otherwise the resume
        /// time comes from history, then the page argument or the skip start, and finally the
        /// elapsed span.
        /// </summary>
        private double GetStartTime()
        {
            //换源是否需要记忆时间
            if (changeVidPlayedTime>0)
            {
                return changeVidPlayedTime;
            }
            //是否登录
            if (BrareRo.Helper.IsolatedSettingsHelper.GetSetting(BrareRo.Helper.IsolatedSettingsHelper.cookie_qencry) == null)
            {
                var item = DataBaseHelper.GetHistoryByTvID(App.history.TvId);
                if (item != null && item.Desc != null && item.Desc != "已看完")
                {
                    App.history.VideoPlayTime = item.VideoPlayTime;
                }
            }
            else
            {
                var item = DataBaseHelper.GetCloudHistoryByTvID(App.history.TvId);
                if (item != null && item.Desc != null && item.Desc != "已看完")
                {
                    App.history.VideoPlayTime = item.VideoPlayTime;
                }
            }
            // When less than a second has been played, the resume position comes from history or
            // the page argument instead of the span.
            if (_playedTimeSpan.TotalSeconds < 1)
            {
                // PlayTime holds milliseconds: "90000" becomes 90 seconds. It is cleared after
                // use, so the page argument applies only once.
                if (!string.IsNullOrEmpty(_viewModel.PlayTime) && Helper.Utility.ToDouble(_viewModel.PlayTime) > 0)
                {
                    App.history.VideoPlayTime = Helper.Utility.ToDouble(_viewModel.PlayTime) / 1000;
                    _viewModel.PlayTime = null;
                }
               
                var result = App.history.VideoPlayTime;
                // With skipping on, a saved position at or before the skip start is replaced by
                // StartTime, so StartTime 75 and VideoPlayTime 0 start at 75. The toast is shown
                // once, guarded by IsReminded.
                if (isSkip && App.history.StartTime>=App.history.VideoPlayTime)
                {
                    if (isSkip && !IsReminded)
                    {
                        UserControls.Toast.ShowMessage(Helper.LoadString.GetString("MsgSkipTrailers"));
                        IsReminded = true;
                    }
                    result = App.history.StartTime;
                    

                }
                return result;
            }

            // Once at least a second has played, the elapsed span is used as the resume point, as
            // in a replay.
            return _playedTimeSpan.TotalSeconds;
        }

        private void SetStartTime()
        {
            // The remembered time from a source change is read first and then set to -1, so it
            // applies to a single start only.
            needCountKdb = false;
            double startTime = GetStartTime();
            changeVidPlayedTime = -1;
            syleVoPlayer.Position = TimeSpan.FromSeconds(startTime);

        }

        /// <summary>
        ///  重播当前视频
        /// </summary>
        private void RePlayVideo()
        {
            // A replay needs a current episode with a DefaultVid; otherwise nothing happens and
            // _retryCount stays the same.
            if (_viewModel != null)
            {
                if (_viewModel.Model != null)
                {
                    if (_viewModel.Model.CurrentTv != null && !string.IsNullOrEmpty(_viewModel.Model.CurrentTv.DefaultVid))
                    {
                        //数据滴加载
                        BufferingLoading();
                        tbReplayTip.Visibility = Visibility.Collapsed;
                        // The player is stopped and its source cleared before retrying, so the old
                        // stream is released first.
                        syleVoPlayer.Stop();
                        syleVoPlayer.Source = null;
                        // Retries escalate. The first disposes the local server and replays the
                        // same source. The second steps the type list down one entry. Every later
                        // retry forces entry 0.
                        _retryCount++;
                        if (_retryCount == 1)
                        {
                            if (localServer != null)
                            {
                                localServer.Dispose();
                                localServer = null;
                            }
                        }
                        else if (_retryCount == 2)
                        {
                            // On the second retry, index 2 with three items drops to 1, and index
                            // 1 drops to 0. At index 0 neither the server nor the selection
                            // changes.
                            if (TvTypeList.SelectedIndex > 1)
                            {
                                if (localServer != null)
                                {
                                    localServer.Dispose();
                                    localServer = null;
                                }
                                if (TvTypeList.Items.Count >= 2)
                                {
                                    TvTypeList.SelectedIndex = 1;
                                    ChangVid();

                                }
                            }
                            else if (TvTypeList.SelectedIndex > 0)
                            {
                                if (localServer != null)
                                {
                                    localServer.Dispose();
                                    localServer = null;
                                }
                                if (TvTypeList.Items.Count >= 1)
                                {
                                    TvTypeList.SelectedIndex = 0;
                                    ChangVid();

                                }
                            }
                        }
                        else
                        {
                            if (localServer != null)
                            {
                                localServer.Dispose();
                                localServer = null;
                            }
                            // From the third retry on, the list is reset to its first entry
                            // whenever it has any items, whatever the current selection.
                            if (TvTypeList.Items.Count >= 1)
                            {
                                TvTypeList.SelectedIndex = 0;
                                ChangVid();
                            }
                        }
                        // DoPlayVideo is called after every retry step, including after ChangVid
                        // has switched the source.
                        DoPlayVideo();
                       

                    }
                }
            }

        }
        /// <summary>
        /// 处理url
        /// </summary>
        /// <param name="VideoUrl"></param>
        /// <returns></returns>
        private string SubVideoUrl(string VideoUrl)
        {
            // This expects the text to contain "http" with a double quote somewhere after it, and
            // gives null otherwise.
            int httpIndex = VideoUrl.IndexOf("http");
            // For input abc"httpQ"rest the result is httpQ. The quote search starts after http, so
            // a quote before it does not count.
            if (httpIndex < 0)
                return null;
            // The length passed equals the remaining characters, so the substring runs to the end
            // of the input.
            string fromHttp = VideoUrl.Substring(httpIndex, VideoUrl.Length - httpIndex);
            int quoteIndex = fromHttp.IndexOf("\"");
            return quoteIndex < 0 ? null : fromHttp.Substring(0, quoteIndex);
        }
        #endregion
    }
}
