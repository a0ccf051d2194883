/*
 * Shows a list of albums and opens the album page for a tapped item. The constructor makes an
 * IndexSecondPageViewModel the DataContext, and the list binds to it. The page is cached, so the
 * same instance and its data serve later visits. Data loads on Loaded only when NeedRefreshData is
 * set. Leaving the page clears the data only when NeedClearData is set. Two button handlers switch
 * the list's hit testing off and back on.
 */
using BrareRo.Common;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.ViewModel;
using System;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Popups;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;
using BrareRo.UserControls;

namespace BrareRo.View
{
    public sealed partial class FocusListPage : DORDATORBasePage
    {
        /// <summary>
        /// Raises LoadState and SaveState for this page; the handlers for both are subscribed in
        /// the constructor.
        /// </summary>
        private NavigationHelper navigationHelper;
        /// <summary>
        /// Created once per page instance; it keeps its data across visits until ResetData runs in
        /// OnNavigatedFrom.
        /// </summary>
        private IndexSecondPageViewModel _viewModel;
        public FocusListPage()
        {
            this.InitializeComponent();
            // Keeps this page instance in the frame's cache, so its view model outlives
            // navigation; OnNavigatedFrom turns this off when clearing data.
            this.NavigationCacheMode = NavigationCacheMode.Enabled;

            this.Loaded += FocusListPage_Loaded;

            // Runs before Loaded can fire, so _viewModel is never null when FocusListPage_Loaded
            // awaits InitData.
            this.InitControlState();

            this.navigationHelper = new NavigationHelper(this);
            this.navigationHelper.LoadState += this.NavigationHelper_LoadState;
            this.navigationHelper.SaveState += this.NavigationHelper_SaveState;
          

        }

        /// <summary>
        /// Gives the page its view model; the list binds to its FocusList.
        /// </summary>
        private void InitControlState()
        {
            _viewModel = new IndexSecondPageViewModel();
            this.DataContext = _viewModel;
        }

        private async void FocusListPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires again each time the cached page returns, so the inherited
            // NeedRefreshData decides whether the data is fetched again or the kept data is shown.
            if (NeedRefreshData)
            {
                await _viewModel.InitData();
            }
        }
        /// <summary>
        /// 在此页将要在 Frame 中显示时进行调用。
        /// </summary>
        /// <param name="e">描述如何访问此页的事件数据。
        /// 此参数通常用于配置页。</param>
        private void NavigationHelper_LoadState(object sender, LoadStateEventArgs e)
        {
           
        }

        /// <summary>
        /// 保留与此页关联的状态，以防挂起应用程序或
        /// 从导航缓存中放弃此页。值必须符合
        /// <see cref="SuspensionManager.SessionState"/> 的序列化要求。
        /// </summary>
        /// <param name="sender">事件的来源。</param>
        /// <param name="e">提供要使用可序列化状态填充的空字典
        /// 的事件数据。</param>
        private void NavigationHelper_SaveState(object sender, SaveStateEventArgs e)
        {
          
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
          
        }

        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
          
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
          
            // The view model is emptied, the binding dropped and caching turned off only when
            // NeedClearData is set; otherwise the kept page and its data serve the next visit.
            if (NeedClearData)
            {
                _viewModel.ResetData();
                DataContext = null;
                this.NavigationCacheMode = NavigationCacheMode.Disabled;
            }
        }


        private void IndexList_Tap(object sender, TappedRoutedEventArgs e)
        {

            // Without a network the tip is shown and no play-log fields are touched and no
            // navigation happens.
            if (!NetworkHelper.CheckNetworkIsAvailable())
            {
                Toast.ShowNoNetworkTip(2f);
                return;
            }

            var stackpanel = sender as StackPanel;

            if (sender != null)
            {
                // App.SelectedId is set back to 0 before the album page opens.
                App.SelectedId = 0;

                var album = stackpanel.DataContext as AlbumModel;

                // Play-log source fields are overwritten unless the current type is "15" or "16",
                // which are kept as they are.
                if (App.VvData.PlayLog_From_Type != "15" && App.VvData.PlayLog_From_Type != "16")
                {
                    App.VvData.PlayLog_From_Type = "1";

                    // The sub type is the list's selected index plus one, so the third item (index
                    // 2) gives "3".
                    App.VvData.PlayLog_From_Sub_Type = (focusList.SelectedIndex + 1).ToString();

                    App.VvData.PlayLog_Category_ID = "0";
                }

                // The album page gets only the tapped album's id through NavigateData.
                Frame.Navigate(typeof(AlbumPage), new NavigateData() { AlbumId = album.AlbumId });

            }

        }

        private void QimoButton_Click(object sender, RoutedEventArgs e)
        {
            // Stops taps from reaching list items; ExitControler_Click turns hit testing back on.
            focusList.IsHitTestVisible = false;
        }

        private void ExitControler_Click(object sender, RoutedEventArgs e)
        {
            focusList.IsHitTestVisible = true;
        }

        private void QimoOperateCompleted(object sender, RoutedEventArgs e)
        {
            
        }

        private void Album_Hold(object sender, HoldingRoutedEventArgs e)
        {
            
        }

  
    }
}
