/*
 * Shows one channel's album lists in four sort tabs (new, hot, favorites, rank) and lets the user
 * narrow them with up to three leaf-category filters. Every list and filter lives in view models
 * taken from application resources, and the page itself is cached. Each visit re-enters
 * OnNavigatedTo, which applies tile-launch setup, picks item templates and the default tab, and on
 * Back refreshes the filters chosen in the menu page. ChannelPage_Loaded, the tab switch and the
 * scroll-end handlers all call RequestChannelList with a sort type derived from the selected tab
 * index. Album taps log their source and either open AlbumPage or start the member login or
 * payment prompts.
 */
using BrareRo.Controls;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.UserControls;
using BrareRo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Phone.Notification.Management;
using Windows.Phone.UI.Input;
using Windows.UI.Notifications;
using Windows.UI.StartScreen;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Windows.UI.Xaml.Media.Imaging;
using TorleLio;
using Windows.UI;
using VelveNix.Helper;
using BrareRo.DataService;

namespace BrareRo.View
{
    public sealed partial class ChannelPage : DORDATORBasePage
    {
        /// <summary>
        /// Forwards page navigation events to the shared helper; its LoadState and SaveState hooks
        /// are attached but empty, so no page state is saved or restored through it.
        /// </summary>
        private BrareRo.Common.NavigationHelper navigationHelper;
        AlbumCollectionViewModel _albumCollectionVM;
        TypeMenuPageViewModel _typeMenuPageViewModel;

        /// <summary>
        /// True from construction until the first load request or the first tab selection change,
        /// whichever comes first. The first SelectionChanged only clears it, so that event triggers
        /// no load of its own.
        /// </summary>
        bool _isFirstTime;

        public ChannelPage()
        {
            this.InitializeComponent();
            // Caching keeps this instance, its pivot items and its templates across visits. The
            // later checks such as Items.Count == 4 rely on that.
            this.NavigationCacheMode = NavigationCacheMode.Enabled;
            this.navigationHelper = new BrareRo.Common.NavigationHelper(this);
            this.navigationHelper.LoadState += this.NavigationHelper_LoadState;
            this.navigationHelper.SaveState += this.NavigationHelper_SaveState;
            // Both view models come from application-wide resources rather than being created
            // here, so list data, filters and menu indexes persist across navigations and are
            // shared with other pages that use the same resources.
            _albumCollectionVM = Application.Current.Resources["AlbumCollectionViewModelDataSource"] as AlbumCollectionViewModel;
            _typeMenuPageViewModel = Application.Current.Resources["TypeMenuPageViewModelDataSource"] as TypeMenuPageViewModel;
            this.DataContext = _albumCollectionVM;
            _isFirstTime = true;
            this.Loaded += ChannelPage_Loaded;
            this.Unloaded += ChannelPage_Unloaded;
        }

        #region Properties

        public BrareRo.Common.NavigationHelper NavigationHelper
        {
            get
            {
                return this.navigationHelper;
            }

        }

        private void NavigationHelper_LoadState(object sender, BrareRo.Common.LoadStateEventArgs e)
        {
        }

        private void NavigationHelper_SaveState(object sender, BrareRo.Common.SaveStateEventArgs e)
        {
        }
        //页面加载
        private async void ChannelPage_Loaded(object sender, RoutedEventArgs e)
        {
           // Builds the same tab-to-sort mapping used elsewhere: index 0 gives ENEW, 1 gives EHOT
           // (or EHOT_NEW for the movie channel), 2 gives EFAVOR and 3 gives ERANK_TOTAL. For
           // example, tab 1 on the movie channel requests EHOT_NEW.
           if (this.NeedRefreshData)
                {
                    //设置排序类型
                    var sortType = TorleLio.SORT_TYPE.ENEW;
                    if (this.pivotSortTypes.SelectedIndex == 1)//荐人气
                    {
                        sortType = TorleLio.SORT_TYPE.EHOT;
                        if (_albumCollectionVM.CurrentChannelCategory!=null)
                        {
                            if (_albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_MOVIE)
                            {
                                sortType = SORT_TYPE.EHOT_NEW;
                            }
                        }
                       
                    }
                    else if (this.pivotSortTypes.SelectedIndex == 2)
                        sortType = TorleLio.SORT_TYPE.EFAVOR;
                    else if (this.pivotSortTypes.SelectedIndex == 3)
                        sortType = TorleLio.SORT_TYPE.ERANK_TOTAL;
                    await _albumCollectionVM.RequestChannelList(sortType);
                    // Clearing the flag here means a tab change after this load is treated as a
                    // real switch and may fetch data.
                    _isFirstTime = false;
                    }
        }

        private void ChannelPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches the view model from the page when the base page asks for data to be
            // cleared, so the cached page no longer binds to it.
            if (this.NeedClearData)
            {
                this.DataContext = null;
            }
        }
        //导航过来刷新页面
        protected override async void OnNavigatedTo(NavigationEventArgs e)
        {
            // The helper and the base page are notified before any work. The back-button handler
            // is added on every visit and removed in OnNavigatingFrom, which keeps one
            // subscription per visit.
            this.navigationHelper.OnNavigatedTo(e);
            base.OnNavigatedTo(e);
            HardwareButtons.BackPressed += HardwareButtons_BackPressed;
            // Without a network, the no-network overlay is shown only for a fresh navigation, and
            // the method returns early. That early return skips the template setup and the
            // Back-navigation filter refresh below.
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                //判断是否从桌面快捷方式导航
                if (e.Parameter != null && e.Parameter.ToString().StartsWith("FromChannel=Channel"))
                {
                    // A tile launch marks the data as valid and may switch the signing key. The
                    // switch happens only when a stored user agent contains one of
                    // App.Db_Support_UA's entries and the current key is still sign_key.
                    // InitBaseUrl then rebuilds the base URL with the new key.
                    _albumCollectionVM.IsDataInvalid = false;
                    string userAgent = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.UserAgent);

                    if (!string.IsNullOrEmpty(userAgent) && UrlHelper.KEY == AppConstants.sign_key)
                    {
                        bool isSupportedUserAgent = false;
                        foreach (string item in App.Db_Support_UA)
                        {
                            if (userAgent.Contains(item))
                            {
                                isSupportedUserAgent = true;
                                break;
                            }
                        }
                        if (isSupportedUserAgent)
                        {
                            UrlHelper.KEY = AppConstants.sign_key_new;
                            UrlHelper.InitBaseUrl();
                        }
                    }

                    // The flag makes the hardware back button exit the app. The from-type values
                    // set next are also kept by ImgButton_Click, which leaves "15" and "16"
                    // untouched.
                    App.isFromListShellTile = true;
                    //第三方来源统计
                    App.VvData.PlayLog_From_Type = "16";
                    App.VvData.PlayLog_From_Sub_Type = "2";
                    // The prefix "FromChannel=Channel" is 19 characters long, so Substring(19)
                    // keeps only what follows it. For example, "FromChannel=Channel2" yields "2",
                    // which then becomes the channel id and title.
                    string channelId = e.Parameter.ToString().Substring(19);
                    //初始化频道字段
                    App.channelIdFromShellTile = Utility.ToInt32(channelId);
                    _albumCollectionVM.CurrentChannelCategory = new Channel() { Id = Utility.ToInt32(channelId), Name = DataConvertHelper.GetCategoryTitleById(Utility.ToInt32(channelId)) };

                    // Requests version info with the init-login URL built from the screen
                    // resolution before the page continues with its normal setup.
                    await CommonDataService.GetApplicationVersionInfo(UrlHelper.MakeInitLoginUrl(DeviceInfo.GetResolution()));
                }
            }
            else
            {
                if (e.NavigationMode == NavigationMode.New)
                {
                    this.NoNetGrid.Visibility = Visibility.Visible;
                }
                return;
            }

            if (this._albumCollectionVM.CurrentChannelCategory != null)
            {
                // A refresh resets every filter: the menu indexes, the leaf-category id, the
                // play-log leaf id, the menu flag and the keyword list. This keeps filters from a
                // previous channel out of the new one.
                if (this.NeedRefreshData)
                {
                    _typeMenuPageViewModel.ResetIndex();
                    _albumCollectionVM.leaf_category_id = "";
                    App.VvData.PlayLog_Leaf_Category_Id = "0";
                    _albumCollectionVM.isFromMenu = false;
                    if (_albumCollectionVM.AllKeyWords != null)
                        _albumCollectionVM.AllKeyWords.Clear();

                    #region 设置列表模板
                    // Movie, TV and cartoon channels use the three-per-row template and the album
                    // channel uses the two-per-row one. Any other channel keeps whatever templates
                    // the lists already have.
                    if (_albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_MOVIE
                        || _albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_TV
                         || _albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_CARTOON)
                    {
                        Good.ItemTemplate = this.Resources["TrisItemTemplate"] as DataTemplate;
                        New.ItemTemplate = this.Resources["TrisItemTemplate"] as DataTemplate;
                        Hot.ItemTemplate = this.Resources["TrisItemTemplate"] as DataTemplate;
                        RankList.ItemTemplate = this.Resources["TrisItemTemplate"] as DataTemplate;
                    }
                    else if (_albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_ALBUM)
                    {
                        Good.ItemTemplate = this.Resources["DualItemTemplate"] as DataTemplate;
                        New.ItemTemplate = this.Resources["DualItemTemplate"] as DataTemplate;
                        Hot.ItemTemplate = this.Resources["DualItemTemplate"] as DataTemplate;
                        RankList.ItemTemplate = this.Resources["DualItemTemplate"] as DataTemplate;
                    }
                    #endregion

                    // These channels open on the hot tab (index 1). Others keep the current
                    // selection.
                    if (_albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_MOVIE
                        || _albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_CARTOON
                        || _albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_ALBUM)
                        pivotSortTypes.SelectedIndex = 1;
                    // These two channels lose the fourth (rank) tab. The Count check removes it
                    // only once, since the cached page keeps its pivot items between visits.
                    if (_albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_CARTOONDOWN
                        || _albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_LIVE)
                    {
                        if(pivotSortTypes.Items.Count == 4)
                            pivotSortTypes.Items.RemoveAt(3);
                        
                    }
                }
            }

            // Returning from the filter menu with isFromMenu set applies the chosen leaf
            // categories through SetKeyWords. The flag is cleared afterward so a later Back does
            // not apply them again.
            if (e.NavigationMode == NavigationMode.Back)
            {
                if (this._albumCollectionVM.isFromMenu)
                {
                    SetKeyWords();
                    this._albumCollectionVM.isFromMenu = false; 
                }
            }
        }

       


        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {

            this.navigationHelper.OnNavigatedFrom(e);
            base.OnNavigatedFrom(e);
            // Leaving by Back drops every filter so the next visit starts unfiltered. When the
            // base page asks for cleared data, it also resets the view model and turns caching
            // off, so the next visit builds a new page instance.
            App.isFromStone = false;
            if (e.NavigationMode == NavigationMode.Back)
            {
                //返回离开页面时清除筛选条件
                App.VvData.PlayLog_Leaf_Category_Id = "0";
                _albumCollectionVM.isFromMenu = false;
                _typeMenuPageViewModel.ResetIndex();
                if (_albumCollectionVM.AllKeyWords != null)
                    _albumCollectionVM.AllKeyWords.Clear();
                if (_albumCollectionVM.ListLeafCategory != null)
                    _albumCollectionVM.ListLeafCategory.Clear();

                if (this.NeedClearData)
                {
                    _albumCollectionVM.ResetData();
                    this.NavigationCacheMode = NavigationCacheMode.Disabled;
                }
            }

            

        }

        #endregion Properties
        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // Unhooks the handler added in OnNavigatedTo. This must happen on every departure, or
            // a cached page would gain a duplicate handler on each return.
            HardwareButtons.BackPressed -= HardwareButtons_BackPressed;
            base.OnNavigatingFrom(e);
        }

        private void HardwareButtons_BackPressed(object sender, BackPressedEventArgs e)
        {
            // Only a launch from a channel tile turns Back into an app exit. The flag is reset
            // first, and in all other cases Back is left to normal handling.
            if (App.isFromListShellTile)
            {
                App.isFromListShellTile = false;
                App.Current.Exit();
            }
           
        }

        /// <summary>
        /// Scroll-end handlers request their list again only when it already has items. An empty
        /// list is left to the Loaded and tab-change paths, which make the first request.
        /// </summary>
        private async void New_OnAtEndEvent(object sender, ScrollViewerViewChangedEventArgs e)
        {
            if (this._albumCollectionVM.AlbumCollectionNew != null && this._albumCollectionVM.AlbumCollectionNew.Count > 0)
                await this._albumCollectionVM.RequestChannelList(SORT_TYPE.ENEW);
        }

        private async void Hot_OnAtEndEvent(object sender, ScrollViewerViewChangedEventArgs e)
        {
            if (this._albumCollectionVM.AlbumCollectionHot != null && this._albumCollectionVM.AlbumCollectionHot.Count > 0)
            {
                // The hot tab on the movie channel uses EHOT_NEW, matching the sort picked in
                // Loaded and on a tab switch.
                if (_albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_MOVIE)
                {
                    await this._albumCollectionVM.RequestChannelList(SORT_TYPE.EHOT_NEW);
                }
                else
                {
                    await this._albumCollectionVM.RequestChannelList(SORT_TYPE.EHOT);
                }

            }
        }

        private async void Good_OnAtEndEvent(object sender, ScrollViewerViewChangedEventArgs e)
        {
            if (this._albumCollectionVM.AlbumCollectionFavor != null && this._albumCollectionVM.AlbumCollectionFavor.Count > 0)
                await this._albumCollectionVM.RequestChannelList(SORT_TYPE.EFAVOR);
        }

        private void QimoButton_Click(object sender, RoutedEventArgs e)
        {
            // While the remote-control overlay is open, the pivot ignores touches and the command
            // bar is hidden. Exiting restores both, and a completed operation hides the bar again.
            pivotSortTypes.IsHitTestVisible = false;
            commandBar.Visibility = Visibility.Collapsed;
        }

        private void ExitControler_Click(object sender, RoutedEventArgs e)
        {
            pivotSortTypes.IsHitTestVisible = true;
            commandBar.Visibility = Visibility.Visible;
        }

        private void QimoOperateCompleted(object sender, RoutedEventArgs e)
        {
            commandBar.Visibility = Visibility.Collapsed;
        } 

        private void Album_Hold(object sender, HoldingRoutedEventArgs e)
        {
        }
        /// <summary>
        /// Dispatches on the tapped bar button's label text. The filter label opens TypeMenu; the
        /// search label opens Search only when a network is available and otherwise shows a
        /// two-second no-network toast. Other labels do nothing.
        /// </summary>
        private void AppBarButton_Click(object sender, RoutedEventArgs e)
        {
            var selectedButton = e.OriginalSource as AppBarButton;
            if (selectedButton != null && selectedButton.Label != null)
            {
                switch (selectedButton.Label)
                {
                    case "筛选":
                        this.Frame.Navigate(typeof(TypeMenu));
                        break;
                    case "搜索":
                        {
                            if (NetworkHelper.CheckNetworkIsAvailable())
                                this.Frame.Navigate(typeof(Search));
                            else
                                Toast.ShowNoNetworkTip(2f);
                        }
                        break;
                    default: break;
                }
            }
        }

        private async void ImgButton_Click(object sender, RoutedEventArgs e)
        {
            // Source codes are overwritten only when the current from-type is neither "15" nor
            // "16", so a tile launch keeps its own codes. The rank tab (index 3) logs one code
            // pair and the other tabs log another, with the current channel id as category.
            if (App.VvData.PlayLog_From_Type != "15" && App.VvData.PlayLog_From_Type != "16")
            {
                if (this.pivotSortTypes.SelectedIndex == 3)
                {
                    App.VvData.PlayLog_From_Type = "22";
                    App.VvData.PlayLog_From_Sub_Type = "1";
                }
                else
                {
                    App.VvData.PlayLog_From_Type = "3";
                    App.VvData.PlayLog_From_Sub_Type = "0";
                }

                if (this._albumCollectionVM.CurrentChannelCategory != null)
                {
                    App.VvData.PlayLog_Category_ID = this._albumCollectionVM.CurrentChannelCategory.Id.ToString();
                }
            }

            var button = sender as Button;
            if (button != null)
            {
                if (button.DataContext != null)
                {
                    DualAlbumModel model = button.DataContext as DualAlbumModel;
                    string id = string.Empty;
                    string purchaseType = string.Empty;

                    // The button's Tag holds the tapped album's id. It is compared against the
                    // Left and Middle items of the row model, and anything that matches neither is
                    // treated as the Right item.
                    if (button.Tag.ToString() == model.Left.AlbumId)
                    {
                        id = model.Left.AlbumId;
                        purchaseType = model.Left.Purchase_type;
                    }
                    else if (button.Tag.ToString() == model.Middle.AlbumId)
                    {
                        id = model.Middle.AlbumId;
                        purchaseType = model.Middle.Purchase_type;
                    }
                    else
                    {
                        id = model.Right.AlbumId;
                        purchaseType = model.Right.Purchase_type;
                    }

                    // Purchase type "0" opens the album page directly, "1" and "2" continue into
                    // the member checks below, and any other value does nothing.
                    if (purchaseType == "0")
                    {
                        var navigateData = new NavigateData()
                        {
                            AlbumId = id,
                        };
                        this.Frame.Navigate(typeof(AlbumPage), navigateData);
                        return;
                    }
                    else if ((purchaseType == "1") || (purchaseType == "2")) { }
                    else return;

                    // A stored deadline setting is enough to open the album page without any
                    // prompt.
                    if (!string.IsNullOrEmpty(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.deadline)))
                    {
                        var navigateData = new NavigateData()
                        {
                            AlbumId = id,
                        };
                        this.Frame.Navigate(typeof(AlbumPage), navigateData);
                        return;
                    }

                    // With no stored cookie_qencry value, the first dialog offers login by
                    // navigating to Account. Only if that is cancelled does a second dialog offer
                    // to open the payment page in the system browser.
                    if (string.IsNullOrEmpty(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry)))
                    {
                        var result = await MessageBox.Show("如果您已经是VIP会员，请点击确认登录", "VIP会员登录", MessageBoxButton.OKCancel);
                        if (MessageBoxResult.OK == result)
                        {
                            this.Frame.Navigate(typeof(Account));
                            return;
                        }
                        result = await MessageBox.Show("请点击确认为VIP会员付费", "是否为VIP会员付费", MessageBoxButton.OKCancel);
                        if (MessageBoxResult.OK == result)
                        {
                            Windows.System.Launcher.LaunchUriAsync(new Uri(@"http://serv.vip.example/order/preview.action?qy_fr=WS-VIP-3102&pid=YOUR_PARTNER_ID&"));
                        }
                    }
                    else
                    {
                        // With a stored cookie, only the payment dialog is shown. On OK, the
                        // method waits for the browser launch, then navigates to Account and
                        // clears the stored user info.
                        var result = await MessageBox.Show("请点击确认为VIP会员付费", "是否为VIP会员付费", MessageBoxButton.OKCancel);
                        if (MessageBoxResult.OK == result)
                        {
                            // Launch the URI
                            await Windows.System.Launcher.LaunchUriAsync(new Uri(@"http://serv.vip.example/order/preview.action?qy_fr=WS-VIP-3102&pid=YOUR_PARTNER_ID&"));
                            this.Frame.Navigate(typeof(Account));
                            IsolatedSettingsHelper.ClearUserInfo();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 切换SortType时加载内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void pivotSortTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            // The pivot's top margin and the filter button are reset on every change. The rank tab
            // then disables filtering again.
            this.pivotSortTypes.Margin = new Thickness(0, -10, 0, 0);
            filtBtn.IsEnabled = true;
            if (_isFirstTime)
            {
                _isFirstTime = false;
                return;
            }
            // The leaf-filter panel is shown whenever filters exist. The rank branch below may
            // hide it again.
            if (_albumCollectionVM.ListLeafCategory != null && _albumCollectionVM.ListLeafCategory.Count > 0)
                leafPanle.Visibility = Visibility.Visible;

            // Each tab fetches only while its collection is empty, so switching back to a tab that
            // was already loaded keeps its items without a new request.
            if (this.pivotSortTypes.SelectedIndex == 0 && this._albumCollectionVM.AlbumCollectionNew.Count == 0)
            {
                await this._albumCollectionVM.RequestChannelList(TorleLio.SORT_TYPE.ENEW);
            }
            else if (this.pivotSortTypes.SelectedIndex == 1 && this._albumCollectionVM.AlbumCollectionHot.Count == 0)
            {
                TorleLio.SORT_TYPE sortType = TorleLio.SORT_TYPE.EHOT;
                if (this._albumCollectionVM.CurrentChannelCategory != null && this._albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_MOVIE)
                {
                    sortType = TorleLio.SORT_TYPE.EHOT_NEW;
                }
                await this._albumCollectionVM.RequestChannelList(sortType);
            }
            else if (this.pivotSortTypes.SelectedIndex == 2 && this._albumCollectionVM.AlbumCollectionFavor.Count == 0)
            {
                await this._albumCollectionVM.RequestChannelList(TorleLio.SORT_TYPE.EFAVOR);
            }
            else if (this.pivotSortTypes.SelectedIndex == 3)//排行榜
            {
                filtBtn.IsEnabled = false;
                // When the rank tab is chosen with filters active and MarkTextBlock is visible,
                // the filters are dropped and the lists reloaded through SetKeyWords. Otherwise
                // the leaf panel is only hidden and the pivot moved down to fill its space.
                if (this._albumCollectionVM.ListLeafCategory != null && this._albumCollectionVM.ListLeafCategory.Count > 0)
                {
                    //当有叶子分类时隐藏叶子分类栏
                    if (MarkTextBlock.Visibility == Visibility.Visible)
                    {
                        this._albumCollectionVM.ListLeafCategory.Clear();
                        _typeMenuPageViewModel.ResetIndex();
                        this.SetKeyWords();
                        this.pivotSortTypes.Margin = new Thickness(0, -10, 0, 0);
                    }
                    else
                    {
                        this.leafPanle.Visibility = Visibility.Collapsed;
                        this.pivotSortTypes.Margin = new Thickness(0, 10, 0, 0);
                    }
                }
                if (this._albumCollectionVM.AlbumCollectionRank.Count == 0)
                {
                    await this._albumCollectionVM.RequestChannelList(TorleLio.SORT_TYPE.ERANK_TOTAL);
                }
            }
         
            if (_albumCollectionVM != null)
            {
                // Set after every selection change, including tabs whose data was already loaded.
                _albumCollectionVM.FetchMore = true;
            }
        }

        /// <summary>
        /// Applies the current leaf-category filters and reloads the selected tab. It returns
        /// before its awaited request completes, so callers such as DeleteItem continue before the
        /// reload finishes.
        /// </summary>
        private async void SetKeyWords()
        {
            this.pivotSortTypes.Margin = new Thickness(0, -10, 0, 0);
            // Each non-empty list is scrolled back to its first item. UpdateLayout runs first so
            // ScrollIntoView works against the current layout.
            if (this._albumCollectionVM.AlbumCollectionNew != null && this._albumCollectionVM.AlbumCollectionNew.Count > 0)
            {
                New.UpdateLayout();
                New.ScrollIntoView(this._albumCollectionVM.AlbumCollectionNew.First()); 
            }
            if (this._albumCollectionVM.AlbumCollectionHot != null && this._albumCollectionVM.AlbumCollectionHot.Count > 0)
            {
                Hot.UpdateLayout();
                Hot.ScrollIntoView(this._albumCollectionVM.AlbumCollectionHot.First());
            }
         
            if (this._albumCollectionVM.AlbumCollectionFavor != null && this._albumCollectionVM.AlbumCollectionFavor.Count > 0)
            {
                Good.UpdateLayout();
                Good.ScrollIntoView(this._albumCollectionVM.AlbumCollectionFavor.First());    
            }
            //筛选重置左上标题
            this.Panel1.Visibility = Visibility.Collapsed;
            this.Panel2.Visibility = Visibility.Collapsed;
            this.Panel3.Visibility = Visibility.Collapsed;
            _albumCollectionVM.leaf_category_id = "";
            if (this._albumCollectionVM.ListLeafCategory != null)
            {
                // The lists are cleared before the request. With no network the error overlay is
                // shown and the lists stay empty.
                this._albumCollectionVM.ClearData();
                if (this._albumCollectionVM.ListLeafCategory.Count > 0)
                {
                    this.Block1.Text = this._albumCollectionVM.ListLeafCategory[0].Title;
                    this.Panel1.Visibility = Visibility.Visible;
                    _albumCollectionVM.leaf_category_id = this._albumCollectionVM.ListLeafCategory[0].Id;
                }
                if (this._albumCollectionVM.ListLeafCategory.Count > 1)
                {
                    this.Block2.Text = this._albumCollectionVM.ListLeafCategory[1].Title;
                    this.Panel2.Visibility = Visibility.Visible;
                    _albumCollectionVM.leaf_category_id +=  "," + this._albumCollectionVM.ListLeafCategory[1].Id;
                }
                if (this._albumCollectionVM.ListLeafCategory.Count > 2)
                {
                    this.Block3.Text = this._albumCollectionVM.ListLeafCategory[2].Title;
                    this.Panel3.Visibility = Visibility.Visible;
                    _albumCollectionVM.leaf_category_id += "," + this._albumCollectionVM.ListLeafCategory[2].Id;
                }

                if (!NetworkHelper.CheckNetworkIsAvailable())
                {
                    ShowDataErrDialog();
                    return;
                }
                _albumCollectionVM.Loading = true;

                // Uses the same tab-to-sort mapping as ChannelPage_Loaded. This one reads
                // CurrentChannelCategory without a null check.
                SORT_TYPE sortType = TorleLio.SORT_TYPE.ENEW;
                if (this.pivotSortTypes.SelectedIndex == 1)
                {
                    sortType = TorleLio.SORT_TYPE.EHOT;
                    if (this._albumCollectionVM.CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_MOVIE)
                    {
                        sortType = TorleLio.SORT_TYPE.EHOT_NEW;
                    }
                }
                else if (this.pivotSortTypes.SelectedIndex == 2)
                    sortType = TorleLio.SORT_TYPE.EFAVOR;
                else if (this.pivotSortTypes.SelectedIndex == 3)
                    sortType = TorleLio.SORT_TYPE.ERANK_TOTAL;

                await _albumCollectionVM.RequestChannelList(sortType);
                // isFromMenu stays set unless the view model reports IsShow as Collapsed after the
                // request.
                if (_albumCollectionVM.IsShow == Visibility.Collapsed)
                    this._albumCollectionVM.isFromMenu = false;
            }
        }

        /// <summary>
        /// Removes one filter and reloads with the filters that remain. When none are left, the
        /// view model's data is also cleared afterward.
        /// </summary>
        private void DeleteItem(CategoryKeyword leafCategory)
        {

            this._albumCollectionVM.ListLeafCategory.Remove(leafCategory);

            SetKeyWords();
            //如果点击完最后一个删除按钮删除左侧叶子分类,删除后需重置左上标题
            if (this._albumCollectionVM.ListLeafCategory == null
                || this._albumCollectionVM.ListLeafCategory.Count == 0)
            {
                this._albumCollectionVM.ClearData();
            }
        }
        //筛选左边条 删除指定分类1
        private void Image1_Tap(object sender, TappedRoutedEventArgs e)
        {
            // Each delete image maps to a fixed position: 0, 1 or 2. It also resets the matching
            // sub-type index in the shared menu view model before removing the filter there.
            CategoryKeyword leafCategory = this._albumCollectionVM.ListLeafCategory[0];
            this._typeMenuPageViewModel.subTypeIndex1 = 0;

            DeleteItem(leafCategory);
        }
        //筛选左边条 删除指定分类2
        private void Image2_Tap(object sender, TappedRoutedEventArgs e)
        {
            CategoryKeyword leafCategory = this._albumCollectionVM.ListLeafCategory[1];
            this._typeMenuPageViewModel.subTypeIndex2 = 0;
            DeleteItem(leafCategory);
        }
        //筛选左边条 删除指定分类3
        private void Image3_Tap(object sender, TappedRoutedEventArgs e)
        {
            CategoryKeyword leafCategory = this._albumCollectionVM.ListLeafCategory[2];
            this._typeMenuPageViewModel.subTypeIndex3 = 0;
            DeleteItem(leafCategory);
        }

        private void DataErrGrid_Back_Click(object sender, RoutedEventArgs e)
        {
            // Goes back when there is history. Otherwise, as after a tile launch with an empty
            // back stack, it exits the app.
            if (this.Frame.CanGoBack)
                this.Frame.GoBack();
            else
                Application.Current.Exit();
        }

        private void DataErrGrid_Offline_Click(object sender, RoutedEventArgs e)
        {
            this.Frame.Navigate(typeof(OfflineDownloadPage));
        }
        private void NoNetGrid_Quit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Exit();
        }

        private void NoNetGrid_Offline_Click(object sender, RoutedEventArgs e)
        {
            // Hides the no-network overlay before leaving, so the cached page no longer shows it
            // on return.
            HideNoNetGridDialog();
            this.Frame.Navigate(typeof(OfflineDownloadPage));
        }
        //错误显示
        private void ShowDataErrDialog()
        {
            // Only the offline branch of SetKeyWords opens this overlay. The buttons on it
            // navigate back, exit or open the offline downloads page.
            DataErrGrid.Visibility = Visibility.Visible;
        }

        private void HideNoNetGridDialog()
        {
            NoNetGrid.Visibility = Visibility.Collapsed;
        }
    }
}
