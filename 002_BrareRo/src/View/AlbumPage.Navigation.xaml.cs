/*
 * Handles arrival at the album page and presses of the phone's hardware back button. OnNavigatedTo
 * hooks the share handler and reads the skip setting. It then branches on navigation mode: a Back
 * return may publish a pending comment and either restores album and episode ids from settings or
 * checks that the model loaded, while a New navigation resets the pivot and copies ids from the
 * NavigateData parameter. HardwareButtons_BackPressed peels off one layer per press: first
 * landscape or full mode, then an open comment panel, and finally the system back, which can exit
 * the app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Input;
using Windows.Devices.Sensors;
using Windows.Foundation;
using Windows.Foundation.Diagnostics;
using Windows.Graphics.Display;
using Windows.Phone.UI.Input;
using Windows.UI.Core;
using Windows.UI.Popups;
using BrareRo.Common;
using BrareRo.Helper;
using VelveNix.Helper;
using BrareRo.Model;
using BrareRo.ViewModel;
using BrareRo.Controls;
using Windows.ApplicationModel.DataTransfer;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media.Imaging;
using Windows.ApplicationModel.Background;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;
using Windows.Foundation.Collections;
using Windows.ApplicationModel;
using Windows.UI.ViewManagement;

namespace BrareRo.View
{
    public partial class AlbumPage : DORDATORBasePage
    {
        /// <summary>
        /// Invoked when this page is about to be displayed in a Frame.
        /// </summary>
        /// <param name="e">Event data that describes how this page was reached.
        /// This parameter is typically used to configure the page.</param>
        protected async override void OnNavigatedTo(NavigationEventArgs e)
        {
            // The pin button is removed only when the model is loaded and its category id is
            // neither 2 nor 4; while the model is null the button stays.
            if (commandBar.PrimaryCommands.Contains(pinButton) && _viewModel.Model != null && _viewModel.Model.CategoryId != 2 && _viewModel.Model.CategoryId != 4)
            {
                commandBar.PrimaryCommands.Remove(pinButton);
            }
           
            dataTransferManager = DataTransferManager.GetForCurrentView();
            // The page's handler is attached once, however often the page is arrived at.
            dataTransferManager.DataRequested -= this.OnDataRequested;
            dataTransferManager.DataRequested += new TypedEventHandler<DataTransferManager, DataRequestedEventArgs>(this.OnDataRequested);
            base.OnNavigatedTo(e);
            App.CurrentPage = "AlbumPage";
            if (e.NavigationMode == NavigationMode.New)
            {
                // The display keep-active request is made only on a fresh navigation, so returning
                // with Back does not request it again.
                DisplayRequestHelper.KeepActive();
            }
            // Records the click time as local time, for example "2020-01-05 14:03:09".
            App.ClickVideoTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            string skipSetting = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.IsSkip);

            // Skipping is off only when the stored setting is exactly "0"; a missing or empty
            // setting, or any other value such as "1", turns it on.
            if (!string.IsNullOrEmpty(skipSetting) && skipSetting == "0")
            {
                this.isSkip = false;
            }
            else
            {
                this.isSkip = true;
            }

            if (e.NavigationMode == NavigationMode.Back)
            {
                // A pending comment is published on return only if the cookie_qencry setting
                // exists. The flag is cleared first in every case, so the comment is never retried
                // on a later return.
                if (isPublishComment)
                {
                    isPublishComment = false;
                    if (IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry) != null)
                    {
                        string url = UrlHelper.MakePublishCommentsUrl(_viewModel.Model.CurrentTv.TvId, _viewModel.Model.CategoryId.ToString(), commentBox.Text);
                        await _viewModel.PublishComment(url, commentBox.Text);

                        // Runs only after the publish call has been awaited, so the text is
                        // cleared and the panel hidden once posting has finished.
                        ClearCommentText();
                        commentStackPanel.Visibility = Visibility.Collapsed;
                    }
                }


                App.VvData.PlayLog_Rpt = rPlayTime;
                if (App.isFromStone)
                {
                    // The setting holds the album id and the episode id joined by an underscore,
                    // for example "123_456" gives album "123" and episode "456".
                    string[] ids =
                        IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.Key_AlbumPageId).Split('_');
                    if (ids == null || ids.Count() == 0)
                    {
                        return;
                    }
                    // The view model is looked up from the application resources when the field
                    // has not been set.
                    if (_viewModel == null)
                    {
                        _viewModel = Application.Current.Resources["AlbumPageViewModelDataSource"] as AlbumPageViewModel;
                    }
                    _viewModel.CurAlbumId = ids[0];
                    _viewModel.CurTvId = ids[1];

                }
                else
                {
                    // When not in full mode, a missing model or empty title is taken as a failed
                    // load, and a message saying the network is weak appears. After OK, a tile
                    // launch exits the app, and other launches go back or exit when there is no
                    // back stack.
                    if (!App.IsFullMode && (_viewModel.Model == null || string.IsNullOrEmpty(_viewModel.Model.Title)))
                    {
                        var result = await Controls.MessageBox.Show("网络不给力呀，请稍后再试");
                        if (result == MessageBoxResult.OK)
                        {
                            _netErrorShown = true;
                            if (App.isFromShellTile)
                            {
                                App.isFromShellTile = false;
                                Application.Current.Exit();
                            }
                            else
                            {
                                if (this.Frame.CanGoBack)
                                {
                                    this.Frame.GoBack();
                                }
                                else
                                {
                                    Application.Current.Exit();
                                }
                            }
                        }
                    }

                    // Pivot item sizing is needed only when the album has more than one episode.
                    if (_viewModel.Model != null && _viewModel.Model.EpisodeList.Count > 1)
                    {
                        SetPivotItem();//设置三个分页item的长度
                    }

                }
                // Pin-to-start state is rechecked on every Back return, whichever branch ran
                // above.
                CheckPintoStart();
            }


            if (e.NavigationMode == NavigationMode.New)
            {
                // On a fresh navigation the previous album's prevue list is emptied and dropped
                // before new ids are applied.
                if (_viewModel.Model != null && _viewModel.Model.PrevueList != null)
                {
                    _viewModel.Model.PrevueList.Clear();
                    _viewModel.Model.PrevueList = null;
                }
                // With four pivot items present, the episode and zebra pivots are removed so the
                // page starts again from its two base items.
                if (pivotAlbum.Items.Count == 4)
                {
                    pivotAlbum.Items.Remove(pivotEpisode);
                    pivotAlbum.Items.Remove(pivotitemZebra);
                }

                if (e.Parameter != null)
                {
                    NavigateData navigateData = e.Parameter as NavigateData;
                    if (navigateData != null)
                    {
                        // Each id is copied only when non-null, so absent values keep whatever the
                        // view model already held.
                        if (navigateData.AlbumId != null)
                            _viewModel.CurAlbumId = navigateData.AlbumId;
                        if (navigateData.TvId != null)
                            _viewModel.CurTvId = navigateData.TvId;
                        if (navigateData.PlayTime != null)
                            _viewModel.PlayTime = navigateData.PlayTime;

                        // Push data overrides the ids set just above, using the same "album_tv"
                        // format.
                        if (navigateData.PushData != null)
                        {
                            _viewModel.CurAlbumId = navigateData.PushData.Split('_')[0];
                            _viewModel.CurTvId = navigateData.PushData.Split('_')[1];
                        }
                        if (!string.IsNullOrEmpty(navigateData.SearchKey))
                        {
                            _searchKey = navigateData.SearchKey;
                        }
                        if (navigateData.FromDetail != null)
                        {
                            // Without a network only the no-network grid is shown, and the rest of
                            // the tile-launch handling is skipped.
                            if (!NetworkHelper.CheckNetworkIsAvailable())
                            {
                                NoNetGrid.Visibility = Visibility.Visible;
                            }
                            else
                            {

                                string userAgent =
                                    IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.UserAgent);
                                // The signing key is switched only while it is still the original
                                // sign_key and the stored user agent contains any entry of
                                // Db_Support_UA. InitBaseUrl then rebuilds the base URL with the
                                // new key, and later navigations fail the key check and skip this
                                // block.
                                if (!string.IsNullOrEmpty(userAgent) && UrlHelper.KEY == AppConstants.sign_key)
                                {
                                    bool shouldChangeKEY = false;
                                    foreach (var item in App.Db_Support_UA)
                                    {
                                        if (userAgent.Contains(item))
                                        {

                                            shouldChangeKEY = true;
                                            break;
                                        }
                                    }
                                    if (shouldChangeKEY)
                                    {
                                        UrlHelper.KEY = AppConstants.sign_key_new;
                                        UrlHelper.InitBaseUrl();
                                    }

                                }
                                App.isFromShellTile = true;
                                // Split on underscore: for "12_34", First gives album "12" and
                                // Last gives episode "34". With no underscore, both equal the
                                // whole string.
                                string fromDetail = navigateData.FromDetail;       //albumid_tvid
                                var fromAlbumId = fromDetail.Split('_').First();
                                var fromTvId = fromDetail.Split('_').Last();
                              
                                
                                // Marks play logs from this launch path with source type "16" and
                                // subtype "1".
                                App.VvData.PlayLog_From_Type = "16";
                                App.VvData.PlayLog_From_Sub_Type = "1";
                                SetPinIconGray();
                                SetTilesCountZero(fromTvId, fromAlbumId);
                                // Only the album id is taken from the detail string here; the
                                // episode id is passed to the tile counter alone.
                                _viewModel.CurAlbumId = fromAlbumId;
                            }
                        }

                    }



                }
                // The screen resolution is reset to 150 on every fresh navigation, whatever the
                // parameter held.
                UrlHelper.SetScreenResolution(150);
            }
            else
            {
                // The isFromStone flag is consumed once on a non-New arrival. Otherwise the video
                // resumes.
                if (App.isFromStone)
                {
                    App.isFromStone = false;
                }
                else
                {
                    ResumeVideo();
                }
            }


        }

        private async void HardwareButtons_BackPressed(object sender, BackPressedEventArgs e)
        {
            if (!_isPortrait)
            {
                // In full mode, back leaves full mode and marks data for clearing. It leaves the
                // event unhandled and HandleGoBack false, so the system navigates back.
                if (App.IsFullMode)
                {
                    _needClearData = true;
                    App.IsFullMode = false;
                    navigationHelper.HandleGoBack = false; //使用系统的后退
                    DisplayInformation.AutoRotationPreferences = DisplayOrientations.Portrait;
                    return;
                }
                // In landscape mini playback, the press is consumed: the video list closes, the
                // page returns to portrait mini mode, and the screen lock is reset to unlocked.
                e.Handled = true;
                navigationHelper.HandleGoBack = true;
                if (VideoList.Visibility == Visibility.Visible)
                {
                    VideoList.Visibility = Visibility.Collapsed;
                }
                DisplayInformation.AutoRotationPreferences = DisplayOrientations.Portrait;
                ChangeToMiniMode();
                _isLockScreen = false;
                imgLock.Source =
                    new BitmapImage(
                        new Uri("ms-appx:///icons/lock.png"));
                // GetDefault returns null on devices without an accelerometer, so orientation
                // tracking is resumed only when one exists, sampling every 800 ms.
                _orientationSensor = Accelerometer.GetDefault();
                if (_orientationSensor != null)
                {
                    _orientationSensor.ReportInterval = 800;
                    _orientationSensor.ReadingChanged += OrientationSensor_ReadingChanged;
                }
                return;
            }

            // The panel is hidden and any typed text is discarded before returning.
            if (commentStackPanel.Visibility == Visibility.Visible)
            {
                commentStackPanel.Visibility = Visibility.Collapsed;
                commentBox.Text = string.Empty;
                e.Handled = true;
                navigationHelper.HandleGoBack = true;
                //当键盘出现时，显示评论界面，按后退，捕获后退事件，后退隐藏评论界面
                return;
            }

            // Default path: the data is marked for clearing and the system performs the back
            // navigation.
            _needClearData = true;
            navigationHelper.HandleGoBack = false; //使用系统的后退
            DisplayInformation.AutoRotationPreferences = DisplayOrientations.Portrait;
            // Sessions launched from a tile, from a push, or from Cortana with an empty back stack
            // end the app here. The player is stopped and the history with the played time is
            // saved before Exit, which is awaited so the save completes first.
            if (App.isFromShellTile || App.isFromPush || (App.IsFromCortana && Frame.BackStack.Count < 1))
            {
                syleVoPlayer.Stop();
                await Model.History.SaveHistory(_playedTimeSpan, false, true, true);
                Application.Current.Exit();
            }
        }
    }
}
