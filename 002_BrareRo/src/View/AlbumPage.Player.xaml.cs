/*
 * Drives the video player on the album page. It turns MediaElement events, tap buttons and touch
 * swipes into play, pause, seek, volume and next-video actions, and it keeps the loading cover,
 * buffering indicator and time labels in step with the player's state. Shared flags tie the
 * handlers together. _playState records the user's pause choice so a Playing state can be undone,
 * needCountKdb decides whether the next Buffering state is logged as a stall, and isVideoEnded and
 * _isPlayFailRetry track the end of playback and the retry series. Buffer counts, load time and
 * play flags are written to App.VvData for the play log.
 */
namespace BrareRo.View
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices.WindowsRuntime;
    using System.Threading.Tasks;
    using Windows.Graphics.Display;
    using Windows.Media.Playback;
    using Windows.Storage;
    using Windows.Storage.Streams;
    using Windows.System.Profile;
    using Windows.UI.Popups;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Controls.Primitives;
    using Windows.UI.Xaml.Input;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Media.Imaging;
    using Windows.UI.Xaml.Navigation;
    using BrareRo.Helper;
    using BrareRo.Model;
    using BrareRo.ViewModel;
    using BrareRo;
    using Windows.Devices.Sensors;
    using Newtonsoft.Json;
    using Windows.UI.Xaml.Data;
    using Windows.ApplicationModel.Resources;
    using Windows.UI.Core;

    public partial class AlbumPage : DORDATORBasePage
    {
        /// <summary>
        /// Continuous play of a multi-episode album: the next episode, else the next album of the
        /// recommend list.
        /// </summary>
        private async Task PlayMultyAlbum(string ChannelId)
        {
            await control_VideoPlayCompleted();
        }
        /// <summary>
        /// Takes the same path as the multi-episode case: the completion handler chooses what plays
        /// next.
        /// </summary>
        private async Task PlayTvDramas(string ChannelId)
        {
            await control_VideoPlayCompleted();
        }
        /// <summary>
        /// Continuous play of a single film: the next album of the recommend list.
        /// </summary>
        private async Task PlaySingleAlbum(string ChannelId)
        {
            await PlayNextRecommended(ChannelId);
        }
        /// <summary>
        /// Pauses and shows the play icon. Unlike PlayOrPause_Tap it leaves _playState as it is, so
        /// a later Playing state is not paused again by SetPlayerConverState.
        /// </summary>
        private void PausePlay()
        {
             syleVoPlayer.Pause();
            PlayOrPause.Source = new BitmapImage(new Uri("ms-appx:///icons/play.png"));
        }
        /// <summary>
        /// Runs once a source has opened. It hides the loading cover, clears the end, trailer and
        /// retry flags, fills in the total time, records the load time and restarts progress
        /// tracking.
        /// </summary>
        private void syleVoPlayer_MediaOpened(object sender, RoutedEventArgs e)
        {
            ClosePlayerLoading();
            isVideoEnded = false;
            isSkipTrailer = true;
            _isPlayFailRetry = false;
            // The model's Duration in seconds is used when it is positive. Otherwise the player's
            // own NaturalDuration is used.
            if (_viewModel.Model == null || _viewModel.Model.CurrentTv == null || Utility.ToInt32(_viewModel.Model.CurrentTv.Duration) <= 0)
            {
                TimeSpan ts = syleVoPlayer.NaturalDuration.TimeSpan;
                string time = ts.ToString();
                // The fraction of a second is cut off at the first '.', so "01:02:03.5000000" is
                // shown as "01:02:03".
                int startIndex = time.IndexOf(".");
                if (startIndex > 0)
                {
                    time = time.Substring(0, startIndex);
                }
                FullTotleTime.Text = time;
            }
            else
            {
                // Builds the time from whole seconds, so a Duration of 3723 is shown as
                // "01:02:03".
                TimeSpan ts = new TimeSpan(0, 0, Utility.ToInt32(_viewModel.Model.CurrentTv.Duration));

                FullTotleTime.Text = ts.ToString();
            }
            // Load time is the milliseconds since _playStartTime, which has to be set before the
            // source is opened.
            App.VvData.PlayLog_Load_Time = (DateTime.Now - _playStartTime).TotalMilliseconds.ToString();
            // Shake detection is started here only when an earlier step asked for it. The flag is
            // cleared so it starts just once.
            if (IsStartAccelerometer && _shakeSensor != null)
            {
                IsStartAccelerometer = false;
                StartAccelerometer();
            }
            SetStartTime();
            if (ReSetPlay != null)
            {
                ReSetPlay.Stop();
            }
            tbReplayTip.Visibility = Visibility.Collapsed;

            _viewModel.Progress = 0;
            if (ProgressTimer != null)
            {
                ProgressTimer.Stop();
            }
        }
        /// <summary>
        /// While the user is dragging the full control bar, an end event only restarts the hide
        /// timer and clears the drag flag. Otherwise the end is handled by PlayEnd.
        /// </summary>
        private async void syleVoPlayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            isVideoEnded = true;
            if (isDragFullControlBar)
            {
                isDragFullControlBar = false;
                if (HideTimer != null)
                {
                    HideTimer.Stop();
                    HideTimer.Start();
                }
                return;
            }

            // Clearing needCountKdb stops the next Buffering state, caused by the change of video,
            // from being logged as a stall.
            needCountKdb = false;
            await PlayEnd();
        }
        /// <summary>
        /// The first failure of a series resets the retry counter. _isPlayFailRetry stays set until
        /// MediaOpened clears it, so later failures keep counting toward the same series.
        /// </summary>
        private void syleVoPlayer_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            if (!_isPlayFailRetry)
            {
                _retryCount = 0;
                _isPlayFailRetry = true;
            }
            RePlayVideo();
            SetVolume();
            if (focusProgressBar.Visibility == Visibility.Collapsed)
            {
                focusProgressBar.Visibility = Visibility.Visible;
            }
            focusProgressBar.IsOnProgress = true;
        }
        /// <summary>
        /// Only reacts while the media can seek. It shows the time under the slider and keeps the
        /// slider percentage for a later seek.
        /// </summary>
        private void Progress_ValueChanged(object sender, object e)
        {
            if (syleVoPlayer.CanSeek)
            {
                string time = GetProgressTimeText(syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds, FullProgress.Value / 100);
                // Keeps at most eight characters, which is the hh:mm:ss form.
                if (time.Length > 8)
                {
                    time = time.Substring(0, 8);
                }
                FullPlayedTime.Text = time;
                _curPosPersent = FullProgress.Value;
            }
        }

        /// <summary>
        /// curValue is a fraction of totalValue in seconds. For example, 600 s at 0.25 gives 150 s,
        /// shown as "00:02:30".
        /// </summary>
        private string GetProgressTimeText(double totalValue, double curValue)
        {
            int seconds = (int)(curValue * totalValue);
            return new TimeSpan(0, 0, seconds).ToString();
        }

        /// <summary>
        /// Jumps back 30 seconds and never goes below zero. needCountKdb is cleared so the
        /// buffering caused by the seek is not logged as a stall.
        /// </summary>
        private void QuickBack_Tap(object sender, TappedRoutedEventArgs e)
        {
            BufferingLoading();

            needCountKdb = false;

            if (syleVoPlayer.Position - TimeSpan.FromSeconds(30) < new TimeSpan(0, 0, 0))
                syleVoPlayer.Position = new TimeSpan(0, 0, 0);
            else
                syleVoPlayer.Position = syleVoPlayer.Position - TimeSpan.FromSeconds(30);

            // Restarting the hide timer keeps the controls visible for a full period after the
            // tap.
            if (HideTimer != null)
            {
                HideTimer.Stop();
                HideTimer.Start();
            }
        }

        /// <summary>
        /// Jumps forward 30 seconds. When fewer than 30 seconds remain, it moves to the next video
        /// instead of seeking past the end.
        /// </summary>
        private async void QuickGo_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (syleVoPlayer.Position + TimeSpan.FromSeconds(30) > syleVoPlayer.NaturalDuration.TimeSpan)
            {
                await PlayNextVideo(false);
            }
            else
                syleVoPlayer.Position = syleVoPlayer.Position + TimeSpan.FromSeconds(30);

            if (HideTimer != null)
            {
                HideTimer.Stop();
                HideTimer.Start();
            }
        }

        /// <summary>
        /// Toggles between play and pause and records the choice in _playState.
        /// SetPlayerConverState reads _playState when the player reports Playing.
        /// </summary>
        private void PlayOrPause_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (syleVoPlayer.CurrentState == MediaElementState.Playing)
            {
                _playState = "pause";
                PlayOrPause.Source = new BitmapImage(new Uri("ms-appx:///icons/play.png", UriKind.Absolute));
                syleVoPlayer.Pause();

                // For the two listed key values only, the display is released while paused and
                // kept on while playing.
                if (UrlHelper.KEY == "YOUR_PAD_APP_KEY" ||
                    UrlHelper.KEY == "YOUR_KIDS_APP_KEY")
                {
                    DisplayRequestHelper.ReleaseActive();
                }
                // The hide timer is stopped while paused so the controls stay on screen.
                if (HideTimer != null)
                {
                    HideTimer.Stop();
                }
            }
            else
            {
                _playState = "play";
                PlayOrPause.Source = new BitmapImage(new Uri("ms-appx:///icons/pause.png", UriKind.Absolute));
                syleVoPlayer.Play();

                if (UrlHelper.KEY == "YOUR_PAD_APP_KEY" ||
                    UrlHelper.KEY == "YOUR_KIDS_APP_KEY")
                {
                    DisplayRequestHelper.KeepActive();
                }
                if (HideTimer != null)
                {
                    HideTimer.Start();
                }
            }
        }
        private async void NextVideo_Tap(object sender, TappedRoutedEventArgs e)
        {
            needCountKdb = false;
            await PlayNextVideo(false);
        }

        /// <summary>
        /// RTimeCounter runs only while the state is Playing. The first Playing state also sets
        /// PlayLog_IsVideo2 from "0" to "1".
        /// </summary>
        private void syleVoPlayer_CurrentStateChanged(object sender, RoutedEventArgs e)
        {
            if (RTimeCounter != null)
            {
                if (syleVoPlayer.CurrentState == MediaElementState.Playing)
                {
                    RTimeCounter.Start();
                    if (App.VvData.PlayLog_IsVideo2 == "0")
                    {
                        App.VvData.PlayLog_IsVideo2 = "1";
                    }
                }
                else
                {
                    RTimeCounter.Stop();
                }
            }
            SetPlayerConverState(syleVoPlayer.CurrentState);
        }

        /// <summary>
        /// Formats BufferingProgress (0..1) from its string form. For example, 0.05 gives "0.05"
        /// and then "5%", 0.45 gives "45%", and 0.5 gives "0.5", which is 3 characters long, so it
        /// becomes "50%". At 0.9 or more the text is hidden.
        /// </summary>
        private void syleVoPlayer_BufferingProgressChanged(object sender, RoutedEventArgs e)
        {
            double bufferingProgress = syleVoPlayer.BufferingProgress;
            string str = bufferingProgress.ToString();
            if (bufferingProgress >= 0.9)
            {
                tbBufferProgress.Visibility = Visibility.Collapsed;
                return;
            }
            else if (bufferingProgress == 0)
            {
                tbBufferProgress.Text = string.Empty;
            }
            else if (bufferingProgress < 0.1)
            {
                tbBufferProgress.Text = str.Substring(3, 1) + "%";
            }
            else if (str.Length >= 4)
            {
                tbBufferProgress.Text = str.Substring(2, 2) + "%";
            }
            else if (str.Length >= 3)
            {
                tbBufferProgress.Text = str.Substring(2, 1) + "0%";
            }
        }
        /// <summary>
        /// Subscribes to the default accelerometer only when the shake setting is "1". Readings
        /// come every 800 ms. Any exception is swallowed, so a missing or failing sensor leaves
        /// _shakeSensor null or unsubscribed.
        /// </summary>
        private void InitAccelerometer()
        {
            try
            {
                IsFirstGetData = true;
                string IsCanShake = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.CanShakeSetting);
                if (!string.IsNullOrEmpty(IsCanShake) && IsCanShake == "1")
                {
                    _shakeSensor = Accelerometer.GetDefault();
                    if (_shakeSensor != null)
                    {
                        _shakeSensor.ReportInterval = 800;
                        _shakeSensor.ReadingChanged += ShakeSensor_ReadingChanged;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the magnitude of value, so -3.5 becomes 3.5.
        /// </summary>
        private double AbsoluteValue(double value)
        {
            if (value < 0)
            {
                return -value;
            }
            return value;
        }
        #region Controls
        /// <summary>
        /// The buffering spinner is shown only when the full loading cover is hidden and
        /// _isDisplayChangeTv is set, so the two never show together.
        /// </summary>
        private void BufferingLoading()
        {
            if (LoadingCoverGrid.Visibility == Visibility.Collapsed && _isDisplayChangeTv)
            {
                bufferBar.Visibility = Visibility.Visible;
                bufferBar.IsOnProgress = true;
                tbBufferProgress.Visibility = Visibility.Visible;
            }
        }

        private void CloseBufferingLoading()
        {
            bufferBar.Visibility = Visibility.Collapsed;
            bufferBar.IsOnProgress = false;
            tbBufferProgress.Visibility = Visibility.Collapsed;
        }

        private void PlayerLoading()
        {
            focusProgressBar.IsOnProgress = true;
            focusProgressBar.Text = string.Empty;
            LoadingCoverGrid.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Does nothing unless the cover is visible. When it is, it first syncs the progress to the
        /// current position and then hides the cover.
        /// </summary>
        private void ClosePlayerLoading()
        {
            if (LoadingCoverGrid.Visibility == Visibility.Visible)
            {
                InitProgress();
                LoadingCoverGrid.Visibility = Visibility.Collapsed;
                focusProgressBar.IsOnProgress = false;
            }
        }
        /// <summary>
        /// The check for a zero duration avoids a division by zero before the media length is
        /// known. The slider gets the played fraction, for example 30 s of 120 s gives 0.25.
        /// </summary>
        private void InitProgress()
        {
            TimeSpan ts = syleVoPlayer.NaturalDuration.TimeSpan;
            if (ts.TotalSeconds != 0)
            {
                double persent = syleVoPlayer.Position.TotalSeconds / ts.TotalSeconds;
                _playedTimeSpan = syleVoPlayer.Position;
                FullProgress.Value = persent;
            }
        }

        /// <summary>
        /// Maps each player state to the state of the cover, spinner and volume.
        /// </summary>
        private void SetPlayerConverState(MediaElementState playState)
        {
            switch (playState)
            {
                // The volume is muted while opening. The Playing case restores it through
                // SetVolume.
                case MediaElementState.Opening:
                    syleVoPlayer.Volume = 0;
                    CloseBufferingLoading();
                    return;
                case MediaElementState.Buffering:
                    BufferingLoading();
                    // A Buffering state is logged only when needCountKdb is already true.
                    // Otherwise this one is skipped and the flag is set so later buffering is
                    // counted. Timestamps are kept as a comma-separated list.
                    if (needCountKdb)
                    {
                        App.VvData.PlayLog_Buffer_Cnt++;
                        if (string.IsNullOrEmpty(App.VvData.PlayLog_BufferTime))
                        {
                            App.VvData.PlayLog_BufferTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            App.VvData.PlayLog_BufferTime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                    }
                    else
                    {
                        needCountKdb = true;
                    }
                    return;
                case MediaElementState.Playing:
                    // If the user paused, a Playing state reported by the player is paused again,
                    // so a choice made during buffering or loading still holds.
                    if (_playState == "pause")
                    {
                        syleVoPlayer.Pause();
                        PlayOrPause.Source = new BitmapImage(new Uri("ms-appx:///icons/play.png", UriKind.Absolute));
                        return;
                    }
                    PlayOrPause.Source = new BitmapImage(new Uri("ms-appx:///icons/pause.png", UriKind.Absolute));
                    CloseBufferingLoading();
                    SetVolume();
                    return;
                case MediaElementState.Paused:
                    // After the video has ended, categories 2 and 4 show the loading cover while
                    // paused.
                    if (isVideoEnded && _viewModel.Model != null)
                    {
                        if (_viewModel.Model.CategoryId == 2 || _viewModel.Model.CategoryId == 4)
                        {
                            LoadingCoverGrid.Visibility = Visibility.Visible;
                        }
                    }
                    CloseBufferingLoading();
                    return;
                case MediaElementState.Stopped:
                    LoadingCoverGrid.Visibility = Visibility.Visible;
                    syleVoPlayer.Volume = 0;
                    // The spinner on the cover runs only when stopping was not caused by reaching
                    // the end.
                    if (!isVideoEnded)
                    {
                        focusProgressBar.IsOnProgress = true;
                    }
                    CloseBufferingLoading();
                    return;
                case MediaElementState.Closed:
                    CloseBufferingLoading();
                    break;
                default:
                    return;
            }
        }
        #endregion

        #region ProgressBar Actions

        /// <summary>
        /// Prepares a seek by pointer. It resets the kept percentage, allows seeking, stops
        /// RefreshTimeline so it does not move the slider during the drag, and hooks ValueChanged
        /// so time labels follow the pointer.
        /// </summary>
        private void Progress_PointerEntered(object sender, PointerRoutedEventArgs e)
        {
            _curPosPersent = 0;
            _canSeek = true;
            if (RefreshTimeline != null)
            {
                RefreshTimeline.Stop();
            }
            FullProgress.ValueChanged += Progress_ValueChanged;
            if (HideTimer != null)
            {
                HideTimer.Stop();
            }
        }
        #endregion

        #region Manipulation Methods
        /// <summary>
        /// Records the starting position (only while playing and when mouse moves are allowed) and
        /// the starting volume. The delta handler measures cumulative movement from these values.
        /// </summary>
        private void syleVoPlayer_ManipulationStarted(object sender, ManipulationStartedRoutedEventArgs e)
        {
            if (syleVoPlayer.CurrentState == MediaElementState.Playing)
            {
                if (_canMouseMove)
                {
                    ChangeTimeText.Text = syleVoPlayer.Position.ToString().Split('.').First();
                    _swipeStartPosition = syleVoPlayer.Position.TotalSeconds;
                }
            }
            _swipeStartVolume = syleVoPlayer.Volume;
            _swipeVolumePercent = syleVoPlayer.Volume;
        }

        /// <summary>
        /// The first delta fixes the direction for the whole gesture: vertical changes volume and
        /// horizontal seeks. The direction stays locked until ManipulationCompleted resets it to
        /// ENoDirection.
        /// </summary>
        private void syleVoPlayer_ManipulationDelta(object sender, ManipulationDeltaRoutedEventArgs e)
        {
            // Inertia is stopped so the gesture ends when the finger lifts.
            if (e.IsInertial)
            {
                e.Complete();
            }

            if (_canMouseMove)
            {
                // A 400x250 area is used unless auto-rotation is set to landscape, in which case
                // the window size is used.
                double width = 400,
                    height = 250;
                if (DisplayInformation.AutoRotationPreferences == DisplayOrientations.Landscape || DisplayInformation.AutoRotationPreferences == DisplayOrientations.LandscapeFlipped)
                {
                    width = Windows.UI.Xaml.Window.Current.CoreWindow.Bounds.Width;
                    height = Windows.UI.Xaml.Window.Current.CoreWindow.Bounds.Height; ;
                }

                if (Math.Abs(e.Delta.Translation.Y) > Math.Abs(e.Delta.Translation.X))
                {
                    if (_gesturesDirection == GesturesDirection.ENoDirection)
                    {
                        _gesturesDirection = GesturesDirection.EPortrait;
                    }
                    if (_gesturesDirection == GesturesDirection.EPortrait && (syleVoPlayer.CurrentState == MediaElementState.Playing || syleVoPlayer.CurrentState == MediaElementState.Paused))
                    {
                        ChangeTimeGrid.Visibility = Visibility.Visible;
                        ChangeState(true, true);
                        // Moving a full height changes the volume by 100 points. Y is negative
                        // when moving up, so starting at 0.5 and moving up 125 px of 250 gives
                        // (0.5+0.5)*100 = 100%. The result is clamped to 0..100.
                        _swipeVolumePercent = (_swipeStartVolume - (e.Cumulative.Translation.Y / height)) * 100;
                        if (_swipeVolumePercent <= 0)
                        {
                            ChangeVolunmText.Text = "0" + "%";
                            syleVoPlayer.Volume = 0;
                        }
                        else if (_swipeVolumePercent <= 100)
                        {
                            ChangeVolunmText.Text = _swipeVolumePercent.ToString().Split('.').First() + "%";
                            syleVoPlayer.Volume = _swipeVolumePercent / 100;
                        }
                        else
                        {
                            ChangeVolunmText.Text = "100" + "%";
                            syleVoPlayer.Volume = 1;
                        }
                    }
                }
                else
                {
                    if (_gesturesDirection == GesturesDirection.ENoDirection)
                    {
                        _gesturesDirection = GesturesDirection.ELandscape;
                    }
                    if (syleVoPlayer.CurrentState == MediaElementState.Playing && _gesturesDirection == GesturesDirection.ELandscape)
                    {
                        ChangeTimeGrid.Visibility = Visibility.Visible;
                        // Moving a full width seeks 120 seconds. For example, 200 px of 400 from
                        // 60 s gives 120 s. Only the label changes here, and the seek is applied
                        // on completion.
                        _swipeSeekSeconds = (e.Cumulative.Translation.X / width * 120) + _swipeStartPosition;
                        ChangeState(false, e.Delta.Translation.X > 0 ? true : false);
                        if (_swipeSeekSeconds <= 0)
                        {
                            ChangeTimeText.Text = TimeSpan.FromSeconds(0).ToString().Split('.').First();
                        }
                        else if (_swipeSeekSeconds <= syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds)
                        {
                            ChangeTimeText.Text = TimeSpan.FromSeconds(_swipeSeekSeconds).ToString().Split('.').First();
                        }
                        else
                        {
                            ChangeTimeText.Text = TimeSpan.FromSeconds(syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds).ToString().Split('.').First();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the gesture's result. The volume percentage goes to the slider, and the seek
        /// target is clamped to 0..duration.
        /// </summary>
        private async void syleVoPlayer_ManipulationCompleted(object sender, ManipulationCompletedRoutedEventArgs e)
        {
            if (_canMouseMove)
            {
                if (_gesturesDirection == GesturesDirection.EPortrait && (syleVoPlayer.CurrentState == MediaElementState.Playing || syleVoPlayer.CurrentState == MediaElementState.Paused))
                {
                    FullVolumeSlider.Value = _swipeVolumePercent;
                }
                if (_gesturesDirection == GesturesDirection.ELandscape && syleVoPlayer.CurrentState == MediaElementState.Playing)
                {
                    if (_swipeSeekSeconds <= 0)
                    {
                        syleVoPlayer.Position = TimeSpan.FromSeconds(0);
                    }
                    else if (_swipeSeekSeconds <= syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds)
                    {
                        syleVoPlayer.Position = TimeSpan.FromSeconds(_swipeSeekSeconds);
                    }
                    else
                    {
                        syleVoPlayer.Position = TimeSpan.FromSeconds(syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds);
                    }
                    // When the seek leaves less than half a second, it rounds to 0, and the end
                    // handler is called directly with null arguments.
                    int remainingSeconds = Convert.ToInt32((syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds - syleVoPlayer.Position.TotalSeconds));
                    if (remainingSeconds == 0)
                    {
                        syleVoPlayer_MediaEnded(null, null);
                    }
                }
            }
            // The reset is queued on the dispatcher without awaiting it. It hides the overlay and
            // unlocks the gesture direction for the next swipe.
            Dispatcher.RunAsync(CoreDispatcherPriority.Normal, async () =>
            {
                ChangeTimeGrid.Visibility = Visibility.Collapsed;
                _gesturesDirection = GesturesDirection.ENoDirection;
            });
        }

        /// <summary>
        /// Values at or above 1 are stored as 1, and values at or below 0 are stored as 0.1. The
        /// value is saved as a string under Key_Volunm.
        /// </summary>
        private void SaveCurrentVolunm(double value)
        {
            if (value >= 1)
            {
                value = 1;
            }
            else if (value <= 0)
            {
                value = 0.1;
            }
            IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.Key_Volunm, value.ToString());
        }

        /// <summary>
        /// Shows either the volume text or the time text with a matching icon. The seek icon is
        /// replaced only when it is empty or points the other way, found by checking its URI
        /// string. This avoids creating a new bitmap on every delta.
        /// </summary>
        private void ChangeState(bool isVolunm, bool isFoward = true)
        {
            if (isVolunm)
            {
                ChangeTimeText.Visibility = Visibility.Collapsed;
                ChangeVolunmText.Visibility = Visibility.Visible;
                if (ImgTip.Source == null)
                {
                    ImgTip.Source = new BitmapImage(new Uri("ms-appx:///Resources/volunm.png"));
                }
            }
            else
            {
                ChangeVolunmText.Visibility = Visibility.Collapsed;
                ChangeTimeText.Visibility = Visibility.Visible;
                if (isFoward)
                {
                    if (ImgTip.Source == null || (ImgTip.Source as BitmapImage).UriSource.OriginalString.Contains("backard"))
                    {
                        ImgTip.Source = new BitmapImage(new Uri("ms-appx:///Resources/foward.png"));
                    }
                }
                else
                {
                    if (ImgTip.Source == null || (ImgTip.Source as BitmapImage).UriSource.OriginalString.Contains("foward"))
                    {
                        ImgTip.Source = new BitmapImage(new Uri("ms-appx:///Resources/backard.png"));
                    }
                }
            }
        }
        #endregion

        #region List Tapping and holding
        /// <summary>
        /// Holding handlers with empty bodies, so holding does nothing.
        /// </summary>
        private void PlayStackPanel_Holding(object sender, HoldingRoutedEventArgs e)
        {
        }

        private void LoveList_Holding(object sender, HoldingRoutedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Click and completion handlers with empty bodies, so these events do nothing.
        /// </summary>
        private void QimoButton_Click(object sender, RoutedEventArgs e)
        {
        }
        private void ExitControler_Click(object sender, RoutedEventArgs e)
        {
        }
        private void QimoOperateCompleted(object sender, RoutedEventArgs e)
        {
        }
    }
}
