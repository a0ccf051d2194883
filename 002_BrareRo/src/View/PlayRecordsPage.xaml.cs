/*
 * Shows the play-history list held in a shared view model and lets the user sync it from the
 * cloud, select and delete records, clear everything, or open a record. The cookie read on each
 * navigation decides the path: without it the Loaded handler asks the view model for records with
 * no downloaded list, while with it DownloadHistory replaces the local history table with the
 * cloud copy. The command bar's contents act as the page's mode state. Delete or Clear being
 * present means edit mode, and several methods test for them before acting. Deletes update the
 * local table and the view model first, then send a cloud request that is not awaited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Windows.Graphics.Display;
using Windows.Phone.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Navigation;
using Newtonsoft.Json.Linq;
using BrareRo.Common;
using BrareRo.Controls;
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.ViewModel;
using BrareRo.UserControls;

namespace BrareRo.View
{
    /// <summary>
    /// A basic page that provides characteristics common to most applications.
    /// </summary>
    public sealed partial class PlayRecordsPage : DORDATORBasePage
    {
        private NavigationHelper navigationHelper;
        private PlayRecordPageVM _viewModel;
        private string cookie;

        public PlayRecordsPage()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
            this.navigationHelper.LoadState += NavigationHelper_LoadState;
            this.navigationHelper.SaveState += NavigationHelper_SaveState;
            // The view model comes from application resources, so the same instance and its
            // records outlive this page and are shared with anything else reading that resource; a
            // missing resource leaves it null.
            _viewModel = Application.Current.Resources["PlayRecordPageVMDataSource"] as PlayRecordPageVM;
            this.DataContext = _viewModel;
            this.Loaded += PlayRecordsPage_Loaded;
            HardwareButtons.BackPressed += HardwareButtons_BackPressed;
            // The back-button handler is removed when the page unloads, so presses on other pages
            // never reach this one.
            this.Unloaded += (s, e) => HardwareButtons.BackPressed -= HardwareButtons_BackPressed;
        }

        private async void PlayRecordsPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Locks the display to portrait while this page is shown.
            DisplayInformation.AutoRotationPreferences = DisplayOrientations.Portrait;
            InitPage();
            // An empty cookie means no cloud sync is possible, so the list is built without a
            // downloaded record list and the empty state is refreshed.
            if (string.IsNullOrEmpty(cookie))
            {
                _viewModel.OnGetPlayRecords(null);
                UpdateUI();
            }
            else
            {
                if (NetworkHelper.CheckNetworkIsAvailable())
                {
                    Loading();
                    await DownloadHistory();
                }
                else
                {
                    Toast.ShowNoNetworkTip(2f);
                }
            }
            // The Contains check keeps Edit from being added twice when DownloadHistory has
            // already added it.
            if (_viewModel.PlayRecords != null && _viewModel.PlayRecords.Count > 0 && !commandBar.PrimaryCommands.Contains(EditButton))
            {
                commandBar.PrimaryCommands.Add(EditButton);
            }
        }

        private void HardwareButtons_BackPressed(object sender, BackPressedEventArgs e)
        {
            // Launched from Cortana with nothing to go back to, Back closes the app instead of
            // returning to an earlier page.
            if (App.IsFromCortana)
            {
                if (Frame.BackStack.Count < 1)
                {
                    Application.Current.Exit();
                }
            }
            // In edit mode the press is marked handled, so Back leaves edit mode and the page
            // stays open.
            if (commandBar.PrimaryCommands.Contains(DeleteButton)) //处于编辑状态
            {
                navigationHelper.HandleGoBack = true;
                e.Handled = true;
                BackToNormal();
            }
            else
            {
                navigationHelper.HandleGoBack = false;
            }
        }

        private void NavigationHelper_LoadState(object sender, LoadStateEventArgs e)
        {
        }

        private void NavigationHelper_SaveState(object sender, SaveStateEventArgs e)
        {
        }

        #region NavigationHelper registration

        protected async override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Read on every arrival, so a cookie stored while on the Account page, reached from
            // SynchHistory, is seen when the user returns.
            cookie = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);
            navigationHelper.OnNavigatedTo(e);
            base.OnNavigatedTo(e);
            if (e.NavigationMode == NavigationMode.New)
            {
                if (_viewModel.PlayRecords != null && _viewModel.PlayRecords.Count > 0)
                {
                    _viewModel.ResetData();    //为了自动刷新界面   
                }
            }
        }

        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            navigationHelper.OnNavigatedFrom(e);
            base.OnNavigatedFrom(e);
        }
        #endregion

        private void InitPage()
        {
            // The XAML declares all four buttons, so on first load this strips Edit, Delete and
            // Clear and leaves only Sync; Edit is added back below once records exist. On a later
            // load the bar holds fewer than four, so nothing is removed.
            if (commandBar.PrimaryCommands.Count == 4)
            {
                commandBar.PrimaryCommands.Remove(EditButton);
                commandBar.PrimaryCommands.Remove(DeleteButton);
                commandBar.PrimaryCommands.Remove(ClearButton);
            }
        }

        #region 提示确认删除选定项
        private async void DeleteCheckHistory(object sender, RoutedEventArgs e)
        {
            // Only OK proceeds; Cancel leaves the selection and the records untouched.
            MessageBoxResult result = await MessageBox.Show(LoadString.GetString("ClearHistory"), LoadString.GetString("syleVoVideo"), MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                DeleteChoosed();
                // Every checked record has just been removed, so nothing is selected and Delete
                // starts disabled again.
                DeleteButton.IsEnabled = false;
            }
        }
        #endregion

        #region 删除所选记录
        private void DeleteChoosed()
        {
            string tvIdList = null;
            if (_viewModel.PlayRecords.Count > 0)
            {
                // Iterates over a snapshot because matching records are removed from PlayRecords
                // inside the loop.
                List<AlbumModel> records = _viewModel.PlayRecords.ToList();

                foreach (AlbumModel record in records)
                {
                    if (record.IsChecked)
                    {
                        // Cloud ids are sent as the tv id plus "_1", comma-joined. For example,
                        // checked ids 101 and 205 give "101_1,205_1". Every checked record's id
                        // joins the list, the last one left too, before its row goes.
                        if (tvIdList == null)
                        {
                            tvIdList = record.First_Tv_ID + "_1";
                        }
                        else
                        {
                            tvIdList = tvIdList + "," + record.First_Tv_ID + "_1";
                        }
                        // A count of 1 means this checked record is the only one left, and since
                        // the snapshot is walked in order, no later items remain. The whole table
                        // is cleared and both collections are set to null.
                        if (_viewModel.PlayRecords.Count == 1)  //清空
                        {
                            //从历史表中删除
                            DataBaseHelper.HistoryClear();

                            //从列表清空
                            _viewModel.PlayRecords.Clear();
                            _viewModel.PlayRecords = null;
                            _viewModel.Groups.Clear();
                            _viewModel.Groups = null;
                        }
                        else
                        {
                            //从历史表删除
                            DataBaseHelper.HistoryDelete(record.First_Tv_ID);
                            //从列表删除
                            _viewModel.PlayRecords.Remove(record);

                            //刷新分组显示
                            if (_viewModel.Groups == null)
                            {
                                _viewModel.Groups = new ObservableCollection<GroupInfoList<AlbumModel>>();
                            }
                            else
                            {
                                _viewModel.Groups.Clear();
                            }
                            // Rebuilt after each removal. Records are sorted by OrderKey and
                            // grouped by SortedKey, and LINQ keeps groups in first-seen order. For
                            // example, (OrderKey b, key X), (a, Y) and (c, X) give group Y first,
                            // then X holding b and c.
                            foreach (var g in from albumModel in _viewModel.PlayRecords 
                                              orderby albumModel.OrderKey 
                                              group albumModel by albumModel.SortedKey into grp select grp)
                            {
                                var info = new GroupInfoList<AlbumModel>();
                                info.Key = g.Key;
                                foreach (var item in g)
                                {
                                    info.Add(item);
                                }
                                _viewModel.Groups.Add(info);
                            }
                        }
                    }
                }
            }
            UpdateUI();
            if (tvIdList != null)
            {
                // Cleanup flag "0" sends only the listed ids; it is skipped when nothing was
                // checked.
                DeleteHistory(tvIdList, "0");
            }
        }
        #endregion

        private void UpdateUI()
        {
            // Null and empty are treated alike: the empty state is shown and the bar is cut back
            // to Sync alone. A non-empty list changes only the flag and leaves the bar as it is.
            if (_viewModel.PlayRecords == null || _viewModel.PlayRecords.Count == 0)
            {
                _viewModel.NoData = true;
                if (commandBar.PrimaryCommands.Count > 0)
                {
                    commandBar.PrimaryCommands.Clear();
                }
                if (!commandBar.PrimaryCommands.Contains(SynchButton))
                {
                    commandBar.PrimaryCommands.Add(SynchButton);
                }
            }
            else
            {
                _viewModel.NoData = false;
            }
        }

        #region 取消编辑
        private void BackToNormal()
        {
            if (commandBar.PrimaryCommands.Count > 0)
            {
                commandBar.PrimaryCommands.Clear();
            }
            // Leaving edit mode hides every checkbox and clears every selection so stale checks
            // are not deleted later.
            foreach (AlbumModel record in _viewModel.PlayRecords)
            {
                record.IsCheckVisible = Visibility.Collapsed;
                record.IsChecked = false;
            }
            // Sync and Edit return only while the empty-state placeholder is hidden.
            if (noRecords.Visibility == Visibility.Collapsed)
            {
                if (!commandBar.PrimaryCommands.Contains(SynchButton))
                {
                    commandBar.PrimaryCommands.Add(SynchButton);
                }
                if (!commandBar.PrimaryCommands.Contains(EditButton))
                {
                    commandBar.PrimaryCommands.Add(EditButton);
                }
            }
        }
        #endregion
        #region 清空记录
        private async void ClearHistoey(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = await MessageBox.Show("确认要清空播放记录吗？", LoadString.GetString("syleVoVideo"), MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                // In-memory lists go first, then the local table. UpdateUI then shows the empty
                // state and leaves only Sync. The cloud call passes no ids with cleanup flag "1",
                // the same call shape DeleteChoosed uses with "0".
                _viewModel.PlayRecords.Clear();
                _viewModel.PlayRecords = null;
                _viewModel.Groups.Clear();
                _viewModel.Groups = null;
                DataBaseHelper.HistoryClear();
                UpdateUI();
                DeleteHistory("", "1");
            }
        }
        #endregion

        #region 编辑历史记录
        private void EditHistory(object sender, RoutedEventArgs e)
        {
            if (commandBar.PrimaryCommands.Count > 0)
            {
                commandBar.PrimaryCommands.Clear();
            }
            foreach (AlbumModel record in _viewModel.PlayRecords)
            {
                // Records keyed "有更新", the tag DownloadHistory gives remind records, get no
                // checkbox and so cannot be chosen for deletion.
                if (record.SortedKey.CompareTo("有更新") != 0)
                {
                    record.IsChecked = false;
                    record.IsCheckVisible = Visibility.Visible;
                }
            }
            if (!commandBar.PrimaryCommands.Contains(DeleteButton))
            {
                commandBar.PrimaryCommands.Add(DeleteButton);
            }
            // Delete stays disabled until RecordButton_Click checks a record.
            DeleteButton.IsEnabled = false;
            if (!commandBar.PrimaryCommands.Contains(ClearButton))
            {
                commandBar.PrimaryCommands.Add(ClearButton);
            }
        }
        #endregion 

        #region 手动同步历史记录
        private async void SynchHistory(object sender, RoutedEventArgs e)
        {
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                if (!string.IsNullOrEmpty(cookie))
                {
                    Loading();
                    await DownloadHistory();
                }
                else
                {
                    // Without a cookie the user is sent to the Account page with "SynchHistory" as
                    // the parameter. On return, OnNavigatedTo reads the cookie again.
                    Frame.Navigate(typeof(Account), "SynchHistory");
                }
            }
            else
            {
                Toast.ShowNoNetworkTip(2f);
            }
        }
        #endregion

        #region 云端历史记录获取方法
        private async Task DownloadHistory()
        {
            // The same URL builder serves DeleteHistory; the two calls differ only in the
            // arguments passed.
            string Url = UrlHelper.MakeCloudHistoryUrl(cookie, "1", "0", null, null);
            string result = await CommonDataService.GetJsonData(Url);
            // An error body has no download section and counts as a failed sync.
            if (!string.IsNullOrEmpty(result) && result.Contains("download_result"))
            {
                JObject json = JObject.Parse(result);
                //加载下载记录
                int historyCount = json["response"]["download_result"]["data"].Count();
                int remindCount = 0;     //是否有订阅资源
                //更新提醒
                if (result.Contains("remind_result"))
                {
                    // Remind records are rebuilt from scratch. Each parsed item is tagged "有更新"
                    // with OrderKey "a", which EditHistory and RecordButton_Click use to tell them
                    // apart. Items the parser returns as null are skipped.
                    remindCount = json["response"]["remind_result"]["data"].Count();
                    //加载提醒记录
                    if (remindCount > 0)
                    {
                        if (_viewModel.RemindRecords == null)
                        {
                            _viewModel.RemindRecords = new ObservableCollection<AlbumModel>();
                        }
                        else if (_viewModel.RemindRecords.Count > 0)
                        {
                            _viewModel.RemindRecords.Clear();
                        }

                        for (int i = 0; i < remindCount; i++)
                        {
                            AlbumModel remindAlbum = XmlDataParser.GetRemindSmallAlbum(json["response"]["remind_result"]["data"][i]);
                            if (remindAlbum != null)
                            {
                                remindAlbum.SortedKey = "有更新";
                                remindAlbum.OrderKey = "a";
                                _viewModel.RemindRecords.Add(remindAlbum);
                            }
                        }
                    }
                }

                if (historyCount > 0)
                {
                    // The local history table is emptied and refilled from the cloud. Each item is
                    // also written to the cloud-history table and turned into an album for the new
                    // list.
                    DataBaseHelper.HistoryClear();
                    ObservableCollection<AlbumModel> list = new ObservableCollection<AlbumModel>();
                    //加载下载记录
                    for (int i = 0; i < historyCount; i++)
                    {
                        HistoryDataBase history = DataBaseHelper.GetHistoryDataBase(json["response"]["download_result"]["data"][i]);
                        DataBaseHelper.CloudHistoryAdd(DataBaseHelper.GetCloudHistoryDataBase(json["response"]["download_result"]["data"][i]));
                        list.Add(PlayRecordPageVM.GetHisAlbum(history));
                    }
                    _viewModel.OnGetPlayRecords(list);
                    // Called while the bar still reflects any edit mode, so checkboxes are made
                    // visible only if Delete was present.
                    ShowCheckBox();
                    // After a sync the bar is reset to Sync, plus Edit when records exist,
                    // whatever mode it was in before.
                    if (commandBar.PrimaryCommands.Count > 0)
                    {
                        commandBar.PrimaryCommands.Clear();
                    }
                    if (!commandBar.PrimaryCommands.Contains(SynchButton))
                    {
                        commandBar.PrimaryCommands.Add(SynchButton);
                    }
                    if (_viewModel.PlayRecords != null && _viewModel.PlayRecords.Count > 0 && !commandBar.PrimaryCommands.Contains(EditButton))
                    {
                        commandBar.PrimaryCommands.Add(EditButton);
                    }
                    CloseLoading();
                    UpdateUI();
                    Toast.ShowMessage("同步成功~", 3f);
                    // Scrolls back to the top only when there is more than one record.
                    if (_viewModel.PlayRecords.Count > 1)
                    {
                        lbRecords.ScrollIntoView(_viewModel.PlayRecords.First());
                    }
                }
                else
                {
                    // An empty cloud history leaves the local table and list untouched and only
                    // ends the loading state.
                    CloseLoading();
                    UpdateUI();
                }
            }
            else
            {
                // An empty, failed or error response leaves the current list as it was and just
                // reports the failure.
                Toast.ShowMessage("同步失败，点击刷新重试~", 3f);
                CloseLoading();
                UpdateUI();
            }
        }
        #endregion
        #region 显示选择框
        private void ShowCheckBox()
        {
            if (commandBar.PrimaryCommands.Contains(DeleteButton) && (_viewModel.PlayRecords != null))
            {
                foreach (AlbumModel albumModel in _viewModel.PlayRecords)
                {
                    albumModel.IsCheckVisible = Visibility.Visible;
                }
            }
        }
        #endregion

        #region 加载下载记录
        private void Loading()
        {
            // The placeholder is shown under the progress bar only when there is nothing to list
            // yet.
            if (_viewModel.PlayRecords == null || _viewModel.PlayRecords.Count == 0)
            {
                noRecords.Visibility = Visibility.Visible;
            }
            moreProgressBar.IsOnProgress = true;
            moreProgressBar.Visibility = Visibility.Visible;
        }
        private void CloseLoading()
        {
            // Both are hidden unconditionally. Callers follow this with UpdateUI, which sets
            // NoData from the list.
            noRecords.Visibility = Visibility.Collapsed;
            moreProgressBar.Visibility = Visibility.Collapsed;
            moreProgressBar.IsOnProgress = false;
        }
        #endregion

        #region 删除云端历史记录
        /// <summary>
        /// Not awaited by callers, and its result is ignored. With no network or no cookie nothing
        /// is sent, though the local deletion has already happened.
        /// </summary>
        private async void DeleteHistory(string tvidlist, string cleanup)
        {
            string cloudHistoryUrl;
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                if (!string.IsNullOrEmpty(cookie))
                {
                    cloudHistoryUrl = UrlHelper.MakeCloudHistoryUrl(cookie, "0", cleanup, tvidlist, null);
                    Uri uri = new Uri(cloudHistoryUrl);
                    await CommonDataService.GetJsonData(cloudHistoryUrl);
                }
            }
        }
        #endregion

        #region 媒体标题单击
        private void RecordButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AlbumModel record = (sender as Button).DataContext as AlbumModel;
                if (record != null)
                {
                    // Edit mode is recognised by Delete or Clear being in the bar. Taps then
                    // toggle selection instead of opening the title.
                    if (commandBar.PrimaryCommands.Contains(DeleteButton) || commandBar.PrimaryCommands.Contains(ClearButton))
                    {
                        //处于编辑状态
                        //切换 Ckeck
                        if (record.IsChecked)
                        {
                            record.IsChecked = false;
                            //判断是否所有选择框均未选中
                            bool anyChecked = false;
                            // Stops at the first checked record. Delete is disabled only when
                            // unchecking leaves no selection at all.
                            foreach (AlbumModel other in _viewModel.PlayRecords)
                            {
                                if (other.IsChecked)
                                {
                                    anyChecked = true;
                                    break;
                                }
                            }
                            if (!anyChecked)
                            {
                                DeleteButton.IsEnabled = false;
                            }
                        }
                        else if (!record.SortedKey.Contains("更新"))
                        {
                            DeleteButton.IsEnabled = true;
                            record.IsChecked = true;
                        }
                    }
                    else
                    {
                        // The play-log source is set to "5" unless it is already "15" or "16". The
                        // sub-type becomes "1" for update-tagged records and "0" otherwise.
                        if (App.VvData.PlayLog_From_Type != "15" && App.VvData.PlayLog_From_Type != "16")
                        {
                            App.VvData.PlayLog_From_Type = "5";
                            App.VvData.PlayLog_From_Sub_Type = "0";
                            if (record.SortedKey.Contains("更新"))
                            {
                                App.VvData.PlayLog_From_Sub_Type = "1";
                            }
                        }

                        // Online, the album page opens normally.
                        if (NetworkHelper.CheckNetworkIsAvailable())
                        {
                            NavigateData data = new NavigateData
                                {
                                    AlbumId = record.AlbumId,
                                    TvId = record.First_Tv_ID
                                };
                            Frame.Navigate(typeof(AlbumPage), data);
                        }
                        else if(DataBaseHelper.IsLocalVideoExists(record.First_Tv_ID))
                        {        
                            // Offline, a locally stored copy is opened instead, with IsFullMode
                            // set first.
                            App.IsFullMode = true;
                            NavigateData data = new NavigateData
                                {
                                    AlbumId = record.AlbumId,
                                    TvId = record.First_Tv_ID
                                };
                            Frame.Navigate(typeof(AlbumPage), data);
                        }
                        else
                        {
                            // Offline with no local copy, only the no-network toast is shown.
                            Toast.ShowNoNetworkTip(2f);
                        }
                    }
                }
            }
            catch
            {

            }
        }
        #endregion

      
    }
}
