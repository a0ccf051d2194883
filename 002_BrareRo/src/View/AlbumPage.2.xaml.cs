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
    using BrareRo.CustomControl;
    using Windows.Devices.Sensors;
    using Newtonsoft.Json;
    using Windows.UI.Xaml.Data;
    using Windows.ApplicationModel.Resources;
    using Umeng;
    using Windows.UI.Core;
    using BrareRo.Lib.DorlaNor;

    public partial class AlbumPage : DORDATORBasePage
    {
        private async void PlayLocalVedio(string tvid)
        {
            if (this.localSource.ContainsKey(tvid))
            {
                needCountKdb = false;
                vv = this.localSource[tvid];
                _viewModel.TryToSwitchVideo(vv);
                this.syleVoPlayer.Source = new Uri("ms-appx:///Resources/"+_viewModel.Title + vv + _viewModel.VideoType + ".mp4");
                this.syleVoPlayer.Play();
            }
        }
        private async Task PlayNextVideo(bool VVIsSend = false)
        {
            try
            {
                if (this.IsPlayedCircle)
                {
                    this.syleVoPlayer.Position = new TimeSpan(0);
                    return;
                }
                ++this._viewModel.lastClickVideoIndex;
                if (this._viewModel.Model == null)
                {
                    this.PlayTopData();
                    return;
                }
                
                switch (this._viewModel.Model.CategoryId)
                {
                    case 0:
                    case 6:
                        if (this._viewModel.Model.CurrentTv == null)
                        {
                            this.PlayerLoading();
                            this.syleVoPlayer_MediaEnded(null, null);
                            return;
                        }
                        this._nextVideoItem = this._viewModel.Model.NextVideoItem(true);
                        break;
                    default:
                        this._nextVideoItem = this._viewModel.Model.NextVideoItem(true);
                        break;
                }
                if (this._nextVideoItem == null)
                {
                    this.PlayTopData();
                }
                else
                {
                    this.SaveHistory(VVIsSend);
                    if (this._viewModel.Model.CategoryId == 5)
                    {
                        this.videoPlayVariety(this._nextVideoItem[0]);
                    }
                    else
                        this.videoPlay();
                    this.SetActivityPage();
                }
            }
            catch
            {
            }
            finally
            {
            }
        }
        private async Task PlayEnd()
        {
            this.ProgressTimer.Stop();
            try
            {
                this.PlayNextVideo(false);
            }
            catch
            {
            }
            finally
            {
                this.AddHistoryLog();
            }
        }
        private async Task PlayMultyAlbum(string ChannelId)
        {
            try
            {
                IsHaveSuccess = false;
                
                this._viewModel.Model = (await this._viewModel.PlayMultyAlbum(ChannelId));
                _viewModel.SetLatestTitleList();
                if (this._viewModel.Model != null)
                {
                    QMv qmv = this._viewModel.GetQMvId(ChannelId);
                    List<VideoPlayItem> vItems = this._viewModel.Model.GetFirstVideoItems(false,qmv);
                    
                    if (vItems != null && vItems.Count > 0 && vItems[0].VideoType == ".mp4")
                        this.videoPlay();
                    else
                        this.videoPlayVariety(vItems[0]);
                    this.IntroControl.IntroTitle = this._viewModel.Model.IntroTitle;
                    HideTimer.Start();
                    IsHaveSuccess = true;
                }
                else
                {
                    return;
                }
                this.AddHistoryLog();
            }
            catch
            {
                return;
            }
        }
        private async Task PlayTvDramas(string ChannelId)
        {
            try
            {
                IsHaveSuccess = false;
                this._viewModel.Model = (await this._viewModel.PlayTvDramas(ChannelId));
                _viewModel.SetLatestTitleList();
                if (this._viewModel.Model != null)
                {
                    QMv qmv=this._viewModel.GetQMvId(ChannelId);
                    List<VideoPlayItem> vItems = this._viewModel.Model.GetFirstVideoItems(false, qmv);
                  
                    if (vItems != null && vItems.Count == 1  && vItems[0].VideoType==".mp4")
                        this.videoPlay();
                    else
                        this.videoPlayVariety(vItems[0]);
                    this._viewModel.Model.GetCurrent(_viewModel.Model.IdentString);
                    this.IntroControl.TvTitle=this._viewModel.Model.GetCurTVName();
                    statics.RecentWatchListTvTitle = this._viewModel.Model.GetCurTVName();
                    this.IntroControl.IntroTitle = this._viewModel.Model.IntroTitle;
                    HideTimer.Start();
                    IsHaveSuccess = true;
                }
                else
                {
                    ShowErrorMessage(AppResources.AlbumPageError.ToString());
                    return;
                }
                this.AddHistoryLog();
            }
            catch
            {
                ShowErrorMessage(AppResources.AlbumPageError.ToString());
            }
        }
        private async Task PlaySingleAlbum(string ChannelId)
        {
            try
            {
                this.IsHaveSuccess = false;
                
                _viewModel.Model = (await this._viewModel.PlaySingleAlbum(ChannelId));
                _viewModel.SetLatestTitleList();
                if (_viewModel.Model != null)
                {
                    QMv qmv = this._viewModel.GetQMvId(ChannelId);
                    List<VideoPlayItem> vItems = this._viewModel.Model.GetFirstVideoItems(false, qmv);
                    
                    this.IntroControl.IntroTitle = this._viewModel.Model.IntroTitle;
                    if (vItems != null && vItems.Count > 0 && vItems[0].VideoType==".mp4")
                        this.videoPlay();
                    else
                        this.videoPlayVariety(vItems[0]);
                    HideTimer.Start();
                    this.IsHaveSuccess = true;
                }
                else
                {
                    ShowErrorMessage(AppResources.AlbumPageError.ToString());
                    return;
                }
            }
            catch
            {
                ShowErrorMessage(AppResources.AlbumPageError.ToString());
            }
            finally
            {
                AddHistoryLog();
            }
        }
        /// <summary>
        /// 添加或者删除喜爱项目
        /// </summary>
        private async void LoveList_Tapped(object sender, TappedRoutedEventArgs e)
        {
            if (AppConstants.IsLogin)
            {
                if (!this._viewModel.IsCollected)
                {
                    Uri uri = new Uri("ms-appx:///Resources/love.png");
                    BitmapImage bitmap = new BitmapImage(uri);
                    LoveList.Source = bitmap;
                    if (await this._viewModel.CollectVideo())
                    {
                        this._viewModel.IsCollected = true;
                        Utility.ShowToast(AppResources.AlbumPageCollect.ToString());
                    }
                    else
                    {
                        Utility.ShowToast(AppResources.AlbumPageCollectError.ToString());
                    }
                }
                else
                {
                    Uri uri = new Uri("ms-appx:///Resources/loving.png");
                    BitmapImage bitmap = new BitmapImage(uri);
                    LoveList.Source = bitmap;
                    if (await this._viewModel.CollectVideo(false))
                    {
                        this._viewModel.IsCollected = false;
                        Utility.ShowToast(AppResources.AlbumPageUnCollect.ToString());
                    }
                    else
                    {
                        Utility.ShowToast(AppResources.AlbumPageCollectError.ToString());
                    }
                }
            }
            else
            {
                Utility.ShowToast(AppResources.AlbumPageMessage.ToString());
            }
        }
        private async void VideoImage_Tapped(object sender, TappedRoutedEventArgs e)
        {
            if (this._viewModel.Model == null || this._viewModel.Model.ArtistPlayUrl == null || this._viewModel.Model.ArtistPlayUrl.Count == 0)
            {
                InfoPanelGrid.Visibility = Visibility.Collapsed;
                VPTop.IsChecked = false;
                VPRight.IsChecked = true;
                return;
            }
            this.videoPlayVariety(this._viewModel.Model.ArtistPlayUrl[(this._viewModel.CurrentArtistIndex == 0) ? 0 : (this._viewModel.CurrentArtistIndex - 1)]);

            this._viewModel.CurrentArtistIndex += 1;
            if (this._viewModel.CurrentArtistIndex == _viewModel.Model.ArtistPlayUrl.Count)
            {
                this._viewModel.CurrentArtistIndex = 0;
            }

        }
        private void PausePlay()
        {
             syleVoPlayer.Pause();
            PlayOrPause.Source = new BitmapImage(new Uri("ms-appx:///icons/play.png"));
        }
        private async Task<bool> CanPlay()
        {
            var result = await new DorlaNor().HasVip();
            if (result != null)
            {
                int a = (int)result.Results.facde;
                Account account = Utility.GetCurrentAccount();

                if (!(account == null || account.Partner == null || (account.Partner.Id == null || account.Partner.Id.ToString() == string.Empty)))
                {
                    if (account.Partner.Id == "19")//如果是中国电信信用户
                    {
                        PartnerData partnerData = bool.Parse(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.PartnerData)) ?
                            JsonConvert.DeserializeObject<PartnerData>(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.DianXinVipData).ToString()) :
                            JsonConvert.DeserializeObject<PartnerData>(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.LianTongVipData).ToString());

                        string visitorId = account.Partner.VisitorInfo.Id.ToString();
                        if (!(partnerData == null || partnerData.Data == null || partnerData.Data.baseData == null || partnerData.Data.secondData == null))
                        {
                            string userId = partnerData.Data.baseData.userId.ToString();
                            if (userId != string.Empty)
                            {
                                //如果不是vip会员
                                if (!(a == 3 || a == 4 || a == 5 || a == 7 || a == 8))
                                {
                                    List<PhoneVipLevelRight> phoneVipLevelRight = JsonConvert.DeserializeObject<List<PhoneVipLevelRight>>(partnerData.Data.secondData.phoneVipLevelRight.ToString());
                                    if (phoneVipLevelRight != null)
                                    {
                                        foreach (var info in phoneVipLevelRight)
                                        {
                                            if (info.levelName.ToString() == "dxVIP")
                                            {
                                                string category = info.category.ToString()
                                                                    .Remove(info.category.ToString().LastIndexOf("]"))
                                                                    .Replace("android", "wpp_app")
                                                                    .Replace("paid", "dianxin_vip");

                                                string right = info.right.ToString();
                                                string url = "http://rights.video-host.example/judge/right?visitorId={0}&subUserId={1}&category={2}&right={3}&callback=Q.ValidRight&qcall=json";
                                                url = string.Format(url, visitorId, userId, category, right);

                                                HttpClient httpClient = new HttpClient();
                                                string response = await httpClient.GetStringAsync(url);
                                                if (response != null && response != string.Empty)
                                                {
                                                    if (response.IndexOf("[status]") != -1 &&
                                                        response.IndexOf("[qxid]") != -1 &&
                                                        response.IndexOf("[fqxid]") != -1 &&
                                                        response.IndexOf("[outer_tvid]") != -1 &&
                                                        response.IndexOf("[outer_playstatus]") != -1 &&
                                                        response.IndexOf("[rqday]") != -1 &&
                                                        response.IndexOf("[valid]") != -1 &&
                                                        response.IndexOf("[errorCode]") != -1 &&
                                                        response.IndexOf("[errorReason]") != -1 &&
                                                        response.IndexOf("[aliasType]") != -1)
                                                    {
                                                        if (response.IndexOf("\"errorReason\": \"OK\"") != -1)
                                                        {
                                                            return true;
                                                        }
                                                        else
                                                            //不是vip但是该剧集支持免vip权限   真返回true  假返回false
                                                            return response.IndexOf("\"status\": \"firefox_login_no_limit\"") != -1;
                                                    }
                                                    else
                                                        return false;
                                                }
                                                else
                                                    return false;
                                            }
                                        }

                                        return false;
                                    }
                                    else
                                        return false;
                                }
                                else //如果是vip会员
                                    return true;
                            }
                            else
                                return false;
                        }
                        else
                            return false;

                    }
                    else if (account.Partner.Id == "13") //如果是联通的用户
                    {
                        PartnerData partnerData = bool.Parse(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.PartnerData)) ?
                            JsonConvert.DeserializeObject<PartnerData>(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.DianXinVipData).ToString()) :
                            JsonConvert.DeserializeObject<PartnerData>(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.LianTongVipData).ToString());

                        string visitorId = account.Partner.VisitorInfo.Id.ToString();
                        if (!(partnerData == null || partnerData.Data == null || partnerData.Data.baseData == null || partnerData.Data.secondData == null))
                        {
                            string userId = partnerData.Data.baseData.userId.ToString();
                            if (userId != string.Empty)
                            {
                                //如果不是vip会员
                                if (!(a == 3 || a == 4 || a == 5 || a == 7 || a == 8))
                                {
                                    List<PhoneVipLevelRight> phoneVipLevelRight = JsonConvert.DeserializeObject<List<PhoneVipLevelRight>>(partnerData.Data.secondData.phoneVipLevelRight.ToString());
                                    if (phoneVipLevelRight != null)
                                    {
                                        foreach (var info in phoneVipLevelRight)
                                        {
                                            if (info.levelName.ToString() == "ltVIP")
                                            {
                                                string category = info.category.ToString()
                                                                    .Remove(info.category.ToString().LastIndexOf("]"))
                                                                    .Replace("android", "wpp_app")
                                                                    .Replace("paid", "liantong_vip");

                                                string right = info.right.ToString();
                                                string url = "http://rights.video-host.example/judge/right?visitorId={0}&subUserId={1}&category={2}&right={3}&callback=Q.ValidRight&qcall=json";
                                                url = string.Format(url, visitorId, userId, category, right);

                                                HttpClient httpClient = new HttpClient();
                                                string response = await httpClient.GetStringAsync(url);
                                                if (response != null && response != string.Empty)
                                                {
                                                    if (response.IndexOf("[status]") != -1 &&
                                                        response.IndexOf("[qxid]") != -1 &&
                                                        response.IndexOf("[fqxid]") != -1 &&
                                                        response.IndexOf("[outer_tvid]") != -1 &&
                                                        response.IndexOf("[outer_playstatus]") != -1 &&
                                                        response.IndexOf("[rqday]") != -1 &&
                                                        response.IndexOf("[valid]") != -1 &&
                                                        response.IndexOf("[errorCode]") != -1 &&
                                                        response.IndexOf("[errorReason]") != -1 &&
                                                        response.IndexOf("[aliasType]") != -1)
                                                    {
                                                        if (response.IndexOf("\"errorReason\": \"OK\"") != -1)
                                                        {
                                                            return true;
                                                        }
                                                        else
                                                            //不是vip但是该剧集支持免vip权限   真返回true  假返回false
                                                            return response.IndexOf("\"status\": \"firefox_login_no_limit\"") != -1;
                                                    }
                                                    else
                                                        return false;
                                                }
                                                else
                                                    return false;
                                            }
                                        }

                                        return false;
                                    }
                                    else
                                        return false;
                                }
                                else //如果是vip会员
                                    return true;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                    {
                        //如果不是vip会员
                        if (!(a == 3 || a == 4 || a == 5 || a == 7 || a == 8))
                        {
                            return false;
                        }
                        else //如果是vip会员
                            return true;
                    }
                }
                else
                {
                    //如果不是vip会员
                    if (!(a == 3 || a == 4 || a == 5 || a == 7 || a == 8))
                    {
                        return false;
                    }
                    else //如果是vip会员
                        return true;
                }
            }
            else
                return false;
        }
        private void syleVoPlayer_MediaOpened(object sender, RoutedEventArgs e)
        {
            ClosePlayerLoading();
            isVideoEnded = false;
            isSkipTrailer = true;
            _isPlayFailRetry = false;
            if (_viewModel.Model == null || _viewModel.Model.CurrentTv == null || Utility.ToInt32(_viewModel.Model.CurrentTv.Duration) <= 0)
            {
                TimeSpan ts = syleVoPlayer.NaturalDuration.TimeSpan;
                string time = ts.ToString();
                int startIndex = time.IndexOf(".");
                if (startIndex > 0)
                {
                    time = time.Substring(0, startIndex);
                }
                FullTotleTime.Text = time;
            }
            else
            {
                TimeSpan ts = new TimeSpan(0, 0, Utility.ToInt32(_viewModel.Model.CurrentTv.Duration));
                string time = ts.ToString();

                FullTotleTime.Text = time;
            }
            App.VvData.PlayLog_Load_Time = (DateTime.Now - tempTime1).TotalMilliseconds.ToString();
            if (IsStartAccelerometer && accelerometer != null)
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

            needCountKdb = false;
            await PlayEnd();
        }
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
        private void Progress_ValueChanged(object sender, object e)
        {
            if (syleVoPlayer.CanSeek)
            {
                string time = SetProgressValue(syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds, FullProgress.Value / 100);
                if (time.Length > 8)
                {
                    time = time.Substring(0, 8);
                }
                FullPlayedTime.Text = time;
                _curPosPersent = FullProgress.Value;
            }
        }

        private string SetProgressValue(double totalValue, double curValue)
        {
            int temp = (int)(curValue * totalValue);
            TimeSpan ts = new TimeSpan(0, 0, temp);
            return ts.ToString();
        }

        private void QuickBack_Tap(object sender, TappedRoutedEventArgs e)
        {
            BufferingLoading();

            needCountKdb = false;

            if (syleVoPlayer.Position - TimeSpan.FromSeconds(30) < new TimeSpan(0, 0, 0))
                syleVoPlayer.Position = new TimeSpan(0, 0, 0);
            else
                syleVoPlayer.Position = syleVoPlayer.Position - TimeSpan.FromSeconds(30);

            if (HideTimer != null)
            {
                HideTimer.Stop();
                HideTimer.Start();
            }
        }

        private async void QuickGo_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (syleVoPlayer.Position + TimeSpan.FromSeconds(30) > syleVoPlayer.NaturalDuration.TimeSpan)
            {
                ++_viewModel.lastClickVideoIndex;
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

        private void PlayOrPause_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (syleVoPlayer.CurrentState == MediaElementState.Playing)
            {
                _playState = "pause";
                PlayOrPause.Source = new BitmapImage(new Uri("ms-appx:///icons/play.png", UriKind.Absolute));
                syleVoPlayer.Pause();

                if (UrlHelper.KEY == "YOUR_PAD_APP_KEY" ||
                    UrlHelper.KEY == "YOUR_KIDS_APP_KEY")
                {
                    DisplayRequestHelper.ReleaseActive();
                }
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
        private async void SkipTrailerVideo()
        {
            HideTimer.Stop();
            try
            {
                GetHistoryAllResult allResult = await new DorlaNor().GetPlayHistory<GetHistoryAllResult>(DORDATORHistoryType.All, 200);
                if (allResult != null && allResult.IsSuccess)
                {
                    bool isExists = allResult.Results.Where(p => p.tvid == this._viewModel.Model.TVId).Count() > 0 ? true : false;
                    if (isExists)
                    {
                        IsTrailerPart = false;
                        return;
                    }
                }
                trailerTime = 0;
                int nextVideoMinute = 0,
                    nextVideoSecond = 0,
                    skipMinutes = 0,
                    skipSeconds = 0;
                skipMinutes = int.Parse(_viewModel.skipMinuteValue);
                skipSeconds = int.Parse(_viewModel.skipSecondValue);

                if (!string.IsNullOrEmpty(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.RecentWatchPosition)))
                {
                    if (IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.RecentWatchPosition).ToString() != "0")
                        IsTrailerPart = false;
                    else
                    {
                        nextVideoMinute = Int32.Parse(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.RecentWatchPosition).ToString()) / 60;
                        nextVideoSecond = Int32.Parse(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.RecentWatchPosition).ToString()) % 60;
                        if (!IsTrailerPart)
                        {
                            PlayNextVideo(false);
                        }
                        else
                        {
                            if (DordatorVipResult != null && DordatorVipResult.Results != null && DordatorVipResult.Results.facde == (int)ResultLevelState.IsVip)
                            {
                                syleVoPlayer.Position = new TimeSpan(0, nextVideoMinute, nextVideoSecond);
                                IsTrailerPart = false;
                            }
                            else
                            {
                                if (skipMinutes != 0 && isSkipTrailer)
                                {
                                    if (nextVideoMinute < skipMinutes)
                                    {
                                        if ((24 * 60 - nextVideoMinute) < skipMinutes)
                                        {
                                            syleVoPlayer.Position = TimeSpan.FromSeconds(0);
                                        }
                                        else
                                        {
                                            trailerTime = skipMinutes - nextVideoMinute;
                                            syleVoPlayer.Position = TimeSpan.FromSeconds(24 * 60 * 60 - (skipMinutes - nextVideoMinute + 1) * 60);

                                        }
                                    }
                                    else if (nextVideoMinute > skipMinutes)
                                    {
                                        if (_viewModel.Model != null && syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds > 0 && (nextVideoMinute * 60 + nextVideoSecond + skipSeconds) > syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds)
                                        {
                                            PlayNextVideo(false);
                                        }
                                        else
                                        {
                                            syleVoPlayer.Position = TimeSpan.FromSeconds(nextVideoMinute * 60 + nextVideoSecond + skipSeconds);
                                        }
                                    }
                                    else
                                    {
                                        if ((nextVideoMinute * 60 + nextVideoSecond + skipSeconds) > syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds)
                                        {
                                            PlayNextVideo(false);
                                        }
                                        if (nextVideoSecond < skipSeconds)
                                        {
                                            syleVoPlayer.Position = TimeSpan.FromSeconds(24 * 60 * 60 - (skipSeconds - nextVideoSecond + 1));
                                            trailerTime = skipSeconds - (nextVideoMinute * 60 + nextVideoSecond);
                                        }
                                        else
                                        {
                                            syleVoPlayer.Position = TimeSpan.FromSeconds(nextVideoMinute * 60 + nextVideoSecond + skipSeconds);
                                        }
                                    }
                                }
                                else
                                {
                                    syleVoPlayer.Position = new TimeSpan(0, nextVideoMinute, nextVideoSecond);
                                    IsTrailerPart = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (!IsTrailerPart)
                    {
                        PlayNextVideo(false);
                        return;
                    }
                    if (DordatorVipResult != null && DordatorVipResult.Results != null && DordatorVipResult.Results.facde == (int)ResultLevelState.IsVip)
                    {
                        IsTrailerPart = false;
                        return;
                    }
                    if (skipMinutes != 0 && isSkipTrailer)
                    {
                        syleVoPlayer.Position = new TimeSpan(0, skipMinutes, skipSeconds);
                    }
                    else
                    {
                        IsTrailerPart = false;
                    }
                }
            }
            catch
            {
                IsTrailerPart = false;
            }
        }
        private void InitAccelerometer()
        {
            try
            {
                IsFirstGetData = true;
                string IsCanShake = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.CanShakeSetting);
                if (!string.IsNullOrEmpty(IsCanShake) && IsCanShake == "1")
                {
                    accelerometer = Accelerometer.GetDefault();
                    if (accelerometer != null)
                    {
                        accelerometer.ReportInterval = 800;
                        accelerometer.ReadingChanged += accelerometer_ReadingChanged;
                    }
                }
            }
            catch
            {
            }
        }
        private async void accelerometer_ReadingChanged(Accelerometer sender, AccelerometerReadingChangedEventArgs args)
        {
            try
            {
                if (IsFirstGetData)
                {
                    //存储第一分数据
                    _firstData.x = AbsoluteValue(args.Reading.AccelerationX);
                    _firstData.y = AbsoluteValue(args.Reading.AccelerationY);
                    _firstData.z = AbsoluteValue(args.Reading.AccelerationZ);
                }
                else
                {
                    //存储第二分数据，执行操作监视操作
                    _secondData.x = AbsoluteValue(args.Reading.AccelerationX);
                    _secondData.y = AbsoluteValue(args.Reading.AccelerationY);
                    _secondData.z = AbsoluteValue(args.Reading.AccelerationZ);
                    double index = 1;
                    double x = Math.Abs(_firstData.x - _secondData.x);
                    double y = Math.Abs(_firstData.y - _secondData.y);
                    double z = Math.Abs(_firstData.z - _secondData.z);
                    int isShake = 0;
                    //执行更新显示
                    if ((x > index && y > index) || (x > index && z > index) || (y > index && z > index))
                    {
                        isShake = 1;
                        await Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
                        {
                            UpdateUI(args.Reading);
                        });
                    }
                    if (accelerometer != null)
                    {
                        UsageStatistics.SendUserLog("ActivePage", new Dictionary<string, string>
                    {
                        {
                            "HWDetect",
                            isShake.ToString()
                        }
                    });
                    }

                    //重置第一分数据为最新第二分数据
                    _firstData.x = _secondData.x;
                    _firstData.y = _secondData.y;
                    _firstData.z = _secondData.z;
                }
                IsFirstGetData = !IsFirstGetData;
            }
            catch
            {
            }
        }
        private double AbsoluteValue(double index)
        {
            if (index < 0)
            {
                return -index;
            }
            return index;
        }
        private async void UpdateUI(AccelerometerReading accelerometerReading)
        {
            try
            {
                #region

                this.ExitSelectedAlbumArea();
                IsSelectedAlbumPart = false;
                this.ExitSelectedVarietyArea();
                IsSelectedVarietyArea = false;
                this.SkipAlbumListBox.Visibility = Visibility.Collapsed;
                if (this._viewModel.Model.AlbumCollection != null)
                {
                    ContinueFillAlbumList(this._viewModel.Model.AlbumCollection);
                }

                this.SkipVarietyListBox.Visibility = Visibility.Collapsed;
                if (this._viewModel.Model.VarietyList != null)
                {
                    ContinueFillVarietyList(this._viewModel.Model.VarietyList);
                }
                if (_viewModel.Model.TvOutlineInfoCollection.Count > 0)
                {
                    LeftPartList.SelectedIndex = 0;
                }
                else
                {
                    LeftPartList.SelectedIndex = -1;
                }
                if (_viewModel.Model.NumbersTvOutlineInfoCollection.Count > 0)
                {
                    IsSelectTv = true;
                    this._viewModel.Model.CurrentTelePlayMessage = ((NumbersRelevantInfo)this._viewModel.Model.NumbersTvOutlineInfoCollection[this._viewModel.Model.SelectedNumbersIndex]);
                    LoadTelePlayList(this._viewModel.Model.SelectedNumbersIndex.ToString());
                    Introduction.Text = this._viewModel.Model.CurrentTelePlayMessage.Des;
                    IntroD.Text = this._viewModel.Model.CurrentTelePlayMessage.Des;
                }
                else
                {
                    IsSelectTv = false;
                }
                ExitArtistList();
                SetActivityPage();
                HistoryList.SelectedIndex = -1;
                DorlaNor currentService = new DorlaNor();
                currentService.TrackPage("PlayRecommend");
                QimoList.SelectedIndex = -1;
                if (elmKey2 == null)
                {
                    elmKey2 = FindNameInTemplate<ScrollViewer>(KeyList, "ScrollViewer");
                }
                if (elmKey2 != null)
                {
                    elmKey2.ChangeView(0, 0, null);
                }
                infoPanelTop.PathOverri = false;
                infoPanelTop.btools.Margin = new Thickness(0, 0, 12, 0);
                infoPanelRight.btools.Margin = new Thickness(0);
                #endregion
                if (accelerometerReading != null)
                {
                    Windows.UI.Xaml.Controls.Slider volume = FullVolumeSlider;
                    RangeBaseValueChangedEventHandler mValueChangedAction = (sender, e) =>
                    {
                        SaveCurrentVolunm(((Slider)sender).Value);
                        syleVoPlayer.Volume = ((Slider)sender).Value;
                        SetVolunmByImageChanged(((Slider)sender).Value);
                    };
                    switch (_random.Next(3))
                    {
                        case 0:
                            {
                                if (_viewModel.Model.RandomPlatyList.Count > 0)
                                {
                                    _viewModel.RandomVideoType = this.RandomVideoType("video");
                                }
                                else
                                {
                                    ReadPlayUrl();
                                }
                            }
                            break;
                        case 1:
                            {
                                if (_viewModel.Model.CategoryId != 6)
                                {
                                    if (DordatorVipResult != null && DordatorVipResult.Results != null && DordatorVipResult.Results.facde == (int)ResultLevelState.IsVip)
                                    {
                                        IsEnableAutoVolunm = false;
                                        NextVideo_Tap(null, null);
                                    }
                                    else
                                    {
                                        IsEnableAutoVolunm = true;
                                        volume.ValueChanged += mValueChangedAction;
                                        Binding binding3 = VolunmBinding();
                                        binding3.ConverterParameter = "fool";
                                        volume.SetBinding(Slider.ValueProperty, binding3);
                                    }
                                }
                                else
                                {
                                    DordatorVipResult resultLevel = null;
                                    resultLevel = await _viewModel.CanPlayResult(_viewModel.Model.TVId, _viewModel.Model.CurrentTv.TVQitanId);
                                    if (resultLevel != null && resultLevel.Results != null)
                                    {
                                        if (resultLevel.Results.facde == (int)ResultLevelState.IsVip)
                                        {
                                            IsEnableAutoVolunm = false;
                                            NextVideo_Tap(null, null);
                                        }
                                        else
                                        {
                                            IsEnableAutoVolunm = true;
                                            volume.ValueChanged += mValueChangedAction;
                                            Binding binding3 = VolunmBinding();
                                            binding3.ConverterParameter = "fool";
                                            volume.SetBinding(Slider.ValueProperty, binding3);
                                        }
                                    }
                                    else
                                    {
                                        NextVideo_Tap(null, null);
                                    }
                                }
                            }
                            break;
                        case 2:
                            {
                                IsReplaceOriginal = true;
                                VideoPlayItem playItem = new VideoPlayItem();
                                playItem.VideoUrls = _viewModel.Model.CurrentVideoItem.VideoUrlsHDF4v;
                                vv = Utility.GetMD5(AppConstants.PlayerAppTypeSyleVoWpp + playItem.VideoType + _viewModel.Model.CurrentVideoItem.ChannelId + _viewModel.Model.TVId);
                                _viewModel.TryToSwitchVideo(vv);
                                syleVoPlayer.Source = new Uri(playItem.VideoUrls[0]);
                                syleVoPlayer.Play();
                                IsReplaceOriginal = false;
                            }
                            break;
                        default:
                            IsReplaceOriginal = true;
                            VideoPlayItem playItem1 = new VideoPlayItem();
                            playItem1.VideoUrls = _viewModel.Model.CurrentVideoItem.VideoUrlsF4v;
                            vv = Utility.GetMD5(AppConstants.PlayerAppTypeSyleVoWpp + playItem1.VideoType + _viewModel.Model.CurrentVideoItem.ChannelId + _viewModel.Model.TVId);
                            _viewModel.TryToSwitchVideo(vv);
                            syleVoPlayer.Source = new Uri(playItem1.VideoUrls[0]);
                            syleVoPlayer.Play();
                            IsReplaceOriginal = false;
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        #region Controls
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
        private void ClosePlayerLoading()
        {
            if (LoadingCoverGrid.Visibility == Visibility.Visible)
            {
                InitProgress();
                LoadingCoverGrid.Visibility = Visibility.Collapsed;
                focusProgressBar.IsOnProgress = false;
            }
        }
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

        private void SetPlayerConverState(MediaElementState playState)
        {
            switch (playState)
            {
                case MediaElementState.Opening:
                    syleVoPlayer.Volume = 0;
                    CloseBufferingLoading();
                    return;
                case MediaElementState.Buffering:
                    BufferingLoading();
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
                    if (_playState == "pause")
                    {
                        syleVoPlayer.Pause();
                        PlayOrPause.Source = new BitmapImage(new Uri("ms-appx:///icons/play.png", UriKind.Absolute));
                        _playState = "play";
                    }
                    PlayOrPause.Source = new BitmapImage(new Uri("ms-appx:///icons/pause.png", UriKind.Absolute));
                    CloseBufferingLoading();
                    SetVolume();
                    return;
                case MediaElementState.Paused:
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
        private void syleVoPlayer_ManipulationStarted(object sender, ManipulationStartedRoutedEventArgs e)
        {
            if (syleVoPlayer.CurrentState == MediaElementState.Playing)
            {
                if (_canMouseMove)
                {
                    ChangeTimeText.Text = syleVoPlayer.Position.ToString().Split('.').First();
                    CurrentPosition = syleVoPlayer.Position.TotalSeconds;
                }
            }
            CurrentValue2 = syleVoPlayer.Volume;
            ChangedValue2 = syleVoPlayer.Volume;
        }

        private void syleVoPlayer_ManipulationDelta(object sender, ManipulationDeltaRoutedEventArgs e)
        {
            if (e.IsInertial)
            {
                e.Complete();
            }

            if (_canMouseMove)
            {
                double width = 400,
                    height = 250;
                if (DisplayInformation.AutoRotationPreferences == DisplayOrientations.Landscape || DisplayInformation.AutoRotationPreferences == DisplayOrientations.LandscapeFlipped)
                {
                    width = Windows.UI.Xaml.Window.Current.CoreWindow.Bounds.Width;
                    height = Windows.UI.Xaml.Window.Current.CoreWindow.Bounds.Height; ;
                }

                if (Math.Abs(e.Delta.Translation.Y) > Math.Abs(e.Delta.Translation.X))
                {
                    if (_gesturesDirection == GesturesDirection.None)
                    {
                        _gesturesDirection = GesturesDirection.EPortrait;
                    }
                    if (_gesturesDirection == GesturesDirection.EPortrait && (syleVoPlayer.CurrentState == MediaElementState.Playing || syleVoPlayer.CurrentState == MediaElementState.Paused))
                    {
                        ChangeTimeGrid.Visibility = Visibility.Visible;
                        ChangeState(true, true);
                        ChangedValue2 = (CurrentValue2 - (e.Cumulative.Translation.Y / height)) * 100;
                        if (ChangedValue2 <= 0)
                        {
                            ChangeVolunmText.Text = "0" + "%";
                            syleVoPlayer.Volume = 0;
                        }
                        else if (ChangedValue2 <= 100)
                        {
                            ChangeVolunmText.Text = ChangedValue2.ToString().Split('.').First() + "%";
                            syleVoPlayer.Volume = ChangedValue2 / 100;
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
                    if (_gesturesDirection == GesturesDirection.None)
                    {
                        _gesturesDirection = GesturesDirection.ELandscape;
                    }
                    if (syleVoPlayer.CurrentState == MediaElementState.Playing && _gesturesDirection == GesturesDirection.ELandscape)
                    {
                        ChangeTimeGrid.Visibility = Visibility.Visible;
                        ChangedValue = (e.Cumulative.Translation.X / width * 120) + CurrentPosition;
                        ChangeState(false, e.Delta.Translation.X > 0 ? true : false);
                        if (ChangedValue <= 0)
                        {
                            ChangeTimeText.Text = TimeSpan.FromSeconds(0).ToString().Split('.').First();
                        }
                        else if (ChangedValue <= syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds)
                        {
                            ChangeTimeText.Text = TimeSpan.FromSeconds(ChangedValue).ToString().Split('.').First();
                        }
                        else
                        {
                            ChangeTimeText.Text = TimeSpan.FromSeconds(syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds).ToString().Split('.').First();
                        }
                    }
                }
            }
        }

        private async void syleVoPlayer_ManipulationCompleted(object sender, ManipulationCompletedRoutedEventArgs e)
        {
            if (_canMouseMove)
            {
                if (_gesturesDirection == GesturesDirection.EPortrait && (syleVoPlayer.CurrentState == MediaElementState.Playing || syleVoPlayer.CurrentState == MediaElementState.Paused))
                {
                    FullVolumeSlider.Value = ChangedValue2;
                }
                if (_gesturesDirection == GesturesDirection.ELandscape && syleVoPlayer.CurrentState == MediaElementState.Playing)
                {
                    if (ChangedValue <= 0)
                    {
                        syleVoPlayer.Position = TimeSpan.FromSeconds(0);
                    }
                    else if (ChangedValue <= syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds)
                    {
                        syleVoPlayer.Position = TimeSpan.FromSeconds(ChangedValue);
                    }
                    else
                    {
                        syleVoPlayer.Position = TimeSpan.FromSeconds(syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds);
                    }
                    int flag = Convert.ToInt32((syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds - syleVoPlayer.Position.TotalSeconds));
                    if (flag == 0)
                    {
                        syleVoPlayer_MediaEnded(null, null);
                    }
                }
            }
            Dispatcher.RunAsync(CoreDispatcherPriority.Normal, async () =>
            {
                ChangeTimeGrid.Visibility = Visibility.Collapsed;
                _gesturesDirection = GesturesDirection.None;
            });
        }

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
        private void PlayStackPanel_Holding(object sender, HoldingRoutedEventArgs e)
        {
        }

        private void LoveList_Holding(object sender, HoldingRoutedEventArgs e)
        {
        }

        #endregion

        private void QimoButton_Click(object sender, RoutedEventArgs e)
        {
        }
        private void ExitControler_Click(object sender, RoutedEventArgs e)
        {
        }
        private void QimoOperateCompleted(object sender, RoutedEventArgs e)
        {
        }

        private async void imgZebra_Tapped(object sender, TappedRoutedEventArgs e)
        {
            await CircelAdPlayer.Create().Play();
        }
    }
}
