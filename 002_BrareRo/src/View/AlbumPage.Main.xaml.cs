/*
 * Runs the album page's main flow. The page takes its view model from application resources, and
 * playing an album loads its data before the continuous-play mode is chosen. Once a model exists,
 * the pivot, appbar, download marks and tile button are refreshed from it. Timers hide the control
 * bar, refresh the timeline every second and count play time in a shared counter, while
 * accelerometer and display-orientation handlers switch between the small player and full screen.
 * Leaving by Back saves history, stops the player, timers and local server, and clears the shared
 * view model so the next visit starts from scratch.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Windows.ApplicationModel.DataTransfer;
using Windows.Devices.Sensors;
using Windows.Graphics.Display;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.UI.Core;
using Windows.Phone.UI.Input;
using Windows.UI.Notifications;
using Windows.UI.StartScreen;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.Service;
using BrareRo.ViewModel;

namespace BrareRo.View
{
    /// <summary>
    /// 专辑页：字段与主流程（播放入口、界面刷新、加载提示、计时器、重力感应）
    /// </summary>
    public partial class AlbumPage : DORDATORBasePage
    {
        #region 字段
        /// <summary>
        /// Null until InitViewModel runs, so every member that reads it depends on InitViewModel
        /// having been called first.
        /// </summary>
        private AlbumPageViewModel _viewModel;
        private FavoritPageViewModel _favoritVm = new FavoritPageViewModel();
        private LocalServer localServer;
        /// <summary>
        /// Five-second countdown for the control bar. PlayGrid_Tapped restarts it, so the bar stays
        /// visible until 5 s after the last tap.
        /// </summary>
        private DispatcherTimer HideTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
        /// <summary>
        /// These four timers start null, unlike HideTimer, which is why OnNavigatedFrom checks each
        /// one for null before stopping it.
        /// </summary>
        private DispatcherTimer ReSetPlay;
        private DispatcherTimer ProgressTimer;
        private DispatcherTimer RefreshTimeline;
        private DispatcherTimer RTimeCounter;
        /// <summary>
        /// 横竖屏感应
        /// </summary>
        private Accelerometer _orientationSensor;
        /// <summary>
        /// 摇一摇
        /// </summary>
        private Accelerometer _shakeSensor;
        private DataTransferManager dataTransferManager;
        private StorageFile imageFile_Share;
        private IRandomAccessStream stream;
        private BitmapImage playIcon = new BitmapImage(new Uri("ms-appx:///icons/play.png"));
        private BitmapImage pauseIcon = new BitmapImage(new Uri("ms-appx:///icons/pause.png"));
        private Action<string, Exception> GetMp4UrlHandle;
        private GesturesDirection _gesturesDirection;
        private ContinuousPlay_Type _continuousPlayType;
        private TimeSpan _playedTimeSpan;
        private DateTime _playStartTime;
        private ObservableCollection<TvModel> _tempTvList;
        private string DordatorCdn, _vipPlayUrl, _block, _searchKey, _playState;
        private double _swipeSeekSeconds, _swipeVolumePercent, _swipeStartVolume, _swipeStartPosition, changeVidPlayedTime, _curPosPersent, _lastAccelX, _lastAccelY, _lastAccelZ;
        /// <summary>
        /// 设置播放源后多少秒仍未播放则提示重播
        /// </summary>
        private double _extraTime = 20;
        private int _retryCount, _prevueIndex, _episodeScrollOffset, rPlayTime, commentPage;
        /// <summary>
        /// Starts at -1, which is outside any valid list index.
        /// </summary>
        private int _lastBlockIndex = -1;
        private bool _isPortrait = true, _isAsc = true, _canMouseMove = true, isSkip = true, IsFirstGetData = true;
        private bool needCountKdb, _isDisplayChangeTv, _needClearData, _showZebraTab, _isLockScreen, IsStartAccelerometer, isVideoEnded, _isSettedSource,
            isSkipTrailer, _playLock, _isZebraTapped, _isShowTip, _isShake, _isPlayFailRetry, _isFavoritOperate, NextVideoTap, isPublishComment,
            isDragFullControlBar, _isVip, _netErrorShown, _isOfflineOperateMode, _isChangeModeTapped, IsReminded, _isShowZebra, _isSettingLockScreen,
            _canSeek, _IsPintoStart, isQuality;
        #endregion

        #region 主流程
        /// <summary>
        /// 页面的视图模型来自应用资源 AlbumPageViewModelDataSource
        /// </summary>
        private void InitViewModel()
        {
            object vm;
            // TryGetValue leaves vm null when the resource key is missing.
            Application.Current.Resources.TryGetValue("AlbumPageViewModelDataSource", out vm);
            // Falls back to a new view model when the resource is missing or of another type. The
            // resource instance outlives the page, which is why OnNavigatedFrom calls ResetData.
            _viewModel = vm as AlbumPageViewModel ?? new AlbumPageViewModel();
            DataContext = _viewModel;
            // Each call adds another Tick subscription, so calling this twice makes the handler
            // run twice per tick.
            HideTimer.Tick += HideTimer_Tick;
        }

        /// <summary>
        /// 播放专辑：tvId 为空时播放专辑默认剧集
        /// </summary>
        private async Task PlayVideo(string albumId, string tvId = null)
        {
            // The play type is chosen only after LoadData completes, so it sees the newly loaded
            // album.
            await LoadData(albumId, tvId);
            SetContinuousPlayType();
        }

        /// <summary>
        /// 开始播放后刷新详情、剧集页、清晰度、已下载标记与磁贴按钮
        /// </summary>
        private void UpdateUI()
        {
            // RequestAlbum sets Model to null on failure; nothing is refreshed in that case.
            if (_viewModel.Model == null)
            {
                return;
            }
            SetShowItems();
            SetPivotItem();
            SetTvType();
            SetDownloadedItem();
            SetSeletedIndex(false);
            // Needs Model.AlbumId, which is the id of the secondary tile.
            CheckPintoStart();
        }

        private void InitCurrentAlbum(AlbumModel album)
        {
            // Requires album.CurrentTv to be non-null.
            VideoTitle.Text = album.CurrentTv.TvTitle;
            SetPivotItem();
        }

        /// <summary>
        /// 返回离开专辑页：记录播放历史，停止播放器、计时器与本地服务，清空页面数据，不再缓存页面
        /// </summary>
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            // 缓存的页面只在显示时处理后退键（Loaded 时重新注册）
            HardwareButtons.BackPressed -= HardwareButtons_BackPressed;
            // Forward navigation keeps the player, timers and data as they are, so returning to
            // the page finds them intact.
            if (e.NavigationMode != NavigationMode.Back)
            {
                return;
            }
            // 返回离开后不再缓存，下次进入重新创建页面
            this.NavigationCacheMode = NavigationCacheMode.Disabled;
            // Saves the position last recorded by MyTimer_RefreshTimeline, not the player's live
            // position.
            History.SaveHistory(_playedTimeSpan, false, true);
            syleVoPlayer.Stop();
            // Timers that were never created are null, which the check inside the loop skips.
            foreach (DispatcherTimer timer in new[] { HideTimer, ReSetPlay, ProgressTimer, RefreshTimeline, RTimeCounter })
            {
                if (timer != null)
                {
                    timer.Stop();
                }
            }
            if (localServer != null)
            {
                localServer.Dispose();
                // Clearing the field keeps a second pass through here from disposing the server
                // again.
                localServer = null;
            }
            DisplayRequestHelper.ReleaseActive();
            // Clears the application-wide view model so the next album page starts empty.
            _viewModel.ResetData();
        }

        private void ResumeVideo()
        {
            // Only resumes when the last recorded state is "play" and a source is set; a video the
            // user paused stays paused.
            if (_playState == "play" && syleVoPlayer.Source != null)
            {
                syleVoPlayer.Play();
            }
        }

        /// <summary>
        /// 点击播放器显示控制栏，HideTimer 到时再隐藏
        /// </summary>
        private void PlayGrid_Tapped(object sender, TappedRoutedEventArgs e)
        {
            PlayControlGrid.Visibility = Visibility.Visible;
            // Stopping first resets the countdown to the full 5 s instead of keeping the time
            // already elapsed.
            HideTimer.Stop();
            HideTimer.Start();
        }

        private void Loading()
        {
            loadingProgressBar.Visibility = Visibility.Visible;
            loadingProgressBar.IsOnProgress = true;
        }

        private void CloseLoading()
        {
            loadingProgressBar.IsOnProgress = false;
            loadingProgressBar.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 有分段剧集时显示“剧集”页（排在最前）
        /// </summary>
        private void SetPivotItem()
        {
            bool hasEpisodes = _viewModel.EpisodeBlockList != null && _viewModel.EpisodeBlockList.Count > 0;
            // The Contains checks keep the episode tab from being inserted twice or removed when
            // it is absent. For example, an EpisodeBlockList that is null or empty removes the
            // tab.
            if (hasEpisodes && !pivotAlbum.Items.Contains(pivotEpisode))
            {
                pivotAlbum.Items.Insert(0, pivotEpisode);
            }
            else if (!hasEpisodes && pivotAlbum.Items.Contains(pivotEpisode))
            {
                pivotAlbum.Items.Remove(pivotEpisode);
            }
        }

        private string GetCurPivotItemHeader()
        {
            var item = pivotAlbum.SelectedItem as PivotItem;
            // Returns null when nothing is selected, the selection is not a PivotItem, or its
            // header is not a string.
            return item == null ? null : item.Header as string;
        }

        /// <summary>
        /// 评论页显示“发表评论”，缓存选集时不能再点下载
        /// </summary>
        private void SetAppbarByPivotItem(string header)
        {
            // Compares against the localized "Comment" string, so the comment tab's header has to
            // come from the same resource.
            publishButton.Visibility = header == LoadString.GetString("Comment") ? Visibility.Visible : Visibility.Collapsed;
            // Disabled in offline mode whatever tab is shown.
            downloadButton.IsEnabled = !_isOfflineOperateMode;
        }

        private void pivotAlbum_PivotItemLoaded(Pivot sender, PivotItemEventArgs args)
        {
            // The handler removes itself, so it runs once per subscription.
            pivotAlbum.PivotItemLoaded -= pivotAlbum_PivotItemLoaded;
            if (_viewModel.Comments.Count > 0)
            {
                lbCommentList.ScrollIntoView(_viewModel.Comments[0]);
            }
        }

        private void DownloadVideo()
        {
            // Reuses the button's click handler, passing null event args.
            DownloadButton_Click(downloadButton, null);
        }

        private void ShowShareMenu()
        {
            flyout_share.ShowAt(commandBar);
        }

        private void ClearCommentText()
        {
            commentBox.Text = string.Empty;
        }

        private string TrimComment(string comment)
        {
            return comment.Trim();
        }
        #endregion

        #region 磁贴
        private void CheckPintoStart()
        {
            // The tile id is the album id; the pin button is enabled only while no tile exists for
            // the album.
            _IsPintoStart = _viewModel.Model != null && SecondaryTile.Exists(_viewModel.Model.AlbumId);
            pinButton.IsEnabled = !_IsPintoStart;
        }

        private void SetPinIconGray()
        {
            // Marks the album as pinned without checking SecondaryTile.
            _IsPintoStart = true;
            pinButton.IsEnabled = false;
        }

        /// <summary>
        /// 从磁贴进入时清掉该专辑磁贴上的更新
        /// </summary>
        private void SetTilesCountZero(string tvId, string albumId)
        {
            // Clears the secondary tile's updates, keyed by album id, only when that tile exists.
            if (SecondaryTile.Exists(albumId))
            {
                TileUpdateManager.CreateTileUpdaterForSecondaryTile(albumId).Clear();
            }
        }
        #endregion

        #region 计时器
        /// <summary>
        /// 每秒刷新已播放时间与进度
        /// </summary>
        private void MyTimer_RefreshTimeline(object sender, object e)
        {
            // Updates only while playing, so a paused or buffering player keeps the last recorded
            // position.
            if (syleVoPlayer.CurrentState == MediaElementState.Playing)
            {
                _playedTimeSpan = syleVoPlayer.Position;
                double total = syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds;
                // NaturalDuration is zero before media opens, and the check avoids dividing by it.
                // For example, 90 s into 1800 s gives a progress value of 5.
                if (total > 0)
                {
                    FullProgress.Value = _playedTimeSpan.TotalSeconds / total * 100;
                }
                // The "hh" format shows only the hours component, e.g. 01:02:03.
                FullPlayedTime.Text = _playedTimeSpan.ToString(@"hh\:mm\:ss");
            }
        }

        /// <summary>
        /// 用于计播放时长
        /// </summary>
        private void MyTime_RTimeCounter(object sender, object e)
        {
            // Adds one to the app-wide counter on each tick and copies the result. The counter is
            // shared and is not reset here.
            rPlayTime = ++App.VvData.PlayLog_Rpt;
        }

        private void ShowTip_Completed(object sender, object e)
        {
            // The handler removes itself after the animation's first completion.
            ShowTip.Completed -= ShowTip_Completed;
        }

        private void SetVolume()
        {
            string volume = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.Key_Volunm);
            syleVoPlayer.Volume = string.IsNullOrEmpty(volume) ? 1 : Utility.ToDouble(volume);
        }
        #endregion

        #region 重力感应
        private void StartAccelerometer()
        {
            if (_shakeSensor != null)
            {
                // Each Start call adds a subscription and each Stop call removes one, so calls
                // need to be paired to leave a single handler.
                _shakeSensor.ReadingChanged += ShakeSensor_ReadingChanged;
            }
        }

        private void StopAccelerometer()
        {
            if (_shakeSensor != null)
            {
                _shakeSensor.ReadingChanged -= ShakeSensor_ReadingChanged;
            }
        }

        /// <summary>
        /// 竖屏时把手机横过来：请求横屏
        /// </summary>
        private async void OrientationSensor_ReadingChanged(Accelerometer sender, AccelerometerReadingChangedEventArgs args)
        {
            // An X acceleration above 0.7 means the phone is held sideways. The check is skipped
            // while the screen lock flag is set.
            if (Math.Abs(args.Reading.AccelerationX) > 0.7 && !_isLockScreen)
            {
                // Unsubscribes first so the switch fires only once; it must be subscribed again to
                // react another time.
                sender.ReadingChanged -= OrientationSensor_ReadingChanged;
                // Accelerometer events arrive off the UI thread, so the preference is set through
                // the dispatcher.
                await Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
                {
                    // Limits rotation to the two landscape orientations, and the
                    // OrientationChanged handler then switches to full screen.
                    DisplayInformation.AutoRotationPreferences = DisplayOrientations.Landscape | DisplayOrientations.LandscapeFlipped;
                });
            }
        }

        /// <summary>
        /// 屏幕转为横屏时全屏播放，转回竖屏时恢复小窗口
        /// </summary>
        private void switchDisplayInformation()
        {
            // The lambda is not stored, so it cannot be removed; each call adds one more
            // subscription.
            DisplayInformation.GetForCurrentView().OrientationChanged += (sender, args) =>
            {
                bool landscape = sender.CurrentOrientation == DisplayOrientations.Landscape || sender.CurrentOrientation == DisplayOrientations.LandscapeFlipped;
                // The _isPortrait guard stops a change between Landscape and LandscapeFlipped from
                // entering full mode a second time.
                if (landscape && _isPortrait)
                {
                    ChangeToFullMode();
                }
                else if (!landscape && !_isPortrait)
                {
                    ChangeToMiniMode();
                }
            };
        }
        #endregion
    }

    /// <summary>
    /// 频道编号
    /// </summary>
    public enum DORDATORChannelEnum
    {
        /// <summary>
        /// Same number as ChannelType.CHANNEL_ALBUM.
        /// </summary>
        综艺 = 6
    }
}
