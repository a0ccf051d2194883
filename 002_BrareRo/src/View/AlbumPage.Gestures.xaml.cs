/*
 * Handles taps, swipes and shakes on the album playback page. A tapped album starts playback and
 * reloads recommendations. Tap targets seek 30 seconds ahead, play the next video or skip a
 * trailer. LockBtn_Tap applies and then resets the pending seek and volume from a swipe. Shakes
 * advance to the next video. HandleShakeReading stops the accelerometer on every reading and
 * restarts it unless a shake started the next video; in that case IsStartAccelerometer is left
 * set, and Grid_ManipulationCompleted_1 restarts the sensor later.
 */
using System;
using System.Text;
using Windows.Graphics.Display;
using Windows.System;
using Windows.UI;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.Devices.Sensors;
using Windows.UI.Xaml.Media;
using BrareRo.Common;
using BrareRo.Controls;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.Service;
using BrareRo.ViewModel;

using Windows.UI.Core;
using Windows.UI.Xaml.Media.Animation;
using System.Threading.Tasks;
using Windows.Graphics.Imaging;
using Windows.Storage;
using Windows.Storage.Pickers;
using Windows.Storage.AccessCache;
using TorleLio;

namespace BrareRo.View
{
    public partial class AlbumPage : DORDATORBasePage
    {
        private async void SenceTap(object sender, TappedRoutedEventArgs e)
        {
            e.Handled = true;
            if (sender != null)
            {
                // Play-log source types "15" and "16" are kept as they are; any other source is
                // overwritten with type "14" and sub type "0" before the album plays.
                if (App.VvData.PlayLog_From_Type != "15" && App.VvData.PlayLog_From_Type != "16")
                {
                    App.VvData.PlayLog_From_Type = "14";
                    App.VvData.PlayLog_From_Sub_Type = "0";
                }
                var item = sender as Grid;
                if (item.DataContext != null)
                {
                    _viewModel.IsPlayPrevue = false;
                    var album = item.DataContext as AlbumModel;

                    VideoList.Visibility = Visibility.Collapsed;
                    // On a narrow player (500 or less wide), rotation is pinned to portrait while
                    // the video starts. Rotation is released to None only after playback and the
                    // recommendation reload finish.
                    if (syleVoPlayer.Width <= 500)
                    {
                        commandBar.Visibility = Visibility.Collapsed;
                        //设置竖屏
                        DisplayInformation.AutoRotationPreferences = DisplayOrientations.Portrait;
                        commandBar.Visibility = Visibility.Visible;
                    }
                    _viewModel.PlayType = X_PARAM.ENORMAL_PLAY;
                    await PlayVideo(album.AlbumId);
                    UpdateUI();

                    // Reloads the recommendation list (9, "m_bee") after the new album starts,
                    // then refreshes the recommended-album state from it.
                    await _viewModel.RequestRecommendList(9, "m_bee");
                    SetRecommendAblumState();
                    DisplayInformation.AutoRotationPreferences = DisplayOrientations.None;
                }
            }
        }

        /// <summary>
        /// Returns whether playback may continue. With no network and the no-network grid hidden,
        /// confirming the message goes back a page, or exits the app when there is no page to go
        /// back to. The network-type check below still runs afterwards.
        /// </summary>
        private async Task<bool> IsShowNotNetWork()
        {
            if (!NetworkHelper.CheckNetworkIsAvailable() && NoNetGrid.Visibility == Visibility.Collapsed)
            {
                var result = await MessageBox.Show(LoadString.GetString("NetworkIsNotVilable"));
                if (result == MessageBoxResult.OK)
                {
                    if (Frame.CanGoBack)
                        Frame.GoBack();
                    else
                        Application.Current.Exit();
                }
            }
            if (App.NetWorkTypeNumber == "4")
            {
                //3G状态下移动提醒
                string currentRemindType = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.RemindType);
                // The prompt shows while the remind setting is empty, "0" or "10". A stored "10"
                // is rewritten to "11" whichever button is pressed, so that value prompts only
                // once.
                if (string.IsNullOrEmpty(currentRemindType) || currentRemindType == "0" || currentRemindType == "10")
                {
                    var answer = await MessageBox.Show(PromtMessage.GSMCDMA, LoadString.GetString("syleVoVideo"), MessageBoxButton.OKCancel);
                    if (answer == MessageBoxResult.OK)
                    {
                        if (currentRemindType == "10")
                        {
                            IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.RemindType, "11");
                        }
                        return true;
                    }
                    else
                    {
                        // Cancelling pauses playback, clears the loading indicators and returns
                        // false so the caller does not play.
                        if (currentRemindType == "10")
                        {
                            IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.RemindType, "11");
                        }
                        //暂停播放
                        PausePlay();
                        CloseBufferingLoading();
                        focusProgressBar.Visibility = Visibility.Collapsed;
                        focusProgressBar.IsOnProgress = false;
                        return false;
                    }
                }
            }
            return true;
        }

        private async void FF30Do_Tap(object sender, TappedRoutedEventArgs e)
        {
            e.Handled = true;
            BufferingLoading();

            // Jumping past the end plays the next video instead. For example, at 1:50 of a 2:00
            // video, 1:50 plus 30 seconds is 2:20, which is past 2:00, so the next video plays.
            if (syleVoPlayer.Position + TimeSpan.FromSeconds(30.0) > syleVoPlayer.NaturalDuration.TimeSpan)
            {
                await PlayNextVideo();
            }
            else
            {
                needCountKdb = false;
                syleVoPlayer.Position += TimeSpan.FromSeconds(30.0);
            }

            // Stopping and restarting HideTimer starts its interval over from this tap.
            if (HideTimer != null)
            {
                HideTimer.Stop();
                HideTimer.Start();
            }
        }

        private async void NextVideoDo_Tap(object sender, TappedRoutedEventArgs e)
        {
            e.Handled = true;
            // Set before PlayNextVideo so the end-of-video handling can tell a user tap from
            // natural completion.
            NextVideoTap = true;		//当前视频播放完后的判断分支
            await PlayNextVideo(); //点击下一个视频
        }

        private async void SkipHeadGrid_Tap(object sender, TappedRoutedEventArgs e)
        {
            e.Handled = true;
            // Clearing isSkipTrailer makes the skip happen once. The played time is reset to zero
            // so the next video starts from its beginning.
            if (isSkip && isSkipTrailer)
            {
                isSkipTrailer = false;
                CloseBufferingLoading();
                LoadingCoverGrid.Visibility = Visibility.Visible;
                _playedTimeSpan = TimeSpan.FromSeconds(0);
                await PlayNextVideo();
            }
        }

        #region [ 基于重力感应器的横竖屏切换 ]

        /// <summary>
        /// 基于重力感应器的横竖屏切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private async void ShakeSensor_ReadingChanged(Accelerometer sender, AccelerometerReadingChangedEventArgs args)
        {
            // Sensor events arrive off the UI thread. The handler hops to the dispatcher because
            // HandleShakeReading touches player state.
            await Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                HandleShakeReading(args.Reading);
            });
        }

        private async void HandleShakeReading(AccelerometerReading accelerometerReading)
        {
            // The sensor is stopped while each reading is handled. Every branch restarts it,
            // except the one that starts the next video.
            StopAccelerometer();
            if (IsFirstGetData == false)
            {
                // The first reading only records a baseline. A later reading counts as a shake
                // when its X, Y and Z changes, each passed through AbsoluteValue, add up to more
                // than 2; for example, 1.2 + 0.6 + 0.5 = 2.3. The player must also not be paused
                // and must be past 10 seconds.
                if (AbsoluteValue(accelerometerReading.AccelerationX - _lastAccelX) + AbsoluteValue(accelerometerReading.AccelerationY - _lastAccelY) + AbsoluteValue(accelerometerReading.AccelerationZ - _lastAccelZ) > 2 && syleVoPlayer.CurrentState != MediaElementState.Paused && syleVoPlayer.Position.TotalSeconds > 10)
                {
                    // _isShake toggles, so qualifying shakes alternate between playing the next
                    // video and being ignored.
                    if (_isShake)
                    {
                        _isShake = false;
                        StartAccelerometer();
                    }
                    else
                    {
                        _isShake = true;
                        // The sensor stays stopped here. IsStartAccelerometer tells
                        // Grid_ManipulationCompleted_1 to restart it.
                        IsStartAccelerometer = true;
                        await PlayNextVideo();
                    }
                }
                else
                {
                    StartAccelerometer();
                }
            }
            else
            {
                StartAccelerometer();
            }
            // The baseline is updated on every reading, so each reading is compared with the one
            // just before it.
            IsFirstGetData = false;
            _lastAccelX = accelerometerReading.AccelerationX;
            _lastAccelY = accelerometerReading.AccelerationY;
            _lastAccelZ = accelerometerReading.AccelerationZ;
        }
        #endregion

        private async void LockBtn_Tap(object sender, TappedRoutedEventArgs e)
        {
            // With network type "-1" during the TV-switch display, the gesture is cancelled and
            // confirming the message goes back a page.
            if (App.NetWorkTypeNumber == "-1" && _isDisplayChangeTv)
            {
                ChangeTimeGrid.Visibility = Visibility.Collapsed;
                _gesturesDirection = GesturesDirection.ENoDirection;
                var result = await MessageBox.Show("网络不可用，请检查网络");
                if (result == MessageBoxResult.OK)
                {
                    if (Frame.CanGoBack) Frame.GoBack();
                }
                return;
            }
            else if (_swipeSeekSeconds != 0 && syleVoPlayer.CurrentState == MediaElementState.Playing && _canMouseMove && _gesturesDirection == GesturesDirection.ELandscape)
            {
                if (_swipeSeekSeconds > syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds)
                {
                    await PlayNextVideo();
                }
                else
                {
                    if (_swipeSeekSeconds < 1)
                    {
                        needCountKdb = false;
                        syleVoPlayer.Position = TimeSpan.FromSeconds(1);
                        BufferingLoading();
                    }
                    else
                    {
                        if (Math.Abs(_swipeSeekSeconds - syleVoPlayer.Position.TotalSeconds) >= 1)
                        {
                            needCountKdb = false;
                            syleVoPlayer.Position = TimeSpan.FromSeconds(_swipeSeekSeconds);
                            BufferingLoading();
                        }
                    }
                }
                _swipeSeekSeconds = 0;
            }
            // A pending vertical swipe saves the volume, divided by 100, and then clears it.
            if (_swipeVolumePercent != 0 && _canMouseMove && _gesturesDirection == GesturesDirection.EPortrait)
            {
                SaveCurrentVolunm(_swipeVolumePercent / 100);
                _swipeVolumePercent = 0;
            }

            // The overlay, the gesture direction and the tip image are reset whether or not a seek
            // or volume change was applied.
            ChangeTimeGrid.Visibility = Visibility.Collapsed;
            _gesturesDirection = GesturesDirection.ENoDirection;
            ImgTip.Source = null;
        }

        private async void Grid_ManipulationCompleted_1(object sender, ManipulationCompletedRoutedEventArgs e)
        {
            if (_isDisplayChangeTv == false)//去掉播放页切换电视时触发的摇一摇
            {
                return;
            }

            // Waits 700 ms before restarting the accelerometer after a shake-triggered next video.
            await Task.Delay(700);
            if (IsStartAccelerometer)
            {
                StartAccelerometer();
                IsStartAccelerometer = false;
            }
        }
    }
}
