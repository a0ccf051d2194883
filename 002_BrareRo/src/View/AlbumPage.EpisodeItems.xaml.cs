/*
 * Handles the episode side of the album detail page: continuing to the next video, expanding and
 * collapsing episode blocks, reloading comments, sharing the album and reacting to a tapped
 * episode. A tapped episode is handled in one of two ways. In normal mode the player is stopped,
 * history is saved and the chosen episode is played. In offline operate mode, download details are
 * requested and the episode is recorded for offline download. The playback paths share the view
 * model, the player control and the play-log source fields on App.VvData, and always save history
 * before switching. Block expansion is tracked in _block and _lastBlockIndex, so opening one block
 * collapses the previously opened one.
 */
using System;
using System.Threading.Tasks;
using BrareRo.Common;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.UserControls;
using BrareRo.ViewModel;
using TorleLio;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace BrareRo.View
{
    /// <summary>
    /// 专辑详情页
    /// </summary>
    public partial class AlbumPage : DORDATORBasePage
    {
        #region 内部方法
        /// <summary>
        /// ************继播************
        /// </summary>
        /// <param name="isEndOfMedia"></param>
        private async Task PlayNextVideo(bool isEndOfMedia = false)
        {
            // Preview mode and the player are stopped before history is saved with the current
            // _playedTimeSpan.
            _viewModel.IsPlayPrevue = false;
            syleVoPlayer.Stop();

            //处理历史
            await History.SaveHistory(_playedTimeSpan, true, true, false);

            //设置推送/dlna播放源
            if (App.VvData.PlayLog_From_Type != "15" && App.VvData.PlayLog_From_Type != "16")
            {
                // Source types "15" and "16" are left untouched; any other source is overwritten
                // with "38" and sub type "0" before the next video.
                App.VvData.PlayLog_From_Type = "38";
                App.VvData.PlayLog_From_Sub_Type = "0";
            }

            // Runs only with a loaded album. The zebra pivot item is re-added if missing, and its
            // list is requested once, with 9 and "m_zebra", while still empty. _isZebraTapped is
            // set before PlayEnd(true) takes over.
            if (_viewModel.Model != null)
            {
                if (!this.pivotAlbum.Items.Contains(this.pivotitemZebra))
                {
                    this.pivotAlbum.Items.Add(this.pivotitemZebra);
                }

                if (_viewModel.RecommendList_zebra.Count == 0)
                {
                    await _viewModel.RequestRecommendList(9, "m_zebra");
                }
                _isZebraTapped = true;
                await PlayEnd(true);
            }
        }

        /// <summary>
        /// 分段选号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnShrink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The tapped button's Grid content holds the block label at child 0 and a progress
                // bar at child 1. Any exception in this handler is swallowed by the empty catch.
                Button btn = sender as Button;
                if (btn == null)
                {
                    return;
                }
                VisualTreeHelper.GetChild(VisualTreeHelper.GetParent(btn), 2);
                Grid grid = btn.Content as Grid;
                TextBlock tbBlock = grid.Children[0] as TextBlock;
                ProgressBar pgbState = grid.Children[1] as ProgressBar;

                //查找点击按钮在列表中的索引
                int selectIndex = -1;
                string block = tbBlock.Text;
                // The first block whose Block text equals the label wins; e.g. with blocks "1-50"
                // and "51-100", tapping "51-100" gives selectIndex 1.
                for (int i = 0; i < this._viewModel.EpisodeBlockList.Count; i++)
                {
                    if (block == this._viewModel.EpisodeBlockList[i].Block)
                    {
                        selectIndex = i;
                        break;
                    }
                }

                if (_viewModel.EpisodeBlockList[selectIndex].TvListVisibility == Visibility.Visible)
                {
                    //隐藏当前列表
                    this._block = string.Empty;
                    // Resetting to -1 means the next expansion has no previous block to collapse;
                    // UpdateLayout makes the list remeasure now.
                    _lastBlockIndex = -1;
                    this._viewModel.EpisodeBlockList[selectIndex].TvListVisibility = Visibility.Collapsed;
                    this.lbBlockList.UpdateLayout();
                }
                else
                {
                    //显示当前列表（如果没有数据，先请求数据）
                    this._block = block;
                    // Episodes are fetched lazily on first expansion while the progress bar spins.
                    // Each record in Episodes.other is split on '~' into a TvModel carrying the
                    // response's channel id and AlbumId.
                    if (this._viewModel.EpisodeBlockList[selectIndex].TvList == null || this._viewModel.EpisodeBlockList[selectIndex].TvList.Count == 0)
                    {
                        pgbState.Visibility = Visibility.Visible;
                        pgbState.IsIndeterminate = true;
                        AlbumInfo blockInfo = await this._viewModel.RequestEpisodeListByBlock(block);
                        if (blockInfo != null)
                        {
                            foreach (string episodeRecord in blockInfo.Episodes.other)
                            {
                                TvModel tvm = DataConvertHelper.SetEpisode(episodeRecord.Split('~'), Utility.ToInt32(blockInfo.ChannelId));
                                tvm.AlbumId = blockInfo.AlbumId;
                                this._viewModel.EpisodeBlockList[selectIndex].TvList.Add(tvm);
                            }
                            pgbState.Visibility = Visibility.Collapsed;
                            pgbState.IsIndeterminate = false;
                            // After new episodes arrive, downloaded marks and the selection are
                            // refreshed.
                            SetDownloadedItem();  //处理已下载视频
                            SetSeletedIndex(true);
                        }
                        else
                        {
                            //异常处理
                            pgbState.Visibility = Visibility.Collapsed;
                            // On a null response the block is not shown, although _block already
                            // holds this block's label.
                            pgbState.IsIndeterminate = false;
                            return;
                        }
                    }

                    this._viewModel.EpisodeBlockList[selectIndex].TvListVisibility = Visibility.Visible;  //同时只有一个列表的Visibility可以为Visibility.Visible

                    // The new block is shown before the old one is collapsed; e.g. with block 0
                    // open, tapping block 2 shows 2, hides 0 and stores 2. Sorting and position
                    // are then reapplied.
                    if (_lastBlockIndex != -1)
                    {
                        this._viewModel.EpisodeBlockList[_lastBlockIndex].TvListVisibility = Visibility.Collapsed;
                    }
                    _lastBlockIndex = selectIndex;
                    SetEpisodeSort();
                    SetEpisodePostion();
                }

                pgbState = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 刷新评论
        /// </summary>
        private async void RefreshComments()
        {
            // Comments are reloaded only when some are already loaded; a null or empty list is
            // left as is.
            if (_viewModel.Comments != null && _viewModel.Comments.Count > 0)
            {
                await _viewModel.GetComments(null, null);
            }
        }

        /// <summary>
        /// 分享专辑
        /// </summary>
        private async void ShareAlbum()
        {
            // The album image is resolved to a path under the temporary folder and stored in
            // imageFile_Share before the share UI opens.
            string path = await GetTileImagePath(ApplicationData.Current.TemporaryFolder, _viewModel.Model.ImgUrl);
            this.imageFile_Share = await StorageFile.GetFileFromPathAsync(path);
            DataTransferManager.ShowShareUI();
        }
        #endregion

        #region splitView内部控件事件
        /// <summary>
        /// 选集项点击：播放或加入离线缓存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void lbitItemDownload_Tapped(object sender, TappedRoutedEventArgs e)
        {
            Grid grid = sender as Grid;
            // The tap is ignored unless the sender is a Grid bound to a TvModel, the album has a
            // current episode and the network is available.
            if (grid == null || grid.DataContext == null || !(grid.DataContext is TvModel))
            {
                return;
            }
            if (_viewModel == null || _viewModel.Model == null || _viewModel.Model.CurrentTv == null)
            {
                return;
            }
            if (!NetworkHelper.CheckNetworkIsAvailable())
            {
                Toast.ShowNoNetworkTip(2);
                return;
            }

            var tv = grid.DataContext as TvModel;
            if (!_isOfflineOperateMode)
            {
                //释放视频资源
                _viewModel.IsPlayPrevue = false;
                syleVoPlayer.Stop();

                //处理历史
                await History.SaveHistory(_playedTimeSpan, false, true, false);

                //停止使用上一个本地服务
                if (localServer != null)
                {
                    // The previous local server is disposed and cleared before the new episode
                    // plays.
                    localServer.Dispose();
                    localServer = null;
                }

                //回退播放平台
                if (App.VvData.PlayLog_From_Type != "15" &&
                    App.VvData.PlayLog_From_Type != "16")
                {
                    // Same rule as for continued play: sources "15" and "16" are kept, and others
                    // become "6" with sub type "0".
                    App.VvData.PlayLog_From_Type = "6";
                    App.VvData.PlayLog_From_Sub_Type = "0";
                }

                // 弹出提示
                if (!string.IsNullOrEmpty(tv.TvTitle))
                {
                    Toast.ShowMessage("为你播放" + tv.TvTitle, 3);
                }

                _viewModel.PlayType = X_PARAM.ENORMAL_PLAY;
                // The retry counter restarts at 1. The preview flag is set from the tapped item
                // before PlayVideo reads the view model.
                _retryCount = 1;

                if (tv.IsPrevue == Visibility.Visible)
                {
                    _viewModel.IsPlayPrevue = true;
                }

                await PlayVideo(tv.AlbumId, tv.TvId);

                //更新界面（IsSelected不起作用）
                if (_viewModel == null || _viewModel.Model == null || _viewModel.Model.CurrentTv == null)
                {
                    // CurrentTv is checked again after the await, and the UI refresh is skipped
                    // when there is none.
                    return;
                }
                SetSeletedIndex(false);

                #region 集描述
                if (!string.IsNullOrEmpty(_viewModel.Model.CurrentTv.Description))
                {
                    this.txtCurDescription.Visibility = Visibility.Visible;
                    this.txtCurDescription.Text = "本集剧情：" + _viewModel.Model.CurrentTv.Description;
                }
                #endregion

                // SetShowItems runs only when the shown play-count text lacks the model's Vv
                // value.
                if (!string.IsNullOrEmpty(this.txtVv.Text) && !string.IsNullOrEmpty(_viewModel.Model.Vv) && !this.txtVv.Text.Contains(_viewModel.Model.Vv))
                {
                    SetShowItems();
                }

                this.svDetail.ChangeView(0, 0, 1);

                // _prevueIndex becomes the 1-based rank of the current episode among preview
                // episodes, counted across blocks in list order. E.g. block A holds previews p1
                // and p2, and block B's first preview is the current one, so i reaches 3.
                // Non-preview playback resets it to 0.
                if (tv.IsPrevue == Visibility.Visible)
                {
                    int i = 0;
                    if (_viewModel.EpisodeBlockList != null)
                    {
                        foreach (var item in _viewModel.EpisodeBlockList)
                        {
                            for (int j = 0; j < item.TvList.Count; j++)
                            {
                                if (item.TvList[j].IsPrevue == Visibility.Visible)
                                {
                                    i++;
                                    if (item.TvList[j].TvId == _viewModel.Model.CurrentTv.TvId)
                                    {
                                        _prevueIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    _prevueIndex = 0;
                }
            }
            else
            {
                //检查能否下载
                if (await OfflineDownloadViewModel.CheckCanDownload(_viewModel.Model.CurrentTv.DownloadLength) && tv.MyBackColor != "#78a524")
                {
                    try
                    {
                        this.DownloadMark.Visibility = Visibility.Visible;
                        // The key joins album and episode ids, e.g. "100_200", and is requested
                        // with X_PARAM.EDOWNLOAD.
                        string albumKey = tv.AlbumId + "_" + tv.TvId;
                        AlbumInfo result = await DorlaNor.GetAlbumAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, ConstValue.Platform_Phone, albumKey, App.Res_Type, X_PARAM.EDOWNLOAD, "", "", "8,4,128", "", "", "");
                        if (result != null)
                        {
                            AlbumModel album = new AlbumModel();
                            DataConvertHelper.Convert2AlbumModel(result, ref album);
                            // Without a download URL nothing is stored and a retry message is
                            // shown.
                            if (!string.IsNullOrEmpty(result.Episodes.current._durl))
                            {
                                OfflineDataBase offline = DataBaseHelper.GetOfflineDataBase(album, result.Episodes.current._dlen);
                                // The downloader is initialised, started and the status set only
                                // when DownLoadCount is 0. Otherwise the episode is only added to
                                // the offline database below.
                                if (Downloader.DownLoadCount == 0)
                                {
                                    DataBaseHelper.UpdateOfflineStatus(result.Episodes.current.Id, "离线中");
                                    await Downloader.InitDownLoader(result.Episodes.current.Name, result.Episodes.current._durl, result.Episodes.current.Id, Utility.ToLong(result.Episodes.current._dlen));
                                    Downloader.Start();
                                }

                                tv.MyBackColor = "#78a524";
                                Toast.ShowMessage(LoadString.GetString("SuccessDownloadMsg"), 2f);
                                DataBaseHelper.AddOffline(offline);
                                OfflineDownloadViewModel.WriteDownloadTimes();
                                offline = null;
                            }
                            else
                            {
                                Toast.ShowMessage("获取下载地址失败，请重试", 3f);
                            }
                        }
                        // The mark is hidden on both the null and the non-null result paths; the
                        // empty catch does not touch it.
                        this.DownloadMark.Visibility = Visibility.Collapsed;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        #endregion
    }
}
