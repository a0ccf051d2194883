/*
 * Exercises the album page, meaning its detail view and player, together with the album, favourite
 * and comment view models, against the server fixture and the app's local media server. Private
 * fields and methods of the page are reached by reflection through Get, Set and Call. Until polls
 * a condition on the UI thread for up to 20 seconds without failing, so an assertion must follow
 * it. Pages are opened in a fresh Frame on top of a plain first page, so Close can go back. Some
 * view-model tests await the requests directly without any page. Sign-in is simulated by writing a
 * session cookie computed from a uid, and tests that set it remove it in a finally block.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using BrareRo;
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.View;
using BrareRo.ViewModel;
using TorleLio;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Xunit;

namespace Tests
{
    /// <summary>The album page (detail and player) and its view models on the server and player stand-ins.</summary>
    [Collection("server")]
    public class AlbumPageTests
    {
        public AlbumPageTests(ServerFixture server)
        {
            // All JSON requests and, through the default proxy, all other HttpClient traffic go to
            // the fixture's port.
            App.BaseUrl_Json = server.BaseUrl;
            System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:" + server.Port, true);
            // The local history table must exist before a page reads or writes play history.
            DataBaseHelper.InitTable();
            UIThread.Invoke(() =>
            {
                // App is created only once per process; later test classes reuse
                // Application.Current.
                if (Application.Current == null)
                {
                    new App();
                }
            });
            // An album page left open by an earlier test holds the local server's port.
            AppDriver.BackToFirstPage();
        }

        /// <summary>
        /// Covers private and public instance members, so the page's private fields and handlers
        /// can be reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static T Get<T>(object o, string field)
        {
            // GetField returns null for an unknown name, and GetValue then throws, so a misspelt
            // field fails the test at once.
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, Any).SetValue(o, value);
        }

        static object Call(object o, string method, params object[] args)
        {
            // Overloads are told apart only by parameter count; the first method with the matching
            // name and count is invoked.
            return o.GetType().GetMethods(Any).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        /// <summary>Waits (up to 20 s) until the condition holds on the UI thread.</summary>
        static void Until(Func<bool> condition)
        {
            // 200 tries of 100 ms give at most 20 seconds; on timeout it just returns, and the
            // caller's next assertion reports the failure.
            for (int i = 0; i < 200 && !UIThread.Invoke(condition); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        static AlbumPage NewPage()
        {
            return UIThread.Invoke(() => new AlbumPage());
        }

        /// <summary>Opens the page from a first page, as the app does; Close goes back to it.</summary>
        static AlbumPage Open(NavigateData data)
        {
            return UIThread.Invoke(() =>
            {
                var frame = new Frame();
                Window.Current.Content = frame;
                // A plain Page goes first so the frame's back stack has an entry, and Close's
                // GoBack returns there and unloads the album page.
                frame.Navigate(typeof(Page));
                frame.Navigate(typeof(AlbumPage), data);
                return (AlbumPage)frame.Content;
            });
        }

        static void Close(AlbumPage page)
        {
            // Waiting for idle before and after going back lets pending UI work finish, so the
            // page can release its player and local server.
            UIThread.WaitIdle();
            UIThread.Invoke(() => page.Frame.GoBack());
            UIThread.WaitIdle();
        }

        [Fact]
        public void OpeningAnAlbumPlaysItsFirstEpisodeThroughTheLocalServer()
        {
            AlbumPage page = Open(new NavigateData { AlbumId = "1001" });
            MediaElement player = Get<MediaElement>(page, "syleVoPlayer");
            Until(() => player.CurrentState == MediaElementState.Playing);
            UIThread.Invoke(() =>
            {
                Assert.Equal("1001001", Get<AlbumPageViewModel>(page, "_viewModel").Model.CurrentTv.TvId);
                Assert.Equal(new Uri("http://127.0.0.1:" + App.Port), player.Source);
                Assert.Equal(MediaElementState.Playing, player.CurrentState);
                Assert.Equal("星河晨光", Get<TextBlock>(page, "VideoTitle").Text);
            });

            // Asked directly, as a player does (the page's player let go of the stream first): each request
            // from byte 0 starts with the MP4 head; a range answer's headers agree with its body; a client
            // that leaves while sending its request does not stop the server; a connection still sending its
            // request gives way to a newer one.
            UIThread.Invoke(() => player.Source = null);
            string local = "http://127.0.0.1:" + App.Port;
            using (var http = new System.Net.Http.HttpClient())
            {
                // Closing each connection means every request below opens a new connection to the
                // local server.
                http.DefaultRequestHeaders.ConnectionClose = true;
                Func<long?, long?, System.Net.Http.HttpResponseMessage> get = (from, to) =>
                {
                    var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, local);
                    if (from != null)
                    {
                        request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(from, to);
                    }
                    return http.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead).Result;
                };
                Func<System.Net.Http.HttpResponseMessage, string> head = r =>
                {
                    // The first 8 bytes of an MP4 are a 4-byte box size followed by the box type;
                    // bytes 4 to 7 give the type, ftyp for the file head.
                    var bytes = new byte[8];
                    r.Content.ReadAsStream().ReadExactly(bytes);
                    return System.Text.Encoding.ASCII.GetString(bytes, 4, 4);
                };
                // Two full requests in a row check that the stream restarts from its head each
                // time.
                for (int i = 0; i < 2; i++)
                {
                    using (var response = get(null, null))
                    {
                        Assert.Equal("ftyp", head(response));
                    }
                }
                using (var response = get(100, 199))
                {
                    var range = response.Content.Headers.ContentRange;
                    // For the range 100 to 199 the length must be 199 - 100 + 1 = 100 bytes.
                    Assert.Equal(response.Content.Headers.ContentLength, range.To - range.From + 1);
                }
                // A client that connects and leaves at once, then one that has not sent its request yet.
                new System.Net.Sockets.TcpClient("127.0.0.1", int.Parse(App.Port)).Dispose();
                // The pause lets the server notice the dropped client before the next connection.
                System.Threading.Thread.Sleep(500);
                using (var older = new System.Net.Sockets.TcpClient("127.0.0.1", int.Parse(App.Port)))
                {
                    System.Threading.Thread.Sleep(1000);
                    using (var response = get(null, null))
                    {
                        Assert.Equal("ftyp", head(response));
                    }
                    // The older connection was closed for the newer one: its late request gets no answer.
                    older.ReceiveTimeout = 20000;
                    // The older socket sends its request only after the newer one has been served.
                    var stream = older.GetStream();
                    int read;
                    try
                    {
                        stream.Write(System.Text.Encoding.ASCII.GetBytes("GET / HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n"));
                        read = stream.Read(new byte[64], 0, 64);
                    }
                    catch (System.IO.IOException e)
                    {
                        var socketError = e.InnerException as System.Net.Sockets.SocketException;
                        // A timeout maps to -1 so the assertion fails; any other IO error, such as
                        // a reset, counts as a closed connection, the same as reading 0 bytes.
                        read = socketError != null && socketError.SocketErrorCode == System.Net.Sockets.SocketError.TimedOut ? -1 : 0;
                    }
                    // Zero bytes read means the server closed the older connection without
                    // answering.
                    Assert.Equal(0, read);
                }
            }
            Close(page);
        }

        [Fact]
        public void AtTheEndOfAnEpisodeTheNextOneOfTheDramaPlaysTwiceInARow()
        {
            // Clearing these episodes' history makes each one start from 0 instead of resuming.
            foreach (string tv in new[] { "1007001", "1007002", "1007003" })
            {
                DataBaseHelper.HistoryDelete(tv);
            }
            AlbumPage page = Open(new NavigateData { AlbumId = "1007", TvId = "1007001" });
            MediaElement player = Get<MediaElement>(page, "syleVoPlayer");
            AlbumPageViewModel vm = Get<AlbumPageViewModel>(page, "_viewModel");
            Until(() => player.CurrentState == MediaElementState.Playing);
            // The segmented stream lasts its episode's length; each next episode is a new request to the local server.
            foreach (string next in new[] { "1007002", "1007003" })
            {
                // The stream's duration in whole seconds must match the episode length in the
                // model.
                Assert.Equal(vm.Model.CurrentTv.Length, (int)UIThread.Invoke(() => player.NaturalDuration.TimeSpan.TotalSeconds));
                // Seeking to one second before the end makes the episode finish, which starts the
                // next one.
                UIThread.Invoke(() => player.Position = player.NaturalDuration.TimeSpan - TimeSpan.FromSeconds(1));
                // Both the model's current episode and the player state must change, once for each
                // of the two next episodes.
                Until(() => vm.Model != null && vm.Model.CurrentTv.TvId == next && player.CurrentState == MediaElementState.Playing);
                Assert.True(UIThread.Invoke(() => vm.Model.CurrentTv.TvId == next && player.CurrentState == MediaElementState.Playing),
                    UIThread.Invoke(() => vm.Model.CurrentTv.TvId + " " + player.CurrentState));
            }
            Close(page);
        }

        [Fact]
        public void PinningADramaMakesATileThatOpensTheAlbum()
        {
            AlbumPage page = Open(new NavigateData { AlbumId = "1008" });
            AlbumPageViewModel vm = Get<AlbumPageViewModel>(page, "_viewModel");
            Until(() => vm.Model != null);
            // The click handler is called directly with the page as sender and no event args.
            UIThread.Invoke(() => Call(page, "PinButton_Click", page, null));
            Until(() => Windows.UI.StartScreen.SecondaryTile.Exists("1008"));
            var tile = Windows.UI.StartScreen.SecondaryTile.Pinned.Single(t => t.TileId == "1008");
            // The tile arguments name the album page and the album id, which is what lets the tile
            // open the album.
            Assert.Equal("FromDetail=AlbumPage1008_2", tile.Arguments);
            // After pinning, the pin button is disabled so the same tile cannot be pinned twice.
            Assert.False(UIThread.Invoke(() => Get<AppBarButton>(page, "pinButton").IsEnabled));
            Close(page);
        }

        [Fact]
        public async Task AlbumComesWithItsEpisodeBlocksAndOtherBlocksArePagedIn()
        {
            var vm = new AlbumPageViewModel();
            await vm.RequestAlbum("1007", null);
            Assert.Equal("1007", vm.Model.AlbumId);
            // Album 1007 has 25 episodes split into blocks of 20: 1-20 and 21-25.
            Assert.Equal(new[] { "1-20", "21-25" }, vm.EpisodeBlockList.Select(b => b.Block));
            Assert.Equal(20, vm.EpisodeBlockList[0].TvList.Count);
            Assert.Equal(Visibility.Visible, vm.EpisodeBlockList[0].TvListVisibility);
            // Only the first block comes with its episodes; the second stays empty until it is
            // requested.
            Assert.Empty(vm.EpisodeBlockList[1].TvList);

            // Asking for the second block by its label returns its 5 episodes in the other list.
            AlbumInfo block = await vm.RequestEpisodeListByBlock("21-25");
            Assert.Equal(5, block.Episodes.other.Count);
        }

        [Fact]
        public async Task AskedEpisodeIsCurrentAndTheNextOneFollows()
        {
            var vm = new AlbumPageViewModel();
            await vm.RequestAlbum("1007", "1007003");
            Assert.Equal("1007003", vm.Model.CurrentTv.TvId);
            Assert.Equal("1007004", vm.Model.NextTv.TvId);
            Assert.Equal("1007", vm.Model.NextTv.AlbumId);
        }

        [Fact]
        public async Task UnknownAlbumLeavesNoModel()
        {
            var vm = new AlbumPageViewModel();
            await vm.RequestAlbum("999999", null);
            Assert.Null(vm.Model);
        }

        [Fact]
        public async Task QualitySwitchPicksThatStreamForTheNextPlay()
        {
            var vm = new AlbumPageViewModel();
            await vm.RequestAlbum("1001", null);
            vm.ChangeVid(16);
            // Quality 16 makes that resource's F4v_url the default stream for the next play.
            Assert.Equal(vm.Model.CurrentTv.TvResources.Single(r => r.Type == "16").F4v_url, vm.Model.CurrentTv.DefaultVid);
            Assert.Equal(16, App.Res_Type);
            // Res_Type is app-wide, so it is reset to keep later tests on the default quality.
            App.Res_Type = 0;
        }

        [Fact]
        public async Task YouMayLikeStartsWithTheAlbumItself()
        {
            var vm = new AlbumPageViewModel();
            await vm.RequestAlbum("1007", null);
            await vm.RequestRecommendList(9, "m_bee");
            await vm.RequestRecommendList(9, "m_zebra");
            // The album itself is the first entry of the first recommendation list, the same
            // object.
            Assert.Same(vm.Model, vm.RecommendList_before[0]);
            Assert.True(vm.RecommendList_before.Count > 1);
            // The second list never repeats the album being shown.
            Assert.DoesNotContain(vm.RecommendList_zebra, a => a.AlbumId == "1007");
        }

        [Fact]
        public void FavouriteIsAddedAndRemovedForTheUser()
        {
            var vm = new FavoritPageViewModel();
            var album = new AlbumModel { AlbumId = "1002", Title = "远山雪国", CategoryId = 1, CurrentTv = new TvModel { TvId = "1002001" } };
            // The error starts non-null, so Assert.Null proves the callback ran and reported no
            // error.
            Exception error = new Exception();
            vm.Add2Favorit(album, e => error = e);
            Assert.Null(error);
            vm.InitFavoritListFromLocalFile();
            Assert.Contains(vm.LocalFavoritList, a => a.AlbumId == "1002" && !string.IsNullOrEmpty(a.QidanKey));

            // Deleting is then checked through a sync with the server, not through the local file.
            vm.DeleteFromFavorit(new[] { album }.ToList(), e => error = e);
            vm.SyncFavorit(e => { }, false);
            Assert.DoesNotContain(vm.FavoritList, a => a.AlbumId == "1002");
        }

        [Fact]
        public async Task CommentsAreReadNewestFirstAndAPostedOneShowsAfterLogin()
        {
            var vm = new AlbumPageViewModel();
            await vm.GetComments(UrlHelper.MakeGetCommentsUrl("1001001", "1"));
            var read = vm.Comments.Select(c => c.Content).ToList();
            // Newest first: the later comment must come before the earlier one in the list.
            Assert.True(read.IndexOf("结尾有点仓促。") >= 0 && read.IndexOf("结尾有点仓促。") < read.IndexOf("画面很美，故事也不错。"));
            Assert.Equal("小星", vm.Comments.First(c => c.Content == "结尾有点仓促。").UserName);

            // A post while signed out is not added, so the count stays as it was read.
            await vm.PublishComment(UrlHelper.MakePublishCommentsUrl("1001001", "1", "未登录"), "未登录");
            Assert.Equal(read.Count, vm.Comments.Count);

            // The account request signs the user in on the server; SignIn then stores the matching
            // cookie locally.
            await CommonDataService.GetJsonData(UrlHelper.MakeAccountUrl("d", "demo@example.com", "demo123"));
            // Signed in as 10001, the posted comment goes to the top of the list.
            SignIn("10001");
            try
            {
                await vm.PublishComment(UrlHelper.MakePublishCommentsUrl("1001001", "1", "好看"), "好看");
                Assert.Equal("好看", vm.Comments[0].Content);
            }
            finally
            {
                // Removing the cookie keeps later tests signed out even if an assertion fails.
                IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.cookie_qencry);
            }
        }

        [Theory]
        [InlineData(2, 1, "ETvDramas")]
        [InlineData(6, 1, "EMulty")]
        [InlineData(1, 1, "ESingle")]
        [InlineData(1, 3, "EMulty")]
        [InlineData(2, 3, "ETvDramas")]
        public void ContinuousPlayFollowsTheChannel(int channel, int allSet, string expected)
        {
            AlbumPage page = NewPage();
            AlbumPageViewModel vm = Get<AlbumPageViewModel>(page, "_viewModel");
            // Model is set by reflection, so only the category needed by the method is filled in.
            typeof(AlbumPageViewModel).GetProperty("Model").SetValue(vm, new AlbumModel { CategoryId = channel });
            // AllSet is read from the shared history; channel 1 gives ESingle with 1 and EMulty
            // with 3, while channels 2 and 6 keep their type for either value.
            App.history.AllSet = allSet;
            Call(page, "SetContinuousPlayType");
            Assert.Equal(expected, Get<object>(page, "_continuousPlayType").ToString());
        }

        [Fact]
        public void StartPositionComesFromHistoryOrThePageArgumentAndSkipsTheIntro()
        {
            AlbumPage page = NewPage();
            AlbumPageViewModel vm = Get<AlbumPageViewModel>(page, "_viewModel");
            // Signed out: the local history decides.
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.cookie_qencry);
            // The half-watched entry resumes at 120 s; the one marked finished has 900 s but must
            // start from 0.
            DataBaseHelper.HistoryAdd(new HistoryDataBase { TvId = "t-half", VideoPlayTime = 120, Desc = "观看至2分钟" });
            DataBaseHelper.HistoryAdd(new HistoryDataBase { TvId = "t-done", VideoPlayTime = 900, Desc = "已看完" });
            // StartTime and VideoPlayTime are cleared so that only the local history decides.
            App.history.StartTime = 0;
            App.history.VideoPlayTime = 0;
            App.history.TvId = "t-half";
            Assert.Equal(120d, (double)Call(page, "GetStartTime"));

            App.history.VideoPlayTime = 0;
            App.history.TvId = "t-done";
            Assert.Equal(0d, (double)Call(page, "GetStartTime"));

            // PlayTime is in milliseconds: 90000 gives 90 s, and it is cleared to null once used.
            vm.PlayTime = "90000";
            Assert.Equal(90d, (double)Call(page, "GetStartTime"));
            Assert.Null(vm.PlayTime);

            App.history.VideoPlayTime = 5;
            App.history.StartTime = 60;
            // A VideoPlayTime of 5 with a StartTime of 60 starts at 60 s.
            Assert.Equal(60d, (double)Call(page, "GetStartTime"));

            // Whole minutes played (e.g. before a retry) are resumed from, not the history.
            Set(page, "_playedTimeSpan", TimeSpan.FromMinutes(2));
            // Two whole minutes played win over the history: 2 × 60 = 120 s.
            Assert.Equal(120d, (double)Call(page, "GetStartTime"));

            // The time saved at a quality change wins over everything else, giving 33 s.
            Set(page, "changeVidPlayedTime", 33d);
            Assert.Equal(33d, (double)Call(page, "GetStartTime"));
        }

        [Fact]
        public void RetryDropsTheLocalServerThenStepsTheQualityDown()
        {
            AlbumPage page = NewPage();
            UIThread.Invoke(() =>
            {
                ListView list = Get<ListView>(page, "TvTypeList");
                // Four quality entries are added, and the highest, at index 3, is selected.
                foreach (string t in new[] { "极速", "流畅", "高清", "超清" })
                {
                    list.Items.Add(new Resource { ShowType = t, Type = t });
                }
                list.SelectedIndex = 3;
                AlbumPageViewModel vm = Get<AlbumPageViewModel>(page, "_viewModel");
                var model = new AlbumModel { CurrentTv = new TvModel { DefaultVid = "http://content.videoservice.example/media/x.mp4" } };
                typeof(AlbumPageViewModel).GetProperty("Model").SetValue(vm, model);

                // The first retry keeps the quality at index 3 and only drops the local server,
                // playing the remote address directly.
                Call(page, "RePlayVideo");
                Assert.Equal(3, list.SelectedIndex);
                Call(page, "RePlayVideo");
                // Later retries step the quality down: from index 3 to 1, then to 0.
                Assert.Equal(1, list.SelectedIndex);
                Call(page, "RePlayVideo");
                Assert.Equal(0, list.SelectedIndex);
            });
        }

        static void SignIn(string uid)
        {
            // The cookie value is the lowercase hex MD5 of the uid with a fixed prefix, so it can
            // be built without a login request.
            var md5 = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes("qencry:" + uid));
            IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.cookie_qencry, string.Concat(md5.Select(b => b.ToString("x2"))));
        }

        [Fact]
        public void PaidAlbumPlaysOnlyForAUserWhoseVipHasNotEnded()
        {
            // Starting without a cookie makes the first run of the loop a signed-out user.
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.cookie_qencry);
            try
            {
                // Not signed in, then the user whose VIP has ended: refused, no play address asked.
                foreach (string uid in new[] { null, "10004" })
                {
                    // Null stands for signed out; 10004 is a user whose VIP has ended.
                    if (uid != null)
                    {
                        SignIn(uid);
                    }
                    AlbumPage refused = Open(new NavigateData { AlbumId = "1028" });
                    // The refusal comes as a dialog, and the player's source must stay empty
                    // because no play address is requested.
                    Until(() => Windows.UI.Popups.MessageDialog.OpenDialogs.Count > 0);
                    Assert.Equal("该视频暂时不能播放", Windows.UI.Popups.MessageDialog.OpenDialogs.Single().Content);
                    Assert.Null(UIThread.Invoke(() => Get<MediaElement>(refused, "syleVoPlayer").Source));
                    // The dialog is dismissed so the next open starts with none.
                    AppDriver.Ui(() => { Windows.UI.Popups.MessageDialog.OpenDialogs.Single().Choose(0); });
                    AppDriver.BackToFirstPage();
                }
                // User 10001's VIP is still valid, so the paid album plays with no dialog.
                SignIn("10001");
                AlbumPage page = Open(new NavigateData { AlbumId = "1028" });
                MediaElement player = Get<MediaElement>(page, "syleVoPlayer");
                Until(() => player.CurrentState == MediaElementState.Playing);
                Assert.Equal(MediaElementState.Playing, UIThread.Invoke(() => player.CurrentState));
                Assert.Empty(Windows.UI.Popups.MessageDialog.OpenDialogs);
                Close(page);
            }
            finally
            {
                IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.cookie_qencry);
            }
        }

        [Fact]
        public void ACommentTypedBeforeSigningInIsPostedAfterItAndTheEpisodeResumes()
        {
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.cookie_qencry);
            AlbumPage page = Open(new NavigateData { AlbumId = "1002" });
            MediaElement player = Get<MediaElement>(page, "syleVoPlayer");
            AlbumPageViewModel vm = Get<AlbumPageViewModel>(page, "_viewModel");
            Until(() => player.CurrentState == MediaElementState.Playing);
            try
            {
                // The handler is called directly to open the comment box, with the page as sender.
                AppDriver.Ui(() => Call(page, "ButtonPublishComment", page, null));
                // The text is typed and sent while signed out; the dialog answer then leads to the
                // login page.
                Phone.Program.Command("type commentBox 登录后发表");
                Phone.Program.Command("tap 发表");
                Phone.Program.Command("dialog 0");
                // The app switches to the login page while the album page waits under it.
                Assert.IsType<Account>(AppDriver.Root.Content);
                Phone.Program.Command("type txtUserName demo@example.com");
                Phone.Program.Command("type txtPassWord demo123");
                Phone.Program.Command("tap LoginButton");
                // After login the app goes back, and the comment typed earlier is posted and shows
                // first.
                Until(() => vm.Comments.Count > 0 && vm.Comments[0].Content == "登录后发表");
                // The same album page instance is current again, and its episode keeps playing.
                Assert.Same(page, AppDriver.Root.Content);
                Assert.Equal("登录后发表", UIThread.Invoke(() => vm.Comments[0].Content));
                Assert.Equal(MediaElementState.Playing, UIThread.Invoke(() => player.CurrentState));
            }
            finally
            {
                IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.cookie_qencry);
            }
            Close(page);
        }
    }
}
