/*
 * Drives the album page after it loads and reacts to its pivot, comment and download controls. The
 * Loaded handler starts the accelerometer and two one-second timers and hooks the hardware back
 * button. When NeedRefreshData is set, it picks which episode to play from full mode, a search
 * key, an explicit TvId, or the local or cloud history. It then fills the UI and requests
 * recommendations. Pivot changes load recommendations or comments the first time those tabs are
 * shown. Publishing a comment, downloading and tapping the comment box each check the login cookie
 * or the network before acting.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Windows.Phone.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Media.Animation;
using Windows.Networking.Connectivity;
using TorleLio;
using Windows.System;
using Windows.UI.Xaml.Navigation;
using Windows.UI;
using Windows.UI.Xaml.Shapes;
using Windows.Graphics.Display;
using BrareRo;
using BrareRo.Model;
using BrareRo.ViewModel;
using BrareRo.Helper;
using BrareRo.UserControls;
using BrareRo.Common;
using BrareRo.Controls;
using Windows.UI.Core;
using Newtonsoft.Json;

namespace BrareRo.View
{
    public partial class AlbumPage : DORDATORBasePage
    {
        private async void BasePage_Loaded(object sender, RoutedEventArgs e)
        {
            //start Accelerometer
            InitAccelerometer();

            #region timeTick TimeCounter and refreshPage
            // RTimeCounter is created and wired here but not started in this handler; only
            // RefreshTimeline is started below.
            RTimeCounter = new DispatcherTimer();
            RTimeCounter.Interval = TimeSpan.FromSeconds(1);
            RTimeCounter.Tick += new EventHandler<object>(MyTime_RTimeCounter);
            RefreshTimeline = new DispatcherTimer();
            RefreshTimeline.Interval = TimeSpan.FromSeconds(1);//设置执行间隔（一秒执行一次）
            RefreshTimeline.Tick += new EventHandler<object>(MyTimer_RefreshTimeline);//设置执行函数
            RefreshTimeline.Start();//timer开始执行
            HardwareButtons.BackPressed += HardwareButtons_BackPressed; //为物理返回键注册监听事件
            #endregion

            // Nothing after the timers and back-button hook runs unless NeedRefreshData is set, so
            // a reload without it keeps the current playback and UI.
            if (NeedRefreshData)
            {
                if (App.IsFullMode)
                {
                    // Full mode locks the display to landscape, resets the TV-type flag and plays
                    // the current album and TV id directly, skipping the loading spinner and the
                    // history lookup.
                    DisplayInformation.AutoRotationPreferences = DisplayOrientations.Landscape;
                    _isDisplayChangeTv = false;
                    this.SetTvTypeStatus(_isDisplayChangeTv);
                    _viewModel.PlayType = X_PARAM.ENORMAL_PLAY;
                    await this.PlayVideo(_viewModel.CurAlbumId,_viewModel.CurTvId);
                    SetTvType();
                    SetContinuousPlayType();
                    imgLock.Visibility = Visibility.Collapsed;
                    imgChange.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.Loading();
                    // TV_TYPE is overwritten only when the stored user agent is empty or contains
                    // one of the listed substrings; any other user agent leaves the existing
                    // value. For example, "x 620 y" matches " 620", while "x620" matches nothing
                    // because the leading space is part of each pattern except "A620", "W1-",
                    // "W2-" and "E260T".
                    string cur_user_agent = BrareRo.Helper.IsolatedSettingsHelper.GetSetting(BrareRo.Helper.IsolatedSettingsHelper.UserAgent);
                    if (!string.IsNullOrEmpty(cur_user_agent) && (cur_user_agent.Contains(" 520") || cur_user_agent.Contains(" 525") || cur_user_agent.Contains(" 526") || cur_user_agent.Contains(" 521") || cur_user_agent.Contains(" 620") || cur_user_agent.Contains(" 625") || cur_user_agent.Contains(" 720") || cur_user_agent.Contains(" 535") || cur_user_agent.Contains(" 530") || cur_user_agent.Contains("A620") || cur_user_agent.Contains("W1-") || cur_user_agent.Contains("W2-") || cur_user_agent.Contains("E260T")))
                    {
                        DataConvertHelper.TV_TYPE = "8,4,128";
                    }
                    else if (string.IsNullOrEmpty(cur_user_agent))
                    {
                        DataConvertHelper.TV_TYPE = "8,4,128";
                    }
                    // The local favorites file is deleted first; a sync is then started only when
                    // the in-memory list is null or empty, and its exception callback discards any
                    // error.
                    _favoritVm.DelLocalFile();
                    if (_favoritVm.FavoritList == null || _favoritVm.FavoritList.Count == 0)
                    {
                        _favoritVm.SyncFavorit(exception => { return; }, false);
                    }
                    // With a search key, the first search result's AlbumId replaces the current
                    // album, and it is played with whatever CurTvId is already set. If there are
                    // no results, nothing is played.
                    if (!String.IsNullOrEmpty(_searchKey))
                    {
                        var viewModel = App.Current.Resources["SearchResultViewModelDataSource"] as SearchResultPageViewModel;
                        var list = await viewModel.GetSearchResult4VCD(_searchKey, 10);
                        if(list!=null&&list.Count>0)
                        {
                            _viewModel.PlayType = X_PARAM.ENORMAL_PLAY;
                            _viewModel.CurAlbumId = list[0].AlbumId;
                            await this.PlayVideo(_viewModel.CurAlbumId,_viewModel.CurTvId);
                        }
                        // Drops the oldest back-stack entries until one remains, so Back leaves
                        // this page for the page just before it. A stack of three entries loses
                        // its first two.
                        while (Frame.BackStack.Count() > 1)
                        {
                            Frame.BackStack.RemoveAt(0);
                        }
                    }
                    else
                    {
                        string cookieValue = BrareRo.Helper.IsolatedSettingsHelper.GetSetting(BrareRo.Helper.IsolatedSettingsHelper.cookie_qencry);

                        // Picks the episode in priority order: an explicit CurTvId first, then the
                        // local history when there is no login cookie, then the cloud history when
                        // there is one, and otherwise the album with a null TvId. If a history
                        // lookup returns null, nothing is played.
                        if (_viewModel.CurAlbumId != null && !String.IsNullOrEmpty(_viewModel.CurTvId))
                        {
                            _viewModel.PlayType = X_PARAM.ENORMAL_PLAY;
                            await this.PlayVideo(_viewModel.CurAlbumId, _viewModel.CurTvId);
                        }
                        else if (string.IsNullOrEmpty(cookieValue) && BrareRo.Helper.DataBaseHelper.IsHistoryExistsByAlbumID(_viewModel.CurAlbumId))
                        {
                            var history = BrareRo.Helper.DataBaseHelper.GetHistoryByAlbumID(_viewModel.CurAlbumId);
                            if (history != null)
                            {
                                _viewModel.PlayType = X_PARAM.ENORMAL_PLAY;
                                await this.PlayVideo(_viewModel.CurAlbumId, history.TvId);
                            }
                        }
                        else if (!String.IsNullOrEmpty(cookieValue) && BrareRo.Helper.DataBaseHelper.IsCloudHistoryExistsByAlbumID(_viewModel.CurAlbumId))
                        {
                            BrareRo.Model.CloudHistoryDataBase history = BrareRo.Helper.DataBaseHelper.GetCloudHistoryByAlbumID(_viewModel.CurAlbumId);
                            if (history != null)
                            {
                                _viewModel.PlayType = X_PARAM.ENORMAL_PLAY;
                                await this.PlayVideo(_viewModel.CurAlbumId, history.TvId);
                            }
                        }
                        else
                        {
                            _viewModel.PlayType = X_PARAM.ENORMAL_PLAY;
                            if (_viewModel.CurAlbumId != null)
                                await this.PlayVideo(_viewModel.CurAlbumId, null);
                        }
                    }
                }
                // Runs after either branch, including full mode, where Loading was not called.
                this.CloseLoading();
                // UI updates and the recommendation request depend on PlayVideo having produced a
                // Model; without one, the spinner closes and the page stays empty.
                if (_viewModel.Model != null)
                {
                    this.UpdateUI();
                    if (_isPortrait)
                    {
                        commandBar.Visibility = Visibility.Visible;
                        pivotAlbum.Visibility = Visibility.Visible;
                    }
                    this.commentBox.Width = App.ActualWidth;
                    // The recommendations are requested only while the list is empty, the same
                    // guard the YouLove pivot uses, so the two paths do not both fetch.
                    if (_viewModel.RecommendList_before.Count == 0)
                    {
                        await _viewModel.RequestRecommendList(9, "m_bee");
                        this.SetRecommendAblumState();
                    }
                }
            }
        }

        private async void pivotAlbum_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //隐藏分享菜单
            this.HideShareMenu();

            // Tabs are identified by comparing the header text with localized strings, so a
            // renamed header, such as the "缓存视频" set in offline mode, matches neither branch.
            string header = GetCurPivotItemHeader();

            if (!String.IsNullOrEmpty(header))
            {
                #region 获取当前选项页的header来变更按钮可用状态

                if (header == LoadString.GetString("YouLove"))
                {
                    // Recommendations load on the first visit to the tab, and only when an album
                    // id exists and the network is up; a failed attempt is retried on the next
                    // visit because the list is still empty.
                    if (_viewModel.Model != null && _viewModel.Model.AlbumId != null && _viewModel.RecommendList_before.Count == 0)
                    {
                        if (NetworkHelper.CheckNetworkIsAvailable())
                        {
                            await _viewModel.RequestRecommendList(9, "m_bee");
                            this.SetRecommendAblumState();
                        }
                    }
                }
                else if (header == LoadString.GetString("Comment"))
                {
                    if (_viewModel.Model != null && _viewModel.Model.CurrentTv != null && _viewModel.Model.CurrentTv.TvId != null)
                    {
                        // Comments are fetched only while none are cached, using a URL built from
                        // the current TvId and the album's CategoryId.
                        if (NetworkHelper.CheckNetworkIsAvailable() && ((_viewModel.Comments == null || _viewModel.Comments.Count == 0)))
                        {
                            string url = UrlHelper.MakeGetCommentsUrl(_viewModel.Model.CurrentTv.TvId, _viewModel.Model.CategoryId.ToString());
                            await _viewModel.GetComments(url, null);
                        }
                    }
                }
                #endregion

                //根据ViewModel初始化各种按钮状态
                if (_viewModel.Model != null && _viewModel.Model.Title != null)
                {
                    this.SetAppbarByPivotItem(header);
                }
            }
        }

        #region button event

        private async void ButtonPublishComment(object sender, RoutedEventArgs e)
        {
            // The first press only reveals the input panel and focuses the box; a second press
            // with text actually sends.
            if (commentStackPanel.Visibility == Visibility.Collapsed)
            {
                commentStackPanel.Visibility = Visibility.Visible;
                commentBox.Focus(FocusState.Programmatic);
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(commentBox.Text))
                {
                    #region Can send comment
                    // A missing qencry cookie is treated as not logged in. OK sets
                    // isPublishComment before navigating to Account; Cancel moves focus back to
                    // the pivot, and the typed text is kept.
                    if (IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry) == null)
                    {
                        MessageBoxResult result = await MessageBox.Show("亲，你还没有登录，是否现在登录？", PromtMessage.AppHint, MessageBoxButton.OKCancel);
                        if (result == MessageBoxResult.OK)
                        {
                            this.isPublishComment = true;
                            this.Frame.Navigate(typeof(Account));   //如果未登录，那么跳到登录页进行登录 ,
                        }
                        else
                        {
                            pivotAlbum.Focus(FocusState.Pointer);
                        }
                        return;
                    }
                    else
                    {
                        if (!NetworkHelper.CheckNetworkIsAvailable())
                        {
                            Toast.ShowNoNetworkTip(2);
                            return;
                        }
                        // The URL carries the trimmed comment, while PublishComment receives the
                        // raw box text.
                        string tmpComment = TrimComment(commentBox.Text);
                        string url = UrlHelper.MakePublishCommentsUrl(_viewModel.Model.CurrentTv.TvId, _viewModel.Model.CategoryId.ToString(), tmpComment);
                        await _viewModel.PublishComment(url, commentBox.Text);

                        // The box is cleared and the panel hidden once PublishComment returns.
                        ClearCommentText();
                        commentStackPanel.Visibility = Visibility.Collapsed;
                        return;
                    }
                    #endregion
                }
                else
                {
                    // Whitespace-only input shows a toast and leaves the panel open.
                    Toast.ShowMessage("请输入评论内容",3);
                    return;
                }
            }
        }

        /// <summary>
        /// 下载按鈕事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ButtonDownload_Click(object sender, RoutedEventArgs e)
        {
            this.HideShareMenu();
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                // 检查视频大小是否合法
                if (await OfflineDownloadViewModel.CheckCanDownload(_viewModel.Model.CurrentTv.DownloadLength))
                {
                    // Without episode blocks, the download starts at once. Otherwise the page
                    // enters offline mode, so the user picks episodes from the episode list.
                    if (this._viewModel.EpisodeBlockList == null || this._viewModel.EpisodeBlockList.Count == 0)
                    {
                        // 如果影片没有分集信息，那么开始下载
                        DownloadVideo();
                    }
                    else
                    {
                        this._isOfflineOperateMode = true;
                        string currentHeader = GetCurPivotItemHeader();

                        SetAppbarByPivotItem(currentHeader);
                        if (currentHeader != LoadString.GetString("EpisodeList") && pivotAlbum.Items.Contains(pivotEpisode))
                        {
                            // Jumps to the first pivot item unless the episode tab is already
                            // shown or absent, and then renames whatever item is selected.
                            pivotAlbum.SelectedIndex = 0;
                        }
                        (pivotAlbum.SelectedItem as PivotItem).Header = "缓存视频";

                        //改数据绑定,切换剧集的模板使其显示下载相关提示
                        if (this.lbBlockList.ItemTemplate == (this.Resources["NormalItem"] as DataTemplate))
                        {
                            // Each normal template is swapped for its offline counterpart by
                            // reference comparison against the page resources; any other template
                            // is left unchanged.
                            this.lbBlockList.ItemTemplate = this.Resources["OfflineNormalItem"] as DataTemplate;
                        }
                        else if (this.lbBlockList.ItemTemplate == (this.Resources["VarietyItem"] as DataTemplate))
                        {
                            this.lbBlockList.ItemTemplate = this.Resources["OfflineVarietyItem"] as DataTemplate;
                        }
                        else if (this.lbBlockList.ItemTemplate == (this.Resources["VarietySoloItem"] as DataTemplate))
                        {
                            this.lbBlockList.ItemTemplate = this.Resources["OfflineVarietySoloItem"] as DataTemplate;
                            // Only the solo variety layout also disables vertical scrolling of the
                            // episode viewer.
                            this.svEpisode.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                        }
                        // The pivot is locked and the tip shown only after this 0.8-second pause,
                        // which comes after the selection change above.
                        await Task.Delay(TimeSpan.FromSeconds(0.8));

                        this.pivotAlbum.IsLocked = true;
                        this.tbOfflineTip.Visibility = Visibility.Visible;
                    }
                }
            }
            else
            {
                // With no network, no size check runs and the page stays in normal mode.
                Toast.ShowNoNetworkTip(2);
            }
        }
        #endregion

        #region textbox
        private async void commentBox_TapHold(object sender, TappedRoutedEventArgs e)
        {
            // Tapping the box without a login cookie asks to log in. OK marks a pending publish,
            // makes the box read-only and opens Account.
            if (IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry) == null)
            {
                MessageBoxResult result = await MessageBox.Show("亲，你还没有登录，是否现在登录？", PromtMessage.AppHint, MessageBoxButton.OKCancel);
                if (result == MessageBoxResult.OK)
                {
                    this.isPublishComment = true;
                    commentBox.IsReadOnly = true;
                    this.Frame.Navigate(typeof(Account)); //如果未登录，那么跳到登录页进行登录 ,
                }
                // Focus moves back to the pivot whether or not the user accepted.
                pivotAlbum.Focus(FocusState.Pointer);
            }
        }

        private async void commentBox_Tapped(object sender, TappedRoutedEventArgs e)
        {
            // Same login prompt as the tap-hold handler, but the box is not made read-only before
            // navigating.
            if (IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry) == null)
            {
                MessageBoxResult result = await MessageBox.Show("亲，你还没有登录，是否现在登录？", PromtMessage.AppHint, MessageBoxButton.OKCancel);
                if (result == MessageBoxResult.OK)
                {
                    this.isPublishComment = true;
                    this.Frame.Navigate(typeof(Account)); //如果未登录，那么跳到登录页进行登录 ,
                }
                pivotAlbum.Focus(FocusState.Pointer);
            }
        }
        #endregion
    }
}
