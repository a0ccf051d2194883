/*
 * Runs the app's search flow end to end against the shared stub video server, opening real pages
 * and polling with Until until the view models reach the expected state. Each test starts the
 * program on a new data folder, a started UI thread and Wi-Fi, and Dispose unwinds the back stack
 * so the next test does not see this test's pages. The helpers read the search-result view model
 * from the application resources and sum albums over its channels, while request counts come from
 * the server's stats. Tests cover keyword paging, error messages, the end of paging, history
 * order, the shake setting and voice-command activation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Xml.Linq;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.View;
using BrareRo.ViewModel;
using Newtonsoft.Json.Linq;
using Windows.ApplicationModel.Activation;
using Windows.Devices.Sensors;
using Windows.Media.SpeechRecognition;
using Windows.Networking.Connectivity;
using Windows.Storage;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;
using Xunit;
using static Tests.AppDriver;

namespace Tests
{
    /// <summary>Search, search results, settings and the voice start (jobs J70, J71, J5), through the real pages.</summary>
    [Collection("server")]
    public class SearchTests : IDisposable
    {
        /// <summary>
        /// Shared by every class in the "server" collection, so its request counts add up across
        /// tests; only differences are meaningful.
        /// </summary>
        private readonly ServerFixture _server;

        /// <summary>Each test starts the app afresh, on its own data folder and on Wi-Fi.</summary>
        public SearchTests(ServerFixture server)
        {
            _server = server;
            // A GUID in "N" format gives every run its own folder, so search history and settings
            // written by earlier tests are not read back.
            ApplicationData.SetDataRoot(Path.Combine(Path.GetTempPath(), "brarero-search-" + Guid.NewGuid().ToString("N")));
            UIThread.Start();
            // The connection is set before Program.Start, so the app sees Wi-Fi from its first
            // network check onward.
            UIThread.Invoke(() => NetworkInformation.SetConnection("wifi"));
            Phone.Program.Start("http://127.0.0.1:" + server.Port, "");
        }

        /// <summary>Back to the first page, so no page of this test stays on the back key after the next start.</summary>
        public void Dispose()
        {
            // Pops one page at a time until CanGoBack is false, which leaves the first page as the
            // only entry.
            Ui(() => { while (Root.CanGoBack) Root.GoBack(); });
        }

        #region helpers
        /// <summary>
        /// Read on the UI thread on every access, because the view model is a shared application
        /// resource and not a copy.
        /// </summary>
        private static SearchResultPageViewModel Vm { get { return Ui(() => (SearchResultPageViewModel)Application.Current.Resources["SearchResultViewModelDataSource"]); } }

        /// <summary>
        /// Results are grouped by channel, so the album total is the sum over every channel's list.
        /// </summary>
        private static int AlbumCount { get { return Ui(() => Vm.SearchResultChannelList.Sum(c => c.AlbumList.Count)); } }

        private int Searches()
        {
            return _server.Count("/search.php");
        }
        #endregion helpers

        [Fact]
        public void SearchingATitleWordListsItsAlbumsPagesAndOpensOne()
        {
            Page search = Open(typeof(Search));
            Ui(() => { El<TextBox>(search, "SearchTextBox").Text = "乐"; El<ButtonBase>(search, "SearchButton").RaiseClick(); });
            // Waits for the first pages only: 16 albums, fewer than the 20 + 6 named in the
            // message, so at least one channel has more to load.
            Until(() => Root.Content is SearchResult && AlbumCount == 16, "first pages of 音乐 (20) and 娱乐 (6)");
            Assert.Contains("娱乐", Ui(Phone.Program.Screen));
            // Scrolling to the list's end asks for the next page; the total then reaches 26, which
            // is 20 + 6, so both channels are complete.
            Phone.Program.Command("scroll AlbumList");
            Until(() => AlbumCount == 26, "音乐's second page at the list's end");
            Assert.Contains("乐章一", Ui(Phone.Program.Screen));
            Ui(() => ((ButtonBase)Phone.Program.Find("乐章一")).RaiseClick());
            Until(() => Root.Content is AlbumPage, "album page opened");
            // The history is newest first, so the keyword just searched is at index 0.
            Assert.Equal("乐", Ui(() => SearchResultPageViewModel.GetSearchHistory()[0]));
        }

        [Theory]
        [InlineData("赌博", "关键词不合法")]
        [InlineData("不存在的片名", "没有找到相关视频")]
        public void IllegalOrUnknownKeywordShowsItsMessage(string keyword, string message)
        {
            // Opens the result page directly with a NavigateData key, skipping the search page's
            // text box and button.
            Open(typeof(SearchResult), new NavigateData { SearchKey = keyword });
            Until(() => Phone.Program.Screen().Contains(message), "shows " + message);
            Assert.Equal(0, AlbumCount);
        }

        [Fact]
        public void PagingStopsWhenEveryResultIsLoaded()
        {
            SearchResultPageViewModel vm = Vm;
            // ResetData clears earlier results before the key is set, so the count below covers
            // only these four calls.
            Ui(() => { vm.ResetData(); vm.SearchModel = new SearchModel { SearchKey = "音乐" }; BrareRo.App.ChannelID = "5"; });
            int before = Searches();
            // Four calls but only two requests: once 20 albums are loaded, later GetSearchResult
            // calls stop without asking the server.
            for (int i = 0; i < 4; i++)
            {
                Ui(() => { vm.GetSearchResult(); });
                // Each call is awaited through IsRequestCompleted before the next one, so calls
                // never overlap.
                Until(() => vm.IsRequestCompleted, "request done");
            }
            Assert.Equal(20, AlbumCount);
            Assert.Equal(2, Searches() - before);
        }

        [Fact]
        public void HistoryKeepsTheFourLatestKeywordsNewestFirstWithoutRepeats()
        {
            Ui(() =>
            {
                SearchResultPageViewModel.SearchHistoryClear();
                // Trace: a through e gives e, d, c, b with a dropped at four entries; adding c
                // again moves it to the front, giving c, e, d, b.
                foreach (string k in new[] { "a", "b", "c", "d", "e", "c" })
                    SearchResultPageViewModel.SearchHistoryAdd(k);
            });
            Assert.Equal(new[] { "c", "e", "d", "b" }, Ui(() => SearchResultPageViewModel.GetSearchHistory()));
        }

        [Fact]
        public void SwitchingShakeOffStopsTheShakeJob()
        {
            // Runs a full cycle of settings switch, album playback, shake and back, and reports
            // whether the current episode changed.
            bool ShakeChangesTheEpisode(bool on)
            {
                Page settings = Open(typeof(SettingPage));
                Ui(() => El<ToggleSwitch>(settings, "ShakeSwitch").IsOn = on);
                Page album = Open(typeof(AlbumPage), new NavigateData { AlbumId = "1007" });
                MediaElement player = El<MediaElement>(album, "syleVoPlayer");
                AlbumPageViewModel vm = Ui(() => (AlbumPageViewModel)Application.Current.Resources["AlbumPageViewModelDataSource"]);
                Until(() => player.CurrentState == MediaElementState.Playing, "album playing");
                string tv = Ui(() => vm.CurTvId);
                Ui(() => player.Position = TimeSpan.FromSeconds(20));
                Ui(() => Accelerometer.Shake());
                // Polls for up to 40 × 50 ms, two seconds, and stops early as soon as the episode
                // id differs.
                for (int i = 0; i < 40 && Ui(() => vm.CurTvId) == tv; i++)
                    Thread.Sleep(50);
                bool changed = Ui(() => vm.CurTvId) != tv;
                // Going back before returning lets the second call open fresh settings and album
                // pages.
                Ui(() => Root.GoBack());
                return changed;
            }
            Assert.True(ShakeChangesTheEpisode(true));
            // Shake is switched on first as a control, so a false result here comes from the
            // switch and not from a broken shake.
            Assert.False(ShakeChangesTheEpisode(false));
        }

        [Fact]
        public void VoiceCommandSearchStartsOnItsResults()
        {
            // The recognised text, one rule name and a NavigationTarget semantic property are all
            // the activation handler receives.
            var result = new SpeechRecognitionResult("搜索星河", new[] { "搜索" },
                new Dictionary<string, IReadOnlyList<string>> { ["NavigationTarget"] = new[] { "SearchResult" } });
            // a voice start finds no window content, as when the phone starts the app with the command
            Ui(() => { Window.Current.Content = null; Application.Current.Activate(new VoiceCommandActivatedEventArgs(result)); });
            Until(() => Root.Content is SearchResult && Phone.Program.Screen().Contains("星河晨光"), "voice search results");
        }

        [Fact]
        public void VoiceCommandSetInstalledAtStartNamesEveryCommandTheAppHandles()
        {
            // The home page installs the command set in the background, so the test polls until at
            // least one set exists.
            Until(() => VoiceCommandManager.InstalledCommandSets.Count > 0, "command set installed by the home page");
            XDocument vcd = XDocument.Load(VoiceCommandManager.InstalledCommandSets[0]);
            // LocalName is compared, so the command names are found whatever XML namespace the
            // file declares.
            string[] names = vcd.Descendants().Where(e => e.Name.LocalName == "Command").Select(e => (string)e.Attribute("Name")).ToArray();
            // Assert.Equal on arrays checks order as well as content, so a reordered file fails
            // here.
            Assert.Equal(new[] { "启动", "播放", "搜索", "离线视频", "播放记录", "我的收藏" }, names);
        }
    }
}
