/*
 * Drives the favorites page, which shows the view model's favorite albums under a command bar with
 * two modes: normal mode (sync and edit buttons) and edit mode (delete and clear buttons). The
 * current mode is read from whether appBarDel is in commandBar.PrimaryCommands, so Loaded, the
 * back press, album clicks and the bar buttons all test that membership. Sync, merge, delete and
 * clear go through FavoritPageViewModel with completion callbacks, and UI changes after a sync are
 * posted to the page's dispatcher. BackToNormal is the shared way out of edit mode. The page stays
 * cached between navigations until the base page's NeedClearData flag makes Unloaded tear it down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using Windows.Graphics.Display;
using Windows.Phone.UI.Input;
using Windows.UI.Core;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;
using BrareRo.Common;
using BrareRo.Controls;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.UserControls;
using BrareRo.ViewModel;

namespace BrareRo.View
{
    public sealed partial class FavoritPage : DORDATORBasePage
    {
        /// <summary>
        /// Receives the navigation events forwarded below, and its HandleGoBack flag is set on each
        /// hardware back press.
        /// </summary>
        private NavigationHelper navigationHelper;
        /// <summary>
        /// Created once per page instance and also used as the DataContext, so a cached page keeps
        /// its list between visits.
        /// </summary>
        private FavoritPageViewModel _viewModel;

        public FavoritPage()
        {
            this.InitializeComponent();
            // With caching, the same instance returns and Loaded runs again, so NeedRefreshData
            // decides whether another sync is needed.
            this.NavigationCacheMode = NavigationCacheMode.Enabled;
            this.navigationHelper = new NavigationHelper(this);
            _viewModel = new FavoritPageViewModel();
            this.DataContext = _viewModel;
            this.Loaded += FavoritPage_Loaded;
            this.Unloaded += FavoritPage_Unloaded;
            // Subscribed once here, and removed only in Unloaded when NeedClearData is set.
            HardwareButtons.BackPressed += HardwareButtons_BackPressed;
        }

        private void FavoritPage_Loaded(object sender, RoutedEventArgs e)
        {
            DisplayInformation.AutoRotationPreferences = DisplayOrientations.Portrait;

            // Read once per load; a non-empty value both hides the sync tip and allows the merge
            // prompt further down.
            string cookie = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);

            // Removing the edit-mode buttons makes a returning cached page start in normal mode,
            // even if it was left in edit mode; the Contains checks make this a no-op otherwise.
            if (commandBar.PrimaryCommands.Contains(appBarDel))
            {
                commandBar.PrimaryCommands.Remove(appBarDel);
            }

            if (commandBar.PrimaryCommands.Contains(appBarClear))
            {
                commandBar.PrimaryCommands.Remove(appBarClear);
            }

            if (NeedRefreshData)
            {
                // The tip is shown only when no cookie is stored.
                bool showTip = true;
                if (!string.IsNullOrEmpty(cookie))
                {
                    showTip = false;
                }
                // A null exception means success. The callback may run off the UI thread, so every
                // control access inside it goes through the Dispatcher.
                _viewModel.SyncFavorit(async (exception) =>
                {
                    if (exception == null)
                    {
                        // Cleared only on success, so a failed sync is tried again on the next
                        // load.
                        NeedRefreshData = false;
                        await this.Dispatcher.RunAsync(CoreDispatcherPriority.Normal, async () =>
                        {
                            appBarSync.IsEnabled = true;
                            if (_viewModel.FavoritList != null && _viewModel.FavoritList.Count > 0)
                            {
                                appBarEdit.IsEnabled = true;
                            }

                            // The prompt appears only with a cookie and a non-empty
                            // TempFavoritList. For example, with 2 pending entries, OK merges them
                            // and then re-syncs without the tip, while Cancel empties the list so
                            // the question is not asked on the next refresh.
                            if (_viewModel.TempFavoritList != null && _viewModel.TempFavoritList.Count > 0)
                            {
                                if (!string.IsNullOrEmpty(cookie))
                                {
                                    var result = await MessageBox.Show("是否要合并未同步的收藏？", "", MessageBoxButton.OKCancel);

                                    if (result == MessageBoxResult.OK)
                                    {
                                        _viewModel.MergeFavorit(_viewModel.TempFavoritList, (mergeException) =>
                                        {
                                            // The merge callback does not inspect mergeException;
                                            // it always shows the success toast and starts a
                                            // silent re-sync whose result is ignored.
                                            Toast.ShowMessage("合并成功", 3);
                                            _viewModel.SyncFavorit((syncException) =>
                                            {

                                            }, false);
                                        });
                                    }
                                    else
                                    {
                                        _viewModel.TempFavoritList.Clear();
                                    }
                                }
                            }
                        });
                    }
                    else
                    {
                        // On failure the buttons are still re-enabled, so the user can retry by
                        // hand.
                        Toast.ShowMessage("同步失败", 3);
                        await this.Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
                        {
                            appBarSync.IsEnabled = true;
                            if (_viewModel.FavoritList != null && _viewModel.FavoritList.Count > 0)
                            {
                                appBarEdit.IsEnabled = true;
                            }
                        });
                    }
                }, showTip);
            }
        }

        private void FavoritPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Without NeedClearData, the cached page keeps its handler, data and context for the
            // next visit.
            if (NeedClearData)
            {
                Windows.Phone.UI.Input.HardwareButtons.BackPressed -= HardwareButtons_BackPressed;
                _viewModel.ResetData();
                this.DataContext = null;
                // Turning off caching makes the next navigation to this page build a fresh
                // instance.
                this.NavigationCacheMode = NavigationCacheMode.Disabled;
            }
        }

        private void HardwareButtons_BackPressed(object sender, BackPressedEventArgs e)
        {
            if (App.IsFromCortana)
            {
                // The app exits only when launched via Cortana and there is no page to go back to.
                if (Frame.BackStack.Count < 1)
                {
                    Application.Current.Exit();
                }
            }

            // In edit mode, back leaves edit mode instead of navigating, by marking the event
            // handled and telling navigationHelper the press is dealt with.
            if (commandBar.PrimaryCommands.Contains(appBarDel))
            {
                navigationHelper.HandleGoBack = true;
                e.Handled = true;
                BackToNormal();
            }
            else
            {
                // In normal mode, navigationHelper performs the usual go-back.
                navigationHelper.HandleGoBack = false;
            }
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // navigationHelper is notified before the base page in both navigation overrides.
            this.navigationHelper.OnNavigatedTo(e);
            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            this.navigationHelper.OnNavigatedFrom(e);
            base.OnNavigatedFrom(e);
        }

        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
        }

        private void Album_Click(object sender, RoutedEventArgs e)
        {
            // Clicks whose Button context is not an AlbumModel are ignored.
            var album = ((sender as Button).DataContext) as AlbumModel;
            if (album != null)
            {
                // In edit mode a tap toggles the album's check mark instead of opening it.
                if (commandBar.PrimaryCommands.Contains(appBarDel) || commandBar.PrimaryCommands.Contains(appBarClear))
                {
                    if (album.IsChecked)
                    {
                        album.IsChecked = false;
                        // After an uncheck, the remaining albums are scanned. With two checked,
                        // unchecking one leaves delete enabled; unchecking the last one disables
                        // it.
                        bool isHasChecked = false;
                        foreach (AlbumModel other in _viewModel.FavoritList)
                        {
                            if (other.IsChecked)
                            {
                                isHasChecked = true;
                                break;
                            }
                        }

                        if (!isHasChecked)
                        {
                            appBarDel.IsEnabled = false;
                        }
                    }
                    else
                    {
                        // Checking any album is enough to enable delete.
                        appBarDel.IsEnabled = true;
                        album.IsChecked = true;
                    }
                }
                else
                {
                    // The play-log source is overwritten with "8"/"0" unless it already holds "15"
                    // or "16".
                    if (App.VvData.PlayLog_From_Type != "15" && App.VvData.PlayLog_From_Type != "16")
                    {
                        App.VvData.PlayLog_From_Type = "8";
                        App.VvData.PlayLog_From_Sub_Type = "0";
                    }

                    if (NetworkHelper.CheckNetworkIsAvailable())
                    {
                        // Online, the album and its current episode ids are passed to AlbumPage.
                        var navigateData = new NavigateData() { AlbumId = album.AlbumId, TvId = album.CurrentTv.TvId };
                        this.Frame.Navigate(typeof(AlbumPage), navigateData);
                    }
                    else
                    {
                        // Offline, the album opens only if a local video exists for its current
                        // TvId, and App.IsFullMode is set first.
                        if (DataBaseHelper.IsLocalVideoExists(album.CurrentTv.TvId))
                        {
                            App.IsFullMode = true;

                            var navigateData = new NavigateData() { AlbumId = album.AlbumId, TvId = album.CurrentTv.TvId };

                            this.Frame.Navigate(typeof(AlbumPage), navigateData);
                        }
                        else
                        {
                            Toast.ShowNoNetworkTip(2f);
                        }
                    }
                }
            }
        }

        private async void appBarSycn_Click(object sender, RoutedEventArgs e)
        {
            // A manual sync passes false for the tip and reports the outcome with a toast in both
            // cases.
            _viewModel.SyncFavorit(async (exception) =>
            {
                if (exception == null)
                {
                    Toast.ShowMessage("同步成功", 3);
                }
                else
                {
                    Toast.ShowMessage("同步失败", 3);
                }
                await this.Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
                {
                    appBarSync.IsEnabled = true;
                    if (_viewModel.FavoritList != null && _viewModel.FavoritList.Count > 0)
                    {
                        appBarEdit.IsEnabled = true;
                    }
                    else
                    {
                        // Edit is disabled explicitly when the list is empty, so edit mode cannot
                        // be entered with nothing to select.
                        appBarEdit.IsEnabled = false;
                    }
                });
            }, false);
        }

        private void appBarEdit_Click(object sender, RoutedEventArgs e)
        {
            // Entering edit mode clears earlier selections and shows the check boxes on every
            // album.
            foreach (AlbumModel album in _viewModel.FavoritList)
            {
                album.IsChecked = false;
                album.IsCheckVisible = Visibility.Visible;
            }

            commandBar.PrimaryCommands.Remove(appBarSync);
            commandBar.PrimaryCommands.Remove(appBarEdit);
            // The buttons are swapped, and delete starts disabled until an album is checked.
            commandBar.PrimaryCommands.Add(appBarDel);
            commandBar.PrimaryCommands.Add(appBarClear);
            appBarDel.IsEnabled = false;
        }

        private void appBarDel_Click(object sender, RoutedEventArgs e)
        {
            // Checked albums are gathered into their own list and handed to the view model as one
            // batch.
            List<AlbumModel> deleteList = new List<AlbumModel>();
            foreach (AlbumModel album in _viewModel.FavoritList)
            {
                if (album.IsChecked)
                {
                    deleteList.Add(album);
                }
            }

            _viewModel.DeleteFromFavorit(deleteList, (exception) =>
            {
                if (exception == null)
                {
                    // After a successful delete nothing is checked any more; if the list is now
                    // empty, edit mode is left entirely.
                    appBarDel.IsEnabled = false;
                    if (_viewModel.FavoritList == null || _viewModel.FavoritList.Count == 0)
                    {
                        BackToNormal();
                    }
                }
            });

        }

        private async void appBarClear_Click(object sender, RoutedEventArgs e)
        {
            // The title comes from a localized resource string; the clear runs only if the user
            // confirms with OK.
            var result = await MessageBox.Show("确认要清空全部收藏吗？", LoadString.GetString("syleVoVideo"), MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                _viewModel.ClearFavorit((exception) =>
                {
                    // On error nothing changes and the page stays in edit mode.
                    if (exception == null)
                    {
                        Toast.ShowMessage("清空收藏成功", 3);
                        BackToNormal();
                    }
                });
            }
        }

        /// <summary>
        /// Reverses appBarEdit_Click: hides and clears every check box, then swaps the buttons
        /// back. As async void, its callers do not wait for the button states to be set.
        /// </summary>
        private async void BackToNormal()
        {
            foreach (AlbumModel album in _viewModel.FavoritList)
            {
                album.IsCheckVisible = Visibility.Collapsed;
                album.IsChecked = false;
            }

            commandBar.PrimaryCommands.Remove(appBarDel);
            commandBar.PrimaryCommands.Remove(appBarClear);
            commandBar.PrimaryCommands.Add(appBarSync);
            commandBar.PrimaryCommands.Add(appBarEdit);

            // Button states are set through the dispatcher because this method is also reached
            // from view model callbacks.
            await this.Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                appBarSync.IsEnabled = true;
                if (_viewModel.FavoritList != null && _viewModel.FavoritList.Count > 0)
                {
                    appBarEdit.IsEnabled = true;
                }
                else
                {
                    appBarEdit.IsEnabled = false;
                }
            });
        }

    }
}
