/*
 * Handles starting playback from a saved play item or a downloaded file, and decides what follows
 * when a video ends. PlayOfflineVideo reads an underscore-separated play item and sends it to a
 * local URI, a loopback relay server or a direct URL, falling back to DoPlayVideo when no item is
 * saved. PlayLocalVideo opens a downloaded mp4 by tvid and feeds its stream to syleVoPlayer while
 * recording timings in App.VvData. PlayEnd stops the player, saves history, then plays the next
 * offline episode when there is no network, or otherwise dispatches by continuous-play type.
 * GestureChangeRecommend plays the next episode or falls back to PlayEnd; all of them share state
 * through App.history, App.VvData and _viewModel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Graphics.Display;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

using TorleLio;
using BrareRo.Controls;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.Service;
using BrareRo.UserControls;
using TorleLio;
using Windows.UI.Xaml.Media.Imaging;
using Windows.Storage.Streams;
using BrareRo;

using Windows.UI.Popups;
using System.Text;


namespace BrareRo.View
{
    public partial class AlbumPage : DORDATORBasePage
    {

        /// <summary>
        /// 播放离线视频/P2P视频
        /// </summary>
        /// <returns></returns>
        private async void PlayOfflineVideo()
        {
            // Loading indicators are shown before any await, so the page shows progress while the
            // source is resolved.
            PlayerLoading();
            BufferingLoading();
         
            string item = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.PlayItems);
            if (!string.IsNullOrEmpty(item))
            {
                // With no network, only a source whose first segment contains "file" may go on;
                // any other source brings up the message box.
                if (!NetworkHelper.CheckNetworkIsAvailable() && !item.Split('_').First().Contains("file"))
                {
                    // Only OK leaves the page; any other result keeps the page as it is.
                    MessageBoxResult messageBoxResult = await MessageBox.Show(LoadString.GetString("NetworkIsNotVilable"));
                    switch (messageBoxResult)
                    {
                        case MessageBoxResult.OK:
                            // Full mode is left and data is flagged for clearing before going
                            // back; GoBack is skipped when there is no back stack.
                            App.IsFullMode = false;
                            _needClearData = true;
                            if (Frame.CanGoBack)
                                Frame.GoBack();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // A source is only assigned while VideoList is collapsed; otherwise nothing
                    // starts.
                    if (this.VideoList.Visibility == Visibility.Collapsed)
                    {
                        bool isOfflinePlay = false;
                        // "1" is the type PlayLocalVideo writes, so it selects the local URI path
                        // here.
                        if (App.VvData.PlayLog_Type == "1")
                        {
                            //播放的是离线视频
                            isOfflinePlay = true;
                        }
                        App.history.VideoPlayTime = item.Split('_').Last().ToDouble();
                        needCountKdb = false;
                        if (isOfflinePlay)
                        {
                            //本地视频播放

                            syleVoPlayer.Source = new Uri(item.Split('_').First(), UriKind.RelativeOrAbsolute);
                        }
                        else
                        {
                            // Sources containing "cache.video.example" are relayed through the
                            // local server; any other source is given to the player directly.
                            DordatorCdn = item.Split('_').First();
                            if (DordatorCdn.Contains("cache.video.example"))
                            {
                                //在线视频播放
                                if (ReSetPlay == null)
                                {
                                    // The timer is created once and reused; each call restarts it
                                    // with an interval of _extraTime seconds, firing
                                    // MyTime_ReSetPlay.
                                    ReSetPlay = new DispatcherTimer();
                                    ReSetPlay.Interval = TimeSpan.FromSeconds(_extraTime);
                                    ReSetPlay.Tick += MyTime_ReSetPlay;
                                }
                                ReSetPlay.Start();
                                if (!string.IsNullOrEmpty(DordatorCdn))
                                {
                                    if (localServer == null)
                                    {
                                        // The local server is created lazily and kept for later
                                        // calls.
                                        localServer = new LocalServer();
                                    }
                                    // The player is pointed at the loopback address on App.Port
                                    // only when InitF4vs reports no error; on error the source is
                                    // left unchanged.
                                    var httpResult = await localServer.InitF4vs(DordatorCdn);
                                    if (httpResult.Error == null)
                                        syleVoPlayer.Source = new Uri("http://127.0.0.1:" + App.Port, UriKind.Absolute);

                                }
                            }
                            else
                            {
                                //在线视频播放
                                syleVoPlayer.Source = new Uri(DordatorCdn, UriKind.RelativeOrAbsolute);
                            }
                        }

                    }

                }
            }
            else
            {
                // With no saved play item, playback falls back to DoPlayVideo.
                DoPlayVideo();
            }

        }

        /// <summary>
        /// 播放本地视频
        /// </summary>
        /// <returns></returns>
        private async void PlayLocalVideo(string tvid)
        {
            // Tv-type switching is hidden for a local file.
            _isDisplayChangeTv = false;
            SetTvTypeStatus(_isDisplayChangeTv);
            // Marks the start of the file lookup so its duration can be stored in
            // PlayLog_Addr_LoadTime.
            DateTime loadStartTime = DateTime.Now;

            this.VideoTitle.Text = "[本地视频]" + App.history.VideoName;
            //播放视频类型
            App.VvData.PlayLog_Type = "1";
            // These fields label the session as a local mp4; PlayLog_Type "1" is what
            // PlayOfflineVideo checks.
            App.VvData.PlayLog_CodeType = "mp4";
            App.VvData.PlayLog_ResType = "32";
            if (!NetworkHelper.CheckNetworkIsAvailable())
            {
                // Downloading is disabled when there is no network.
                downloadButton.IsEnabled = false;
            }

            try
            {
                // The file is looked up as tvid + ".mp4" in Downloader.DownloadDir; a null result
                // leaves the player untouched.
                var mediaFile = await FileHelper.GetFile(tvid + ".mp4", Downloader.DownloadDir);
                if (mediaFile != null)
                {
                    // The stream is kept in a field, so it stays referenced after this method
                    // returns.
                    stream = await mediaFile.OpenReadAsync();
                    // Elapsed time in milliseconds as text, e.g. an open taking 42.5 ms stores
                    // "42.5".
                    App.VvData.PlayLog_Addr_LoadTime = (DateTime.Now - loadStartTime).TotalMilliseconds.ToString();
                    _playStartTime = DateTime.Now;
                    if (stream != null)
                    {
                        // Both VV flags are set only once a stream was actually opened.
                        App.VvData.PlayLog_IsVV1 = "1";
                        App.VvData.PlayLog_IsVV2 = "1";
                        needCountKdb = false;
                        syleVoPlayer.SetSource(stream, " ");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any lookup or open failure is swallowed and only written to debug output.
                Debug.WriteLine(ex.Message);
            }
           
        }

        /// <summary>
        /// 获取下一个视频或正常播放
        /// </summary>
        /// <returns></returns>
        private async Task PlayEnd(bool VVIsSend = false)
        {
            // Prevue state is cleared and the player stopped before the next video is chosen.
            _viewModel.IsPlayPrevue = false;
            syleVoPlayer.Stop();

            if (_viewModel.Model != null && _viewModel.Model.CurrentTv != null)
            {
                // The ended episode's resource lists are emptied; null lists are skipped.
                if (_viewModel.Model.CurrentTv.DbResources != null)
                    _viewModel.Model.CurrentTv.DbResources.Clear();
                if (_viewModel.Model.CurrentTv.TvResources != null)
                    _viewModel.Model.CurrentTv.TvResources.Clear();
            }

            //添加历史记录
            if (!VVIsSend)
                await History.SaveHistory(_playedTimeSpan, true, true, false);

            //如果没有网络，自动播放下一个有文件的视频
            if (!NetworkHelper.CheckNetworkIsAvailable())
            {
                // From types "15" and "16" are kept; any other value is overwritten with "13" and
                // sub type "0".
                if (App.VvData.PlayLog_From_Type != "15" && App.VvData.PlayLog_From_Type != "16")
                {
                    App.VvData.PlayLog_From_Type = "13";
                    App.VvData.PlayLog_From_Sub_Type = "0";
                }
                // The next offline episode is found by album and current order; if it exists but
                // GetNextOffline returns null, nothing plays and the page stays.
                if (DataBaseHelper.IsNextOfflineExists(App.history.AlbumId, App.history.Order))
                {
                    OfflineDataBase offline = DataBaseHelper.GetNextOffline(App.history.AlbumId, App.history.Order);
                    if (offline != null)
                    {
                        // PlayType is set before PlayVideo so the episode plays as offline.
                        _viewModel.PlayType = X_PARAM.EOFFLINE_PLAY;
                        await PlayVideo(App.history.AlbumId, offline.TvId);
                    }
                }
                else
                {
                    App.IsFullMode = false;
                    _needClearData = true;
                    if (Frame.CanGoBack)
                        Frame.GoBack();
                }
                // The offline branch returns early, so the pivot, tv-type and pin-button updates
                // below run only when online.
                return;
            }
            else
            {
                // NextVideoTap is consumed here: a tapped next uses "18", otherwise "13", and both
                // keep "15" and "16".
                if (NextVideoTap)
                {
                    NextVideoTap = false;
                    if (App.VvData.PlayLog_From_Type != "15" && App.VvData.PlayLog_From_Type != "16")
                    {
                        App.VvData.PlayLog_From_Type = "18";
                        App.VvData.PlayLog_From_Sub_Type = "0";
                    }
                }
                else if (App.VvData.PlayLog_From_Type != "15" && App.VvData.PlayLog_From_Type != "16")
                {
                    App.VvData.PlayLog_From_Type = "13";
                    App.VvData.PlayLog_From_Sub_Type = "0";
                }
                // The retry counter is reset to 1 for the new video.
                _retryCount = 1;

                // Unmatched play types play nothing, but the updates below still run.
                switch (_continuousPlayType)
                {
                    case ContinuousPlay_Type.ESingle:
                        await PlaySingleAlbum(App.history.ChannelId);
                        break;
                    case ContinuousPlay_Type.EMulty:
                        await PlayMultyAlbum(App.history.ChannelId);
                        break;
                    case ContinuousPlay_Type.ETvDramas:
                        await PlayTvDramas(App.history.ChannelId);
                        break;
                    default:
                        break;
                }
            }
            SetPivotItem();
            SetTvType();
            // The pin button is removed for any channel id other than "2" or "4".
            if (commandBar.PrimaryCommands.Contains(pinButton))
            {
                if (App.history.ChannelId != "2" && App.history.ChannelId != "4")
                {
                    commandBar.PrimaryCommands.Remove(pinButton);
                }
            }
        }

        // 展示默认预告视频图片
        private async Task ResetRecommend()
        {
            // Portrait requests 9 recommendations and copies them into RecommendList_before;
            // landscape requests 8 and shows VideoList unless in full mode.
            if (_isPortrait)
            {
                await _viewModel.RequestRecommendList(9, "m_squirrel");
                // The before list is cleared and refilled from RecommendList_after only after the
                // request completes.
                _viewModel.RecommendList_before.Clear();

                foreach (var m in _viewModel.RecommendList_after)
                    _viewModel.RecommendList_before.Add(m);

                // The second pivot tab is selected when the episode pivot is present, otherwise
                // the first.
                if (pivotAlbum.Items.Contains(pivotEpisode))
                {
                    pivotAlbum.SelectedIndex = 1;
                }
                else
                {
                    pivotAlbum.SelectedIndex = 0;
                }
                if (_viewModel.RecommendList_before != null && _viewModel.RecommendList_before.Count > 0)
                {
                    // Scrolling happens only when the list has at least one item.
                    LoveList.ScrollIntoView(_viewModel.RecommendList_before.First());
                }
                CloseBufferingLoading();
            }
            else
            {
                // Landscape is locked as the preferred rotation.
                DisplayInformation.AutoRotationPreferences = DisplayOrientations.Landscape;
                if (!App.IsFullMode)
                {
                    await _viewModel.RequestRecommendList(8, "m_squirrel");
                    LikeTitle.Text = "热门推荐";
                    this.VideoList.Visibility = Visibility.Visible;
                }
            }
            // In both orientations the cover grid is shown and the focus progress bar hidden.
            this.LoadingCoverGrid.Visibility = Visibility.Visible;
            this.focusProgressBar.Visibility = Visibility.Collapsed;
            // _prevueIndex is reset only when the recommend list exists; a null list keeps the old
            // index.
            if (_viewModel.Model.RecommendList != null)
            {
                _viewModel.Model.RecommendList.Clear();
                _prevueIndex = 0;
            }


        }

        /// <summary>
        /// Plays the next episode when NextTv is known, else hands over to PlayEnd.
        /// </summary>
        private async Task GestureChangeRecommend()
        {
            if (_viewModel.Model.NextTv != null)
            {
                // EAUTO_PLAY is set before PlayVideo, and the selected index is updated only after
                // PlayVideo completes.
                _viewModel.PlayType = X_PARAM.EAUTO_PLAY;
                Toast.ShowMessage("为你播放下一集", 3f);
                await PlayVideo(_viewModel.Model.NextTv.AlbumId, _viewModel.Model.NextTv.TvId);
                SetSeletedIndex(true);
            }
            else
            {
                // With no next episode, PlayEnd runs with VVIsSend false, so history is saved too.
                await PlayEnd();
            }

        }
    }
}
