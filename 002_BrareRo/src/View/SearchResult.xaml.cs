using BrareRo.Common;
using BrareRo.Model;
using BrareRo.ViewModel;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace BrareRo.View
{
    /// <summary>
    /// 搜索结果页面: the results by channel, paged at each list's end.
    /// </summary>
    public sealed partial class SearchResult : Page
    {
        private readonly NavigationHelper navigationHelper;
        private SearchResultPageViewModel _viewModel;

        public SearchResult()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
            _viewModel = Application.Current.Resources["SearchResultViewModelDataSource"] as SearchResultPageViewModel;
        }

        /// <summary>
        /// A new visit searches the keyword of the NavigateData (from the search page or a voice command).
        /// </summary>
        protected override async void OnNavigatedTo(NavigationEventArgs e)
        {
            NavigateData data = e.Parameter as NavigateData;
            if (e.NavigationMode == NavigationMode.New && data != null && !string.IsNullOrEmpty(data.SearchKey))
            {
                _viewModel.ResetData();
                _viewModel.SearchModel = new SearchModel() { SearchKey = data.SearchKey };
                App.ChannelID = "0";
                KeyTextBlock.Text = data.SearchKey;
                await _viewModel.GetSearchResult();
            }
            else if (_viewModel.SearchModel != null)
            {
                KeyTextBlock.Text = _viewModel.SearchModel.SearchKey;
            }
            if (ChannelList.SelectedIndex < 0 && _viewModel.SearchResultChannelList.Count > 0)
            {
                ChannelList.SelectedIndex = 0;
            }
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            if (e.NavigationMode == NavigationMode.Back)
            {
                _viewModel.ResetData();
            }
        }

        /// <summary>
        /// Shows the chosen channel's albums; paging then asks for that channel.
        /// </summary>
        private void ChannelList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Channel channel = ChannelList.SelectedItem as Channel;
            if (channel != null)
            {
                App.ChannelID = channel.Id.ToString();
                AlbumList.ItemsSource = channel.AlbumList;
            }
        }

        /// <summary>
        /// The next page of the shown channel when its list reaches the end.
        /// </summary>
        private async void AlbumList_OnAtEndEvent(object sender, ScrollViewerViewChangedEventArgs e)
        {
            if (ChannelList.SelectedItem != null)
            {
                await _viewModel.GetSearchResult();
            }
        }

        private void Album_Click(object sender, RoutedEventArgs e)
        {
            string albumId = (sender as Button).Tag as string;
            if (!string.IsNullOrEmpty(albumId))
            {
                this.Frame.Navigate(typeof(AlbumPage), new NavigateData() { AlbumId = albumId });
            }
        }
    }
}
