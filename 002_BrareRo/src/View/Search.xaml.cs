/*
 * Shows the saved search history on each arrival. It turns a typed keyword (search button or
 * Enter) or a tapped history entry into a navigation to SearchResult carrying the trimmed keyword.
 * Clearing the history reloads the list.
 */
using BrareRo.Common;
using BrareRo.Model;
using BrareRo.ViewModel;
using Windows.System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Navigation;

namespace BrareRo.View
{
    /// <summary>
    /// 搜索页面: keyword box and the search history kept by SearchResultPageViewModel.
    /// </summary>
    public sealed partial class Search : Page
    {
        private readonly NavigationHelper navigationHelper;

        public Search()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            ShowHistory();
        }

        private void ShowHistory()
        {
            // Reloaded on every arrival, including returns by Back.
            HistoryList.ItemsSource = SearchResultPageViewModel.GetSearchHistory();
        }

        /// <summary>
        /// Opens the result page for the keyword; an empty keyword does nothing.
        /// </summary>
        private void DoSearch(string keyword)
        {
            // Whitespace-only text is ignored the same way as empty text.
            if (string.IsNullOrWhiteSpace(keyword))
            {
                return;
            }
            // The keyword is trimmed, so " cat " searches "cat".
            this.Frame.Navigate(typeof(SearchResult), new NavigateData() { SearchKey = keyword.Trim() });
        }

        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            DoSearch(SearchTextBox.Text);
        }

        private void SearchTextBox_KeyDown(object sender, KeyRoutedEventArgs e)
        {
            // Only Enter starts a search; other keys just edit the text.
            if (e.Key == VirtualKey.Enter)
            {
                DoSearch(SearchTextBox.Text);
            }
        }

        private void HistoryList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null when the selection is cleared, and that case is ignored.
            string keyword = HistoryList.SelectedItem as string;
            if (keyword != null)
            {
                SearchTextBox.Text = keyword;
                DoSearch(keyword);
            }
        }

        private void ClearHistoryButton_Click(object sender, RoutedEventArgs e)
        {
            SearchResultPageViewModel.SearchHistoryClear();
            ShowHistory();
        }
    }
}
