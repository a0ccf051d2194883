/*
 * Checks offline downloads, play records and favourites through real pages, view models,
 * DataBaseHelper and the Downloader statics, all on one running app that the class shares. The
 * constructor starts that app only when none is running, so tests share its data folder and mostly
 * delete the rows they add in finally blocks. Signed-in tests end with SignOut. Interaction goes
 * through the helpers: Ui runs work on the UI thread, Until polls a condition, Open navigates the
 * root frame and Item finds an element inside a list item. Download tests that must act while a
 * transfer runs send HTTP through SlowProxy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using BrareRo;
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.View;
using BrareRo.ViewModel;
using Newtonsoft.Json.Linq;
using Windows.Networking.Connectivity;
using Windows.Storage;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;
using Xunit;

namespace Tests
{
    /// <summary>Offline downloads, play records and favourites (J40, J41, J45, J51-J54) through the app's pages,
    /// view models and download engine, against the server stand-in.</summary>
    [Collection("server")]
    public class OfflineRecordsTests
    {
        private readonly ServerFixture _server;

        public OfflineRecordsTests(ServerFixture server)
        {
            _server = server;
            // The lock and the Application.Current check let the first instance that finds no
            // running app start one on a new temp folder. Later instances reuse that app and its
            // data as they stand.
            lock (typeof(ServerFixture))
            {
                if (Application.Current == null)
                {
                    ApplicationData.SetDataRoot(Path.Combine(Path.GetTempPath(), "brarero-app-" + Guid.NewGuid().ToString("N")));
                    Phone.Program.Start("http://127.0.0.1:" + server.Port, "");
                }
            }
        }

        #region helpers
        /// <summary>
        /// Runs f on the UI thread and hands back its result. For an async lambda that result is
        /// the Task, which callers wait on or read through Result.
        /// </summary>
        static T Ui<T>(Func<T> f) { return UIThread.Invoke(f); }

        static void Until(Func<bool> done, string what)
        {
            // Polls every 50 ms for up to 30 s. WaitIdle(2000, 20) before each check lets pending
            // UI work run first. On timeout, the failure message carries the current screen text.
            for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(50))
            {
                UIThread.WaitIdle(2000, 20);
                if (Ui(done))
                    return;
            }
            Assert.Fail("timed out waiting for " + what + "\n" + Ui(Phone.Program.Screen));
        }

        static Page Open(Type page)
        {
            // The frame is navigated on the UI thread, and its content is read back only after the
            // UI goes idle, so the caller gets the new page.
            Ui(() => ((Frame)Window.Current.Content).Navigate(page, null));
            UIThread.WaitIdle();
            return Ui(() => (Page)((Frame)Window.Current.Content).Content);
        }

        static T Named<T>(Page page, string name) { return Ui(() => (T)page.FindName(name)); }

        /// <summary>The first element of type T inside the list's item N (its template root).</summary>
        static T Item<T>(ItemsControl list, int n) where T : DependencyObject
        {
            return Ui(() =>
            {
                // Breadth-first walk from the item's container. SelectorItem is skipped so the
                // container itself never matches, and the result comes from inside the item
                // template, such as the Grid or Button a test taps. Returns null when nothing in
                // the item is of type T.
                var todo = new Queue<DependencyObject>(new[] { list.ContainerFromIndex(n) });
                while (todo.Count > 0)
                {
                    DependencyObject d = todo.Dequeue();
                    if (d is T && !(d is SelectorItem))
                        return (T)d;
                    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(d); i++)
                        todo.Enqueue(VisualTreeHelper.GetChild(d, i));
                }
                return null;
            });
        }

        /// <summary>
        /// WaitIdle after the click lets the handlers the click queued finish before the test looks
        /// at their effect.
        /// </summary>
        static void Click(ButtonBase button) { Ui(() => { button.RaiseClick(); return 0; }); UIThread.WaitIdle(); }

        static void AnswerOk()
        {
            Until(() => MessageDialog.OpenDialogs.Count > 0, "a dialog");
            // Chooses the dialog's first button and blocks until that choice has been handled,
            // then lets the UI settle.
            MessageDialog.OpenDialogs[0].Choose(0).Wait();
            UIThread.WaitIdle();
        }

        /// <summary>Signs in as the server's demo user the way the account page does (J50).</summary>
        static string SignIn()
        {
            // The e-mail and password are encrypted with AESHelper before they go into the account
            // URL. The fields read back come from response.result.data.
            string url = Ui(() => UrlHelper.MakeAccountUrl(App.Did, AESHelper.EncryptStringToAes("demo@example.com"), AESHelper.EncryptStringToAes("demo123")));
            JObject data = (JObject)JObject.Parse(Ui(() => CommonDataService.GetJsonData(url)).Result)["response"]["result"]["data"];
            Ui(() =>
            {
                // Storing cookie_qencry and uid as settings is all the sign-in these tests do. The
                // returned cookie is what CloudHistory queries with.
                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.cookie_qencry, (string)data["cookie_qencry"]);
                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.uid, (string)data["uid"]);
                return 0;
            });
            return (string)data["cookie_qencry"];
        }

        /// <summary>Signs out the way the user page does.</summary>
        static void SignOut()
        {
            // Besides clearing the user info, the app-wide PlayRecordPageVM resource has
            // ResetRemindRecords called on it, so an earlier signed-in test's reminders do not
            // carry into the next page.
            Ui(() => { IsolatedSettingsHelper.ClearUserInfo(); ((PlayRecordPageVM)Application.Current.Resources["PlayRecordPageVMDataSource"]).ResetRemindRecords(); return 0; });
        }

        /// <summary>The offline row the album page stores for an episode (J39).</summary>
        static OfflineDataBase OfflineRow(string albumId, string tvId)
        {
            return Ui(async () =>
            {
                // The album is fetched with the download parameter for "<albumId>_<tvId>". The
                // row's FileLen is the current episode's _dlen as the server sent it, and the
                // download tests hold a finished file to that length.
                TorleLio.AlbumInfo info = await TorleLio.DorlaNor.GetAlbumAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, "windowsphone", albumId + "_" + tvId, App.Res_Type, TorleLio.X_PARAM.EDOWNLOAD, "", "", "8,4,128", "", "", "");
                AlbumModel album = new AlbumModel();
                DataConvertHelper.Convert2AlbumModel(info, ref album);
                return DataBaseHelper.GetOfflineDataBase(album, info.Episodes.current._dlen);
            }).Result;
        }

        static string LocalFile(string dir, string tvId)
        {
            // Files are named <tvId>.mp4 under the given folder of LocalFolder. The tests pass
            // DownloadDir for finished files and TempDownloadDir for partial ones.
            return Path.Combine(ApplicationData.Current.LocalFolder.Path, dir, tvId + ".mp4");
        }

        static HistoryDataBase HistoryRow(string tvId, string albumId, DateTime added)
        {
            // Addtime is whole seconds since 1970-01-01, written as a string, taken from added
            // with no time-zone change. For example, 1970-01-02 00:00 gives "86400".
            return new HistoryDataBase { TvId = tvId, AlbumId = albumId, VideoName = "影片" + tvId, CategoryId = "1", Addtime = ((long)(added - new DateTime(1970, 1, 1)).TotalSeconds).ToString() };
        }

        /// <summary>A proxy in front of the server that passes its answers on at about 1 MB/s, as a phone's network
        /// does, so that a download is still running when the test acts on it.</summary>
        IWebProxy SlowProxy()
        {
            // Port 0 lets the system pick a free port. The relay accepts connections for as long
            // as the process runs and opens a new server connection for each one.
            TcpListener relay = new TcpListener(IPAddress.Loopback, 0);
            relay.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await relay.AcceptTcpClientAsync(), server = new TcpClient();
                    await server.ConnectAsync(IPAddress.Loopback, _server.Port);
                    // The client's request bytes go to the server at full speed; only the answers
                    // are slowed.
                    _ = client.GetStream().CopyToAsync(server.GetStream());
                    _ = Task.Run(async () =>
                    {
                        byte[] buffer = new byte[16384];
                        // Up to 16384 bytes are passed on per read, then 15 ms pass before the
                        // next read: at most about 16384 / 0.015 ≈ 1.09 MB/s. When the server's
                        // stream ends, the client connection is closed.
                        for (int n; (n = await server.GetStream().ReadAsync(buffer)) > 0; await Task.Delay(15))
                            await client.GetStream().WriteAsync(buffer, 0, n);
                        client.Close();
                    });
                }
            });
            return new WebProxy("http://127.0.0.1:" + ((IPEndPoint)relay.LocalEndpoint).Port, true);
        }

        /// <summary>Starts the app again. On the phone that is a new process, so the download engine reports to the new
        /// app's view model, not the one it kept from the last start.</summary>
        void Restart()
        {
            Downloader.OfflineDownloadVM = null;
            Phone.Program.Start("http://127.0.0.1:" + _server.Port, "");
        }

        /// <summary>The episode's media bytes as the server sends them.</summary>
        byte[] Media(string tvId)
        {
            // Fetches the file the server serves as "<tvId>_8.mp4" outside the app. Finished and
            // partial files are compared with these bytes.
            using (var http = new System.Net.Http.HttpClient())
                return http.GetByteArrayAsync("http://127.0.0.1:" + _server.Port + "/media/" + tvId + "_8.mp4").Result;
        }

        static JArray CloudHistory(string cookie)
        {
            // Asks for the signed-in user's cloud history and returns the array at
            // response.download_result.data.
            string json = Ui(() => CommonDataService.GetJsonData(UrlHelper.MakeCloudHistoryUrl(cookie, "1", "0", null, null))).Result;
            return (JArray)JObject.Parse(json)["response"]["download_result"]["data"];
        }
        #endregion

        #region J40 download engine
        [Fact]
        public void DownloadResumesAtTheTempFileLengthAndCompletionMovesTheFileAndMarksTheRow()
        {
            OfflineDataBase row = OfflineRow("1007", "1007002");
            // The server's _dlen for the episode sets the length the finished file must have.
            long total = long.Parse(row.FileLen);
            string temp = LocalFile(Downloader.TempDownloadDir, row.TvId);
            Directory.CreateDirectory(Path.GetDirectoryName(temp));
            // A 1000-byte part file of 0xAB is written before the row exists. Only a download that
            // resumes from that length keeps these bytes at the front of the finished file, which
            // the check on the first 1000 bytes relies on.
            File.WriteAllBytes(temp, Enumerable.Repeat((byte)0xAB, 1000).ToArray());
            Ui(() => { DataBaseHelper.AddOffline(row); return 0; });

            // The Task from DownloadOneVideo is waited for, but completion is judged by the row
            // appearing under status "1".
            Ui(() => Downloader.DownloadOneVideo(row.TvId)).Wait();
            Until(() => DataBaseHelper.GetOfflineByTvId("1", row.TvId) != null, "the row marked done");

            byte[] done = File.ReadAllBytes(LocalFile(Downloader.DownloadDir, row.TvId));
            Assert.Equal(total, done.Length);
            Assert.All(done.Take(1000), b => Assert.Equal(0xAB, b));
            // Completion moves the file: the temp copy is gone and no "0" row is left for the
            // episode.
            Assert.False(File.Exists(temp));
            Assert.Null(Ui(() => DataBaseHelper.GetOfflineByTvId("0", row.TvId)));
            // The cleanup removes only the row. The finished file stays in DownloadDir.
            Ui(() => { DataBaseHelper.DeleteOffline("1", row.TvId); return 0; });
        }

        [Fact]
        public void ACellularProfilePausesTheRunningDownload()
        {
            OfflineDataBase row = OfflineRow("1007", "1007003");
            row.DownloadStatus = "离线中";
            Ui(() => { DataBaseHelper.AddOffline(row); return 0; });
            try
            {
                // Switching the connection profile to "cellular" should pause the running row. The
                // row turns "暂停", the engine's DownLoadCount is 0 and no finished file appears.
                Ui(() => { NetworkInformation.SetConnection("cellular"); return 0; });
                Until(() => DataBaseHelper.GetOfflineByTvId("0", row.TvId).DownloadStatus == "暂停", "the row paused");
                Assert.Equal(0, Downloader.DownLoadCount);
                Assert.False(File.Exists(LocalFile(Downloader.DownloadDir, row.TvId)));
            }
            finally
            {
                // Wifi is restored and the row removed even when a check fails. WaitIdle lets the
                // app handle the profile change before the next test.
                Ui(() => { NetworkInformation.SetConnection("wifi"); DataBaseHelper.DeleteOffline("0", row.TvId); return 0; });
                UIThread.WaitIdle();
            }
        }

        [Fact]
        public void ProgressMarksTheReportingRowRunningAndPausesAnotherRunningRow()
        {
            Ui(() =>
            {
                // Row 9001 is stored as running and 9002 with no DownloadStatus. The view model
                // shows the missing status as "等待中".
                DataBaseHelper.AddOffline(new OfflineDataBase { TvId = "9001", TvName = "甲", OfflineStatus = "0", DownloadStatus = "离线中" });
                DataBaseHelper.AddOffline(new OfflineDataBase { TvId = "9002", TvName = "乙", OfflineStatus = "0" });
                return 0;
            });
            try
            {
                var vm = Ui(() => new OfflineDownloadViewModel());
                Ui(() => { vm.GetDownloadingVideos(); return 0; });
                Assert.Equal("等待中", vm.DownloadingVideo.Single(v => v.TvID == "9002").DownloadStatus);

                // Progress of 50 of 200 bytes for 9002 gives "(25.00%)" and marks it "离线中". The
                // row that was running, 9001, turns "暂停" both in the view model and in the table,
                // so only one row is shown running.
                Ui(() => { vm.UpdateDownloadingVideo("9002", 50, 200); return 0; });
                DownloadingVideoModel first = vm.DownloadingVideo.Single(v => v.TvID == "9001"), second = vm.DownloadingVideo.Single(v => v.TvID == "9002");
                Assert.Equal(("离线中", "(25.00%)"), (second.DownloadStatus, second.DownloadPercent));
                Assert.Equal("暂停", first.DownloadStatus);
                Assert.Equal("暂停", Ui(() => DataBaseHelper.GetOfflineByTvId("0", "9001").DownloadStatus));
            }
            finally
            {
                // Both rows are deleted under "0" even if a check failed midway.
                Ui(() => { DataBaseHelper.DeleteOffline("0", "9001"); DataBaseHelper.DeleteOffline("0", "9002"); return 0; });
            }
        }
        #endregion

        #region J41 offline page
        [Fact]
        public void OfflinePageListsDoneAndRunningVideosAndDeletesACheckedOne()
        {
            // The done row is stored under status "1" with a 10-byte file in DownloadDir; the
            // other is a paused row under "0". The downloaded list shows AlbumModel items keyed by
            // First_Tv_ID, and the downloading list shows DownloadingVideoModel items keyed by
            // TvID.
            OfflineDataBase done = OfflineRow("1001", "1001001"), running = OfflineRow("1002", "1002001");
            done.OfflineStatus = "1";
            running.DownloadStatus = "暂停";
            string file = LocalFile(Downloader.DownloadDir, done.TvId);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, new byte[10]);
            Ui(() => { DataBaseHelper.AddOffline(done); DataBaseHelper.AddOffline(running); return 0; });
            try
            {
                Page page = Open(typeof(OfflineDownloadPage));
                ListBox downloaded = Named<ListBox>(page, "lbDownloads"), downloading = Named<ListBox>(page, "lbDownloading");
                Assert.Contains(Ui(() => downloaded.Items.Cast<AlbumModel>().ToList()), a => a.First_Tv_ID == done.TvId);
                Assert.Contains(Ui(() => downloading.Items.Cast<DownloadingVideoModel>().ToList()), v => v.TvID == running.TvId && v.DownloadStatus == "暂停");

                // In edit mode, a tap on the item's Grid checks it. DeleteButton then asks for
                // confirmation, and after the first button the file, the "1" row and the list
                // entry are all expected to go.
                Click(Named<AppBarButton>(page, "EditButton"));
                // The index is looked up because the shared data folder can hold downloaded rows
                // from other tests.
                int index = Ui(() => downloaded.Items.Cast<AlbumModel>().ToList().FindIndex(a => a.First_Tv_ID == done.TvId));
                Grid item = Item<Grid>(downloaded, index);
                Ui(() => { item.RaiseTapped(); return 0; });
                Click(Named<AppBarButton>(page, "DeleteButton"));
                AnswerOk();

                Until(() => !File.Exists(file), "the file deleted");
                Assert.Null(Ui(() => DataBaseHelper.GetOfflineByTvId("1", done.TvId)));
                Assert.DoesNotContain(Ui(() => downloaded.Items.Cast<AlbumModel>().ToList()), a => a.First_Tv_ID == done.TvId);
            }
            finally
            {
                // Both rows are deleted again in case the page's delete never ran.
                Ui(() => { DataBaseHelper.DeleteOffline("1", done.TvId); DataBaseHelper.DeleteOffline("0", running.TvId); return 0; });
            }
        }

        [Fact]
        public void TappingAPausedVideoOnTheOfflinePageDownloadsIt()
        {
            OfflineDataBase row = OfflineRow("1007", "1007006");
            row.DownloadStatus = "暂停";
            Ui(() => { DataBaseHelper.AddOffline(row); return 0; });
            Page page = Open(typeof(OfflineDownloadPage));
            ListBox downloading = Named<ListBox>(page, "lbDownloading");
            int index = Ui(() => downloading.Items.Cast<DownloadingVideoModel>().ToList().FindIndex(v => v.TvID == row.TvId));

            // the phone selects the item as the finger goes down, before the tap
            Ui(() => { downloading.SelectedIndex = index; Item<Grid>(downloading, index).RaiseTapped(); return 0; });

            // A row under status "1" shows that the tap started the paused video and the download
            // ran to its end.
            Until(() => DataBaseHelper.GetOfflineByTvId("1", row.TvId) != null, "the paused video downloaded");
            Ui(() => { DataBaseHelper.DeleteOffline("1", row.TvId); return 0; });
        }
        #endregion

        #region J51-J54 play records
        [Fact]
        public void RecordsAreGroupedTodayYesterdayEarlierAfterTheUpdatedGroup()
        {
            SignOut();
            DateTime now = DateTime.Now;
            var vm = Ui(() => new PlayRecordPageVM());
            // The remind list holds one album keyed "有更新". It is set before the load, and its
            // group comes first.
            AlbumModel remind = new AlbumModel { Title = "y", First_Tv_ID = "0", SortedKey = "有更新", OrderKey = "a" };
            vm.RemindRecords = new System.Collections.ObjectModel.ObservableCollection<AlbumModel> { remind };
            Ui(() =>
            {
                // The table is cleared, so only these four rows count. With midnight today as the
                // edge: row 1 at 23:59:59 two days back falls in "更早", row 2 at 23:59:59 yesterday
                // in "昨天", row 3 with no Addtime in "更早", and row 4 at exactly 00:00 today in
                // "今天".
                DataBaseHelper.HistoryClear();
                DataBaseHelper.HistoryAdd(HistoryRow("1", "1", now.Date.AddDays(-1).AddSeconds(-1)));
                DataBaseHelper.HistoryAdd(HistoryRow("2", "2", now.Date.AddSeconds(-1)));
                DataBaseHelper.HistoryAdd(new HistoryDataBase { TvId = "3", VideoName = "x" });
                DataBaseHelper.HistoryAdd(HistoryRow("4", "4", now.Date));
                vm.OnGetPlayRecords(null);
                return 0;
            });

            Assert.Equal(new object[] { "有更新", "今天", "昨天", "更早" }, vm.Groups.Select(g => g.Key).ToArray());
            Assert.Equal(new[] { "4" }, vm.Groups[1].Cast<AlbumModel>().Select(a => a.First_Tv_ID));
            // In "更早", the row without a time comes before row 1.
            Assert.Equal(new[] { "3", "1" }, vm.Groups[3].Cast<AlbumModel>().Select(a => a.First_Tv_ID));
        }

        [Fact]
        public void SignedOutRecordsComeFromTheLocalTable()
        {
            SignOut();
            // One record from now and one from three days back give exactly the groups "今天" and
            // "更早". The ListView shows both records, so 2 items.
            Ui(() => { DataBaseHelper.HistoryClear(); DataBaseHelper.HistoryAdd(HistoryRow("1003001", "1003", DateTime.Now)); DataBaseHelper.HistoryAdd(HistoryRow("1004001", "1004", DateTime.Now.AddDays(-3))); return 0; });

            Page page = Open(typeof(PlayRecordsPage));
            var vm = Ui(() => (PlayRecordPageVM)page.DataContext);
            Assert.Equal(new object[] { "今天", "更早" }, Ui(() => vm.Groups.Select(g => g.Key).ToArray()));
            Assert.Equal(2, Ui(() => Named<ListView>(page, "lbRecords").Items.Count));
        }

        [Fact]
        public void SaveHistoryWritesTheLocalRowAndUploadsIt()
        {
            string cookie = SignIn();
            CultureInfo culture = Ui(() => CultureInfo.CurrentCulture);
            try
            {
                // a phone whose locale writes decimals with a comma
                Ui(() => { CultureInfo.CurrentCulture = new CultureInfo("de-DE"); App.history = new History { AlbumId = "1007", TvId = "1007004", VideoName = "第4集" }; return History.SaveHistory(TimeSpan.FromMinutes(5), false, true); }).Wait();

                // Five minutes is stored locally as 300.0. Under de-DE a fraction would be written
                // with a comma, so the uploaded record must carry exactly "300" and an addtime
                // made only of digits.
                Assert.Equal(300.0, Ui(() => DataBaseHelper.GetHistoryByTvID("1007004")).VideoPlayTime);
                Assert.Contains(CloudHistory(cookie), h => (string)h["tvId"] == "1007004" && (string)h["videoPlayTime"] == "300" && ((string)h["addtime"]).All(char.IsDigit));
            }
            finally
            {
                // The culture is put back on the UI thread, where it was changed.
                Ui(() => { CultureInfo.CurrentCulture = culture; return 0; });
                SignOut();
            }
        }

        /// <summary>Saves a minute of each episode as the signed-in user's record, local and in the cloud.</summary>
        static void SaveCloudRecords(params string[] tvs)
        {
            Ui(async () =>
            {
                foreach (string tv in tvs)
                {
                    // The album id is the first four characters of the episode id; for example,
                    // "1007005" gives "1007". Each save is awaited before the next one replaces
                    // App.history.
                    App.history = new History { AlbumId = tv.Substring(0, 4), TvId = tv, VideoName = tv };
                    await History.SaveHistory(TimeSpan.FromMinutes(1), false, true);
                }
                return 0;
            }).Wait();
        }

        [Fact]
        public void SignedInRecordsComeFromTheCloudWithUpdateRemindersAndDeleteReachesTheServer()
        {
            string cookie = SignIn();
            try
            {
                SaveCloudRecords("1007005", "1001001");

                Page page = Open(typeof(PlayRecordsPage));
                var vm = Ui(() => (PlayRecordPageVM)page.DataContext);
                // The cloud records arrive asynchronously after the page opens, so the test waits
                // for 1001001 before reading groups.
                Until(() => vm.PlayRecords != null && vm.PlayRecords.Any(r => r.First_Tv_ID == "1001001"), "the cloud records");
                // The first group is the update reminder group "有更新".
                Assert.Equal("有更新", Ui(() => vm.Groups[0].Key));
                AlbumModel record = Ui(() => vm.PlayRecords.First(r => r.First_Tv_ID == "1001001"));

                // J52: edit, check one record, delete it locally and on the server
                Click(Named<AppBarButton>(page, "EditButton"));
                ListView list = Named<ListView>(page, "lbRecords");
                // The Button inside the record's item is clicked to check it while the page is in
                // edit mode.
                Click(Item<Button>(list, Ui(() => list.Items.IndexOf(record))));
                Click(Named<AppBarButton>(page, "DeleteButton"));
                AnswerOk();

                Until(() => !vm.PlayRecords.Contains(record), "the record removed");
                Assert.Null(Ui(() => DataBaseHelper.GetHistoryByTvID("1001001")));
                // The server-side delete can lag the local removal. The cloud list is polled up to
                // 100 times at 50 ms, about 5 s, before the final check.
                for (int i = 0; i < 100 && CloudHistory(cookie).Any(h => (string)h["tvId"] == "1001001"); i++)
                    Thread.Sleep(50);
                Assert.DoesNotContain(CloudHistory(cookie), h => (string)h["tvId"] == "1001001");
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void DeletingEveryCheckedCloudRecordDeletesThemAllOnTheServer()
        {
            string cookie = SignIn();
            try
            {
                // This cloud-history call with the arguments "0", "1" and "" is made before the
                // two saves. After it, the page is expected to hold exactly the two records saved
                // next.
                Ui(() => CommonDataService.GetJsonData(UrlHelper.MakeCloudHistoryUrl(cookie, "0", "1", "", null))).Wait();
                SaveCloudRecords("1003001", "1004001");

                Page page = Open(typeof(PlayRecordsPage));
                var vm = Ui(() => (PlayRecordPageVM)page.DataContext);
                Until(() => vm.PlayRecords != null && vm.PlayRecords.Count == 2, "the two cloud records");
                Click(Named<AppBarButton>(page, "EditButton"));
                ListView list = Named<ListView>(page, "lbRecords");
                // Items 0 and 1 are both checked, so a single delete has to remove both on the
                // server.
                Click(Item<Button>(list, 0));
                Click(Item<Button>(list, 1));
                Click(Named<AppBarButton>(page, "DeleteButton"));
                AnswerOk();

                for (int i = 0; i < 100 && CloudHistory(cookie).Count > 0; i++)
                    Thread.Sleep(50);
                Assert.Empty(CloudHistory(cookie));
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void AnErrorAnswerToTheCloudRecordsEndsTheLoading()
        {
            // a sign-in the server no longer knows
            Ui(() => { IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.cookie_qencry, "stale"); return 0; });
            try
            {
                Page page = Open(typeof(PlayRecordsPage));
                // The moreProgressBar turning Collapsed after the error answer shows that loading
                // ended. SignOut then clears the stale cookie.
                Until(() => Named<UIElement>(page, "moreProgressBar").Visibility == Visibility.Collapsed, "the loading ended");
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void TappingARecordResumesItsEpisodeOnTheAlbumPage()
        {
            SignOut();
            Ui(() => { DataBaseHelper.HistoryClear(); DataBaseHelper.HistoryAdd(HistoryRow("1003001", "1003", DateTime.Now)); return 0; });
            Page page = Open(typeof(PlayRecordsPage));
            ListView list = Named<ListView>(page, "lbRecords");

            // The click is raised on the UI thread and the UI is left to go idle, after which the
            // root frame holds the album page.
            Ui(() => { Item<Button>(list, 0).RaiseClick(); return 0; });
            UIThread.WaitIdle();

            Frame frame = Ui(() => (Frame)Window.Current.Content);
            Assert.IsType<AlbumPage>(Ui(() => frame.Content));
            Assert.Equal("5", App.VvData.PlayLog_From_Type);
        }
        #endregion

        #region J45 favourites
        [Fact]
        public void FavouritesPageShowsAStoredFavouriteAndKeepsItOnSync()
        {
            SignOut();
            AlbumModel album = new AlbumModel { AlbumId = "1005", Title = "归途南方", CategoryId = 1, CurrentTv = new TvModel { AlbumId = "1005", TvId = "1005001" } };
            // Stored while signed out. The callback asserts that no error comes back.
            Ui(() => { new FavoritPageViewModel().Add2Favorit(album, e => Assert.Null(e)); return 0; });

            Page page = Open(typeof(FavoritPage));
            ListBox list = Named<ListBox>(page, "lbFavoritList");
            Until(() => list.Items.Cast<AlbumModel>().Any(a => a.AlbumId == "1005"), "the favourite listed");
            // After a sync the favourite is still expected in the list.
            Click(Named<AppBarButton>(page, "appBarSync"));
            Until(() => list.Items.Cast<AlbumModel>().Any(a => a.AlbumId == "1005"), "the favourite after sync");
        }

        [Fact]
        public void AfterSignInUnsyncedFavouritesAreMergedWhenTheUserAgrees()
        {
            SignOut();
            AlbumModel album = new AlbumModel { AlbumId = "1006", Title = "海风彼岸", CategoryId = 1, CurrentTv = new TvModel { AlbumId = "1006", TvId = "1006001" } };
            // Added while signed out, the favourite is kept apart from the user's list until
            // SignIn. Opening the page then shows a dialog that AnswerOk answers with the first
            // button. Afterwards the favourite is in FavoritList and TempFavoritList is empty.
            Ui(() => { new FavoritPageViewModel().Add2Favorit(album, e => { }); return 0; });
            SignIn();
            try
            {
                Page page = Open(typeof(FavoritPage));
                AnswerOk();
                var vm = Ui(() => (FavoritPageViewModel)page.DataContext);
                Until(() => vm.FavoritList.Any(a => a.AlbumId == "1006") && vm.TempFavoritList.Count == 0, "the merged favourite");
                // The server keeps the signed-in user's favourites too.
                string cookie = Ui(() => IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry));
                // The server's favourite list for the cookie is polled until it contains "1006".
                using (var http = new System.Net.Http.HttpClient())
                    Until(() => http.GetStringAsync("http://127.0.0.1:" + _server.Port + "/favorite.php?action=list&authcookie=" + cookie).Result.Contains("\"1006\""), "the favourite on the server");
            }
            finally
            {
                SignOut();
            }
        }
        #endregion

        #region J18 old offline videos
        /// <summary>A new data folder holding the old version's index file (in LocalFolder) and its episode's file
        /// in PPSDownLoad's video folder; the app starts on it.</summary>
        void StartOnOldOfflineData(string indexFile, string videoDir)
        {
            ApplicationData.SetDataRoot(Path.Combine(Path.GetTempPath(), "brarero-app-" + Guid.NewGuid().ToString("N")));
            string local = ApplicationData.Current.LocalFolder.Path;
            // leaves builds an element with one child per space-separated name. Each child holds
            // "1003" except tv_id, which holds "1003001", the episode id also used in the file
            // name below.
            Func<string, string, XElement> leaves = (name, names) => new XElement(name, names.Split(' ').Select(n => new XElement(n, n == "tv_id" ? "1003001" : "1003")));
            XElement album = leaves("album", "album_id title img TvSets category_id score voters duration tag year TvYear SoureName episode_count directors mainactors actors createtime desc ip_limit downloadstatus filelen");
            album.Add(new XElement("episodes", leaves("episode", "tv_id tv_name order vid start_time end_time tv_duration tv_file_len url played_time")));
            // The index file's root wraps one album with one episode. A 10-byte video goes under
            // videoDir in the old download folder, and Restart then starts the app on this folder.
            File.WriteAllText(Path.Combine(local, indexFile), new XElement("qiyidownload", album).ToString());
            Directory.CreateDirectory(Path.Combine(local, "PPSDownLoad", videoDir));
            File.WriteAllBytes(Path.Combine(local, "PPSDownLoad", videoDir, "1003001.mp4"), new byte[10]);
            Restart();
        }

        [Fact]
        public void AStartMovesTheOldVersionsOfflineVideoIntoTheDownloadFolderAndListsIt()
        {
            // offlineDataNew1.dat with the "Video" folder is the finished case. After the first
            // button, the start moves the file into DownloadDir and the offline page lists it.
            StartOnOldOfflineData("offlineDataNew1.dat", "Video");
            AnswerOk();
            Until(() => File.Exists(LocalFile(Downloader.DownloadDir, "1003001")), "the old video moved");
            ListBox downloaded = Named<ListBox>(Open(typeof(OfflineDownloadPage)), "lbDownloads");
            Assert.Contains(Ui(() => downloaded.Items.Cast<AlbumModel>().ToList()), a => a.First_Tv_ID == "1003001");
            Ui(() => { DataBaseHelper.DeleteOffline("1", "1003001"); return 0; });
        }

        [Fact]
        public void AnOldUnfinishedDownloadMovesOnOkAndCancelLeavesNoOldData()
        {
            // downloadingOfflineNew1.dat with the "Temp" folder is the unfinished case. The first
            // button moves its part file into TempDownloadDir.
            StartOnOldOfflineData("downloadingOfflineNew1.dat", "Temp");
            AnswerOk();
            Until(() => File.Exists(LocalFile(Downloader.TempDownloadDir, "1003001")), "the old part file moved");
            Ui(() => { DataBaseHelper.DeleteOffline("0", "1003001"); return 0; });

            StartOnOldOfflineData("downloadingOfflineNew1.dat", "Temp");
            Until(() => MessageDialog.OpenDialogs.Count > 0, "a dialog");
            // The second run chooses button 1 instead, after which both the old download folder
            // and the index file are expected to disappear.
            MessageDialog.OpenDialogs[0].Choose(1).Wait();
            string local = ApplicationData.Current.LocalFolder.Path;
            Until(() => !Directory.Exists(Path.Combine(local, "PPSDownLoad")) && !File.Exists(Path.Combine(local, "downloadingOfflineNew1.dat")), "the old data removed");
        }
        #endregion

        #region J40, J53 resuming
        [Fact]
        public void PausingTheRunningDownloadLeavesTheNextEpisodesFileWhole()
        {
            OfflineDataBase first = OfflineRow("1007", "1007007"), next = OfflineRow("1007", "1007008");
            Ui(() => { DataBaseHelper.AddOffline(first); DataBaseHelper.AddOffline(next); return 0; });
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Setting both defaults routes requests made through WebRequest and through HttpClient
            // via the slow relay. The previous proxy is put back in finally.
            WebRequest.DefaultWebProxy = System.Net.Http.HttpClient.DefaultProxy = SlowProxy();
            try
            {
                Page page = Open(typeof(OfflineDownloadPage));
                ListBox downloading = Named<ListBox>(page, "lbDownloading");
                // Once the first episode is seen running, its row is selected and tapped to pause
                // it. The next episode is then expected to download to its end.
                Ui(() => Downloader.DownloadOneVideo(first.TvId)).Wait();
                Until(() => downloading.Items.Cast<DownloadingVideoModel>().Any(v => v.TvID == first.TvId && v.DownloadStatus == "离线中"), "the first episode running");

                int index = Ui(() => downloading.Items.Cast<DownloadingVideoModel>().ToList().FindIndex(v => v.TvID == first.TvId));
                Ui(() => { downloading.SelectedIndex = index; Item<Grid>(downloading, index).RaiseTapped(); return 0; });
                Until(() => DataBaseHelper.GetOfflineByTvId("1", next.TvId) != null, "the next episode downloaded");

                // The next episode's file must equal the server's bytes in full. The paused part
                // file must equal the start of the first episode's bytes, so pausing left only
                // correct bytes behind.
                Assert.Equal(Media(next.TvId), File.ReadAllBytes(LocalFile(Downloader.DownloadDir, next.TvId)));
                byte[] paused = File.ReadAllBytes(LocalFile(Downloader.TempDownloadDir, first.TvId));
                Assert.Equal(Media(first.TvId).Take(paused.Length), paused);
            }
            finally
            {
                WebRequest.DefaultWebProxy = System.Net.Http.HttpClient.DefaultProxy = proxy;
                Ui(() => { DataBaseHelper.DeleteOffline("0", first.TvId); DataBaseHelper.DeleteOffline("1", next.TvId); return 0; });
            }
        }

        [Fact]
        public void TappingAWaitingThenAPausedVideoWhileOneDownloadsLeavesItRunning()
        {
            OfflineDataBase running = OfflineRow("1007", "1007014"), waiting = OfflineRow("1007", "1007015"), paused = OfflineRow("1007", "1007016");
            paused.DownloadStatus = "暂停";
            Ui(() => { DataBaseHelper.AddOffline(running); DataBaseHelper.AddOffline(waiting); DataBaseHelper.AddOffline(paused); return 0; });
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = System.Net.Http.HttpClient.DefaultProxy = SlowProxy();
            try
            {
                ListBox downloading = Named<ListBox>(Open(typeof(OfflineDownloadPage)), "lbDownloading");
                Ui(() => Downloader.DownloadOneVideo(running.TvId)).Wait();
                Until(() => downloading.Items.Cast<DownloadingVideoModel>().Any(v => v.TvID == running.TvId && v.DownloadStatus == "离线中"), "the first episode running");

                // the waiting one is paused, the paused one queued; the running one goes on
                Func<string, Grid> row = tv => Item<Grid>(downloading, Ui(() => downloading.Items.Cast<DownloadingVideoModel>().ToList().FindIndex(v => v.TvID == tv)));
                Grid waitingRow = row(waiting.TvId), pausedRow = row(paused.TvId);
                // Both taps happen while the first episode is still running under the slow relay.
                // The waits that follow need the running episode finished, then the queued one,
                // while the one tapped from waiting stays "暂停" under "0".
                Ui(() => { waitingRow.RaiseTapped(); pausedRow.RaiseTapped(); return 0; });
                Until(() => DataBaseHelper.GetOfflineByTvId("1", running.TvId) != null, "the running episode downloaded");
                Until(() => DataBaseHelper.GetOfflineByTvId("1", paused.TvId) != null, "the queued episode downloaded");
                Assert.Equal("暂停", Ui(() => DataBaseHelper.GetOfflineByTvId("0", waiting.TvId).DownloadStatus));
            }
            finally
            {
                WebRequest.DefaultWebProxy = System.Net.Http.HttpClient.DefaultProxy = proxy;
                Ui(() =>
                {
                    // Each episode may have ended in either state, so both statuses are deleted
                    // for all three.
                    foreach (string tv in new[] { running.TvId, waiting.TvId, paused.TvId })
                    {
                        DataBaseHelper.DeleteOffline("0", tv);
                        DataBaseHelper.DeleteOffline("1", tv);
                    }
                    return 0;
                });
            }
        }

        [Fact]
        public void ADownloadCutByTheEndOfTheAppResumesOnTheNextStart()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = System.Net.Http.HttpClient.DefaultProxy = SlowProxy();
            try
            {
                // Album 1007 is opened and, once its episodes are listed, the download button and
                // the "第9集" entry queue episode 1007009.
                Ui(() => ((Frame)Window.Current.Content).Navigate(typeof(AlbumPage), new NavigateData { AlbumId = "1007" }));
                Until(() => Phone.Program.Screen().Contains("第9集"), "the episodes listed");
                Phone.Program.Command("tap downloadButton");
                Phone.Program.Command("tap 第9集");
                // The wait lasts until the part file has bytes, so the next start has something to
                // resume from.
                Until(() => File.Exists(LocalFile(Downloader.TempDownloadDir, "1007009")) && new FileInfo(LocalFile(Downloader.TempDownloadDir, "1007009")).Length > 0, "the download running");
                // the end of the app cuts the chunk in flight (and any the loop asks for next)
                Until(() => { Downloader.request.Abort(); return Downloader.downloadStatus.ProgressStatus == ProgressStatus.Error; }, "the download cut");

                Restart();
                // After Restart the download must continue from the part file and finish. The
                // finished file must then match the server's bytes exactly, which a resume from
                // the wrong offset would break.
                Until(() => DataBaseHelper.GetOfflineByTvId("1", "1007009") != null, "the download resumed and done");
                Assert.Equal(Media("1007009"), File.ReadAllBytes(LocalFile(Downloader.DownloadDir, "1007009")));
            }
            finally
            {
                WebRequest.DefaultWebProxy = System.Net.Http.HttpClient.DefaultProxy = proxy;
                Ui(() => { DataBaseHelper.DeleteOffline("1", "1007009"); return 0; });
            }
        }

        [Fact]
        public void ASignedInRecordResumesAtItsCloudPosition()
        {
            SignIn();
            try
            {
                History played = new History { AlbumId = "1002", TvId = "1002001", VideoName = "远山雪国" };
                // The 120 s record is saved while signed in, so it is stored locally and in the
                // cloud.
                Ui(() => { App.history = played; return History.SaveHistory(TimeSpan.FromSeconds(120), false, true); }).Wait();
                Page page = Open(typeof(PlayRecordsPage));
                ListView list = Named<ListView>(page, "lbRecords");
                Until(() => list.Items.Cast<AlbumModel>().Any(r => r.First_Tv_ID == "1002001"), "the cloud record");
                Ui(() => { Item<Button>(list, list.Items.Cast<AlbumModel>().ToList().FindIndex(r => r.First_Tv_ID == "1002001")).RaiseClick(); return 0; });

                // App.history must be a different object from played and report 120 s. The
                // position therefore comes from the record the page loaded, not from the object
                // saved above.
                Until(() => ((Frame)Window.Current.Content).Content is AlbumPage && App.history != played && App.history.VideoPlayTime == 120, "the album page at 120 s");
            }
            finally
            {
                SignOut();
            }
        }
        #endregion
    }
}
