/*
 * Exercises the channel list, tag filter, hot feed and focus list by driving the running app's
 * pages on its UI thread against a local server. Each test is built with the shared server
 * fixture, starts the app once if the window holds no Frame yet, and pushes an empty StartPage.
 * Dispose closes open dialogs, unwinds the frame back to that page and then goes back past it.
 * Helpers run work on the UI thread and wait for it to go idle, poll conditions until a timeout,
 * and walk the visual tree to reach cells and buttons. The channel tests all share the one
 * AlbumCollectionViewModel held in the application's resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using BrareRo;
using BrareRo.Controls;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.View;
using BrareRo.ViewModel;
using Windows.System;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;
using Xunit;

namespace Tests
{
    /// <summary>Channel list, tag filter, hot feed and focus list (J20-J24) through the app's pages on the stand-ins.</summary>
    [Collection("server")]
    public class ChannelTests : IDisposable
    {
        /// <summary>
        /// Kept so a test can ask the server how many requests reached a path, as the hot-feed test
        /// does for the vote call.
        /// </summary>
        private readonly ServerFixture _server;

        /// <summary>
        /// Serializes the check-and-start below, so two constructors running at once cannot both
        /// see no Frame and start the app twice.
        /// </summary>
        private static readonly object Gate = new object();

        public ChannelTests(ServerFixture server)
        {
            _server = server;
            lock (Gate)
            {
                // The app counts as started once the window's content is a Frame; otherwise it is
                // started on the loopback address at the fixture's port.
                if (!(UIThread.Invoke(() => Window.Current.Content) is Frame))
                    Phone.Program.Start("http://127.0.0.1:" + server.Port, "");
            }
            // Each test begins on a fresh StartPage pushed over whatever is showing, which gives
            // Leave a fixed page to unwind to.
            Do(() => Frame.Navigate(typeof(StartPage)));
        }

        /// <summary>Where each test starts and ends (instead of the home page, which has its own tests).</summary>
        public class StartPage : Page
        {
        }

        /// <summary>Back to the start, as the user leaves: the pages drop their data.</summary>
        private static void Leave()
        {
            // Dialogs are answered with option 1 before the frame is unwound; the loop keeps
            // reading index 0, so it ends only once choosing takes a dialog out of OpenDialogs.
            UIThread.Invoke(() => { while (MessageDialog.OpenDialogs.Count > 0) MessageDialog.OpenDialogs[0].Choose(1); });
            // Goes back one page at a time until the StartPage pushed by the constructor is on top
            // again, leaving every page the test opened.
            Do(() => { while (!(Frame.Content is StartPage)) Frame.GoBack(); });
        }

        /// <summary>
        /// After Leave the StartPage itself is popped, so the frame shows the page it showed before
        /// the test began.
        /// </summary>
        public void Dispose()
        {
            Leave();
            Do(() => Frame.GoBack());
        }

        #region helpers
        /// <summary>
        /// Touches the window, so it is read only inside the Ui, Do or Until lambdas that run on
        /// the UI thread.
        /// </summary>
        private static Frame Frame { get { return (Frame)Window.Current.Content; } }

        /// <summary>
        /// The view model stored in the application's resources under this key; every test here
        /// reads and writes the same instance.
        /// </summary>
        private static AlbumCollectionViewModel Vm
        {
            get { return (AlbumCollectionViewModel)Application.Current.Resources["AlbumCollectionViewModelDataSource"]; }
        }

        private static T Ui<T>(Func<T> func) { return UIThread.Invoke(func); }

        /// <summary>
        /// Unlike Ui, also waits for the UI thread to go idle, so layout and handlers queued by the
        /// action have run before the test looks.
        /// </summary>
        private static void Do(Action action)
        {
            UIThread.Invoke(action);
            UIThread.WaitIdle();
        }

        private static void Until(Func<bool> done)
        {
            // Polls for up to twenty seconds, letting the UI thread go idle between checks.
            DateTime end = DateTime.UtcNow.AddSeconds(20);
            while (!UIThread.Invoke(done) && DateTime.UtcNow < end)
            {
                UIThread.WaitIdle();
                Thread.Sleep(20);
            }
            // Checks once more after the loop, so a condition met right at the deadline still
            // passes; on failure the message is the text of Phone.Program.Screen.
            Assert.True(UIThread.Invoke(done), UIThread.Invoke(Phone.Program.Screen));
        }

        /// <summary>Opens a channel as the home page's channel button does (J13), on the shared view model.</summary>
        private static ChannelPage OpenChannel(int id, int pageSize = 18)
        {
            // The navigation passes no parameter, so the channel is set on the view model first;
            // with pageSize 6 and three albums to a row, one page fills two rows.
            Do(() =>
            {
                Vm.PageSize = pageSize;
                Vm.IsDataInvalid = false;
                Vm.CurrentChannelCategory = new Channel { Id = id, Name = DataConvertHelper.GetCategoryTitleById(id) };
                Frame.Navigate(typeof(ChannelPage));
            });
            return Ui(() => (ChannelPage)Frame.Content);
        }

        private static List<AlbumModel> Albums(IEnumerable<DualAlbumModel> rows)
        {
            // Flattens each row into its three cells and drops empty cells and cells without an
            // album id; 20 albums at two to a row give 10 rows and 20 entries.
            return rows.SelectMany(r => new[] { r.Left, r.Middle, r.Right }).Where(a => a != null && a.AlbumId != null).ToList();
        }

        /// <summary>
        /// Pre-order, depth-first walk of the visual tree with the root first; only elements
        /// already in the visual tree are reached.
        /// </summary>
        private static IEnumerable<DependencyObject> Tree(DependencyObject root)
        {
            yield return root;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(root); i++)
            {
                foreach (DependencyObject d in Tree(VisualTreeHelper.GetChild(root, i)))
                    yield return d;
            }
        }

        /// <summary>Opens the hot feed and waits for its first page of items.</summary>
        private static ListBox OpenHotFeed(out HotPageViewModel vm)
        {
            Do(() => Frame.Navigate(typeof(HotPage)));
            // The out parameter goes through a local because a lambda cannot capture an out
            // parameter.
            HotPageViewModel feed = vm = Ui(() => (HotPageViewModel)Application.Current.Resources["HotPageViewModelDataSource"]);
            // Ten items is the feed's first page here, so the list is returned only once that page
            // has arrived.
            Until(() => feed.HotPointVideo.Count == 10);
            return Ui(() => (ListBox)((Page)Frame.Content).FindName("hotList"));
        }

        private static void Click(string text)
        {
            // Phone.Program.Find locates the element by its text; the cast throws if that element
            // is not a button.
            Do(() => ((ButtonBase)Phone.Program.Find(text)).RaiseClick());
        }
        #endregion helpers

        [Fact]
        public void ChannelShowsItsFirstPageAndTheNextAtTheListEnd()
        {
            // Page size 6 for the TV channel: its newest six albums make two rows of three.
            OpenChannel(2, 6);
            // TV: the newest six, three to a row
            Until(() => Vm.AlbumCollectionNew.Count == 2);
            Assert.Equal("南方星河第3季", Ui(() => Vm.AlbumCollectionNew[0].Left.Title));
            Leave();

            // 音乐: 20 albums, 18 a page two to a row; the user scrolls the list to its end
            OpenChannel(5);
            // 18 albums at two to a row fill 9 rows; scrolling to the end loads the last 2 as a
            // tenth row, and the distinct count of 20 shows none repeated.
            Until(() => Vm.AlbumCollectionNew.Count == 9);
            Phone.Program.Command("scroll New");
            Until(() => Vm.AlbumCollectionNew.Count == 10);
            Assert.Equal(20, Ui(() => Albums(Vm.AlbumCollectionNew).Select(a => a.AlbumId).Distinct().Count()));
        }

        [Fact]
        public void EachTabLoadsItsSortAndOtherChannelsPackTwoToARow()
        {
            ChannelPage page = OpenChannel(2);
            Until(() => Vm.AlbumCollectionNew.Count > 0);
            // Pivot index 2 is the favoured sort and index 3 below is the ranking; each tab fills
            // its own collection.
            Do(() => ((Pivot)page.FindName("pivotSortTypes")).SelectedIndex = 2);
            // 好评: most favoured first
            Until(() => Vm.AlbumCollectionFavor.Count > 0);
            Assert.Equal("1013", Ui(() => Vm.AlbumCollectionFavor[0].Left.AlbumId));
            Do(() => ((Pivot)page.FindName("pivotSortTypes")).SelectedIndex = 3);
            // 排行榜: the ranking call, most played first
            Until(() => Vm.AlbumCollectionRank.Count > 0);
            Assert.Equal("1010", Ui(() => Vm.AlbumCollectionRank[0].Left.AlbumId));
            Leave();

            OpenChannel(6);
            // variety opens on the hot tab, two albums to a row, after all the channel's focus albums (an even count)
            Until(() => Vm.AlbumCollectionHot.Count == 4);
            // Every Right cell is filled, which holds because the channel's focus albums are an
            // even count.
            Assert.All(Ui(() => Vm.AlbumCollectionHot.ToList()), r => Assert.NotNull(r.Right));
        }

        [Fact]
        public void ChosenTagNarrowsTheListAndRemovingItBringsAllBack()
        {
            OpenChannel(1);
            // the movie channel opens on the hot tab
            Until(() => Vm.AlbumCollectionHot.Count == 2);
            Click("筛选");
            // Waits both for the TypeMenu page and for its first group's list to fill before
            // selecting.
            Until(() => Frame.Content is TypeMenu && ((ItemsControl)((TypeMenu)Frame.Content).FindName("Subtype1List")).Items.Count > 0);
            // 类型: 全部, 爱情, 喜剧 …
            Phone.Program.Command("select Subtype1List 2");
            Click("确定");

            // The two matching albums fit one row, so one row means the filter has applied.
            Until(() => Frame.Content is ChannelPage && Vm.AlbumCollectionHot.Count == 1);
            ChannelPage page = Ui(() => (ChannelPage)Frame.Content);
            Assert.Equal(new[] { "1001", "1005" }, Ui(() => Albums(Vm.AlbumCollectionHot).Select(a => a.AlbumId).OrderBy(s => s).ToArray()));
            Assert.Equal("喜剧", Ui(() => ((TextBlock)page.FindName("Block1")).Text));

            // Tapping Image1 drops the chosen tag; the list returns to two rows and no leaf
            // category stays chosen.
            Phone.Program.Command("tap Image1");
            Until(() => Vm.AlbumCollectionHot.Count == 2);
            Assert.Empty(Ui(() => Vm.ListLeafCategory));
        }

        [Fact]
        public void FirstEntryOfAGroupIsNoTag()
        {
            OpenChannel(1);
            Until(() => Vm.AlbumCollectionHot.Count == 2);
            Click("筛选");
            Until(() => Frame.Content is TypeMenu && ((ItemsControl)((TypeMenu)Frame.Content).FindName("Subtype1List")).Items.Count > 0);
            // Index 0 is the group's no-tag entry, so confirming leaves the list at two rows and
            // no leaf category set.
            Phone.Program.Command("select Subtype1List 0");
            Click("确定");
            Until(() => Frame.Content is ChannelPage && Vm.AlbumCollectionHot.Count == 2);
            Assert.Empty(Ui(() => Vm.ListLeafCategory));
        }

        /// <summary>The button of the album in the first row's left cell.</summary>
        private static Button FirstCell(ChannelPage page, string list)
        {
            // The first button in pre-order of the named list is the first row's left cell.
            return Ui(() => Tree((DependencyObject)page.FindName(list)).OfType<Button>().First());
        }

        [Fact]
        public void FreeAlbumOpensAndVipAlbumOffersSignInThenPayment()
        {
            ChannelPage page = OpenChannel(2);
            Until(() => Vm.AlbumCollectionNew.Count > 0);
            AlbumModel album = Ui(() => Vm.AlbumCollectionNew[0].Left);
            // the list carries no purchase type: set it as a paid list would
            Do(() => album.Purchase_type = "0");
            Do(() => FirstCell(page, "New").RaiseClick());
            Assert.Equal(typeof(AlbumPage), Ui(() => Frame.CurrentSourcePageType));
            Do(() => Frame.GoBack());
            // After going back, the album page sits on the forward stack, so its navigation
            // parameter shows which album was opened.
            Assert.Equal(album.AlbumId, Ui(() => ((NavigateData)Frame.ForwardStack.Last().Parameter).AlbumId));

            Do(() =>
            {
                // Clearing the stored deadline and cookie keys, then setting purchase type 1,
                // makes the click prompt for VIP sign-in.
                IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.deadline);
                IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.cookie_qencry);
                album.Purchase_type = "1";
            });
            // Launches are counted before the click, so only the URI launched by this click is
            // checked.
            int launched = Launcher.LaunchedUris.Count;
            Do(() => FirstCell(page, "New").RaiseClick());
            Assert.Contains("VIP会员登录", MessageDialog.OpenDialogs.Single().ToString());
            // Option 1 on the sign-in prompt leads to the payment prompt; option 0 there launches
            // one URI on the payment host while the channel page stays shown.
            Do(() => MessageDialog.OpenDialogs.Single().Choose(1));
            Assert.Contains("是否为VIP会员付费", MessageDialog.OpenDialogs.Single().ToString());
            Do(() => MessageDialog.OpenDialogs.Single().Choose(0));
            Assert.Equal("serv.vip.example", Launcher.LaunchedUris.Skip(launched).Single().Host);
            Assert.IsType<ChannelPage>(Ui(() => Frame.Content));
        }

        [Fact]
        public void HotFeedPlaysAnItemTakesAVoteAndShares()
        {
            ListBox list = OpenHotFeed(out HotPageViewModel vm);
            Phone.Program.Command("select hotList 0");
            // The first Grid in row 0's container holds the item's player and its vote bar.
            Grid item = Ui(() => Tree(list.ContainerFromIndex(0)).OfType<Grid>().First());
            Do(() => Tree(item).OfType<SymbolIcon>().First().RaiseTapped());
            Until(() => Tree(item).OfType<MediaElement>().First().CurrentState == Windows.UI.Xaml.Media.MediaElementState.Playing);
            Assert.False(string.IsNullOrEmpty(Ui(() => vm.HotPointVideo[0].RealMp4Url)));

            long up = Ui(() => vm.HotPointVideo[0].UpCount);
            // Children[2] of the item grid is the bar: child 0 votes up and child 2 shares.
            StackPanel bar = Ui(() => (StackPanel)item.Children[2]);
            Do(() => ((UIElement)bar.Children[0]).RaiseTapped());
            // The shown Up text moves with the tap at once, while the vote reaches the server
            // later, hence the wait on /updown.php.
            Assert.Equal((up + 1).ToString(), Ui(() => vm.HotPointVideo[0].Up));
            Until(() => _server.Count("/updown.php") > 0);

            Do(() => ((UIElement)bar.Children[2]).RaiseTapped());
            Assert.Equal(typeof(SharePage), Ui(() => Frame.CurrentSourcePageType));
            Assert.Equal(Ui(() => vm.HotPointVideo[0].AlbumId), App.tvIdForShare);
        }

        [Fact]
        public void VotesShowAsPercentagesOnlyAboveNineHundredNinetyNine()
        {
            // Built with no page, so ResetItem alone derives the texts: 1500 up and 500 down total
            // 2000, above 999, giving 75% and 25%; 3 and 1 total 4, shown as raw counts.
            HotPageViewModel vm = new HotPageViewModel();
            vm.HotPointVideo.Add(new AlbumModel { UpCount = 1500, DownCount = 500 });
            vm.HotPointVideo.Add(new AlbumModel { UpCount = 3, DownCount = 1 });
            vm.ResetItem(0);
            vm.ResetItem(1);
            Assert.Equal(new[] { "75%", "25%", "3", "1" }, new[] { vm.HotPointVideo[0].Up, vm.HotPointVideo[0].Down, vm.HotPointVideo[1].Up, vm.HotPointVideo[1].Down });
            Assert.False(vm.HotPointVideo[0].CanTap);
        }

        [Fact]
        public void FocusListShowsTheCarouselAndOpensAnAlbum()
        {
            Do(() => Frame.Navigate(typeof(FocusListPage)));
            ListBox list = Ui(() => (ListBox)((Page)Frame.Content).FindName("focusList"));
            Until(() => list.Items.Count > 0);
            string id = Ui(() => ((AlbumModel)list.Items[0]).AlbumId);
            Phone.Program.Command("select focusList 0");
            // Tapping the first StackPanel of row 0 opens the album page, and PlayLog_From_Type is
            // then 1.
            Do(() => Tree(list.ContainerFromIndex(0)).OfType<StackPanel>().First().RaiseTapped());
            Assert.Equal(typeof(AlbumPage), Ui(() => Frame.CurrentSourcePageType));
            Assert.Equal("1", App.VvData.PlayLog_From_Type);
            Do(() => Frame.GoBack());
            Assert.Equal(id, Ui(() => ((NavigateData)Frame.ForwardStack.Last().Parameter).AlbumId));
            // the list page is still kept under the album page
            Assert.Equal(5, Ui(() => ((ListBox)((Page)Frame.Content).FindName("focusList")).Items.Count));
        }

        [Fact]
        public void AVoteCountsOnTheRowWhoseVoteWasTapped()
        {
            ListBox list = OpenHotFeed(out HotPageViewModel vm);
            long up = Ui(() => vm.HotPointVideo[1].UpCount);
            // Row 1 is used rather than row 0, so the count must change on the tapped row and not
            // on the first one.
            StackPanel bar = Ui(() => (StackPanel)Tree(list.ContainerFromIndex(1)).OfType<Grid>().First().Children[2]);
            Do(() => ((UIElement)bar.Children[0]).RaiseTapped());
            Assert.Equal(up + 1, Ui(() => vm.HotPointVideo[1].UpCount));
        }
    }
}
