/*
 * Loads an album's details for the album page and starts playback, choosing between a downloaded
 * local copy and an online stream. LoadData resets player state and may start a matching offline
 * record early. It then awaits the view model's album request and uses the result to set episode
 * templates, comments, the current block index, favourite state and history, before playing the
 * local file or calling DoPlayVideo. DoPlayVideo picks the stream source: a purchase-gated URL, a
 * default mp4, a segmented stream relayed through a LocalServer, or a type "2" resource. Both
 * methods write timing and format fields into App.VvData, and a _needClearData flag set by
 * DoPlayVideo makes the next LoadData reset the view model and return early.
 */
using Newtonsoft.Json.Linq;
using BrareRo.Common;
using BrareRo.Controls;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.ViewModel;
using BrareRo.DataService;
using BrareRo.UserControls;
using System;
using System.Linq;
using System.Threading.Tasks;
using Windows.ApplicationModel.DataTransfer;
using Windows.Graphics.Imaging;
using Windows.Phone.UI.Input;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using BrareRo.Service;
using Windows.Web.Http;
using Windows.Storage.Streams;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Animation;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Background;
using Windows.ApplicationModel.Store;

namespace BrareRo.View
{
	public partial class AlbumPage : DORDATORBasePage
	{
		/// <summary>
		/// Either albumId or tvid may be null; with a null tvid the album's first offline episode
		/// or the server's chosen current episode is used.
		/// </summary>
		private async Task LoadData(string albumId, string tvid)
		{
			_playState = "play";
			PlayerLoading();
			FullPlayedTime.Text = "00:00:00";

			// Records that the offline copy already started, so the network error dialog and the
			// second play call near the end are skipped.
			bool LocalPaly = false;

			BrareRo.Helper.VvLogHelper.InitVVData();

			//记录此前播放过的累计时间
			_playedTimeSpan = new TimeSpan(0);
			//记录当前时间
			DateTime tempStartTime = DateTime.Now;

			LoadingCoverGrid.Visibility = Visibility.Visible;

			App.ClickVideoTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

			if (NetworkHelper.CheckNetworkIsAvailable())
			{
				// The network type is looked up here only while App.NetWorkTypeNumber is still
				// "0".
				if (App.NetWorkTypeNumber == "0")
				{
					NetworkHelper.GetNetWorkTypeNumber();
				}

				bool LocalPlayHistorySaved = false;
				if (DataBaseHelper.IsLocalVideoExists(albumId, tvid))
				{
					// The offline copy is played early only when the title is empty or already
					// marked as a local video.
					if (string.IsNullOrEmpty(VideoTitle.Text) || VideoTitle.Text.Contains("[本地视频]"))
					{
						OfflineDataBase offline = null;
						// Without a tvid, the album's offline episode at order 0 is taken.
						if (tvid != null)
						{
							offline = DataBaseHelper.GetOfflineByTvId("1", tvid);
						}
						else
						{
							offline = DataBaseHelper.GetOneOfflineByAlbumIdWithOrder("1", albumId, 0);
						}

						if (offline != null)
						{
							// Keeps the switch-type control from being turned on later, since
							// local playback is already running.
							LocalPlayHistorySaved = true;
							History.InitHistory(offline);
							PlayLocalVideo(App.history.TvId);
							LocalPaly = true;
						}
					}
				}


				// On a failed request the error dialog appears once, and not at all if the local
				// copy is playing.
				await _viewModel.RequestAlbum(albumId, tvid);

				if (_viewModel.Model == null || _viewModel.Model.CurrentTv == null)
				{
					if (!_netErrorShown && !LocalPaly)
					{
						var result = await MessageBox.Show("网络不给力呀，请稍后再试");
						// Only Cancel leaves the page; when launched from a shell tile there is no
						// page to go back to, so the app exits instead.
						if (result == MessageBoxResult.Cancel)
						{
							if (App.isFromShellTile)
							{
								App.isFromShellTile = false;
								Application.Current.Exit();
							}
							else if (Frame.CanGoBack)
							{
								Frame.GoBack();
							}
						}
					}
				}
				else if (_needClearData)
				{
					_viewModel.ResetData();
					_needClearData = false;
					return;
				}
				else
				{
					if (_viewModel.EpisodeBlockList != null && _viewModel.EpisodeBlockList.Count > 0)
					{
						// For TvSets "1" or "0", a single block uses the solo template with
						// vertical scrolling disabled, while several blocks use VarietyItem.
						if (_viewModel.Model.TvSets == "1" || _viewModel.Model.TvSets == "0")
						{
							if (_viewModel.EpisodeBlockList.Count == 1)
							{
								lbBlockList.ItemTemplate = this.Resources["VarietySoloItem"] as DataTemplate;
								svEpisode.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
							}
							else if (_viewModel.EpisodeBlockList.Count > 1)
							{
								lbBlockList.ItemTemplate = this.Resources["VarietyItem"] as DataTemplate;
							}
						}
					}

					if (!LocalPlayHistorySaved)
					{
						_isDisplayChangeTv = true;
						SetTvTypeStatus(_isDisplayChangeTv);
					}

					ClearCommentText();


					if (_viewModel.Comments != null && _viewModel.Comments.Count > 0)
					{
						// Scrolls the comment list back to its first entry.
						lbCommentList.ScrollIntoView(_viewModel.Comments.First());
					}

					if (_viewModel.Model.CurrentTv != null)
					{
						if (_viewModel.Model.CurrentTv.TvId != null)
						{
							//评论获取
							string getCommentsUrl = BrareRo.Helper.UrlHelper.MakeGetCommentsUrl(_viewModel.Model.CurrentTv.TvId, _viewModel.Model.CategoryId.ToString());
							await _viewModel.GetComments(getCommentsUrl);
							pivotAlbum.PivotItemLoaded += pivotAlbum_PivotItemLoaded;
						}
					}

					if (_viewModel.EpisodeBlockList != null)
					{
						// A block already chosen is kept; otherwise the current episode's
						// Block_now is used, and the loop maps it to an index. For example, with
						// blocks "1-20" and "21-40" and _block "21-40", _lastBlockIndex becomes 1.
						// With no match, the index keeps its old value.
						if (String.IsNullOrEmpty(_block))
						{
							_block = _viewModel.Model.CurrentTv.Block_now;
						}
						for (int i = 0; i < _viewModel.EpisodeBlockList.Count; i++)
						{
							if (_block == _viewModel.EpisodeBlockList[i].Block)
							{
								_lastBlockIndex = i;
								break;
							}
						}
					}	

					// Same test DoPlayVideo uses to pick the resource-list path, so the
					// switch-type control is hidden for that kind of content.
					if ( BrareRo.Helper.UrlHelper.KEY== "YOUR_APP_KEY" && _viewModel.Model.CurrentTv.DbResources !=null && _viewModel.Model.CurrentTv.DbResources.Count > 0)
					{
						_isDisplayChangeTv = false;
						SetTvTypeStatus(_isDisplayChangeTv);
					}

					if (_viewModel.Model.Is_zb == "1")
					{
						imgLoading.Source = new BitmapImage(new Uri("ms-appx:///Resources/loading_zb.png", UriKind.Absolute));
					}
					else
					{
						imgLoading.Source = new BitmapImage(new Uri("ms-appx:///Resources/loading.png", UriKind.Absolute));
					}

					App.VvData.PlayLog_IsVV1 = "1";
					App.VvData.PlayLog_IsVV2 = "1";

					// Replaces any history set from the offline record with the online album's
					// history.
					History.InitHistory(_viewModel.Model);

					// tvid now names the episode the server resolved, so the local-file check
					// below tests that episode.
					tvid = _viewModel.Model.CurrentTv.TvId;

					//1、初始化收藏数据
					if (_favoritVm.LocalFavoritList == null || _favoritVm.LocalFavoritList.Count == 0)
					{
						_favoritVm.InitFavoritListFromLocalFile();
					}

					//2、将初始化后的登录用户收藏的数据显示在收藏按钮上
					if (_favoritVm.LocalFavoritList != null && _favoritVm.LocalFavoritList.Count > 0)
					{
						// Starts in the "add" state; the loop switches to "remove" and copies
						// QidanKey when the album is found among the favourites.
						favoritButton.Label = "添加收藏";
						favoritButton.Icon = new SymbolIcon(Symbol.Favorite);
						imgFavor.Source = new BitmapImage(new Uri("ms-appx:///icons/favorit_addTo.png", UriKind.Absolute));
						foreach (AlbumModel model in _favoritVm.LocalFavoritList)
						{
							if (_viewModel.Model.AlbumId == model.AlbumId)
							{
								_viewModel.Model.QidanKey = model.QidanKey;

								favoritButton.Label = "取消收藏";
								favoritButton.Icon = new SymbolIcon(Symbol.UnFavorite);
								imgFavor.Source = new BitmapImage(new Uri("ms-appx:///icons/favorit_removeFrom.png", UriKind.Absolute));
								break;
							}

						}
					}

					InitCurrentAlbum(_viewModel.Model);
				}
			}
			else
			{
				// Offline: favourites are hidden, and history comes only from a local record,
				// which the check below then plays.
				imgFavor.Visibility = Visibility.Collapsed;

				if (DataBaseHelper.IsLocalVideoExists(tvid))
				{
					var local = DataBaseHelper.GetOfflineByTvId("1", tvid);
					if (local != null) History.InitHistory(local);
				}
			}
		
			// App.history may come from the online album or a local record, depending on the
			// branch taken above.
			App.VvData.PlayLog_Album_Id = App.history.AlbumId;
			App.VvData.PlayLog_Api_LoadTime = (DateTime.Now - tempStartTime).TotalMilliseconds.ToString();

			SetNextButton();

			if(!LocalPaly)
			{ 
				if (DataBaseHelper.IsLocalVideoExists(tvid))
				{
					PlayLocalVideo(tvid);
				}
				else
				{
					// Any exception while reading the title or starting playback is discarded, so
					// the page stays open without a source.
					try
					{
						{
							VideoTitle.Text = _viewModel.Model.CurrentTv.TvTitle;
							_playStartTime = DateTime.Now;
							DoPlayVideo();
						}
					}
					catch { }

				}
			}	

		}

		/// <summary>
		/// async void, so LoadData does not wait for the source to be set; it returns early when no
		/// current episode exists or IsShowNotNetWork reports false.
		/// </summary>
		private async void DoPlayVideo()
		{
			if (_viewModel == null || _viewModel.Model == null || _viewModel.Model.CurrentTv == null)
			{
				return;
			}

			//在线播放前：无网络提示，移动网络按提醒设置询问
			NetworkHelper.GetNetWorkTypeNumber();
			if (!await IsShowNotNetWork())
			{
				return;
			}

			// Set to true only on the default-mp4 and local-server branches once a source is
			// assigned.
			_isSettedSource = false;

			bool isTvod = false;

            if (BrareRo.Helper.UrlHelper.KEY == "YOUR_APP_KEY" && _viewModel.Model.CurrentTv.DbResources != null && _viewModel.Model.CurrentTv.DbResources.Count > 0)
			{
				isTvod = true;
			}

			App.VvData.PlayLog_Type = "0";

			//播放进度归零
			_viewModel.Progress = 0;

			// The progress timer is created once at a 0.2 second interval and restarted on each
			// call.
			if (ProgressTimer == null)
			{
				ProgressTimer = new DispatcherTimer();
				ProgressTimer.Interval = TimeSpan.FromSeconds(0.2);
				ProgressTimer.Tick += ProgressTimer_Tick;
			}
			ProgressTimer.Start();

			//播放地址获取时间
			DateTime start = DateTime.Now;

			if (!isTvod)
			{
				App.VvData.PlayLog_CodeType = "f4v";
				App.VvData.PlayLog_ResType = App.Res_Type.ToString();

				// ReSetPlay is created once with an interval of _extraTime seconds and is started
				// only on the non-resource-list paths.
				if (ReSetPlay == null)
				{
					ReSetPlay = new DispatcherTimer();
					ReSetPlay.Interval = TimeSpan.FromSeconds(_extraTime);
					ReSetPlay.Tick += MyTime_ReSetPlay;
				}
				ReSetPlay.Start();

				// A Purchase_type above zero marks paid content; Auth "0" blocks it, shows a
				// dialog, sets _needClearData and goes back.
				if (!string.IsNullOrEmpty(_viewModel.Model.Purchase_type) && Utility.ToInt32(_viewModel.Model.Purchase_type) > 0)
				{
					if (!string.IsNullOrEmpty(_viewModel.Model.CurrentTv.Auth) && _viewModel.Model.CurrentTv.Auth=="0")
					{

						// A message shorter than two characters is replaced with a default
						// explanation.
						if (string.IsNullOrEmpty(_viewModel.Model.CurrentTv.Msg) || _viewModel.Model.CurrentTv.Msg.Length < 2)
						{
							_viewModel.Model.CurrentTv.Msg = "白银套餐不支持VIP影片播放，请到member.media.example升级您的套餐";
						}

						var result = await MessageBox.Show("该视频暂时不能播放");
						if (result == MessageBoxResult.OK || result == MessageBoxResult.Cancel)
						{
							_needClearData = true;
							if(Frame.CanGoBack)
							{ 
								Frame.GoBack();
							}	
							return;
						}
					}

					_isVip = true;

					// Prefers DownloadUrl and falls back to Url; with neither, the progress timer
					// stops and no source is set.
					_vipPlayUrl = _viewModel.Model.CurrentTv.DownloadUrl;

					if (string.IsNullOrEmpty(_vipPlayUrl))
					{
						if (!string.IsNullOrEmpty(_viewModel.Model.CurrentTv.Url))
						{
							_vipPlayUrl = _viewModel.Model.CurrentTv.Url;
						}
						else
						{
							if (ProgressTimer != null)
							{
								ProgressTimer.Stop();
							}
							return;
						}
					}

					_isDisplayChangeTv = false;
					SetTvTypeStatus(_isDisplayChangeTv);

					App.VvData.PlayLog_CodeType = "mp4";
					App.VvData.PlayLog_ResType = "32";

					// The address is fetched and then reduced by SubVideoUrl; a null from either
					// step leaves the player without a source.
					var localUrl = await CommonDataService.GetJsonData(_vipPlayUrl);


					if (localUrl != null)
					{
						localUrl = SubVideoUrl(localUrl);
						App.VvData.PlayLog_Addr_LoadTime = (DateTime.Now - start).TotalMilliseconds.ToString();

						if (localUrl != null)
						{
							needCountKdb = false;
							syleVoPlayer.Source = new Uri(localUrl, UriKind.RelativeOrAbsolute);
						}
					}
				}
				else
				{
					_isVip = false;
					needCountKdb = false;
					// The DefaultVid text chooses the route: ".mp4" fetches a direct address, the
					// segmented CDN path goes through LocalServer, and anything else calls
					// RePlayVideo.
					DordatorCdn = _viewModel.Model.CurrentTv.DefaultVid;
					if (!string.IsNullOrEmpty(DordatorCdn))
					{
						if (DordatorCdn.Contains(".mp4"))
						{
							App.VvData.PlayLog_CodeType = "mp4";
							App.VvData.PlayLog_ResType = "32";

							// Res_Type 128 is logged as resolution type "1" instead of "32".
							if (App.Res_Type == 128)
							{
								App.VvData.PlayLog_ResType = "1";
							}

							var localUrl = await CommonDataService.GetJsonData(DordatorCdn);

							if (localUrl != null)
							{
								localUrl = SubVideoUrl(localUrl);
								App.VvData.PlayLog_Addr_LoadTime = (DateTime.Now - start).TotalMilliseconds.ToString();

								if (localUrl != null)
								{
									needCountKdb = false;
									syleVoPlayer.Source = new Uri(localUrl, UriKind.RelativeOrAbsolute);
									_isSettedSource = true;
								}
							}
						}
						else if (DordatorCdn.Contains("http://cdn.media.example/vp"))
						{
							_isShowTip = true;

							// The LocalServer is created once and reused; after InitF4vs succeeds,
							// the player reads from a local address on App.Port.
							if (localServer == null)
							{
								localServer = new LocalServer();
							}
							var httpResult = await localServer.InitF4vs(DordatorCdn);

							if (httpResult.Error == null)
							{
								syleVoPlayer.Source = new Uri("http://127.0.0.1:" + App.Port, UriKind.Absolute);
								_isSettedSource = true;
								return;
							}
							else
							{
								RePlayVideo();
							}
						}
						else
						{
							RePlayVideo();
						}
					}
				}
			}
			else
			{
				string DownloadUrl = string.Empty;

				// Takes the first resource whose Type is "2"; with none, a three-second toast is
				// shown, data is marked for clearing and the page goes back.
				foreach (Resource res in _viewModel.Model.CurrentTv.DbResources)
				{
					if (res.Type == "2")
					{
						DownloadUrl = res.Url;
						break;
					}
				}

				if (string.IsNullOrEmpty(DownloadUrl))
				{
					Toast.ShowMessage("本片暂不支持播放", 3.0f);
					_needClearData = true;
					if(Frame.CanGoBack)
					{ 
						Frame.GoBack();
					}	
				}
				else
				{
					App.VvData.PlayLog_CodeType = "mp4";
					App.VvData.PlayLog_ResType = "32";

					var dURL = await CommonDataService.GetJsonData(DownloadUrl);

					if (dURL != null)
					{
						dURL = SubVideoUrl(dURL);
						App.VvData.PlayLog_Addr_LoadTime = (DateTime.Now - start).TotalMilliseconds.ToString();
						if (dURL != null)
						{
							needCountKdb = false;
							syleVoPlayer.Source = new Uri(dURL, UriKind.RelativeOrAbsolute);
						}
					}
				}
			}
		}

	}
}
