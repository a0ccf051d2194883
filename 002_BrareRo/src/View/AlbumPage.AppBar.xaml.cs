using System;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using UmengSDK;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Graphics.Imaging;
using Windows.Storage;
using Windows.Storage.Pickers;
using Windows.Storage.Streams;
using Windows.UI.Input;
using Windows.UI.StartScreen;
using Windows.UI.Xaml;
#if WINDOWS_PHONE_APP
#else
using Windows.UI.Xaml.Controls.Primitives;
#endif
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;
using BrareRo.Helper;
using BrareRo.ViewModel;
using BrareRo.UserControls;
using BrareRo.Controls;
using BrareRo.Model;
using TorleLio;

namespace BrareRo.View
{
    public partial class AlbumPage : DORDATORBasePage
    {
        private async void PinButton_Click(object sender, RoutedEventArgs e)
        {
            HideShareMenu();
            if ((_viewModel.Model.CategoryId == 2 || _viewModel.Model.CategoryId == 4) && !_IsPintoStart)
            {
                // 使用二级瓷砖
                string tileTitle = _viewModel.Model.Title;
                if (tileTitle.Length > 7)
                    tileTitle = tileTitle.Substring(0, 7) + "...";
                string tileId = _viewModel.Model.AlbumId;
                // 瓷砖显示存本地，配合system42做协议判断
                var tileImagePath = await GetTileImagePath(ApplicationData.Current.LocalFolder, _viewModel.Model.ImgUrl);

                string tileArguments = "FromDetail=AlbumPage" + tileId + "_" + _viewModel.Model.CategoryId.ToString();

                if (!string.IsNullOrEmpty(tileImagePath))
                {
                    // 中瓷砖显示图片，由于瓷砖图片比List中的大，所以要综合考虑
                    // Local('ms-appdata:///local/albums_images/')
                    string fileName = Path.GetFileName(tileImagePath);

                    var tile = new SecondaryTile(
                        tileId,
                        tileTitle,
                        tileArguments,
                        new Uri("ms-appdata:///local/albums_images/" + fileName),
                        TileSize.Square150x150);
                    // 对小瓷砖启动 logo 文本的控制
                    tile.VisualElements.ShowNameOnSquare150x150Logo = true;
                    tile.VisualElements.ForegroundText = ForegroundText.Light;

                    await tile.RequestCreateAsync();

                    SetPinIconGray();
                }
                // 清理
                tileTitle = null;
                tileId = null;
                tileArguments = null;
            }
        }

        /// <summary>
        /// 异步取得瓷砖图片路径，用于磁贴图片(WP)
        /// </summary>
        /// <param name="rootFolder">StorageFolder：根目录</param>
        /// <param name="uri">图片URL地址(http://)</param>
        /// <returns></returns>
        private async Task<string> GetTileImagePath(StorageFolder rootFolder, string uri)
        {
            #region WINDOWS
            // 瓷砖文件夹（也用于缓存）
            string _folderName = "albums_images";

            string fileName = Path.GetFileName(uri);

            // 检查本地是否已有相同文件名的文件
            // 文件名：文件路径，去掉dest=qc_100000_100002
            StorageFolder folder = null;
            try
            {
                folder = await rootFolder.GetFolderAsync(_folderName);
            }
            catch (FileNotFoundException ex) { }
            catch (Exception ex) { }
            if(folder == null)
                folder = await rootFolder.CreateFolderAsync(_folderName);

            // 缓存文件定义
            StorageFile cacheFile = null;
            
            #region 读取本地缓存
            // 读取本地缓存
            try
            {
                cacheFile = await folder.GetFileAsync(fileName);
            }
            catch (FileNotFoundException ex) { }
            catch (Exception ex) { }
            #endregion

            if (cacheFile == null)
            {
                #region 若不存在,则使用HttpClient进行该图片的缓存
                try
                {
                    using (var client = new HttpClient())
                    {
                        // 获取文件流
                        byte[] bytes = await client.GetByteArrayAsync(uri);
                        // 新建文件
                        cacheFile = await folder.CreateFileAsync(fileName);
                        // 异步写文件
                        await FileIO.WriteBytesAsync(cacheFile, bytes);
                        bytes = null;
                    }
                }
                catch (Exception ex)
                {
                    // 写入失败的空文件不留作缓存
                    if (cacheFile != null)
                    {
                        try { await cacheFile.DeleteAsync(); } catch (Exception) { }
                        cacheFile = null;
                    }
                }
                #endregion
            }
            if (cacheFile != null && !string.IsNullOrEmpty(cacheFile.Path))
                return cacheFile.Path;
            else
                return null;
            #endregion
        }

        async private void DownloadButton_Click(object sender, RoutedEventArgs e)
        {
            OfflineDataBase offline = null;
            try
            {
                string albumKey = _viewModel.Model.CurrentTv.AlbumId + "_" + _viewModel.Model.CurrentTv.TvId;
                string uid = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.uid);
                string qencry = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);
                AlbumInfo albumInfo = await TorleLio.DorlaNor.GetAlbumAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, ConstValue.Platform_Phone, albumKey, App.Res_Type, X_PARAM.EDOWNLOAD, "", "", "8,4,128", "", uid, qencry);
                //得到当前播放视频信息
                if (albumInfo != null)
                {
                    AlbumModel album = new AlbumModel();
                    DataConvertHelper.Convert2AlbumModel(albumInfo, ref album);
                    //音质参数:数字N 表示下载哪种音质的视频
                    if (!String.IsNullOrEmpty(albumInfo.Episodes.current._durl))
                    {
                        offline = DataBaseHelper.GetOfflineDataBase(album, albumInfo.Episodes.current._dlen);
                        if (Downloader.DownLoadCount == 0)
                        {
                            DataBaseHelper.UpdateOfflineStatus(albumInfo.Episodes.current.Id, "离线中");
                            await Downloader.InitDownLoader(albumInfo.Episodes.current.Name, albumInfo.Episodes.current._durl, albumInfo.Episodes.current.Id, Utility.ToLong(albumInfo.Episodes.current._dlen));
                            // 一定要等待InitDownLoader操作，不然DownLoadManager未实例化也会出错
                            Downloader.Start();
                        }
                        Toast.ShowMessage(LoadString.GetString("SuccessDownloadMsg"), 3);

                        DataBaseHelper.AddOffline(offline);
                        OfflineDownloadViewModel.WriteDownloadTimes();
                        // ！注意：离线队列DownLoad不能单独写资源到数据库，它有问题，所以用这边的添加。

                        downloadButton.IsEnabled = false;
                        downloadButton.Label = LoadString.GetString("Downloaded");
                        offline = null;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void ShareButton_Click(object sender, RoutedEventArgs e)
        {
            ShowShareMenu();
        }
    }
}
