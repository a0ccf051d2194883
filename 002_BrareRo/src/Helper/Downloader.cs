/*
 * Downloads one video at a time into a temporary folder in 1 MB ranged chunks, then moves the
 * finished file into the download folder and starts the next waiting video. DownloadOneVideo and
 * ResumeDownload read the offline record and fetch the album through
 * TorleLio.DorlaNor.GetAlbumAsync to get a _durl address. They then call InitDownLoader, which
 * must run before Start because Start reads the file and downloadStatus it sets. Start loops over
 * GetBytesAsync, which resolves each chunk's real address through GetDownloadUrl. All state lives
 * in static fields shared by these methods. Progress goes out through ProgressStatusHandler and,
 * on the UI dispatcher, to OfflineDownloadVM.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.IO;
using Windows.Storage;
using System.Net;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.UI.Xaml;
using Windows.Phone.UI.Input;
using BrareRo.Model;
using BrareRo.UserControls;

namespace BrareRo.Helper
{
    /// <summary>
    /// Every member is static, so the class holds exactly one download; calling InitDownLoader
    /// again replaces the file and status of any download already set up.
    /// </summary>
    public class Downloader
    {

        /// <summary>
        /// Holds the latest chunk request so CheckNetworkType can abort it when it stops a download
        /// on mobile data.
        /// </summary>
        public static HttpWebRequest request;
        /// <summary>
        /// DownLoaded here is both the offset Start writes at and the first byte of the next range
        /// request; it stays null until InitDownLoader succeeds once.
        /// </summary>
        public static DownloadStatus downloadStatus;
        /// <summary>
        /// Opened by Start on the temp file; Start, CheckNetworkType and ResumeDownload each
        /// dispose it.
        /// </summary>
        public static Stream writeStream;
        public static StorageFile file;
        /// <summary>
        /// Partial files stay in this folder until they are complete, then move to DownloadDir
        /// under the same name.
        /// </summary>
        public static string TempDownloadDir = "downloadingVideos";
        public static string DownloadDir = "downloadVideos";

        /// <summary>
        /// Invoked by RaiseProgressStatus with a null sender and the new ProgressStatus.
        /// </summary>
        public static EventHandler<ProgressStatus> ProgressStatusHandler;

        /// <summary>
        /// Acts as a busy flag: DownloadOneVideo only starts when it is 0, Start sets it to 1 after
        /// the space check, and stop, error and completion put it back to 0.
        /// </summary>
        public static int DownLoadCount = 0;
        /// <summary>
        /// Limits the "using mobile data" notice to once per Start; Start resets it to true and the
        /// dispatcher callback in CheckNetworkType sets it false.
        /// </summary>
        private static bool showMessage = true;

        /// <summary>
        /// Filled lazily from the application resources the first time Start runs.
        /// </summary>
        public static BrareRo.ViewModel.OfflineDownloadViewModel OfflineDownloadVM = null;

        /// <summary>
        ///对下载管理器和临时文件夹进行初始化,创建临时文件
        /// </summary>
        /// <param name="tvid">视频的tvid，文件名：tvid.mp4</param>
        /// <param name="url">视频的下载地址</param>
        /// <returns></returns>
        public static async Task InitDownLoader(string VideoName, string url, string tvid, long TotalLength)
        {
            // Any failure is swallowed, leaving file and downloadStatus with whatever values they
            // held before.
            try
            {
                // The same name is used in both folders, e.g. tvid "123" gives "123.mp4".
                string FileName = tvid + ".mp4";
                await FileHelper.CreateFile(FileName, TempDownloadDir);
                file = await FileHelper.GetFile(FileName, TempDownloadDir);
                // The temp file's current length becomes the resume point: after three earlier
                // chunks it is 3145728, and the next range starts there. GetFileLength reads the
                // static file just assigned, not the name it is given.
                long Downloaded = await GetFileLength(FileName);
                downloadStatus = new DownloadStatus(url, Downloaded, TotalLength, FileName, tvid, VideoName, ProgressStatus.Idle);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取临时文件的大小
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static async Task<long> GetFileLength(string FileName)
        {
            // Returns 0 when no file is set, so a fresh download starts at byte 0.
            long length = 0;
            if (file != null)
            {
                using (var mystream = await file.OpenStreamForReadAsync())
                {
                    if (mystream != null)
                    {
                        length = mystream.Length;
                    }
                }
            }
            return length;
        }

        /// <summary>
        /// Each chunk re-resolves the real address through GetDownloadUrl, so every 1 MB costs two
        /// requests. The chunk request is kept in the static request, which the pause and the
        /// mobile-data stop abort, so only one chunk request can be in flight at a time.
        /// </summary>
        private static async Task<byte[]> GetBytesAsync(string url,long startPosition, long endPosition)
        {
            try
            {
                // An empty address from GetDownloadUrl makes WebRequest.Create throw, which lands
                // in the catch below and yields null.
                string DownloadUrl = await GetDownloadUrl(url);
                request = (HttpWebRequest)WebRequest.Create(DownloadUrl);
                // The whole chunk is read within the request, so an abort also stops a chunk
                // whose body is still coming.
                request.AllowReadStreamBuffering = true;
                // The range is inclusive at both ends: 0 to 1048575 asks for 1048576 bytes. Near
                // the end of the file the server can return fewer.
                request.AddRange(startPosition, endPosition);
                using (WebResponse response = await request.GetResponseAsync())
                using (MemoryStream chunk = new MemoryStream())
                {
                    await response.GetResponseStream().CopyToAsync(chunk);
                    return chunk.ToArray();
                }
            }
            catch
            {
                // Every failure becomes null, and Start's use of bytes.Length then throws into its
                // inner catch, which marks the download Error.
                return null;
            }
        }

        //启动
        public static async void Start()
        {
            // Being async void, callers cannot await this or see its exceptions; the outcome is
            // reported only through ProgressStatus, DownLoadCount and the database status.
            try
            {
                if (OfflineDownloadVM == null)
                {
                    OfflineDownloadVM = Application.Current.Resources["OfflineDownloadViewModelDataSource"] as BrareRo.ViewModel.OfflineDownloadViewModel;
                }
                downloadStatus.ProgressStatus = ProgressStatus.Running;
                RaiseProgressStatus(downloadStatus.ProgressStatus);
                showMessage = true;
                // The inner catch disposes the stream and passes the error on to the outer catch,
                // which marks the download Error and frees DownLoadCount. The finally block below
                // disposes the stream again, so it may be disposed twice.
                try
                {
                    // The check uses the whole TotalLength, not just the bytes still missing.
                    bool SpaceResult = await BrareRo.ViewModel.OfflineDownloadViewModel.CheckSpace(downloadStatus.TotalLength);
                    if (SpaceResult == false)
                    {
                        DownLoadCount = 0;
                        return;
                    }
                    // Set only after the space check, so a failed check leaves the downloader free
                    // for DownloadOneVideo.
                    DownLoadCount = 1;
                    DataBaseHelper.UpdateOfflineStatus(downloadStatus.TvId, "离线中");
                    writeStream = await file.OpenStreamForWriteAsync();
                    // Seeking to DownLoaded appends new chunks after the bytes the temp file
                    // already holds.
                    writeStream.Seek(downloadStatus.DownLoaded, SeekOrigin.Begin);
                    // 1048576 bytes is one chunk. The buffer allocated below is replaced by each
                    // chunk's returned array.
                    int maxLength = 1048576;
                    int count = 0;
                    byte[] bytes = new byte[maxLength];
                    do
                    {
                        try
                        {
                            // Both checks run before every chunk. When CheckNetworkType returns
                            // false it has already aborted the request, disposed the stream and
                            // marked the video paused, so the loop only needs to break.
                            if (NetworkHelper.CheckNetworkIsAvailable()==true&&await CheckNetworkType())
                            {
                                SetScreenMode();
                                downloadStatus.ProgressStatus = ProgressStatus.Running;
                                RaiseProgressStatus(downloadStatus.ProgressStatus);
                                // Example: with DownLoaded at 2097152 the range is 2097152 to
                                // 3145727.
                                bytes = await GetBytesAsync(downloadStatus.Uri, downloadStatus.DownLoaded, downloadStatus.DownLoaded + maxLength - 1);
                                count = bytes.Length;
                                await writeStream.WriteAsync(bytes, 0, count);
                                // count can be below 1048576 on the last chunk, so DownLoaded
                                // advances by the bytes actually received.
                                downloadStatus.DownLoaded = downloadStatus.DownLoaded + count;
                                // The view model is updated only while the offline page is shown,
                                // and through the dispatcher, since this loop continues after
                                // awaits off the UI thread.
                                if (!String.IsNullOrEmpty(App.CurrentPage) && App.CurrentPage == "OfflineDownloadPage")
                                {
                                    //设置进度
                                    await Windows.ApplicationModel.Core.CoreApplication.MainView.CoreWindow.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, () =>
                                    {
                                        OfflineDownloadVM.UpdateDownloadingVideo(downloadStatus.TvId, downloadStatus.DownLoaded, downloadStatus.TotalLength);
                                    });
                                    
                                }
                                // TotalLength comes from the record's FileLen. If the server
                                // returns 0 bytes first, the while condition ends the loop without
                                // reaching this branch.
                                if (downloadStatus.DownLoaded >= downloadStatus.TotalLength)
                                {
                                    // The next video is chosen before the record is updated and
                                    // the file is moved, so the search starts from the current
                                    // video's position in the offline list.
                                    var nextTvId = GetNextDownloadVideo(downloadStatus.TvId);
                                    // The write stream is closed before the move, since a file
                                    // with an open write handle may not be moved.
                                    writeStream.Dispose();
                                    // Nulling the field keeps the finally block from disposing it
                                    // again.
                                    writeStream = null;
                                    var DownLoadedFile = await FileHelper.GetFile(downloadStatus.DownloadFileName, Downloader.TempDownloadDir);
                                    if (DownLoadedFile != null)
                                    {
                                        StorageFolder DownloadFolder = await FileHelper.CreateDir(Downloader.DownloadDir);
                                        // ReplaceExisting overwrites any file of the same name
                                        // already in the download folder.
                                        await DownLoadedFile.MoveAsync(DownloadFolder, downloadStatus.DownloadFileName, NameCollisionOption.ReplaceExisting);
                                    }
                                    // The record is flagged with OfflineStatus "1" and saved again
                                    // through AddOffline.
                                    OfflineDataBase offline = DataBaseHelper.GetOfflineByTvId("0", downloadStatus.TvId);
                                    if (offline != null)
                                    {
                                        offline.OfflineStatus = "1";
                                        DataBaseHelper.AddOffline(offline);
                                    }
                                    file = null;

                                    // RunAsync completes when the async lambda reaches its first
                                    // await, so a chained download can still be starting after
                                    // this loop has broken out.
                                    await Windows.ApplicationModel.Core.CoreApplication.MainView.CoreWindow.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, async () =>
                                    {
                                        //Prompt user via a notification that the download has completed.
                                        string VideoName = downloadStatus.VideoName;
                                        // Names longer than 17 characters are cut to 16 plus
                                        // "...": a 20-character name becomes 19 characters before
                                        // the suffix is added.
                                        if (VideoName.Length > 17)
                                        {
                                            VideoName = VideoName.Substring(0, 16) + "...";
                                        }
                                        VideoName = VideoName + "  已完成离线";
                                        Toast.ShowMessage(VideoName, 3);

                                        OfflineDownloadVM.RemoveOneVideo(downloadStatus.TvId);
                                        downloadStatus.ProgressStatus = ProgressStatus.Completed;
                                        // Reset before chaining because DownloadOneVideo only
                                        // proceeds when the count is 0.
                                        DownLoadCount = 0;
                                        RaiseProgressStatus(downloadStatus.ProgressStatus);
                                        if (nextTvId != null)
                                        {
                                            // DownloadOneVideo replaces the static file and
                                            // downloadStatus and starts a new Start loop, so the
                                            // Running status on the next line is set on the new
                                            // download.
                                            await DownloadOneVideo(nextTvId);
                                            downloadStatus.ProgressStatus = ProgressStatus.Running;
                                        }
                                        else if (string.IsNullOrEmpty(App.CurrentPage) || App.CurrentPage != "AlbumPage")
                                        {
                                            // With nothing left to download, the display request
                                            // is released unless the album page is open, which
                                            // keeps it active on its own.
                                            DisplayRequestHelper.ReleaseActive();
                                        }
                                    });
                                    // The loop has to stop here explicitly, because count is still
                                    // non-zero after the last chunk.
                                    break;
                                }
                                // Raised after every chunk even though the status has not changed,
                                // so listeners get one event per chunk.
                                RaiseProgressStatus(downloadStatus.ProgressStatus);
                            }
                            else
                            {
                                // Reached when the network is down or mobile data is not allowed;
                                // the loop stops without marking the download Error.
                                break;
                            }
                        }
                        catch
                        {
                            // Any failure inside one chunk, including a null chunk, ends the
                            // download as Error and frees the downloader.
                            DownLoadCount = 0;
                            downloadStatus.ProgressStatus = ProgressStatus.Error;
                            RaiseProgressStatus(downloadStatus.ProgressStatus);
                            break;
                        }
                    }
                    while (count != 0);
                }
                catch (Exception)
                {
                    if (writeStream != null) writeStream.Dispose();
                    throw;
                }
            }
            catch
            {
                DownLoadCount = 0;
                downloadStatus.ProgressStatus = ProgressStatus.Error;
                RaiseProgressStatus(downloadStatus.ProgressStatus);
            }
            finally
            {
                // Runs on every exit path, including the early return after a failed space check.
                if (writeStream != null)
                {
                    writeStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Refreshes App.NetWorkTypeNumber first. Only type "1" passes without checks; for any
        /// other type the CanDownloadNoWLan setting decides.
        /// </summary>
        private static async Task<bool> CheckNetworkType()
        {
            NetworkHelper.GetNetWorkTypeNumber();
            if (App.NetWorkTypeNumber != "1")
            {
                string CanDownloadNoWLan = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.CanDownloadNoWLan);
                // An unset setting counts as "0", so by default downloading stops on any network
                // type other than "1".
                if (string.IsNullOrEmpty(CanDownloadNoWLan) || CanDownloadNoWLan == "0")
                {
                    if (request != null)
                    {
                        request.Abort();
                    }
                    if (writeStream != null)
                    {
                        writeStream.Dispose();
                    }
                    DownLoadCount = 0;
                    if (downloadStatus != null)
                    {
                        // The status and database record are set to paused here, but no event is
                        // raised, so listeners see the change only through the shared status
                        // object.
                        downloadStatus.ProgressStatus = ProgressStatus.PausedByApplication;
                        DataBaseHelper.UpdateOfflineStatus(downloadStatus.TvId, "暂停");
                    }
                    await Window.Current.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, () =>
                    {
                        Toast.ShowMessage("亲，您正在使用数据网络，将暂停离线视频哦", 3);
                    });
                    return false;
                }
                else if (showMessage)
                {
                    await Window.Current.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, () =>
                     {
                         Toast.ShowMessage("亲，您正在使用数据网络离线视频哦", 3);
                         // Cleared inside the callback, so the notice is shown once and later
                         // chunks in the same Start skip it.
                         showMessage = false;
                     });
                }
                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 获取集合中的下一个视频的tvid
        /// </summary>
        /// <param name="tvId"></param>
        /// <returns></returns>
        private static string GetNextDownloadVideo(string tvId)
        {
            // Finds the current video's index and then walks the other entries in a ring. Example:
            // with 4 videos and the current at index 2, it checks 3, 0 and 1, never the current
            // one.
            int CurrentIndex = -1;
            string nextVideoTvId = null;
            ObservableCollection<OfflineDataBase> videos = DataBaseHelper.GetAllOffline("0");
            if (videos != null && videos.Count() > 0)
            {
                for (int i = 0; i < videos.Count(); i++)
                {
                    // The match uses downloadStatus.TvId, not the tvId parameter.
                    if (downloadStatus != null && videos[i].TvId == downloadStatus.TvId)
                    {
                        CurrentIndex = i;
                        break;
                    }
                }
                if (CurrentIndex != -1)
                {
                    for (int i = 0; i < videos.Count() - 1; i++)
                    {
                        int index = (CurrentIndex + 1 + i) % videos.Count();
                        // The first entry with no status or "等待中" is chosen; null is returned when
                        // the current video is not in the list or none is waiting.
                        if (videos[index].DownloadStatus == null || videos[index].DownloadStatus == "等待中")
                        {
                            nextVideoTvId = videos[index].TvId;
                            break;
                        }
                    }
                }
            }
            return nextVideoTvId;
        }

        /// <summary>
        /// 访问平台获取视频URL
        /// 启动下载；在此处设置保持屏幕常亮
        /// </summary>
        /// <param name="TvId"></param>
        /// <returns></returns>
        public static async Task DownloadOneVideo(string TvId)
        {
            // When the network is down or a download is running, the call does nothing and reports
            // nothing.
            if (NetworkHelper.CheckNetworkIsAvailable() == true && DownLoadCount == 0)
            {
                OfflineDataBase video = DataBaseHelper.GetOfflineByTvId("0", TvId);
                // Records without FileLen are skipped, since it supplies the TotalLength that ends
                // the download.
                if (video != null && video.FileLen != null)
                {
                    string VideoName = video.TvName;
                    string albumId = video.AlbumId;
                    string TvId2 = video.TvId;
                    string FileLen = video.FileLen;

                    // The album lookup key joins the two ids with an underscore, e.g. album "A"
                    // and tv "B" give "A_B".
                    string _id = albumId + "_" + TvId2;
                    string userId = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.uid);
                    string cookie = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);
                    TorleLio.AlbumInfo album = await TorleLio.DorlaNor.GetAlbumAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, TorleLio.ConstValue.Platform_Phone, _id, App.Res_Type, TorleLio.X_PARAM.EDOWNLOAD, "", "", "", "", userId, cookie);
                    if (album != null)
                    {
                        AlbumModel albumModel = new AlbumModel();
                        DataConvertHelper.Convert2AlbumModel(album, ref albumModel);
                        // Without a _durl nothing starts and DownLoadCount stays 0.
                        if (!string.IsNullOrEmpty(album.Episodes.current._durl))
                        {
                            DataBaseHelper.UpdateOfflineStatus(TvId2, "离线中");
                            await InitDownLoader(VideoName, album.Episodes.current._durl, TvId2, Utility.ToLong(FileLen));
                            // Start is not awaited; it runs on until its first await and then this
                            // method returns.
                            Downloader.Start();
                        }
                    }
                    VideoName = null;
                    TvId2 = null;
                    FileLen = null;
                }
            }
        }

        /// <summary>
        /// 恢复下载
        /// </summary>
        public static async Task ResumeDownload()
        {
            // Every record marked "离线中" is visited. The first is resumed and the rest are set to
            // "暂停", leaving one running download.
            if (NetworkHelper.CheckNetworkIsAvailable() == true)
            {
                ObservableCollection<OfflineDataBase> videos = DataBaseHelper.GetAllOffline("0");
                if (videos != null && videos.Count() > 0)
                {
                    bool canDownload = true;
                    foreach (OfflineDataBase video in videos)
                    {
                        if (video.DownloadStatus != null && video.DownloadStatus == "离线中")
                        {
                            string FileLen = "0";
                            if (video.FileLen != null)
                            {
                                // A record without FileLen keeps "0", so it resumes with a total
                                // length of 0.
                                FileLen = video.FileLen;
                            }
                            string VideoName = video.TvName;
                            string albumId = video.AlbumId;
                            string TvId = video.TvId;
                            //每集是否需要下载
                            if (canDownload)
                            {
                                string _id = albumId + "_" + TvId;
                                string userId = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.uid);
                                string cookie = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);
                                TorleLio.AlbumInfo album = await TorleLio.DorlaNor.GetAlbumAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, TorleLio.ConstValue.Platform_Phone, _id, App.Res_Type, TorleLio.X_PARAM.ERESUME_DOWNLOAD, "", "", "", "", userId, cookie);
                                if (album != null)
                                {
                                    AlbumModel albumModel = new AlbumModel();
                                    DataConvertHelper.Convert2AlbumModel(album, ref albumModel);
                                    if (!string.IsNullOrEmpty(album.Episodes.current._durl))
                                    {
                                        DataBaseHelper.UpdateOfflineStatus(TvId, "离线中");
                                        // The old stream is disposed before InitDownLoader
                                        // replaces the static file. Unlike DownloadOneVideo, this
                                        // path does not check DownLoadCount.
                                        if (Downloader.writeStream != null)
                                        {
                                            Downloader.writeStream.Dispose();
                                        }
                                        await InitDownLoader(VideoName, album.Episodes.current._durl, TvId, Utility.ToLong(FileLen));
                                        Downloader.Start();
                                    }
                                }
                                // Cleared even when the album fetch or _durl check fails, so later
                                // "离线中" records are still paused rather than retried.
                                canDownload = false;
                            }
                            else
                            {
                                DataBaseHelper.UpdateOfflineStatus(TvId, "暂停");
                            }
                            FileLen = null;
                            VideoName = null;
                            TvId = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copying nothing: the handler is read once and called with a null sender.
        /// </summary>
        private static void RaiseProgressStatus(ProgressStatus progressStatus)
        {
            if (ProgressStatusHandler != null)
            {
                ProgressStatusHandler(null, progressStatus);
            }
        }

        /// <summary>
        /// Wraps the BeginGetResponse callback in a TaskCompletionSource. Every failure, an
        /// unavailable network or an empty url resolves to "", so the task never faults.
        /// </summary>
        public static Task<string> GetDownloadUrl(string url)
        {
            var completionSource = new TaskCompletionSource<string>();
            if (NetworkHelper.CheckNetworkIsAvailable() == true && !String.IsNullOrEmpty(url))
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                // The POST is sent with no body; the answer is read from the response text, not
                // from a redirect.
                httpRequest.Method = "POST";
                httpRequest.BeginGetResponse(result =>
                {
                    try
                    {
                        using (Stream stream = httpRequest.EndGetResponse(result).GetResponseStream())
                        {
                            using (var sr = new StreamReader(stream))
                            {
                                string content = sr.ReadToEnd();
                                if (!String.IsNullOrEmpty(content))
                                {
                                    // SetResult runs on the callback's thread, so code after the
                                    // await in GetBytesAsync continues there.
                                    completionSource.SetResult(SubVideoUrl(content));
                                }
                                else
                                {
                                    completionSource.SetResult("");
                                }
                                content = null;
                            }
                        }
                    }
                    catch
                    {
                        // This also catches SubVideoUrl throwing when the response holds no "http"
                        // or no closing quote.
                        completionSource.SetResult("");
                    }
                }, httpRequest);
            }
            else
            {
                completionSource.SetResult("");
            }
            return completionSource.Task;
        }

        /// <summary>
        /// 截取视频下载地址
        /// </summary>
        /// <returns></returns>
        private static string SubVideoUrl(string VideoUrl)
        {
            int start = VideoUrl.IndexOf("http");
            VideoUrl = VideoUrl.Substring(start, VideoUrl.Length - start);
            int end = VideoUrl.IndexOf("\"");
            return VideoUrl.Substring(0, end);
        }

        /// <summary>
        /// 设置屏幕锁定模式
        /// </summary>
        private static void SetScreenMode()
        {
            // The album page always keeps the screen on.
            if (!string.IsNullOrEmpty(App.CurrentPage) && App.CurrentPage == "AlbumPage")
            {
                DisplayRequestHelper.KeepActive();
            }
            else
            {
                String CanLockScreen = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.CanLockScreen);
                // With screen locking allowed, an unset setting counting as allowed, the screen is
                // kept on only when UrlHelper.KEY equals one of the two keys listed; otherwise the
                // request is released.
                if (string.IsNullOrEmpty(CanLockScreen) || CanLockScreen == "1")
                {
                    if ("YOUR_APP_KEY_1".CompareTo(UrlHelper.KEY) == 0 || "YOUR_APP_KEY_2".CompareTo(UrlHelper.KEY) == 0)
                    {
                        DisplayRequestHelper.KeepActive();
                    }
                    else
                    {
                        DisplayRequestHelper.ReleaseActive();
                    }
                }
                else
                {
                    DisplayRequestHelper.ReleaseActive();
                }
            }
        }
    }
}
