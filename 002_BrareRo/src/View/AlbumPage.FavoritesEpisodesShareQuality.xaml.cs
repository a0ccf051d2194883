/*
 * This partial page class drives an album detail screen: toggling the album's favorite state,
 * moving between episode blocks, sorting them, marking offline episodes, sharing, and switching
 * playback quality. Favorite handlers read the current icon URI to decide between add and remove,
 * call the favorites view model, and in its callback update the page icons and the recommendation
 * list's QidanKey and AddImgUrl. Episode handlers share _isAsc, _block and _episodeScrollOffset,
 * so sorting and scroll position agree. Sharing fills a DataPackage from _viewModel.Model when the
 * system raises DataRequested. Quality switching maps the selected resource label to a code passed
 * to _viewModel.ChangeVid before replaying.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using Windows.ApplicationModel.Email;
using Windows.ApplicationModel.DataTransfer;
using Windows.Devices.Geolocation;
using Windows.Graphics.Display;
using Windows.Graphics.Imaging;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.UI.Popups;
using Windows.UI;
using Windows.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.System.Display;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.ViewModel;
using BrareRo.Controls;

namespace BrareRo.View
{
    /// <summary>
    /// 专辑详情页面
    /// </summary>
    public partial class AlbumPage : DORDATORBasePage
    {
        #region 收藏

        /// <summary>
        /// Only sets the _isFavoritOperate flag; no favorite is added or removed here.
        /// </summary>
        private void AddToFavorit_Click(object sender, RoutedEventArgs e)
        {
            _isFavoritOperate = true;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            HideShareMenu();
            FavoritOperate();
        }

        private void imgFavor_Tapped(object sender, TappedRoutedEventArgs e)
        {
            FavoritOperate();
        }

        /// <summary>
        /// The favorite icon's source URI stands in for the current state: a path containing
        /// "addTo" means the album is not yet a favorite, so it is added; any other path removes
        /// it. Nothing happens when the model is null or the source is not a BitmapImage.
        /// </summary>
        private void FavoritOperate()
        {
            var bitmapImage = imgFavor.Source as BitmapImage;
            if (_viewModel.Model != null && bitmapImage != null)
            {
                if (bitmapImage.UriSource.OriginalString.Contains("addTo"))
                {
                    Add2Favorit(_viewModel.Model);
                }
                else
                {
                    RemoveFromFavorit(_viewModel.Model);
                }
            }
        }

        /// <summary>
        /// Sends a trimmed copy holding only ids, category, title and QidanKey, so album.CurrentTv
        /// must be non-null. On success, the callback switches the page controls to the "remove"
        /// state and copies the server's QidanKey from LocalFavoritList back into the matching page
        /// or recommended album.
        /// </summary>
        private void Add2Favorit(AlbumModel album)
        {
            if (_viewModel.Model != null && favoritButton != null)
            {
                var tempModel = new AlbumModel();
                tempModel.CurrentTv=new TvModel();
                tempModel.CurrentTv.AlbumId=tempModel.AlbumId = album.AlbumId;
                tempModel.CurrentTv.TvId = album.CurrentTv.TvId;
                tempModel.CategoryId = album.CategoryId;
                tempModel.Title = album.Title;
                tempModel.QidanKey = album.QidanKey;
                _favoritVm.Add2Favorit(tempModel, (exception) =>
                {
                    if (exception == null)
                    {
                        // Compared when the callback runs, so the added album is matched against
                        // whatever model the page holds at that moment.
                        if (tempModel.AlbumId == _viewModel.Model.AlbumId)
                        {
                            favoritButton.Label = "取消收藏";
                            favoritButton.Icon = new SymbolIcon(Symbol.UnFavorite);
                            imgFavor.Source = new BitmapImage(new Uri("ms-appx:///icons/favorit_removeFrom.png"));
                            if (_favoritVm.LocalFavoritList != null && _favoritVm.LocalFavoritList.Count > 0)
                            {
                                foreach (var model in _favoritVm.LocalFavoritList)
                                {
                                    if (_viewModel.Model.AlbumId == model.AlbumId)
                                    {
                                        _viewModel.Model.QidanKey = model.QidanKey;
                                        if (_viewModel.RecommendList_before != null && _viewModel.RecommendList_before.Count > 0)
                                        {
                                            // Item 0 of RecommendList_before is treated as the
                                            // page album; SetRecommendAblumState also reads its
                                            // AddImgUrl to choose the button icon.
                                            _viewModel.RecommendList_before[0].QidanKey = model.QidanKey;
                                        }

                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The added album is a recommended one: copy the QidanKey from the
                            // first local favorite with the same AlbumId.
                            foreach (var recommendAlbumModel in _viewModel.RecommendList_before)
                            {
                                if (recommendAlbumModel.AlbumId == tempModel.AlbumId)
                                {
                                    foreach (var localFavoritModel in _favoritVm.LocalFavoritList)
                                    {
                                        if (recommendAlbumModel.AlbumId == localFavoritModel.AlbumId)
                                        {
                                            recommendAlbumModel.QidanKey = localFavoritModel.QidanKey;
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                        SycnFavoritState(tempModel, true);
                    }
                });
            }
        }

        /// <summary>
        /// DeleteFromFavorit takes a list, so the single album is wrapped in one. On success, the
        /// page icons return to the "add" state only if the removed album is the one shown.
        /// </summary>
        private void RemoveFromFavorit(AlbumModel album)
        {
            if (_viewModel.Model != null)
            {
                var removeList = new List<AlbumModel>();
                removeList.Add(album);
                _favoritVm.DeleteFromFavorit(removeList, exception =>
                {
                    if (exception == null)
                    {
                        if (album.AlbumId == _viewModel.Model.AlbumId)
                        {
                            favoritButton.Icon = new SymbolIcon(Symbol.Favorite);
                            favoritButton.Label = "添加收藏";
                            imgFavor.Source = new BitmapImage(new Uri("ms-appx:///icons/favorit_addTo.png"));
                        }
                        SycnFavoritState(album, false);
                    }
                });
            }
        }

        /// <summary>
        /// 设置推荐专辑的图标状态
        /// </summary>
        private void SetRecommendAblumState()
        {
            // Marks every recommended album that has a matching local favorite with the remove
            // icon and that favorite's QidanKey. Unmatched albums keep their existing AddImgUrl.
            // The page button then follows item 0.
            if (_viewModel.Model !=null && _viewModel.RecommendList_before != null && _viewModel.RecommendList_before.Count > 0 && _favoritVm.LocalFavoritList.Count > 0)
            {
                foreach (var recommendAlbum in _viewModel.RecommendList_before)
	            {
                    foreach (var localAlbum in _favoritVm.LocalFavoritList)
                    {
                        if (localAlbum.AlbumId == recommendAlbum.AlbumId)
                        {
                            recommendAlbum.AddImgUrl = "/icons/favorit_removeFrom.png";
                            recommendAlbum.QidanKey = localAlbum.QidanKey;
                            break;
                        }
                    }
	            }

                if (_viewModel.RecommendList_before[0].AddImgUrl.Contains("addTo"))
                {
                    favoritButton.Icon = new SymbolIcon(Symbol.Favorite);
                }
                else
                {
                    favoritButton.Icon = new SymbolIcon(Symbol.UnFavorite);
                }
            }
        }

        /// <summary>
        /// Updates only the first recommended album with the same AlbumId. When none matches,
        /// nothing changes.
        /// </summary>
        private void SycnFavoritState(AlbumModel opAlbum ,bool isAdd = true)
        {
            foreach (var model in _viewModel.RecommendList_before)
            {
                if (opAlbum.AlbumId == model.AlbumId)
                {
                    if (isAdd)
                    {
                        model.AddImgUrl = "/icons/favorit_removeFrom.png";
                    }
                    else
                    {
                        model.AddImgUrl = "/icons/favorit_addTo.png";
                    }
                    break;
                }
            }
        }

        private void HideShareMenu()
        {
        }
        #endregion

        #region Episode
        /// <summary>
        /// Ignored for the 综艺 category. The block label's lower bound minus one gives a zero-based
        /// index: "21-40" gives 20, which is used only if it is below the first block's TvList
        /// count. The current TvId is then set, the blocks are reloaded in the current sort order,
        /// and the list is scrolled.
        /// </summary>
        private async void BlockItem_Tapped(object sender, TappedRoutedEventArgs e)
        {
            var tapGrid = sender as Grid;
            if (tapGrid != null)
            {
                var block = tapGrid.DataContext as BlockModel;
                if (block != null && _viewModel.Model.CategoryId != (int)DORDATORChannelEnum.综艺)
                {
                    int order = Utility.ToInt32(block.Block.Split('-')[0]) - 1;
                    if (order < _viewModel.EpisodeBlockList[0].TvList.Count)
                    {
                        var tv = _viewModel.EpisodeBlockList[0].TvList[order];
                        if (tv != null)
                        {
                            _viewModel.Model.CurrentTv.TvId = tv.TvId;
                            await _viewModel.GetEpisodeBlockList(_isAsc);
                            SetEpisodePostion();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs at least two blocks. It records the index of the block matching _block in
        /// _lastBlockIndex and scrolls the episode viewer vertically at zoom factor 1.
        /// </summary>
        private void SetEpisodePostion()
        {
            if (_viewModel.EpisodeBlockList == null || _viewModel.EpisodeBlockList.Count <= 1)
            {
                return;
            }

            //滚动位置计算
            //没有比例位移
            for (int i = 0; i < _viewModel.EpisodeBlockList.Count; i++)
            {
                if (_block == _viewModel.EpisodeBlockList[i].Block)
                {
                    _lastBlockIndex = i;
                    const int x = 0;
                    if (_isAsc)
                    {
                        // Each block row is taken to be 65 units tall. Ascending, the row at i = 3
                        // sits at 195. Descending with 5 blocks, the same block sits at (5 - 1 -
                        // 3) * 65 = 65. If no block matches _block, _episodeScrollOffset keeps its previous value.
                        _episodeScrollOffset = (i + x) * 65;
                    }
                    else
                    {
                        _episodeScrollOffset = (_viewModel.EpisodeBlockList.Count - 1 - i + x) * 65;
                    }
                    break;
                }
            }

            // The offset is clamped to the scrollable range: an offset of 195 with
            // ScrollableHeight 120 scrolls to 120.
            if (_episodeScrollOffset <= svEpisode.ScrollableHeight)
            {
                svEpisode.ChangeView(0, _episodeScrollOffset, 1);

            }
            else
            {
                svEpisode.ChangeView(0, svEpisode.ScrollableHeight, 1);
            }
 
        }

        /// <summary>
        /// 判断影片的数值是否存在指定的分组中.
        /// </summary>
        /// <param name="block"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private bool IsOrderInBlock(string block, int order)
        {
            // Bounds are inclusive: with "11-20", orders 11 and 20 both return true. When
            // CategoryId is 6, the label is split on '~' instead. A label without a separator
            // returns false.
            bool result = false;

            char splitChar = '-';
            if (_viewModel.Model.CategoryId == 6)
            {
                splitChar = '~';
            }

            string[] bounds = block.Split(splitChar); ;
            if (bounds != null && bounds.Count() > 1 && order >= Utility.ToInt32(bounds[0]) && order <= Utility.ToInt32(bounds[1]))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The underlying EpisodeBlockList is never reordered. In descending mode only a reversed
        /// copy is bound, which is why SetEpisodePostion computes Count - 1 - i when descending.
        /// </summary>
        private void SetEpisodeSort()
        {
            if (_viewModel.EpisodeBlockList == null || _viewModel.EpisodeBlockList.Count == 0)
            {
                return;
            }

            if (!_isAsc)
            {
                List<BlockModel> tempSortList = Enumerable.Reverse(_viewModel.EpisodeBlockList).ToList<BlockModel>();
                //使分组剧集按倒序排序
                foreach (var block in tempSortList)
                {
                    // Only visible, non-empty blocks have their episodes flipped. The loop stops
                    // at the first such block whose IsAsc already matches, so later blocks are
                    // left as they are.
                    if (block.TvList != null && block.TvList.Count > 0 && block.TvListVisibility == Visibility.Visible)
                    {
                        if (block.IsAsc == _isAsc)
                        {
                            break;
                        }

                        // LINQ Reverse yields a new sequence, so a fresh ObservableCollection is
                        // built and assigned. Replacing TvList, rather than editing it in place,
                        // gives the binding a new collection. IsAsc records the new order so the
                        // next call does not flip it back.
                        List<TvModel> reversedTvList = block.TvList.Reverse().ToList();

                        _tempTvList = new ObservableCollection<TvModel>();
                        foreach (var tvModel in reversedTvList)
                        {
                            _tempTvList.Add(tvModel);
                        }
                  
                        block.TvList = _tempTvList;
                        block.IsAsc = false;
                    }
                }
                lbBlockList.ItemsSource = tempSortList;
            }
            else
            {
                foreach (var block in _viewModel.EpisodeBlockList)
                {
                    if (block.TvList != null && block.TvList.Count > 0 && block.TvListVisibility == Visibility.Visible)
                    {
                        if (block.IsAsc == _isAsc)
                        {
                            break;
                        }

                        List<TvModel> reversedTvList = block.TvList.Reverse().ToList();
                        _tempTvList = new ObservableCollection<TvModel>();
                        foreach (var tvModel in reversedTvList)
                        {
                            _tempTvList.Add(tvModel);
                        }

                        block.TvList = _tempTvList;
                        block.IsAsc = true;
                    }
                }
                lbBlockList.ItemsSource = _viewModel.EpisodeBlockList;
            }
        }

        #endregion

        #region 设置已下载的剧集
        private void SetDownloadedItem()
        {
            if (_viewModel.Model.EpisodeList != null)
            {
                // The first argument selects which offline records are returned for this album.
                // Episodes found in the "1" query get the color and the offline indicator; those
                // in the "0" query get only the color.
                ObservableCollection<OfflineDataBase> finished = DataBaseHelper.GetOfflineByAlbumId("1",_viewModel.Model.AlbumId);
                ObservableCollection<OfflineDataBase> downloaded = DataBaseHelper.GetOfflineByAlbumId("0",_viewModel.Model.AlbumId);
                // Every record is compared with every episode without breaking, so duplicate
                // records only reapply the same values.
                foreach (var tvModel in _viewModel.Model.EpisodeList)
                {
                    if (finished != null && finished.Count() > 0)
                    {
                        foreach (var finishedTv in finished)
                        {
                            if (finishedTv.TvId == tvModel.TvId)
                            {
                                tvModel.MyBackColor = "#78a524";
                                tvModel.IsOffline = Visibility.Visible;
                            }
                        }
                    }
                    if (downloaded != null && downloaded.Count() > 0)
                    {
                        foreach (var downloadedTv in downloaded)
                        {
                            if (downloadedTv.TvId == tvModel.TvId)
                            {
                                tvModel.MyBackColor = "#78a524";
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region  重播提示
        /// <summary>
        /// Restarts playback first, then hides the tip.
        /// </summary>
        private void ReplayTip_Tapped(object sender, TappedRoutedEventArgs e)
        {
            RePlayVideo();
            tbReplayTip.Visibility = Visibility.Collapsed;
        }
        #endregion
        private async void Comment_OnAtEndEvent(object sender, ScrollViewerViewChangedEventArgs e)
        {

        }

        #region 分享
        private void Share_Click(object sender, RoutedEventArgs e)
        {
            // The share choices live in a flyout anchored to the command bar.
            flyout_share.ShowAt(commandBar);
        }

        private void share_weibo_Click(object sender, RoutedEventArgs e)
        {
            // The TvId is stored in App.tvIdForShare before navigating; only the video name goes
            // through as the navigation parameter.
            App.tvIdForShare = App.history.TvId;
            Frame.Navigate(typeof(SharePage), App.history.VideoName);
        }

        private async void share_others_Click(object sender, RoutedEventArgs e)
        {
            HideShareMenu();
            try
            {
                if (_viewModel != null && _viewModel.Model != null && _viewModel.Model.CurrentTv != null)
                {
                    // Removing the handler before adding it keeps repeated taps from subscribing
                    // twice, which would otherwise run OnDataRequested twice per request.
                    DataTransferManager dataTransferManager = DataTransferManager.GetForCurrentView();
                    // The handler is attached once, before ShowShareUI, so it is in place when
                    // the system asks for data.
                    dataTransferManager.DataRequested -= OnDataRequested;
                    dataTransferManager.DataRequested += OnDataRequested;
                    DataTransferManager.ShowShareUI();
                }
                else
                {
                    // Without a current episode, the share UI is not opened. Any exception while
                    // opening it shows the same message.
                    await MessageBox.Show("无效的地址!");
                }
            }
            catch
            {
                await MessageBox.Show("无效的地址!");
            }
        }

        /// <summary>
        /// Returns false when there is no model or any step throws. Title and description are
        /// always set. A web link is added only when WebUrl parses. The image file, when present,
        /// is attached as a storage item, a thumbnail and a bitmap. A missing link or image still
        /// counts as success.
        /// </summary>
        protected bool GetShareContent(DataRequest request)
        {
            bool succeeded = false;
            if (_viewModel==null || _viewModel.Model == null)
            {
                return succeeded;
            }

            try
            {
       
                DataPackage requestData = request.Data;
                requestData.Properties.Title = _viewModel.Model.Title;
                requestData.Properties.Description = _viewModel.Model.Desc;
                if (_viewModel.Model.CurrentTv != null)
                {
                    // ValidateAndGetUri catches only FormatException. A null WebUrl makes the Uri
                    // constructor throw ArgumentNullException, which lands in the catch below and
                    // returns false.
                    Uri shareLink = ValidateAndGetUri(_viewModel.Model.CurrentTv.WebUrl);
                    if (shareLink != null)
                        requestData.SetWebLink(shareLink);
                }

                if (imageFile_Share != null)
                {
                    List<IStorageItem> storageItems = new List<IStorageItem>();
                    storageItems.Add(imageFile_Share);
                    requestData.SetStorageItems(storageItems);
                    RandomAccessStreamReference imageStreamRef = RandomAccessStreamReference.CreateFromFile(imageFile_Share);
                    requestData.Properties.Thumbnail = imageStreamRef;
                    requestData.SetBitmap(imageStreamRef);
                }

                succeeded = true;
            }
            catch
            {
            }

            return succeeded;
        }

        void OnDataRequested(DataTransferManager sender, DataRequestedEventArgs e)
        {
            bool succeeded = GetShareContent(e.Request);
            // Fails the request with a visible message only when the content was built but the
            // title is empty. When building failed, the request is not failed explicitly.
            if (succeeded && string.IsNullOrEmpty(e.Request.Data.Properties.Title))
            {
                e.Request.FailWithDisplayText("标题不能为空");
            }
        }
        #endregion

        #region 切换清晰度
        /// <summary>
        /// Toggles the quality list. Opening it also starts HideTimer and, if nothing is selected
        /// yet, preselects the default quality.
        /// </summary>
        private void tvTypeStackPanel_Tapped(object sender, TappedRoutedEventArgs e)
        {
            if (TvTypeGrid.Visibility == Visibility.Collapsed)
            {
                HideTimer.Start();
                ShowTvTypeList();
                if (TvTypeList.SelectedIndex < 0)
                {
                    SetTvType();
                }
            }
            else
            {
                HideTvTypeList();
            }
          
        }

        private void ShowTvTypeList()
        {
            TvTypeGrid.Visibility = Visibility.Visible;
            imgShowUp.Source = new BitmapImage(new Uri("ms-appx:///Resources/showDown.png"));
            // The highlight color on the label, which reverts to white in HideTvTypeList.
            tbDefaultTvType.Foreground = new SolidColorBrush(new Color() { A = 255, R = 120, G = 165, B = 36 });
        }

        private void HideTvTypeList()
        {
            TvTypeGrid.Visibility = Visibility.Collapsed;
            imgShowUp.Source = new BitmapImage(new Uri("ms-appx:///Resources/showUp.png"));
            tbDefaultTvType.Foreground = new SolidColorBrush(Colors.White);
        }

        private void TvTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SetTvType sets SelectedIndex in code, which also raises this event. The hit-test and
            // _isSettedSource checks keep such changes from restarting playback when the panel is
            // inactive or no source has been set.
            if (TvTypeList.SelectedIndex >= 0 && tvTypeStackPanel.IsHitTestVisible && _isSettedSource)
            {
                // The current position is saved before the switch; the retry counter is reset
                // after playback is restarted.
                changeVidPlayedTime = _playedTimeSpan.TotalSeconds;
                HideTvTypeList();
                ChangVid();
                DoPlayVideo();
                _retryCount = 1;
            }
        }

        private void ChangVid()
        {
            if (_viewModel != null && _viewModel.TvType != null)
            {
                Resource resource = TvTypeList.SelectedItem as Resource;
                if (resource == null)
                {
                    return;
                }
                // The player is stopped and the label updated before the label text is matched. A
                // label outside the four cases leaves the player stopped with no ChangeVid call.
                syleVoPlayer.Stop();
                string tvType = resource.ShowType;
                tbDefaultTvType.Text = resource.ShowType;
                switch (tvType)
                {
                    case "极速":
                        _viewModel.ChangeVid(128);
                        break;
                    case "流畅":
                        _viewModel.ChangeVid(4);
                       break;
                    case "高清":
                       _viewModel.ChangeVid(8);
                        break;
                    case "超清":
                       _viewModel.ChangeVid(16);
                        break;
                }
            }
        }

        private void SetTvType()
        {
            // For VIP users the method returns before SetTvTypeStatus, so the status is not
            // updated either.
            if (this._isVip)
            {
                return;
            }

            if (_viewModel != null && _viewModel.TvType != null && _viewModel.TvType.Count > 0)
            {
                int selIndex = -1;
                if (!string.IsNullOrEmpty(_viewModel.Model.CurrentTv.DefaultVid))
                {
                    var tvResources = _viewModel.Model.CurrentTv.TvResources;
                    for (int i = 0; i < tvResources.Count; i++)
                    {

                        // Finds the resource whose F4v_url equals the episode's DefaultVid. The
                        // same index is then used for TvTypeList items and TvType, so the three
                        // collections are expected to line up.
                        if (tvResources[i].F4v_url == _viewModel.Model.CurrentTv.DefaultVid)
                        {
                            selIndex = i;
                            break;
                        }
                    }
                    // The index is applied only if the list has that many items; otherwise the
                    // selection stays as it was.
                    if (selIndex >= 0 && TvTypeList.Items.Count > selIndex)
                    {
                        TvTypeList.SelectedIndex = selIndex;
                        tbDefaultTvType.Text = _viewModel.TvType[selIndex].ShowType;
                    }
                }
            }
            SetTvTypeStatus(_isDisplayChangeTv);
        }
        #endregion

        /// <summary>
        /// Returns null instead of throwing when the string is not a valid absolute URI.
        /// </summary>
        private Uri ValidateAndGetUri(string uriString)
        {
            Uri result = null;
            try
            {
                result = new Uri(uriString);
            }
            catch (FormatException)
            {
            }
            return result;
        }
    }
}
