/*
 * Signs a user in from a phone page, either with an encrypted username and password or through a
 * third-party login page shown in an embedded web view, and stores the returned account data in
 * isolated settings. The password path parses the server JSON directly. The web-view path waits
 * until the loaded page body holds the result JSON, then saves the user, fetches VIP status and
 * optionally requests bind data. Both paths share the loginType and downloadHistoy fields and,
 * unless the page was opened with "SynchHistory", replace the local play history with the cloud
 * copy before returning.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Navigation;
using BrareRo.Helper;
using BrareRo.DataService;
using BrareRo.Model;
using System.IO;
using Newtonsoft.Json;
using BrareRo.Common;
using Newtonsoft.Json.Linq;
using System.Collections.ObjectModel;
using BrareRo.ViewModel;
using BrareRo.UserControls;
using Windows.Phone.UI.Input;

namespace BrareRo.View
{
    public sealed partial class Account : Page
    {
        /// <summary>
        /// Handles back navigation for the page; its HandleGoBack flag is switched by the hardware
        /// back handler depending on whether the web view is open.
        /// </summary>
        private NavigationHelper navigationHelper;
        /// <summary>
        /// Type code of the third-party login in progress; it is set before the web view opens and
        /// read again in LoadCompleted, so it must stay unchanged until that handler runs.
        /// </summary>
        private string loginType;
        /// <summary>
        /// True unless the page was opened with the "SynchHistory" parameter; it decides whether a
        /// successful login pulls cloud history.
        /// </summary>
        private bool downloadHistoy;

        /// <summary>
        /// When the app-wide registration flag is set, this page is skipped by going straight back,
        /// and only if the frame has an earlier page.
        /// </summary>
        private void Account_Loaded(object sender, RoutedEventArgs e)
        {
            if (App.IsRegistSuccess)
            {
                if(this.Frame.CanGoBack)
                    this.Frame.GoBack();
            }
        }

        #region 该部分代码勿删除或移动

        public Account()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
            // The Loaded handler runs on every display of the page, so the registration check
            // repeats each time it appears.
            this.Loaded += Account_Loaded;
        }

        private void NavigationHelper_LoadState(object sender, LoadStateEventArgs e)
        {
        }

        private void NavigationHelper_SaveState(object sender, SaveStateEventArgs e)
        {
        }

        #endregion

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Reset on every arrival so an earlier "SynchHistory" visit does not carry over.
            downloadHistoy = true;
            if (e.Parameter != null && e.Parameter.ToString() == "SynchHistory")
            {
                downloadHistoy = false;
            }
            // Subscribed here and removed in OnNavigatedFrom, so the handler is attached only
            // while this page is current.
            HardwareButtons.BackPressed += HardwareButtons_BackPressed;
            // A saved username from the last password login is filled in; otherwise the hint asks
            // for an email or phone number.
            var username = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.username);
            if (username != null)
            {
                txtUserName.Text = username;
            }
            else
            {
                txtUserName.PlaceholderText = "请输入邮箱或手机号";
            }
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            // With caching disabled, a later visit builds a new page instance and does not reuse
            // this one.
            this.NavigationCacheMode = NavigationCacheMode.Disabled;
            txtUserName.PlaceholderText = "";
            HardwareButtons.BackPressed -= HardwareButtons_BackPressed;
        }



        /// <summary>
        /// While the login web view is open, the back key closes it and stops the progress bar; the
        /// press is marked handled so the page stays put.
        /// </summary>
        private void HardwareButtons_BackPressed(object sender, BackPressedEventArgs e)
        {

            if (LogWebBrowser.Visibility == Visibility.Visible)
            {
                e.Handled = true;
                navigationHelper.HandleGoBack = true;
                this.CloseLoading();
                LogWebBrowser.Visibility = Visibility.Collapsed;
            }
            else
            {
                navigationHelper.HandleGoBack = false;
            }
        }

        private void CloseLoading()
        {
            loadingProgressBar.Visibility = Visibility.Collapsed;
            loadingProgressBar.IsOnProgress = false;
        }

        private void Loading()
        {
            loadingProgressBar.Visibility = Visibility.Visible;
            loadingProgressBar.IsOnProgress = true;
        }

        /// <summary>
        /// Password login: the whole flow runs only when the network check passes, otherwise a
        /// no-network tip is shown.
        /// </summary>
        private async void LoginButton_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                // The plain username is stored before encryption so OnNavigatedTo can show it next
                // time.
                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.username, txtUserName.Text);
                string _username = this.txtUserName.Text;
                string _password = this.txtPassWord.Password;
                _username = AESHelper.EncryptStringToAes(_username);
                _password = AESHelper.EncryptStringToAes(_password);
                // Both credentials go to the server AES-encrypted; a null response ends the
                // handler with no message.
                string response = await CommonDataService.GetJsonData(UrlHelper.MakeAccountUrl(App.Did, _username, _password));
                if (response != null)
                {
                    var obj = JObject.Parse(response);
                    var LoginResultCode = (string)obj["response"]["result"]["code"];
                    // "A00000" is the success code compared here and in the other server replies
                    // on this page.
                    if (LoginResultCode == "A00000")
                    {
                        // Log type "0" marks a password login; third-party logins store their own
                        // loginType instead.
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.LogType, "0");
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.cookie_qencry, (string)obj["response"]["result"]["data"]["cookie_qencry"]);
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.uid, (string)obj["response"]["result"]["data"]["uid"]);
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.nickname, (string)obj["response"]["result"]["data"]["uname"]);
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.usericon, (string)obj["response"]["result"]["data"]["icon"]);
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.usersignature, (string)obj["response"]["result"]["data"]["self_intro"]);
                        // The VIP block is read only when present and not empty.
                        if (obj["response"]["result"]["data"]["dordator_vip_info"] != null && obj["response"]["result"]["data"]["dordator_vip_info"].ToString() != "")
                        {
                            var vip_status = obj["response"]["result"]["data"]["dordator_vip_info"]["status"].ToString();
                            if (vip_status == "1")
                            {
                                var vip_type = obj["response"]["result"]["data"]["dordator_vip_info"]["vipType"].ToString();
                                // The deadline is saved only for an active status "1" with vipType
                                // "1" or "4"; any other combination leaves the stored deadline as
                                // it was.
                                if (vip_type == "1" || vip_type == "4")
                                {
                                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.deadline, (string)obj["response"]["result"]["data"]["dordator_vip_info"]["deadline"]["date"]);
                                }
                            }
                        }
                        // History is downloaded before leaving, so the previous page sees the new
                        // records.
                        if (downloadHistoy)
                        {
                            await DownloadHistory();
                        }
                        this.CloseLoading();
                        if (this.Frame.CanGoBack)
                            this.Frame.GoBack();
                    }
                    else
                    {
                        // "P00111" shows a not-activated message; every other failure code gets
                        // the generic wrong-username-or-password toast.
                        switch (LoginResultCode)
                        {
                            case "P00111":
                                Toast.ShowMessage("用户未激活", 3);
                                break;
                            default:
                                Toast.ShowMessage("用户名或密码不正确", 3);
                                break;
                        }
                    }
                    LoginResultCode = null;
                }
            }
            else
            {
                Toast.ShowNoNetworkTip(2);
            }
        }

        /// <summary>
        /// Password recovery opens only with network available.
        /// </summary>
        private void RetrievePassWord_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                this.Frame.Navigate(typeof(FindBackPage));
            }
            else
            {
                Toast.ShowNoNetworkTip(2);
            }
        }

        private void RegistButton_Tap(object sender, TappedRoutedEventArgs e)
        {
            this.Frame.Navigate(typeof(RegistPage));
        }

        private void SinaLoginButton_Tap(object sender, TappedRoutedEventArgs e)
        {
            loginType = "2";
            GoToLogin(loginType);
        }

        private void QQLoginButton_Tap(object sender, TappedRoutedEventArgs e)
        {
            loginType = "4";
            GoToLogin(loginType);
        }

        private void BaiduLoginButton_Tap(object sender, TappedRoutedEventArgs e)
        {
            //百度
            loginType = "1";
            GoToLogin(loginType);
        }

        private void KaiXinLoginButton_Tap(object sender, TappedRoutedEventArgs e)
        {
            loginType = "6";
            GoToLogin(loginType);
        }

        /// <summary>
        /// Opens the third-party login page for the given type inside the web view and shows the
        /// progress bar until the first load completes.
        /// </summary>
        private void GoToLogin(string type)
        {
            string url = UrlHelper.MakeOtherLogUrl(type);
            LogWebBrowser.Source = new Uri(url, UriKind.Absolute);
            LogWebBrowser.Visibility = Visibility.Visible;
            Loading();
        }

        private void LogWebBrowser_NavigationStarting(WebView sender, WebViewNavigationStartingEventArgs args)
        {
            var url = args.Uri.ToString();
            // Because && binds tighter than ||, this hides the view for any URL with
            // "oauth_verifier", or with "code" but no "client_id"; an authorize URL holding both
            // "code" and "client_id" stays visible, while a redirect holding only "code" is
            // hidden.
            if (url.Contains("oauth_verifier") || url.Contains("code") && !url.Contains("client_id"))
            {
                LogWebBrowser.Visibility = Visibility.Collapsed;
            }
        }

        private async void LogWebBrowser_LoadCompleted(object sender, NavigationEventArgs e)
        {
            this.CloseLoading();
            // The page body is read by running script in the web view; the login result is
            // expected as raw JSON text in that body.
            var result = await LogWebBrowser.InvokeScriptAsync("eval", new string[] { "document.body.innerHTML" });
            if (result != null)
            {
                // Only a body with both "domain" and "cookie_uid" is treated as the result;
                // earlier pages of the login flow fail this test and are ignored.
                if (result.Contains("domain") && result.Contains("cookie_uid"))
                {
                    JsonUserData jsonuserdata = JsonConvert.DeserializeObject<JsonUserData>(result);
                    if (jsonuserdata.code == "A00000")
                    {
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.LogType, loginType);
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.uid, jsonuserdata.data.uid);
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.nickname, jsonuserdata.data.userInfo.nickname);
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.usericon, jsonuserdata.data.userInfo.icon.l);

                        // Takes the text between the fifth '{' and the next '}' and wraps it in
                        // braces; for "a{b{c{d{e}f" the split gives "e}f", then "e", then "{e}".
                        // The result is parsed as the cookie object.
                        result = result.Split('{')[4].Split('}')[0];
                        result = "{" + result + "}";
                        JsonCookieQencry jsonCookieQencry = JsonConvert.DeserializeObject<JsonCookieQencry>(result);
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.cookie_qencry, jsonCookieQencry.value);

                        //获取用户VIP信息
                        this.GetVipInfo(jsonCookieQencry.value.ToString());
                        if (downloadHistoy)
                        {
                            await DownloadHistory();
                        }
                        // Only loginType "2" requests bind data.
                        if (this.loginType == "2")
                        {
                            this.RequestBindInfo(jsonCookieQencry.value.ToString());
                        }
                        jsonCookieQencry = null;
                    }
                }
            }
        }

        /// <summary>
        /// Fetches VIP data with the stored cookie value and saves the deadline when the code,
        /// status and v_type all match; it goes back a page even when the response is null.
        /// </summary>
        private async void GetVipInfo(string auth)
        {
            string response = await CommonDataService.GetJsonData(UrlHelper.MakeGetVipInfoUrl(App.Did, auth));
            if (response != null)
            {
                var obj = JObject.Parse(response);
                var LoginResultCode = (string)obj["response"]["result"]["code"];
                if (LoginResultCode == "A00000" && (string)obj["response"]["result"]["data"]["status"] == "1" && (string)obj["response"]["result"]["data"]["v_type"] == "1")
                {
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.deadline, (string)obj["response"]["result"]["data"]["deadline"]);
                }
                this.CloseLoading();
            }
            this.Frame.GoBack();
        }

        /// <summary>
        /// Posts a form request for bind data and handles the reply in a callback on a separate
        /// thread; any exception in that callback is swallowed, so failures leave the settings
        /// unchanged.
        /// </summary>
        private void RequestBindInfo(string auth)
        {
            string url = UrlHelper.MakeGetBindeInfoUrl(auth);
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "POST";
            request.BeginGetResponse(result =>
            {
                try
                {
                    HttpWebRequest webRequest = (HttpWebRequest)result.AsyncState;
                    Stream stream = webRequest.EndGetResponse(result).GetResponseStream();
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        string output = reader.ReadToEnd();
                        if (!string.IsNullOrEmpty(output))
                        {
                            BindeUseData bindeuserdata = JsonConvert.DeserializeObject<BindeUseData>(output);
                            if (bindeuserdata.code == "A00000" && output.Contains("weibo"))
                            {
                                // Skips past the 7 characters of weibo": and keeps text up to the
                                // first '}', then adds the brace back; for "weibo":{"atoken":"x"}
                                // this yields {"atoken":"x"}.
                                string weiboJson = output.Substring(output.IndexOf("weibo")).Substring(7).Split('}').First() + "}";
                                WeiBo weibo = JsonConvert.DeserializeObject<WeiBo>(weiboJson);
                                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.AccessToken, weibo.atoken);
                                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.UID, weibo.ouid);
                                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.Uname, weibo.ouname);
                            }
                        }
                    }
                }
                catch
                {

                }
            }, request);
        }

        private void QrCode_Tap(object sender, TappedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Restores the hint only when the box is left empty.
        /// </summary>
        private void txtUserName_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtUserName.Text))
            {
                txtUserName.PlaceholderText = "请输入邮箱或手机号";
            }
        }

        /// <summary>
        /// Replaces local history with the cloud copy of the logged-in account, using the saved
        /// cookie value; any parsing or access error ends the method silently.
        /// </summary>
        private async Task DownloadHistory()
        {
            try
            {
                PlayRecordPageVM playRecordPageVM = App.Current.Resources["PlayRecordPageVMDataSource"] as PlayRecordPageVM;
                int cloudnum = 0;
                string cloudResponse = await CommonDataService.GetJsonData(UrlHelper.MakeCloudHistoryUrl(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry), "1", "0", null, null));
                if (!(string.IsNullOrEmpty(cloudResponse)))
                {
                    var cloudobj = JObject.Parse(cloudResponse);
                    // The record count comes from download_result; if that node is missing, the
                    // lookup throws and the catch below takes over.
                    cloudnum = cloudobj["response"]["download_result"]["data"].Count();
                    int remindnum = 0;
                    // Remind entries are optional, so the raw text is checked for the key before
                    // the node is read.
                    if (cloudResponse.Contains("remind_result"))
                    {
                        remindnum = cloudobj["response"]["remind_result"]["data"].Count();
                        if (remindnum > 0)
                        {
                            // The collection is created if absent or emptied if filled, so each
                            // login shows only the latest remind list.
                            if (playRecordPageVM.RemindRecords == null)
                            {
                                playRecordPageVM.RemindRecords = new ObservableCollection<AlbumModel>();
                            }
                            else
                            {
                                if (playRecordPageVM.RemindRecords.Count > 0)
                                    playRecordPageVM.RemindRecords.Clear();
                            }
                            for (int i = 0; i < remindnum; i++)
                            {
                                AlbumModel album = XmlDataParser.GetRemindSmallAlbum(cloudobj["response"]["remind_result"]["data"][i]);
                                if (album != null)
                                {
                                    // Every remind album gets the same group label, meaning has
                                    // updates, and order key "a".
                                    album.SortedKey = "有更新";
                                    album.OrderKey = "a";
                                    playRecordPageVM.RemindRecords.Add(album);
                                }
                            }
                        }
                    }
                    if (cloudnum > 0)
                    {
                        // Local history is wiped only when the cloud has at least one record, so
                        // an empty cloud list keeps local data.
                        DataBaseHelper.HistoryClear();
                        ObservableCollection<AlbumModel> albums = new ObservableCollection<AlbumModel>();
                        // Records are walked from last to first; with 3 records the order is 2, 1,
                        // 0, and each is saved to the cloud history table and turned into an
                        // album.
                        for (int j = cloudnum - 1; j > -1; j--)
                        {
                            HistoryDataBase history = DataBaseHelper.GetHistoryDataBase(cloudobj["response"]["download_result"]["data"][j]);
                            CloudHistoryDataBase clouddata = DataBaseHelper.GetCloudHistoryDataBase(cloudobj["response"]["download_result"]["data"][j]);
                            DataBaseHelper.CloudHistoryAdd(clouddata);
                            albums.Add(PlayRecordPageVM.GetHisAlbum(history));
                        }
                        // The view model gets the whole album list in one call after the loop.
                        playRecordPageVM.OnGetPlayRecords(albums);
                    }
                }
                playRecordPageVM = null;
            }
            catch (Exception)//有没有记录，返回的报文不一样
            {

            }
        }
    }
}
