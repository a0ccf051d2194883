/*
 * Drives the app's account, profile, share, help-and-feedback and message pages against the shared
 * server fixture. Controls are set and taps, clicks and key presses are raised on the UI thread
 * through the AppDriver helpers. The constructor starts the phone program once for the collection
 * and signs out before each test. Dispose closes any open dialog and signs out again. Most tests
 * open a page, fill it in and act, then poll with Until for a page change, a toast, a dialog or a
 * stored setting. They finish by checking the settings store or the server's recorded stats.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using BrareRo.Helper;
using BrareRo.View;
using BrareRo.ViewModel;
using Newtonsoft.Json.Linq;
using Windows.Storage.Pickers;
using Windows.System;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Xunit;
using static Tests.AppDriver;

namespace Tests
{
    /// <summary>Account, profile, share, help and messages (jobs J50-J62), through the real pages on the stand-ins.</summary>
    [Collection("server")]
    public class AccountTests : IDisposable
    {
        /// <summary>
        /// Kept for the server's port and its recorded stats, which the avatar and feedback tests
        /// read back.
        /// </summary>
        private readonly ServerFixture _server;

        public AccountTests(ServerFixture server)
        {
            _server = server;
            // Test classes in the collection may be built one after another; the lock and the
            // check that the window already holds a Frame keep the program from being started a
            // second time.
            lock (typeof(ServerFixture))
            {
                if (!(Ui(() => Window.Current.Content) is Frame))
                    Phone.Program.Start("http://127.0.0.1:" + server.Port, "");
            }
            // Each test starts signed out and with the registration flag reset, whatever the
            // previous test left behind.
            Ui(() => { IsolatedSettingsHelper.ClearUserInfo(); BrareRo.App.IsRegistSuccess = false; });
        }

        /// <summary>No dialog left open, signed out.</summary>
        public void Dispose()
        {
            // Choosing a command is expected to remove the dialog from OpenDialogs, so the loop
            // ends once no dialog remains.
            Ui(() => { while (MessageDialog.OpenDialogs.Count > 0) MessageDialog.OpenDialogs[0].Choose(0); });
            Ui(() => IsolatedSettingsHelper.ClearUserInfo());
        }

        #region helpers
        /// <summary>
        /// Root.Content is read on the UI thread so that a test sees the page the frame shows at
        /// that moment.
        /// </summary>
        private static object Current { get { return Ui(() => Root.Content); } }
        private static string Setting(string key) { return Ui(() => IsolatedSettingsHelper.GetSetting(key)); }

        /// <summary>
        /// Find looks a control up by its name or its shown text; the cast fails if the match is
        /// not a UIElement, or not a button for Click.
        /// </summary>
        private static void Tap(string nameOrText) { Ui(() => ((UIElement)Phone.Program.Find(nameOrText)).RaiseTapped()); }
        private static void Click(string nameOrText) { Ui(() => ((Windows.UI.Xaml.Controls.Primitives.ButtonBase)Phone.Program.Find(nameOrText)).RaiseClick()); }

        private static void Answer(int command)
        {
            // Dialogs open asynchronously after an action, so this waits for one before choosing a
            // command on the first open dialog.
            Until(() => MessageDialog.OpenDialogs.Count > 0, "a dialog");
            Ui(() => MessageDialog.OpenDialogs.First().Choose(command));
        }

        /// <summary>The app's one toast (hosted by the frame's template) shows the text.</summary>
        private static void ShowsText(string text)
        {
            // The toast is polled rather than read once, because it appears only after the server
            // answers.
            Until(() => ToastText() == text, "toast " + text);
        }

        /// <summary>
        /// Returns the login page so the caller can wait until the frame has moved away from it,
        /// which marks a successful sign-in.
        /// </summary>
        private static Account Login(string name, string password)
        {
            Account page = (Account)Open(typeof(Account));
            Ui(() => { El<TextBox>(page, "txtUserName").Text = name; El<PasswordBox>(page, "txtPassWord").Password = password; });
            Ui(() => El<UIElement>(page, "LoginButton").RaiseTapped());
            return page;
        }

        #endregion

        [Fact]
        public void LoginWithPasswordStoresTheProfileAndGoesBack()
        {
            Account page = Login("demo@example.com", "demo123");
            Until(() => Root.Content != page, "leaves the login page");
            Assert.Equal("10001", Setting(IsolatedSettingsHelper.uid));
            // Login type 0 marks a password login; the Weibo test expects 2 for the other-account
            // path.
            Assert.Equal("0", Setting(IsolatedSettingsHelper.LogType));
            Assert.Equal("2027-06-30", Setting(IsolatedSettingsHelper.deadline));
            Assert.False(string.IsNullOrEmpty(Setting(IsolatedSettingsHelper.cookie_qencry)));
        }

        [Theory]
        [InlineData("demo@example.com", "wrong", "用户名或密码不正确")]
        [InlineData("new@example.com", "newpass", "用户未激活")]
        public void LoginErrorCodesShowTheirMessage(string name, string password, string message)
        {
            Account page = Login(name, password);
            ShowsText(message);
            // On an error code the login page stays current and no session cookie is stored.
            Assert.Same(page, Current);
            Assert.Null(Setting(IsolatedSettingsHelper.cookie_qencry));
        }

        [Fact]
        public void OtherAccountLoginThroughTheWebViewSignsInAndBindsWeibo()
        {
            Account page = (Account)Open(typeof(Account));
            // Tapping the Weibo entry signs in through the web view with no typed credentials.
            Tap("新浪微博");
            Until(() => Root.Content != page, "leaves the login page");
            Assert.Equal("2", Setting(IsolatedSettingsHelper.LogType));
            Assert.Equal("10002", Setting(IsolatedSettingsHelper.uid));
            // The access token is saved after the page has already left, so it is polled
            // separately.
            Until(() => IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.AccessToken) == "wbtoken10002", "weibo token");
        }

        [Fact]
        public void RegisterSignsInAndClosesTheLoginPage()
        {
            // The page type before login is remembered, because a successful registration must
            // close both the register page and the login page under it.
            Type before = Current.GetType();
            Open(typeof(Account));
            Tap("注册");
            RegistPage page = (RegistPage)Current;
            // Tick-based addresses stay unique from run to run, so the server never sees an
            // already-registered email here.
            string email = "u" + DateTime.UtcNow.Ticks + "@example.com";
            Ui(() => { El<TextBox>(page, "tbUserName").Text = email; El<PasswordBox>(page, "txtPassWord").Password = "secret1"; });
            Click("btnRegist");
            // Command 0 answers the dialog shown after registering; only then does the app go
            // back.
            Answer(0);
            Until(() => Root.Content.GetType() == before, "back past the login page");
            Assert.Equal(email, Setting(IsolatedSettingsHelper.username));
            Assert.False(string.IsNullOrEmpty(Setting(IsolatedSettingsHelper.cookie_qencry)));
        }

        [Fact]
        public void RegisterErrorCodeAndEmailFormat()
        {
            RegistPage page = (RegistPage)Open(typeof(RegistPage));
            // Losing focus runs the email format check before any submit.
            Ui(() => { El<TextBox>(page, "tbUserName").Text = "demo.example.com"; El<TextBox>(page, "tbUserName").RaiseLostFocus(); });
            ShowsText("邮箱格式不正确，请重新输入");
            Ui(() => El<PasswordBox>(page, "txtPassWord").Password = "x");
            // A submit with a malformed address is refused with its own message, separate from the
            // focus check.
            Click("btnRegist");
            ShowsText("注册失败，邮箱格式错误");
            // A well-formed address that is already registered gets the server's duplicate
            // message, and no cookie is stored.
            Ui(() => { El<TextBox>(page, "tbUserName").Text = "demo@example.com"; El<PasswordBox>(page, "txtPassWord").Password = "x"; });
            Click("btnRegist");
            ShowsText("这个账号已经注册过啦，直接登录试试~");
            Assert.Null(Setting(IsolatedSettingsHelper.cookie_qencry));
        }

        [Fact]
        public void FindBackOpensItsPage()
        {
            Open(typeof(Account));
            Tap("RetrievePassWord");
            Assert.IsType<FindBackPage>(Current);
        }

        [Fact]
        public void ProfileEditsTheNicknameAndLogsOut()
        {
            // the logout goes back: not to a share page left by another test, which signs in again by itself
            Open(typeof(SettingPage));
            // With the back stack cleared, the logout's back navigation cannot land on a page left
            // by an earlier test.
            Ui(() => Root.BackStack.Clear());
            Account login = Login("13800000000", "pass456");
            Until(() => Root.Content != login, "signed in");
            UserPage page = (UserPage)Open(typeof(UserPage));
            Tap("tbName");
            // The modulo keeps the suffix between 0 and 99999, so the nickname changes on each
            // run.
            string name = "昵称" + DateTime.UtcNow.Ticks % 100000;
            Ui(() => El<TextBox>(page, "EditInfoBox").Text = name);
            Tap("确定");
            Until(() => ((TextBlock)page.FindName("tbName")).Text == name, "new nickname shown");
            Assert.Equal(name, Setting(IsolatedSettingsHelper.nickname));
            Click("注销");
            Answer(0);
            // The cookie is polled because logout clears it only after the dialog is answered.
            Until(() => IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry) == null, "logged out");
            Assert.NotSame(page, Current);
        }

        [Fact]
        public void AvatarIsPickedCroppedAndUploaded()
        {
            Account login = Login("demo@example.com", "demo123");
            Until(() => Root.Content != login, "signed in");
            UserPage page = (UserPage)Open(typeof(UserPage));
            // Tapping the avatar image opens a file picker; its pending request shows which file
            // types it offers.
            Ui(() => El<UIElement>(page, "imgVip").RaiseTapped());
            Assert.Contains(".png", Ui(() => FileOpenPicker.PendingRequest.FileTypeFilter));
            string file = Path.Combine(Path.GetTempPath(), "avatar-" + Guid.NewGuid() + ".png");
            // A 400 by 300 PNG is written to a temp file so the crop has a non-square source.
            using (var picture = new SkiaSharp.SKBitmap(400, 300))
                File.WriteAllBytes(file, picture.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100).ToArray());
            // The pick command answers the pending picker with that file, which brings up the
            // photo chooser page.
            Phone.Program.Command("pick " + file);
            Assert.IsType<PhotoChooserPage>(Current);
            Click("裁剪");
            Click("确定");
            // The uploaded icon URL carries the signed-in uid 10001, which tells the new icon
            // apart from the old one.
            Until(() => (IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.usericon) ?? "").Contains("/icon/10001_"), "icon uploaded");
            ShowsText("更新头像成功");
            string icon = new Uri(Setting(IsolatedSettingsHelper.usericon)).AbsolutePath;
            // DecodeBounds reads only the image size from the bytes fetched from the server.
            var uploaded = SkiaSharp.SKBitmap.DecodeBounds(new HttpClient().GetByteArrayAsync("http://127.0.0.1:" + _server.Port + icon).Result);
            // A square no wider than 400 shows the crop was applied before the upload, not the
            // original 400 by 300 image.
            Assert.Equal(uploaded.Width, uploaded.Height);
            Assert.True(uploaded.Width < 400);
        }

        [Fact]
        public void ShareSignsInToWeiboAndPostsTheVideo()
        {
            // The share page reads the episode id from this app-wide field, not from the
            // navigation argument.
            BrareRo.App.tvIdForShare = "1007001";
            SharePage page = (SharePage)Open(typeof(SharePage), "晨光归途");
            // The title passed as the navigation argument is put into the share text between two
            // hash signs.
            Assert.Contains("#晨光归途#", Ui(() => El<TextBox>(page, "textShare").Text));
            Until(() => IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.AccessToken) == "wbtoken10002", "weibo token");
            Click("ShareButton");
            ShowsText("分享成功");
            Assert.NotSame(page, Current);
        }

        [Fact]
        public void ShareTextStopsGrowingAt120Characters()
        {
            SharePage page = (SharePage)Open(typeof(SharePage), "x");
            TextBox box = El<TextBox>(page, "textShare");
            // The box starts exactly at the 120-character limit.
            Ui(() => box.Text = new string('a', 120));
            KeyRoutedEventArgs key = new KeyRoutedEventArgs(VirtualKey.Space), back = new KeyRoutedEventArgs(VirtualKey.Back);
            // At the limit a space is swallowed (Handled), while Back stays allowed so text can
            // still be deleted.
            Ui(() => { box.RaiseKeyDown(key); box.RaiseKeyDown(back); });
            Assert.True(key.Handled);
            Assert.False(back.Handled);
        }

        [Fact]
        public void HelpTextLoadsAndFeedbackIsSent()
        {
            HelpAndFeedback page = (HelpAndFeedback)Open(typeof(HelpAndFeedback));
            // The help text is polled in the program's screen dump, where shown strings appear in
            // double quotes.
            Until(() => Phone.Program.Screen().Contains("\"视频播放卡顿怎么办？\""), "help text shown");
            string msg = "反馈" + Guid.NewGuid().ToString("N");
            // Pivot index 1 is the feedback tab; the tapped category is sent as feedback_type "3".
            Phone.Program.Command("select helpPivot 1");
            Phone.Program.Command("tap 内容需求");
            Ui(() => { El<TextBox>(page, "txtMsg").Text = msg; El<TextBox>(page, "txtEmail").Text = "me@example.com"; El<TextBox>(page, "txtCellPhone").Text = "13900000000"; });
            Click("appBarSubmit");
            // The server's stats list each stored feedback entry, and the unique message singles
            // out this test's entry.
            Until(() => _server.Stats()["feedback"].Any(f => (string)f["msg"] == msg && (string)f["phone"] == "13900000000" && (string)f["feedback_type"] == "3"), "feedback stored");
            Assert.NotSame(page, Current);
        }

        /// <summary>
        /// An email without a dot, a 10-digit phone and an 11-digit phone starting with 2 are each
        /// refused with a dialog, and the page stays.
        /// </summary>
        [Theory]
        [InlineData("me@example", "", "MsgIsMail")]
        [InlineData("me@example.com", "1390000000", "PhoneNumberError")]
        [InlineData("", "23900000000", "PhoneNumberError")]
        public void FeedbackChecksEmailAndElevenDigitPhone(string email, string phone, string message)
        {
            HelpAndFeedback page = (HelpAndFeedback)Open(typeof(HelpAndFeedback));
            Phone.Program.Command("select helpPivot 1");
            Ui(() => { El<TextBox>(page, "txtMsg").Text = "卡顿"; El<TextBox>(page, "txtEmail").Text = email; El<TextBox>(page, "txtCellPhone").Text = phone; });
            Click("appBarSubmit");
            // The dialog text is matched against the localized resource string, not a fixed
            // literal.
            Until(() => MessageDialog.OpenDialogs.Any(d => d.Content == LoadString.GetString(message)), message);
            Answer(0);
            Assert.Same(page, Current);
        }

        [Fact]
        public void FeedbackStopsGrowingAt200Characters()
        {
            HelpAndFeedback page = (HelpAndFeedback)Open(typeof(HelpAndFeedback));
            TextBox box = El<TextBox>(page, "txtMsg");
            KeyRoutedEventArgs key = new KeyRoutedEventArgs(VirtualKey.Space);
            // 199 characters is one short of the limit, so the key goes through.
            Ui(() => { box.Text = new string('a', 199); box.RaiseKeyDown(key); });
            Assert.False(key.Handled);
            key = new KeyRoutedEventArgs(VirtualKey.Space);
            // At 200 characters the key is swallowed.
            Ui(() => { box.Text = new string('a', 200); box.RaiseKeyDown(key); });
            Assert.True(key.Handled);
            // Reaching the limit also opens a dialog, which is answered so Dispose finds none.
            Answer(0);
        }

        [Fact]
        public void MessagesOfTheUserListAndOpenTheirVideo()
        {
            Account login = Login("demo@example.com", "demo123");
            Until(() => Root.Content != login, "signed in");
            MessagePage page = (MessagePage)Open(typeof(MessagePage));
            // The view model is the shared instance from the application resources, the one the
            // page binds to.
            MessagePageViewModel vm = Ui(() => (MessagePageViewModel)Application.Current.Resources["MessagePageViewModelDataSource"]);
            Until(() => vm.Messages != null && vm.Messages.Count == 3, "three editor messages");
            Assert.Equal("1001", vm.Messages[0].MessageAlbumId);
            // The first message's content and publish time must both be on screen, quoted as the
            // screen dump shows them.
            Assert.Contains("\"" + vm.Messages[0].Content + "\"", Ui(Phone.Program.Screen));
            Assert.Contains("\"" + vm.Messages[0].PublishTime + "\"", Ui(Phone.Program.Screen));
            Ui(() =>
            {
                // The list item's container is walked down through first children until the
                // StackPanel that handles the tap.
                DependencyObject item = El<ListBox>(page, "lbMessageList").ContainerFromIndex(0);
                while (!(item is StackPanel))
                    item = VisualTreeHelper.GetChild(item, 0);
                ((UIElement)item).RaiseTapped();
            });
            Until(() => Root.Content is AlbumPage, "album page");
            // Opening an album from a message tags the play log with source type 52.
            Assert.Equal("52", BrareRo.App.VvData.PlayLog_From_Type);
        }
    }
}
