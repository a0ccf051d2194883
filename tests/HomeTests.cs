/*
 * Drives the app through the phone host as a user would, against the HTTP server shared by the
 * "server" collection. Tests start the app with Launch, send text commands through Do, read the
 * current page through Page and wait on conditions with Until. Most tests reach the loaded home
 * page through Home, which starts on a new temp data folder. Several tests count the server's hits
 * on a path before acting, so that a larger count afterwards proves a new request.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using BrareRo.Helper;
using BrareRo.View;
using BrareRo.ViewModel;
using Windows.Storage;
using Windows.UI.Core;
using Windows.UI.Notifications;
using Windows.UI.Popups;
using Windows.UI.StartScreen;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Xunit;
using static Tests.AppDriver;

namespace Tests
{
    /// <summary>The start and the home page (jobs J1-J18), driven through phone/ as a person would.</summary>
    [Collection("server")]
    public class HomeTests : IDisposable
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// The field initializer runs at construction, before any Launch in the test moves the
        /// root, so Dispose can return to the root that was current then.
        /// </summary>
        private readonly string _dataRoot = ApplicationData.DataRoot;

        public HomeTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>The other tests of the collection go on from a plain start on their data folder.</summary>
        public void Dispose()
        {
            ApplicationData.SetDataRoot(_dataRoot);
            Phone.Program.Start("http://127.0.0.1:" + _server.Port, "");
        }

        #region helpers
        /// <summary>Starts the app as the phone does, on a fresh data folder unless one is kept.</summary>
        private void Launch(string arguments = "", bool keepData = false)
        {
            // keepData leaves the current root in place, so whatever the previous start wrote
            // there is still present for this one.
            if (!keepData)
            {
                string root = Path.Combine(Path.GetTempPath(), "brarero-home-" + Guid.NewGuid().ToString("N"));
                ApplicationData.SetDataRoot(root);
            }
            // The server URL is built from the fixture's port on every start. The arguments go in
            // as launch arguments, the same way the tile and push tests pass theirs.
            Phone.Program.Start("http://127.0.0.1:" + _server.Port, arguments);
        }

        private static string Do(string command)
        {
            return Phone.Program.Command(command);
        }

        private static object Page
        {
            // The root frame's content is read on the UI thread, hence the Invoke.
            get { return UIThread.Invoke(() => ((Frame)Window.Current.Content).Content); }
        }

        /// <summary>Past the first-run reminder, to the loaded home page.</summary>
        private void Home()
        {
            Launch();
            Do("tap 继续");
            Until(() => Phone.Program.Screen().Contains("南方星河"), "the home page shows the server's albums");
        }
        #endregion

        [Fact]
        public void ColdStartShowsFocusAndChannelRowsFromTheServer()
        {
            // Counted before the start, so the later check needs at least one new display
            // pingback.
            int pings = _server.Count("/pingback.php");
            Home();
            string screen = UIThread.Invoke(Phone.Program.Screen);
            Assert.Contains("电视剧", screen);
            Assert.Contains("少年回声第1季", screen);
            Assert.True(_server.Count("/pingback.php") > pings, "display pingback counted");
            // The tile check reads the application's tile updater after the home page loaded.
            Assert.True(TileUpdateManager.CreateTileUpdaterForApplication().Updates.Count > 0, "live tile updated with focus images");
        }

        [Fact]
        public void BackAsksBeforeLeavingAndLeavesOnConfirm()
        {
            Home();
            // The first back only shows the exit grid. The exit pingback is counted between that
            // and the confirm, so only the confirm can raise the count.
            Do("back");
            Until(() => Phone.Program.Screen().Contains("#ExitGrid"), "exit confirmation");
            int exits = _server.Count("/exit.php");
            Do("tap 确定");
            // The app counts as gone when no Application is current or the current one reports
            // HasExited.
            Until(() => Application.Current == null || ((Windows.UI.Xaml.Application)Application.Current).HasExited, "the app left");
            Assert.True(_server.Count("/exit.php") > exits, "exit pingback counted");
        }

        [Fact]
        public void PinnedChannelTileStartsOnThatChannel()
        {
            Home();
            // The "电视剧" button is found inside the "ChannelPage" hub section and held. The
            // "固定到开始屏幕" entry it brings up pins a tile. The next start runs on the same data with
            // that tile's arguments.
            UIThread.Invoke(() =>
            {
                HubSection channels = (HubSection)((Page)Page).FindName("ChannelPage");
                Phone.Program.Descendants(channels).OfType<Button>().First(b => (string)b.Content == "电视剧").RaiseHolding();
            });
            Do("tap 固定到开始屏幕");
            SecondaryTile tile = SecondaryTile.Pinned.Single(t => t.Arguments == "FromChannel=Channel2");
            Launch(tile.Arguments, keepData: true);
            Until(() => Page is ChannelPage, "channel page");
        }

        [Fact]
        public void TappingAnAlbumOpensTheAlbumPage()
        {
            Home();
            Do("tap 少年回声第1季");
            Until(() => Page is AlbumPage, "album page");
            // The layout width is read in portrait, so the comment box spans the screen.
            Until(() => ((FrameworkElement)((FrameworkElement)Page).FindName("commentBox")).Width == 480, "comment box as wide as the screen");
            // Back home: the album page lets its player and local server go.
            Do("back");
            Until(() => Page is MainPage, "home again");
        }

        [Fact]
        public void PushArgumentOpensItsEpisode()
        {
            // The whole push argument is the launch argument. Besides opening the album page, this
            // start sets App.isFromPush.
            Launch("1_1007_1007002");
            Until(() => Page is AlbumPage, "album page from a push");
            Assert.True(BrareRo.App.isFromPush);
        }

        [Fact]
        public void PushChannelIsRegisteredOnAPlainStart()
        {
            // Counted before Home. Both the token request and the stored "PushChanneUri" setting
            // are waited for because they can come after the home page shows.
            int tokens = _server.Count("/push/token.php");
            Home();
            Until(() => _server.Count("/push/token.php") > tokens, "push token sent");
            Until(() => IsolatedSettingsHelper.GetSetting("PushChanneUri") != null, "push channel kept");
        }

        [Fact]
        public void CellularNetworkIsToldAndSuspendSavesTheSession()
        {
            Home();
            Do("net cellular");
            Until(() => ToastText() == PromtMessage.MsgGSM, "cellular toast");
            // The network goes back to wifi before Quit, so later starts are not on the cellular
            // profile. Quit is expected to leave _sessionState.xml in LocalFolder.
            Do("net wifi");
            Phone.Program.Quit();
            Assert.True(File.Exists(Path.Combine(ApplicationData.Current.LocalFolder.Path, "_sessionState.xml")));
        }

        [Fact]
        public void CheckUpdateOffersTheStoreWhenTheServerIsNewerElseSaysLatest()
        {
            // VersionInit is a settable static that the app reports. Setting it to "0.9.0" before
            // the start makes the start's update prompt appear, and finally restores it so later
            // starts report the real value.
            string version = UrlHelper.VersionInit;
            UrlHelper.VersionInit = "0.9.0";
            try
            {
                Home();
                Until(() => MessageDialog.OpenDialogs.Count > 0, "the start's update prompt");
                // Button 1 is chosen on the start's prompt. The manual check then opens a dialog
                // whose button 0 returns text naming the store launch with App.rightAppId.
                Do("dialog 1");
                Until(() => IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.UpdateVersion) == "0.9.0", "a newer version known");
                Do("tap 检查更新");
                Assert.Contains("launched ms-windows-store:navigate?appid=" + BrareRo.App.rightAppId, Do("dialog 0"));
            }
            finally
            {
                UrlHelper.VersionInit = version;
            }
            // Relaunched on the same data with the real version, the start clears the stored
            // UpdateVersion. The manual check then only toasts "已是最新版本" followed by that version.
            Launch(keepData: true);
            Do("tap 继续");
            Until(() => IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.UpdateVersion) == null, "up to date");
            Do("tap 检查更新");
            Until(() => ToastText() == "已是最新版本" + version, "the latest version told");
        }

        [Fact]
        public void SecondStepBringsTheOtherChannelsAfterTheFirst()
        {
            Home();
            // The channel list is copied on the UI thread before the asserts read it.
            var channels = Ui(() => ((MainPageViewModel)((MainPage)Page).DataContext).MainPageChannels.ToList());
            // step 1: the first channel, its albums in area 1; step 2: the rest, areas from 2
            Assert.Equal(1, channels[0].Id);
            Assert.Equal(2, channels[1].AlbumList[0].Area);
        }

        [Fact]
        public void DisplayPingbackIsReceivedAfterLoadAndAfterScroll()
        {
            const string shown = "/pingback.php?type=showlizard20130613";
            Launch();
            // Counted after Launch but before the reminder is passed. The first wait therefore
            // needs a pingback sent by the home page's load, and the second one a pingback sent by
            // the scroll.
            int before = _server.Count(shown);
            Do("tap 继续");
            Until(() => _server.Count(shown) > before, "display pingback after the home page loads");
            int loaded = _server.Count(shown);
            Do("scroll MainPageHub");
            Until(() => _server.Count(shown) > loaded, "display pingback after a scroll");
        }
    }
}
