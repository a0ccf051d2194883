/*
 * Picks and starts the next video for the album page, and switches playback when the user taps a
 * recommended album. When the current album has no next episode, both PlayNextRecommended and
 * control_VideoPlayCompleted look up the current album in Model.RecommendList and play the entry
 * after it. If that list is null, they first build it from zebra, prevue or "before"
 * recommendations, tagging each entry with a VvFromType that is copied into
 * App.VvData.PlayLog_From_Type before PlayVideo. After a successful start, both refresh the pivot,
 * the show items and the TV type, then request the "m_bee" list before calling
 * SetRecommendAblumState. FavorGrid_Tapped resets prevue, zebra and history state before playing a
 * tapped album, which is why _prevueIndex and the zebra flags start over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.UserControls;
using BrareRo.ViewModel;
using TorleLio;
using Windows.ApplicationModel.Activation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Windows.Graphics.Display;
using Windows.UI.Xaml.Media.Imaging;
using System.Threading.Tasks;

namespace BrareRo.View
{
    public sealed partial class AlbumPage : DORDATORBasePage
    {
       
      
        /// <summary>
        /// Does nothing while _playLock is set. The lock is taken only when a fresh recommendation
        /// list is built, and it is released after playback has started and the zebra tab has been
        /// handled.
        /// </summary>
        private async Task PlayNextRecommended(string ChannelId)
        {

            if (!_playLock)
            {
                BrareRo.Model.AlbumModel playAlbumModel = null;

                // Index of the chosen entry in RecommendList. It stays 0 when the list is newly
                // built, because the first entry is played.
                int prevueIndex = 0;

                if (_viewModel.Model.RecommendList != null)
                {
                    for (int i = 0; i < _viewModel.Model.RecommendList.Count; i++)
                    {
                        // The bound Count - 1 keeps i + 1 in range. For example, with [A, B, C]
                        // and current B, C plays with prevueIndex 2. If the current album is C or
                        // is not in the list, nothing is chosen, and the method ends in the
                        // loading-cover branch even after ResetRecommend.
                        if (i < _viewModel.Model.RecommendList.Count - 1 && _viewModel.Model.RecommendList[i].AlbumId == _viewModel.Model.AlbumId)
                        {
                            playAlbumModel = _viewModel.Model.RecommendList[i + 1];
                            prevueIndex = i + 1;
                            break;
                        }
                    }

                    if (playAlbumModel == null)
                    {
                        await ResetRecommend();
                    }

                }
                else
                {
                    // The list is rebuilt from scratch, with zebra entries (channel "1" only)
                    // first and the "before" entries after them.
                    _viewModel.Model.RecommendList = new List<BrareRo.Model.AlbumModel>();
                    if (ChannelId == "1")
                    {
                        // The zebra list is fetched only once. Before the request of 9 "m_zebra"
                        // items, the zebra image, the PopupZebra animation and the zebra pivot
                        // item (added only if absent) are made visible.
                        if (_viewModel.RecommendList_zebra.Count == 0)
                        {

                            imgZebra.Visibility = Visibility.Visible;
                            PopupZebra.Begin();
                            _isShowZebra = true;

                            if (!this.pivotAlbum.Items.Contains(this.pivotitemZebra))
                            {
                                this.pivotAlbum.Items.Add(this.pivotitemZebra);
                            }
                            await _viewModel.RequestRecommendList(9, "m_zebra");
                        }



                        foreach (var item in _viewModel.RecommendList_zebra)
                        {
                            _viewModel.Model.RecommendList.Add(item);
                            item.VvFromType = "38";
                        }

                        _isZebraTapped = true;
                    }


                    if (_viewModel.RecommendList_before != null && _viewModel.RecommendList_before.Count > 0)
                    {
                        // Starts at 1, so the first "before" recommendation is never queued.
                        for (int i = 1; i < _viewModel.RecommendList_before.Count; i++)
                        {
                            _viewModel.Model.RecommendList.Add(_viewModel.RecommendList_before[i]);
                            _viewModel.RecommendList_before[i].VvFromType = "7";
                        }
                    }

                    //剧集推荐
                    if (_viewModel.Model.RecommendList.Count > 0)
                    {
                        // Locks only here, so overlapping calls cannot rebuild the list while the
                        // first entry starts.
                        playAlbumModel = _viewModel.Model.RecommendList[0];

                        _playLock = true;

                    }
                }

                if (playAlbumModel != null)
                {
                    _viewModel.PlayType = X_PARAM.EAUTO_PLAY;
                    // An untagged entry leaves the previous log source in place.
                    if (!String.IsNullOrEmpty(playAlbumModel.VvFromType))
                    {
                        App.VvData.PlayLog_From_Type = playAlbumModel.VvFromType;
                    }
                    await PlayVideo(playAlbumModel.AlbumId, null);

                    // The title is read after PlayVideo has been awaited.
                    Toast.ShowMessage("为您播放" + _viewModel.Model.Title, 3);

                    if (_viewModel.RecommendList_zebra != null && _viewModel.RecommendList_zebra.Count > 0)
                    {
                        // Positions 0 to 8 jump once to the last pivot item, which is the zebra
                        // tab. At 8 the flag is cleared, so a following call with 9 takes the else
                        // branch and moves to pivot 0.
                        if (prevueIndex <= 8)
                        {
                            //斑马栏目处理
                            if (!_showZebraTab)
                            {
                                pivotAlbum.SelectedIndex = pivotAlbum.Items.Count - 1;
                                _showZebraTab = true;
                            }
                            if (prevueIndex == 8)
                            {
                                _showZebraTab = false;
                            }
                        }
                        else
                        {
                            if (!_showZebraTab)
                            {
                                pivotAlbum.SelectedIndex = 0;
                                _showZebraTab = true;
                            }
                        }
                    }
                    _playLock = false;

                    SetPivotItem();

                    this.SetShowItems();

                    SetTvType();

                    await _viewModel.RequestRecommendList(9, "m_bee");

                    SetRecommendAblumState();
                }
                else
                {
                    // No candidate was found, so playback is not restarted and the loading cover
                    // stays up.
                    LoadingCoverGrid.Visibility = Visibility.Visible;
                    ClosePlayerLoading();
                }

            }

        }
        //收藏
        private async void FavorGrid_Tapped(object sender, TappedRoutedEventArgs e)
        {
            var grid = sender as Grid;
            // Taps on items whose DataContext is not an AlbumModel are ignored.
            if (grid != null && grid.DataContext is BrareRo.Model.AlbumModel)
            {
                var albumModel = grid.DataContext as BrareRo.Model.AlbumModel;

                // While _isFavoritOperate is set, the tap toggles a favorite instead of starting
                // playback.
                if (_isFavoritOperate)
                {
                    // Fetches the full album record, because the tapped list item may not carry
                    // every field that Add2Favorit and RemoveFromFavorit use.
                    var result = await DorlaNor.GetAlbumAsync(App.BaseUrl_Json , UrlHelper.KEY, UrlHelper.VersionInit, ConstValue.Platform_Phone,
                albumModel.AlbumId, App.Res_Type, X_PARAM.EGET_ALBUMINFO, DataConvertHelper.TV_TYPE, "", "8,4,128", "", "", "");

                    if (result != null)
                    {
                        var newModel = new BrareRo.Model.AlbumModel();

                        DataConvertHelper.Convert2AlbumModel(result, ref newModel);

                        // The key is taken from the tapped item because the fetched record is
                        // converted into a new model.
                        newModel.QidanKey = albumModel.QidanKey;

                        //添加收藏
                        if (albumModel.AddImgUrl.Contains("addTo"))
                        {
                            Add2Favorit(newModel);
                        }
                        else
                        {
                            RemoveFromFavorit(newModel);
                        }

                        // The flag is cleared only when the fetch returned data. After a failed
                        // fetch, the next tap tries the favorite operation again.
                        _isFavoritOperate = false;
                    }

                }
                else
                {
                    _viewModel.IsPlayPrevue = false;

                    // The player is stopped before the history is saved, so that _playedTimeSpan
                    // is recorded for the album being left.
                    syleVoPlayer.Stop();

                    await History.SaveHistory(this._playedTimeSpan, false, true, false);

                    if (localServer != null)
                    {
                        localServer.Dispose();
                        localServer = null;
                    }

                    //播放类型重置
                    if (App.VvData.PlayLog_From_Type != "15" && App.VvData.PlayLog_From_Type != "16")
                    {
                        App.VvData.PlayLog_From_Type = "7";
                        App.VvData.PlayLog_From_Sub_Type = "0";
                    }
                  
                    this._isShowZebra = false;
                    this._isZebraTapped = false;

                    if (_viewModel.Model.PrevueList != null)
                    {
                        // The prevue list is dropped, so the next completion builds its
                        // recommendations without prevue entries.
                        _viewModel.Model.PrevueList.Clear();
                        _viewModel.Model.PrevueList = null;
                    }

                    _viewModel.PlayType = X_PARAM.ENORMAL_PLAY;
                    // Starts a fresh retry count for the new album.
                    _retryCount = 1;

                    //清除上一集
                    if (_viewModel.EpisodeBlockList != null)
                    {
                        _viewModel.EpisodeBlockList.Clear();
                    }

                    // The old episode blocks are already cleared, so the UI update after playback
                    // shows only the new album's episodes.
                    await PlayVideo(albumModel.AlbumId, null);

                    //开始播放，更新界面
                    UpdateUI();
                    await _viewModel.RequestRecommendList(9, "m_bee");
                    SetRecommendAblumState();

                    //回到TOP
                    if (_viewModel.RecommendList_before != null && _viewModel.RecommendList_before.Count > 0)
                    {
                        LoveList.ScrollIntoView(_viewModel.RecommendList_before.First());
                    }

                    // Resets both scroll viewers to the top-left at zoom factor 1.
                    svEpisode.ChangeView(0, 0, 1);
                    svDetail.ChangeView(0, 0, 1);

                    // 检查是否可以 pin
                    CheckPintoStart();
                    // The next auto-play from a rebuilt list starts at its first entry.
                    this._prevueIndex = 0;

                    // Channels "2" and "4" get the pin button at the front of the command bar if
                    // it is missing, and the pin check runs again for it.
                    if (App.history.ChannelId == "2"|| App.history.ChannelId == "4")
                    {
                        if (!this.commandBar.PrimaryCommands.Contains(this.pinButton))
                        {
                            this.commandBar.PrimaryCommands.Insert(0, this.pinButton);
                            CheckPintoStart();
                        }
                    }
                    albumModel = null;
                }

              
            }
        }

  
         private async Task control_VideoPlayCompleted()
        {
            // A next episode takes priority over any recommendation.
            if (_viewModel.Model != null && _viewModel.Model.NextTv != null)
            {
                _viewModel.PlayType = X_PARAM.EAUTO_PLAY;

                Toast.ShowMessage("为你播放下一集", 3);

                await PlayVideo(_viewModel.Model.NextTv.AlbumId, _viewModel.Model.NextTv.TvId);

                //更新选集
                SetSeletedIndex(true);

                if (_viewModel.Model.CurrentTv != null)
                {
                    this.txtCurDescription.Text = "本集剧情：" + _viewModel.Model.CurrentTv.Description;

                    //滚动至 描述
                    svDetail.ScrollToVerticalOffset(this.detailGrid.ActualHeight + 15);
                }

            }
            else
            {
                //推荐列表中的下一部
                BrareRo.Model.AlbumModel playAlbumModel = null;

                if (_viewModel.Model.RecommendList != null)
                {
                    // Uses the same bounds rule as PlayNextRecommended. A match on the last entry
                    // or no match leads to ResetRecommend.
                    for (int i = 0; i < _viewModel.Model.RecommendList.Count; i++)
                    {
                        // Matches on App.history.AlbumId, whereas PlayNextRecommended matches
                        // on the view-model AlbumId.
                        if (i < _viewModel.Model.RecommendList.Count - 1 && _viewModel.Model.RecommendList[i].AlbumId == App.history.AlbumId)
                        {
                            playAlbumModel = _viewModel.Model.RecommendList[i + 1];
                            break;
                        }
                    }

                    if (playAlbumModel == null)
                    {
                        await ResetRecommend();
                    }

                }
                else
                {

                    // The rebuilt list puts prevue entries first, then zebra entries. Unlike
                    // PlayNextRecommended, "before" recommendations are not added.
                    _viewModel.Model.RecommendList = new List<BrareRo.Model.AlbumModel>();

                    if (_viewModel.Model.PrevueList != null && _viewModel.Model.PrevueList.Count > 0)
                    {
                        foreach (var item in _viewModel.Model.PrevueList)
                        {
                            BrareRo.Model.AlbumModel prevueModel = new BrareRo.Model.AlbumModel();
                            // Each prevue becomes a new AlbumModel tagged "13" and marked as a
                            // prevue through CurrentTv.IsPrevue, which is checked again before
                            // playing.
                            prevueModel.VvFromType = "13";

                            prevueModel.AlbumId = item.AlbumId;
                            prevueModel.Title = item.TvTitle;
                            prevueModel.CurrentTv.IsPrevue = Visibility.Visible;
                            _viewModel.Model.RecommendList.Add(prevueModel);
                        }
                    }

                    // This path sets the zebra flags and requests zebra items without a channel
                    // check, and without showing the zebra image or popup.
                    _isZebraTapped = true;
                    if (_viewModel.RecommendList_zebra.Count == 0)
                    {

                        if (!this.pivotAlbum.Items.Contains(this.pivotitemZebra))
                        {
                            this.pivotAlbum.Items.Add(this.pivotitemZebra);
                        }
                        await _viewModel.RequestRecommendList(9, "m_zebra");

                    }

                    foreach (var item in _viewModel.RecommendList_zebra)
                    {
                        _viewModel.Model.RecommendList.Add(item);
                        item.VvFromType = "38";
                    }

                    //切换至斑马栏目
                    if (!_showZebraTab)
                    {
                        pivotAlbum.SelectedIndex = pivotAlbum.Items.Count - 1;
                        _showZebraTab = true;
                    }

                    //下一部剧集
                    if (_viewModel.Model.RecommendList.Count > _prevueIndex)
                    {
                        playAlbumModel = _viewModel.Model.RecommendList[_prevueIndex];
                    }

                }

                if (playAlbumModel != null)
                {
                    _viewModel.PlayType = X_PARAM.EAUTO_PLAY;

                    if (!String.IsNullOrEmpty(playAlbumModel.VvFromType))
                    {
                        App.VvData.PlayLog_From_Type = playAlbumModel.VvFromType;
                    }

                    // Prevue entries switch the view model into prevue mode before PlayVideo.
                    if (playAlbumModel.CurrentTv.IsPrevue == Visibility.Visible)
                    {
                        _viewModel.IsPlayPrevue = true;
                    }

                    await PlayVideo(playAlbumModel.AlbumId, null);
                    Toast.ShowMessage("为您播放" + _viewModel.Model.Title, 3);
                    //更新选集
                    SetSeletedIndex(true);

                    // 更新
                    SetPivotItem();
                    this.SetShowItems();
                    SetTvType();

                    await _viewModel.RequestRecommendList(9, "m_bee");

                    SetRecommendAblumState();
                }
            }

        }
    }
}
