/*
 * Runs a two-tab offline-video page: tab 0 lists finished downloads as AlbumModel rows, and the
 * other tab lists queued, paused or running downloads as DownloadingVideoModel rows, both held by
 * a view model taken from application resources. The page's mode is whatever the command bar
 * holds: Edit alone means normal mode, where taps play a video or start, pause and queue
 * downloads, and Delete plus Clear means edit mode, where taps toggle check boxes. Downloads are
 * driven through the static Downloader state (status, request, write stream, count and progress
 * handler). StopDownloader tears that state down before the page starts another item or deletes
 * the running item's file. Deletions remove database records (category "1" for finished, "0" for
 * downloading), files through FileHelper and list rows, and a completed download makes the page
 * reload both lists.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Windows.Phone.UI.Input;
using BrareRo.Common;
using BrareRo.Controls;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.ViewModel;
using BrareRo.UserControls;
using Com.UmengSdk;


namespace BrareRo.View
{
    public sealed partial class OfflineDownloadPage : Page
    {
        #region 成员变量
        /// <summary>
        /// Built in the constructor around this page; the back-button handler sets its HandleGoBack
        /// flag before each back press is processed.
        /// </summary>
        NavigationHelper navigationHelper;
        /// <summary>
        /// Filled lazily by InitPage from the application resource
        /// "OfflineDownloadViewModelDataSource", so it is null until the first navigation to the
        /// page.
        /// </summary>
        OfflineDownloadViewModel OfflineDownloadVM;
        #endregion

        /// <summary>
        /// BackPressed is subscribed here and unsubscribed in the Unloaded handler, so the page
        /// reacts to the hardware back key only while it is loaded.
        /// </summary>
        public OfflineDownloadPage()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
            HardwareButtons.BackPressed += HardwareButtons_BackPressed;
            this.Unloaded += OfflineDownloadPage_Unloaded;
        }

        #region 导航事件处理
        public NavigationHelper NavigationHelper
        {
            get { return navigationHelper; }
        }
        /// <summary>
        /// InitPage clears the command bar, so every navigation starts with no commands, and
        /// UpdateUI or the later visibility logic puts Edit back.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // The mode is read before InitPage clears the bar: Edit in it means normal mode.
            bool normalMode = commandBar.PrimaryCommands.Contains(EditButton);
            InitPage();
            App.CurrentPage = "OfflineDownloadPage";
            // Plain assignment, so this handler replaces whatever handler the Downloader held
            // before; a completed download then reloads the lists here.
            Downloader.ProgressStatusHandler = new EventHandler<ProgressStatus>(ProgressStatusHandler);
            // On a back navigation that left the page in edit mode, the lists are not reloaded.
            if (e.NavigationMode == NavigationMode.New || normalMode)
                UpdateUI();
            if (PivotDownload.SelectedIndex == 0 && commandBar.PrimaryCommands.Contains(DeleteButton))
            {
                foreach (AlbumModel model in OfflineDownloadVM.DownloadedVideo)
                {
                    model.IsCheckVisible = Visibility.Visible;
                }
            }
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
        }
        #endregion

        #region HardwareButton事件
        /// <summary>
        /// Pairs with the subscription in the constructor so an unloaded page no longer receives
        /// back presses.
        /// </summary>
        void OfflineDownloadPage_Unloaded(object sender, RoutedEventArgs e)
        {
            HardwareButtons.BackPressed -= HardwareButtons_BackPressed;
        }

        /// <summary>
        /// Three outcomes: exit the app when it was opened by Cortana with nothing to go back to,
        /// leave edit mode without navigating, or let navigation go back after trimming the back
        /// stack.
        /// </summary>
        void HardwareButtons_BackPressed(object sender, BackPressedEventArgs e)
        {
            if (App.IsFromCortana && Frame.BackStack.Count < 1)
            {
                global::Windows.UI.Xaml.Application.Current.Exit();
            }
            // In edit mode the back key only returns the page to normal mode; marking the event
            // handled keeps the frame from navigating.
            if (commandBar.PrimaryCommands.Contains(DeleteButton))
            {
                navigationHelper.HandleGoBack = true;
                e.Handled = true;
                BackToNormal();
                return;
            }
            navigationHelper.HandleGoBack = false;
            // Records for other pages that the user came back from this page after arriving from
            // the main page, but only when more than one page is stacked.
            if (App.isMainPageToOffline && Frame.BackStack.Count() > 1)
            {
                App.isBackFromoffline = true;
            }
            // Removes the oldest entries first, so a stack of three pages is cut down to its most
            // recent one and back leads only to that page.
            while (Frame.BackStack.Count() > 1)
            {
                Frame.BackStack.RemoveAt(0);
            }
        }
        /// <summary>
        /// Leaves edit mode on the current tab: drops Delete and Clear, hides and clears every
        /// check box, and shows Edit only when the list's empty placeholder is hidden.
        /// </summary>
        void BackToNormal()
        {
            if (PivotDownload.SelectedIndex == 0)
            {
                if (commandBar.PrimaryCommands.Count > 0)
                {
                    commandBar.PrimaryCommands.Clear();
                    commandBar.Visibility = Visibility.Collapsed;
                }
                foreach (AlbumModel model in OfflineDownloadVM.DownloadedVideo)
                {
                    model.IsCheckVisible = Visibility.Collapsed;
                    model.IsChecked = false;
                }
                // The placeholder's visibility, set by SetDownloadsUI, stands in for "the list has
                // items" here.
                if (noDownloads.Visibility == Visibility.Collapsed)
                {
                    if (!commandBar.PrimaryCommands.Contains(EditButton))
                    {
                        commandBar.PrimaryCommands.Add(EditButton);
                        commandBar.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    commandBar.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                GobackDownloading();
            }
        }
        /// <summary>
        /// Same exit from edit mode as BackToNormal, applied to the downloading list and its
        /// noDownloading placeholder; DeleteDownloadingVideos also calls it once that list is
        /// empty.
        /// </summary>
        void GobackDownloading()
        {
            if (commandBar.PrimaryCommands.Count > 0)
            {
                commandBar.PrimaryCommands.Clear();
                commandBar.Visibility = Visibility.Collapsed;
            }
            foreach (var model in OfflineDownloadVM.DownloadingVideo)
            {
                model.IsCheckVisible = Visibility.Collapsed;
                model.IsChecked = false;
            }
            if (noDownloading.Visibility == Visibility.Collapsed)
            {
                if (!commandBar.PrimaryCommands.Contains(EditButton))
                {
                    commandBar.PrimaryCommands.Add(EditButton);
                    commandBar.Visibility = Visibility.Visible;
                }
            }
            else
            {
                commandBar.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region ListBox事件处理
        /// <summary>
        /// 单击视频，跳转到播放页面，播放视频
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadedVideo_Tap(object sender, TappedRoutedEventArgs e)
        {
            Grid grid = sender as Grid;
            if (grid != null && grid.DataContext != null)
            {
                AlbumModel model = grid.DataContext as AlbumModel;
                // Edit mode: the tap toggles the row's check box. Delete stays enabled while at
                // least one row is checked, so unchecking scans the whole list for another checked
                // row.
                if (commandBar.PrimaryCommands.Contains(DeleteButton))
                {
                    if (model.IsChecked)
                    {
                        model.IsChecked = false;
                        bool flagChecked = false;
                        foreach (var selectModel in OfflineDownloadVM.DownloadedVideo)
                        {
                            if (selectModel.IsChecked)
                            {
                                flagChecked = true;
                                break;
                            }
                        }
                        if (!flagChecked)
                            DeleteButton.IsEnabled = false;
                    }
                    else
                    {
                        DeleteButton.IsEnabled = true;
                        model.IsChecked = true;
                    }
                }
                else
                {
                    // Normal mode: the play-log source is set to type "12", sub-type "0" before
                    // navigating, so the player page sees where playback came from.
                    App.VvData.PlayLog_From_Type = "12";  //离线下载
                    App.VvData.PlayLog_From_Sub_Type = "0";

                    NavigateData navigateData = new NavigateData();
                    navigateData.AlbumId = model.AlbumId;
                    // Only the album's first episode id is passed, so playback starts from that
                    // episode.
                    navigateData.TvId = model.First_Tv_ID;
                    App.IsFullMode = true;
                    this.Frame.Navigate(typeof(AlbumPage), navigateData);
                }
            }
        }

        /// <summary>
        /// The tapped row's model, not the ListBox selection, decides what happens. Everything runs
        /// inside try, so a sender that is not a Grid (grid is null and DataContext throws) or a
        /// failed download call ends in the catch block.
        /// </summary>
        async private void ChangeDownloadStatus_Tap(object sender, TappedRoutedEventArgs e)
        {
            try
            {
                Grid grid = sender as Grid;
                DownloadingVideoModel model = grid.DataContext as DownloadingVideoModel;
                if (model != null)
                {
                    // Edit mode uses the same check toggling as DownloadedVideo_Tap and returns
                    // before any download is touched.
                    if (commandBar.PrimaryCommands.Contains(DeleteButton))
                    {
                        if (model.IsChecked)
                        {
                            model.IsChecked = false;
                            bool flagChecked = false;
                            foreach (var selectModel in OfflineDownloadVM.DownloadingVideo)
                            {
                                if (selectModel.IsChecked)
                                {
                                    flagChecked = true;
                                    break;
                                }
                            }
                            if (!flagChecked)
                                DeleteButton.IsEnabled = false;
                        }
                        else
                        {
                            DeleteButton.IsEnabled = true;
                            model.IsChecked = true;
                        }
                        return;
                    }
                    else
                    {
                        // Without a network nothing changes and only a toast is shown.
                        if (NetworkHelper.CheckNetworkIsAvailable())
                        {
                            // The ChangeStatusMark overlay and the disabled Edit button cover the
                            // awaited download calls, and both are restored after the branches or
                            // in catch.
                            ChangeStatusMark.Visibility = Visibility.Visible;
                            if (commandBar.PrimaryCommands.Contains(EditButton))
                                EditButton.IsEnabled = false;
                            // The row index is that of the tapped item's model, whichever row the
                            // ListBox selection is on.
                            int CurrentIndex = OfflineDownloadVM.DownloadingVideo.IndexOf(model);
                            // "离线中" marks the item currently downloading: it is stopped, saved as
                            // "暂停" in the database and on screen, and the next waiting row after
                            // it, wrapping around, is started.
                            if (OfflineDownloadVM.DownloadingVideo[CurrentIndex].DownloadStatus == "离线中")
                            {
                                StopDownloader();
                                Downloader.downloadStatus.ProgressStatus = ProgressStatus.PausedByApplication;
                                DataBaseHelper.UpdateOfflineStatus(OfflineDownloadVM.DownloadingVideo[CurrentIndex].TvID, "暂停");
                                SetCurrentToPause(CurrentIndex);
                                int i = GetNextWaitingVideo(CurrentIndex);
                                if (i != -1)
                                {
                                    await Downloader.DownloadOneVideo(OfflineDownloadVM.DownloadingVideo[i].TvID);
                                }
                            }
                            else if (OfflineDownloadVM.DownloadingVideo[CurrentIndex].DownloadStatus == "等待中")
                            {
                                // If another download is running, a waiting item that is tapped is
                                // paused in place instead of being started; the running download
                                // keeps its status.
                                if (Downloader.downloadStatus != null && Downloader.downloadStatus.ProgressStatus == ProgressStatus.Running)
                                {
                                    SetCurrentToPause(CurrentIndex);
                                    DataBaseHelper.UpdateOfflineStatus(OfflineDownloadVM.DownloadingVideo[CurrentIndex].TvID, "暂停");
                                }
                                else
                                {
                                    StopDownloader();
                                    await Downloader.DownloadOneVideo(OfflineDownloadVM.DownloadingVideo[CurrentIndex].TvID);
                                }
                            }
                            else
                            {
                                // Any other status, such as paused, is queued as waiting while
                                // something else is running (which keeps its status), and is
                                // started at once otherwise.
                                if (Downloader.downloadStatus != null && Downloader.downloadStatus.ProgressStatus == ProgressStatus.Running)
                                {
                                    SetCurrentToWaiting(CurrentIndex);
                                    DataBaseHelper.UpdateOfflineStatus(OfflineDownloadVM.DownloadingVideo[CurrentIndex].TvID, "等待中");
                                }
                                else
                                {
                                    StopDownloader();
                                    await Downloader.DownloadOneVideo(OfflineDownloadVM.DownloadingVideo[CurrentIndex].TvID);
                                }
                            }
                        }
                        else
                        {
                            Toast.ShowNoNetworkTip(2);
                        }
                        ChangeStatusMark.Visibility = Visibility.Collapsed;
                        if (commandBar.PrimaryCommands.Contains(EditButton))
                            EditButton.IsEnabled = true;
                    }
                }
            }
            catch
            {
                ChangeStatusMark.Visibility = Visibility.Collapsed;
                if (commandBar.PrimaryCommands.Contains(EditButton))
                    EditButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// Icon and text are set together so the row's picture always matches its status string;
        /// the database is updated separately by the callers.
        /// </summary>
        void SetCurrentToPause(int CurrentIndex)
        {
            OfflineDownloadVM.DownloadingVideo[CurrentIndex].DownloadStatusImg = DownloadingVideoModel.PauseStatus;
            OfflineDownloadVM.DownloadingVideo[CurrentIndex].DownloadStatus = "暂停";
        }

        void SetCurrentToWaiting(int CurrentIndex)
        {
            OfflineDownloadVM.DownloadingVideo[CurrentIndex].DownloadStatusImg = DownloadingVideoModel.WaitingStatus;
            OfflineDownloadVM.DownloadingVideo[CurrentIndex].DownloadStatus = "等待中";
        }

        /// <summary>
        /// Looks at the other Count-1 rows in order, starting after CurrentIndex and wrapping, and
        /// never at CurrentIndex itself. With 4 rows and CurrentIndex 2 it checks 3, 0, 1. It
        /// returns -1 when no row is "等待中", including a list of 0 or 1 rows, where the loop never
        /// runs.
        /// </summary>
        int GetNextWaitingVideo(int CurrentIndex)
        {
            int index = -1;
            for (int i = 0; i < OfflineDownloadVM.DownloadingVideo.Count - 1; i++)
            {
                int j = (CurrentIndex + 1 + i) % OfflineDownloadVM.DownloadingVideo.Count;
                if (OfflineDownloadVM.DownloadingVideo[j].DownloadStatus == "等待中")
                {
                    index = j;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Switching tabs always leaves edit mode: the bar is rebuilt with Edit alone when the new
        /// tab has rows, every check on that tab is cleared, and the empty-state UI is refreshed.
        /// </summary>
        private void PivotDownload_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (commandBar.PrimaryCommands.Count > 0)
            {
                commandBar.PrimaryCommands.Clear();
                commandBar.Visibility = Visibility.Collapsed;
            }
            if (PivotDownload.SelectedIndex == 0)
            {
                if (OfflineDownloadVM.DownloadedVideo.Count() > 0)
                {
                    if (!commandBar.PrimaryCommands.Contains(EditButton))
                    {
                        commandBar.PrimaryCommands.Add(EditButton);
                        commandBar.Visibility = Visibility.Visible;
                    }
                    foreach (var model in OfflineDownloadVM.DownloadedVideo)
                    {
                        model.IsChecked = false;
                        model.IsCheckVisible = Visibility.Collapsed;
                    }
                }
                SetDownloadsUI();
            }
            else
            {
                if (OfflineDownloadVM.DownloadingVideo.Count() > 0)
                {
                    if (!commandBar.PrimaryCommands.Contains(EditButton))
                    {
                        commandBar.PrimaryCommands.Add(EditButton);
                        commandBar.Visibility = Visibility.Visible;
                    }
                    foreach (var model in OfflineDownloadVM.DownloadingVideo)
                    {
                        model.IsChecked = false;
                        model.IsCheckVisible = Visibility.Collapsed;
                    }
                }
                SetDownloadingsUI();
            }
        }
        #endregion

        #region commandBar事件处理
        /// <summary>
        /// Enters edit mode: the bar's commands are replaced by Delete and Clear. Delete starts
        /// disabled because nothing is checked yet.
        /// </summary>
        private void EditFiles(object sender, RoutedEventArgs e)
        {
            if (commandBar.PrimaryCommands.Count > 0)
            {
                commandBar.PrimaryCommands.Clear();
                commandBar.Visibility = Visibility.Collapsed;
            }
            if (!commandBar.PrimaryCommands.Contains(DeleteButton))
            {
                commandBar.PrimaryCommands.Add(DeleteButton);
                commandBar.Visibility = Visibility.Visible;
            }
            DeleteButton.IsEnabled = false;
            if (!commandBar.PrimaryCommands.Contains(ClearButton))
            {
                commandBar.PrimaryCommands.Add(ClearButton);
                commandBar.Visibility = Visibility.Visible;
            }
            if (PivotDownload.SelectedIndex == 0)
            {
                // The downloaded list is reloaded through the view model before check boxes are
                // shown; the downloading tab shows its rows as they are.
                OfflineDownloadVM.GetDownloadedVideos(null);
                foreach (var model in OfflineDownloadVM.DownloadedVideo)
                {
                    model.IsCheckVisible = Visibility.Visible;
                    model.IsChecked = false;
                }
            }
            else
            {
                foreach (var model in OfflineDownloadVM.DownloadingVideo)
                {
                    model.IsCheckVisible = Visibility.Visible;
                    model.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Both tabs ask for the same confirmation. The delete methods are async void, so disabling
        /// Delete runs once they reach their first await, not after they finish.
        /// </summary>
        async private void DeleteSelectItem(object sender, RoutedEventArgs e)
        {
            if (PivotDownload.SelectedIndex == 0)
            {
                MessageBoxResult result = await MessageBox.Show(LoadString.GetString("ClearDownloadMsg"), LoadString.GetString("syleVoVideo"), MessageBoxButton.OKCancel);
                if (result == MessageBoxResult.OK)
                {
                    DeleteDownloadedVideos();
                    DeleteButton.IsEnabled = false;
                }
            }
            else
            {
                MessageBoxResult result = await MessageBox.Show(LoadString.GetString("ClearDownloadMsg"), LoadString.GetString("syleVoVideo"), MessageBoxButton.OKCancel);
                if (result == MessageBoxResult.OK)
                {
                    DeleteDownloadingVideos();
                    DeleteButton.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Database records and files are removed inside the loop, but rows are collected and taken
        /// off the list afterwards, because removing items from a collection while enumerating it
        /// throws.
        /// </summary>
        async private void DeleteDownloadedVideos()
        {
            ObservableCollection<AlbumModel> DeleteLists = new ObservableCollection<AlbumModel>();
            foreach (var model in OfflineDownloadVM.DownloadedVideo)
            {
                if (model.IsChecked)
                {
                    // Finished downloads are keyed by their album's first episode id, category
                    // "1".
                    DataBaseHelper.DeleteOffline("1", model.First_Tv_ID);
                    await FileHelper.DeleteVideo(FileHelper.FileType.DownloadedFile, model.First_Tv_ID);
                    DeleteLists.Add(model);
                }
            }
            foreach (var model in DeleteLists)
            {
                OfflineDownloadVM.DownloadedVideo.Remove(model);
            }
            DeleteLists.Clear();
            SetDownloadsUI();
            // Refreshes the free-space text after files are gone; SetDownloadsUI above also starts
            // a refresh.
            await SetSpaceMsg();
        }

        /// <summary>
        /// Deletes the checked downloading rows in three steps: stop the running item if it is
        /// checked, pick the next download, then delete the checked items. When the running item is
        /// not checked it keeps running and nothing new is started.
        /// </summary>
        async private void DeleteDownloadingVideos()
        {
            int current = -1;
            string nextDownload = null;
            for (int i = 0; i < OfflineDownloadVM.DownloadingVideo.Count; i++)
            {
                // Matching on TvId against the downloader's status is how the running item is
                // found; StopDownloader stops it before its partial file is deleted below.
                if (OfflineDownloadVM.DownloadingVideo[i].IsChecked && Downloader.downloadStatus != null && Downloader.downloadStatus.TvId == OfflineDownloadVM.DownloadingVideo[i].TvID)
                {
                    StopDownloader();
                    current = i;
                    break;
                }
            }
            // The next download is the first "等待中" row after the stopped one, wrapping as in
            // GetNextWaitingVideo, and skipping checked rows because they are about to be deleted.
            if (current != -1)
            {
                for (int i = 0; i < OfflineDownloadVM.DownloadingVideo.Count - 1; i++)
                {
                    int j = (current + 1 + i) % OfflineDownloadVM.DownloadingVideo.Count;
                    if (OfflineDownloadVM.DownloadingVideo[j].DownloadStatus == "等待中"
                        && !OfflineDownloadVM.DownloadingVideo[j].IsChecked)
                    {
                        nextDownload = OfflineDownloadVM.DownloadingVideo[j].TvID;
                        break;
                    }
                }
            }
            ObservableCollection<DownloadingVideoModel> DeleteLists = new ObservableCollection<DownloadingVideoModel>();
            foreach (var model in OfflineDownloadVM.DownloadingVideo)
            {
                if (model != null && model.IsChecked)
                {
                    // Each checked item loses its partial file and its database record; the one
                    // being downloaded was stopped above before its file goes.
                    await FileHelper.DeleteVideo(FileHelper.FileType.DownloadingFile, model.TvID);
                    DataBaseHelper.DeleteOffline("0", model.TvID);
                    DeleteLists.Add(model);
                }
            }
            foreach (var model in DeleteLists)
            {
                OfflineDownloadVM.DownloadingVideo.Remove(model);
            }
            DeleteLists.Clear();
            // The next item starts only after its checked neighbours are deleted. The status is
            // then marked Running so later taps treat it as the active download.
            if (nextDownload != null)
            {
                await Downloader.DownloadOneVideo(nextDownload);
                Downloader.downloadStatus.ProgressStatus = ProgressStatus.Running;
            }
            if (OfflineDownloadVM.DownloadingVideo.Count == 0)
            {
                GobackDownloading();
            }
        }

        /// <summary>
        /// Clears the whole current tab after a confirmation, using null as the file id to remove
        /// every file of that type. Database, list and UI are reset, and the page returns to normal
        /// mode.
        /// </summary>
        async private void ClearVideo(object sender, RoutedEventArgs e)
        {
            var result = await MessageBox.Show("确认要清空离线记录吗？", "爱奇艺视频", MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                if (PivotDownload.SelectedIndex == 0)
                {
                    await FileHelper.DeleteVideo(FileHelper.FileType.DownloadedFile, null);
                    DataBaseHelper.ClearOffline("1");
                    OfflineDownloadVM.DownloadedVideo.Clear();
                    SetDownloadsUI();
                    BackToNormal();
                }
                else
                {
                    // The running download is stopped first so its partial file can be deleted
                    // together with the others.
                    StopDownloader();
                    await FileHelper.DeleteVideo(FileHelper.FileType.DownloadingFile, null);
                    DataBaseHelper.ClearOffline("0");
                    OfflineDownloadVM.DownloadingVideo.Clear();
                    SetDownloadingsUI();
                    BackToNormal();
                }
            }
        }
        /// <summary>
        /// Each step is guarded by a null check, so the method changes nothing when no download is
        /// in progress. The status flag, aborted request and disposed stream together end the
        /// current transfer, and the download count goes back to 0.
        /// </summary>
        void StopDownloader()
        {
            if (Downloader.downloadStatus != null)
            {
                Downloader.downloadStatus.ProgressStatus = ProgressStatus.PausedByApplication;
            }
            if (Downloader.request != null)
            {
                Downloader.request.Abort();
            }
            if (Downloader.writeStream != null)
            {
                Downloader.writeStream.Dispose();
            }
            Downloader.DownLoadCount = 0;
        }
        #endregion

        #region 页面状态更新
        /// <summary>
        /// Makes sure the view model and both collections exist, so later loops and Count() calls
        /// never meet null. It also clears the command bar, which drops both normal and edit mode
        /// until a caller adds buttons again.
        /// </summary>
        void InitPage()
        {
            if (OfflineDownloadVM == null)
                OfflineDownloadVM = Application.Current.Resources["OfflineDownloadViewModelDataSource"] as OfflineDownloadViewModel;
            if (OfflineDownloadVM.DownloadedVideo == null)
                OfflineDownloadVM.DownloadedVideo = new ObservableCollection<AlbumModel>();
            if (OfflineDownloadVM.DownloadingVideo == null)
                OfflineDownloadVM.DownloadingVideo = new ObservableCollection<DownloadingVideoModel>();
            if (commandBar.PrimaryCommands.Count > 0)
            {
                commandBar.PrimaryCommands.Clear();
                commandBar.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Only a Completed status reloads the lists; other progress reports are ignored here.
        /// </summary>
        void ProgressStatusHandler(object sender, ProgressStatus progressStatus)
        {
            if (progressStatus == ProgressStatus.Completed)
            {
                UpdateUI();
            }
        }
        /// <summary>
        /// Reloads both lists into their existing collections, then rebuilds the current tab's bar
        /// and empty-state UI. The downloading tab only gets its empty-state refresh.
        /// </summary>
        void UpdateUI()
        {
            OfflineDownloadVM.GetDownloadedVideos(OfflineDownloadVM.DownloadedVideo);
            OfflineDownloadVM.GetDownloadingVideos(OfflineDownloadVM.DownloadingVideo);
            if (PivotDownload.SelectedIndex == 0)
            {
                // A collapsed bar with rows present, as after InitPage, is rebuilt with Edit
                // alone.
                if (OfflineDownloadVM.DownloadedVideo.Count() > 0 && commandBar.Visibility == Visibility.Collapsed)
                {
                    commandBar.PrimaryCommands.Clear();
                    if (!commandBar.PrimaryCommands.Contains(EditButton))
                    {
                        commandBar.PrimaryCommands.Add(EditButton);
                        commandBar.Visibility = Visibility.Visible;
                    }
                }
                // When Edit is absent, as in edit mode, rows whose check box is hidden get it
                // shown and unchecked, and rows already showing a box keep their check.
                if (!commandBar.PrimaryCommands.Contains(EditButton))
                {
                    foreach (var model in OfflineDownloadVM.DownloadedVideo)
                    {
                        if (model.IsCheckVisible == Visibility.Collapsed)
                        {
                            model.IsCheckVisible = Visibility.Visible;
                            model.IsChecked = false;
                        }
                    }
                }
                SetDownloadsUI();
            }
            else
            {
                SetDownloadingsUI();
            }
        }

        /// <summary>
        /// async void: callers go on at once, and the bar, placeholder and hit-testing change only
        /// after the free-space query finishes. With no rows, the list stops taking taps and the
        /// bar is hidden.
        /// </summary>
        async void SetDownloadsUI()
        {
            await SetSpaceMsg();
            if (OfflineDownloadVM.DownloadedVideo.Count() == 0)
            {
                commandBar.Visibility = Visibility.Collapsed;
                noDownloads.Visibility = Visibility.Visible;
                lbDownloads.IsHitTestVisible = false;
            }
            else
            {
                commandBar.Visibility = Visibility.Visible;
                noDownloads.Visibility = Visibility.Collapsed;
                lbDownloads.IsHitTestVisible = true;
            }
        }
        /// <summary>
        /// Same as SetDownloadsUI, for the downloading list and its noDownloading placeholder.
        /// </summary>
        async void SetDownloadingsUI()
        {
            await SetSpaceMsg();
            if (OfflineDownloadVM.DownloadingVideo.Count() == 0)
            {
                commandBar.Visibility = Visibility.Collapsed;
                noDownloading.Visibility = Visibility.Visible;
                lbDownloading.IsHitTestVisible = false;
            }
            else
            {
                commandBar.Visibility = Visibility.Visible;
                noDownloading.Visibility = Visibility.Collapsed;
                lbDownloading.IsHitTestVisible = true;
            }
        }

        /// <summary>
        /// Free space goes from bytes to whole megabytes by integer division, then to gigabytes as
        /// a float with two decimals. For example, 1,600,000,000 bytes gives 1525 MB and shows
        /// "1.49GB". Every caller on this page awaits it but ignores the returned gigabyte value.
        /// </summary>
        async Task<float> SetSpaceMsg()
        {
            long freeBytes = await FileHelper.GetFreeSpace();
            long freeMegabytes = freeBytes / 1024 / 1024;
            string freeGigabytes = (freeMegabytes / 1024f).ToString("#0.00");
            txtSpaceMsg.Text = "存储空间：" + "剩余" + freeGigabytes + "GB";

            return freeMegabytes / 1024f;
        }
        #endregion
    }
}
