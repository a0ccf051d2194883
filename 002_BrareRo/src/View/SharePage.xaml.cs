/*
 * Lets a signed-in user post a message about a video to Weibo. On arrival the page fills the text
 * box from the navigation parameter. If an access token is stored, it shows the share panel. If
 * not, it loads a login page in a WebView. When a login page finishes loading, its body is read as
 * JSON and the user profile is saved. RequestBindInfo then posts for Weibo binding data, saves the
 * token, uid and name, and refreshes the name on the UI thread. ShareButton_Click sends the text
 * with the stored token and maps the returned status codes to toasts, and two input handlers hold
 * the message to 120 characters.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BrareRo.Common;
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.UserControls;
using System;
using System.IO;
using System.Linq;
using System.Net;
using Windows.Graphics.Display;
using Windows.Phone.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Navigation;

namespace BrareRo.View
{
    /// <summary>
    /// 分享页面
    /// </summary>
    public sealed partial class SharePage : Page
    {
        /// <summary>
        /// Created in the constructor and exposed through the NavigationHelper property.
        /// </summary>
        private readonly NavigationHelper navigationHelper;

        /// <summary>
        /// Holds the text taken from textShare at the moment the share button is clicked.
        /// </summary>
        private string sendShareMsg = "";

        /// <summary>
        /// Set in LogWebBrowser_LoadCompleted before RequestBindInfo is called, so the binding
        /// callback can use it as the name when Weibo returns an empty ouname.
        /// </summary>
        private string loginNickname;

        /// <summary>
        /// 分享页面初始化
        /// </summary>
        public SharePage()
        {
            this.InitializeComponent();

            navigationHelper = new NavigationHelper(this);
            DisplayInformation.AutoRotationPreferences = DisplayOrientations.Portrait;
        }

        /// <summary>
        /// 导航帮助类，用于配置
        /// </summary>
        public NavigationHelper NavigationHelper
        {
            get { return navigationHelper; }
        }
        
        /// <summary>
        /// 页面跳转事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // The parameter is applied only on a New navigation, so returning to the page through
            // Back or Forward leaves the current text untouched.
            if (e.NavigationMode == NavigationMode.New)
            {
                string videoTitle = null;
                if (e.Parameter != null)
                {
                    videoTitle = e.Parameter.ToString();
                }
                if (!string.IsNullOrEmpty(videoTitle))
                {
                    // The video title is inserted into the FXWeiBo format string as its one
                    // argument.
                    textShare.Text = string.Format(PromtMessage.FXWeiBo, videoTitle);
                }
                
            }

            // A non-empty stored access token chooses between the share panel and the login
            // WebView.
            string accessToken = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.AccessToken);
            if (!string.IsNullOrEmpty(accessToken))
            {
                sharePanle.Visibility = Visibility.Visible;
                string uName = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.Uname);
                string nickName= IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.nickname);
                // Uname is preferred over nickname; if both are empty the text block keeps its
                // existing text.
                if(!string.IsNullOrEmpty(uName))
                {
                    UserNameTextBlock.Text = uName;
                }
                else if(!string.IsNullOrEmpty(nickName))
                {
                    UserNameTextBlock.Text = nickName;
                }
            }
            else
            {
                // Uses the same "2" that LoadCompleted later saves as LogType.
                string url = UrlHelper.MakeOtherLogUrl("2");
                LogWebBrowser.Visibility = Visibility.Visible;
                LogWebBrowser.Navigate(new Uri(url));
                
            }

          

        }

        /// <summary>
        /// 页面离开
        /// </summary>
        /// <param name="e"></param>
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

      
        /// <summary>
        /// 用户登录成功，获取用户信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void LogWebBrowser_LoadCompleted(object sender, NavigationEventArgs e)
        {
            // eval returns the rendered body markup as a string, which is expected to be the JSON
            // login result.
            string jsonUserDataValue = await LogWebBrowser.InvokeScriptAsync("eval", new string[] { "document.body.innerHTML" });
            // Only a body containing both "domain" and "cookie_uid" counts as a login result, so
            // other pages loaded in the WebView are ignored.
            if (jsonUserDataValue != null && jsonUserDataValue.Contains("domain") && jsonUserDataValue.Contains("cookie_uid")) // 刷新后得到的脚本：{"code":"A00000"}
            {
                JsonUserData userData = JsonConvert.DeserializeObject<JsonUserData>(jsonUserDataValue);
                if (userData.code == "A00000")
                {
                    // Keeps the text after the fourth '{' up to its first '}' and re-wraps it in
                    // braces; for "{a{b{c{d}}}}" the split gives "d", which becomes "{d}".
                    jsonUserDataValue = jsonUserDataValue.Split('{').ElementAt(4).Split('}').ElementAt(0);
                    jsonUserDataValue = "{" + jsonUserDataValue + "}";
                    JsonCookieQencry cookieQencry = JsonConvert.DeserializeObject<JsonCookieQencry>(jsonUserDataValue);
                    // Must run before RequestBindInfo, whose callback reads loginNickname.
                    loginNickname = userData.data.userInfo.nickname;
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.Uname, loginNickname);
                    // The full profile is rewritten only when no cookie_qencry is stored yet;
                    // otherwise only Uname from the line above changes.
                    if (IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry) == null)
                    {
                        // ClearUserInfo runs first, so the saves below are the last writes to
                        // these keys.
                        IsolatedSettingsHelper.ClearUserInfo();
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.LogType, "2"); // 保存登录类型
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.uid, userData.data.uid);
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.nickname, userData.data.userInfo.nickname);
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.usericon, userData.data.userInfo.icon.l);
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.cookie_qencry, cookieQencry.value);
                    }

                    // The cookie value doubles as the auth argument of the binding request.
                    RequestBindInfo(cookieQencry.value.ToString());
                    // The panel is shown at once, while the user name is refreshed later, when the
                    // binding response arrives.
                    sharePanle.Visibility = Visibility.Visible;
                }
            }

        }

        private void LogWebBrowser_NavigationStarting(WebView sender, WebViewNavigationStartingEventArgs args)
        {
            string strUrl = args.Uri.ToString();
            // A URL containing both "passport" and "code" hides the WebView, but the page still
            // loads and LoadCompleted still reads it.
            if (strUrl.Contains("passport") && strUrl.Contains("code"))
            {
                LogWebBrowser.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 获取微博分享需要的相关信息
        /// </summary>
        /// <param name="auth"></param>
        private void RequestBindInfo(string auth)
        {
            string url = UrlHelper.MakeGetBindeInfoUrl(auth);
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.ContentType = "application/x-www-form-urlencoded";
            request.Method = "POST";
            // The POST has no body. The callback runs off the UI thread, which is why the name
            // update goes through the Dispatcher.
            request.BeginGetResponse(async (result) =>
            {
                try
                {
                    WebResponse response = request.EndGetResponse(result);
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            string body = reader.ReadToEnd();
                            if (!string.IsNullOrEmpty(body))
                            {
                                BindeUseData bindInfo = JsonConvert.DeserializeObject<BindeUseData>(body);
                                // Binding data is read only for code A00000 with a "weibo" section
                                // present.
                                if (bindInfo.code == "A00000" && body.Contains("weibo"))
                                {
                                    // Substring(7) skips the seven characters weibo": so for
                                    // ..."weibo":{"atoken":"x","ouid":"1"}... the result is
                                    // {"atoken":"x","ouid":"1"}, cut at the first '}'.
                                    body = body.Substring(body.IndexOf("weibo")).Substring(7).Split('}').First() + "}";
                                    WeiBo weibo = JsonConvert.DeserializeObject<WeiBo>(body);
                                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.AccessToken, weibo.atoken);
                                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.UID, weibo.ouid);
                                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.Uname, weibo.ouname);
                                    // An empty ouname is replaced with the nickname from the login
                                    // step.
                                    if (string.IsNullOrEmpty(weibo.ouname))
                                    {
                                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.Uname, loginNickname);
                                    }
                                }
                                // Runs for any non-empty body, even when the code is not A00000,
                                // so the name shown is refreshed from whatever is stored.
                                await this.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, UpdateUserName);
                            }
                        }
                    }
                }
                catch
                {

                }
            }, request);
        }
        /// <summary>
        /// 分享到微博
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ShareButton_Click(object sender, RoutedEventArgs e)
        {
            // Reads the UID key written by RequestBindInfo, not the lowercase uid saved at login.
            string uid = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.UID);
            string token = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.AccessToken);
            // A missing token or a null App.tvIdForShare goes straight to the generic failure
            // toast.
            if (token != null && App.tvIdForShare != null)
            {
                sendShareMsg = textShare.Text;
                // "1" is sent only when the AttentionMe box is checked; null or unchecked sends
                // "0".
                string attentionState = "0";
                if (AttentionMe.IsChecked == true)
                {
                    attentionState = "1";
                }

                string otherParams = "localuid=" + uid + "&atteuid=1731986465" + "&isattention=" + attentionState;//添加的其他参数
                // A null response shows the failure toast below.
                string response = await CommonDataService.GetJsonData(UrlHelper.MakeSharemsgUrl(App.Did, token, App.tvIdForShare, otherParams, sendShareMsg));
                //{"response":{"header":{"respcode":"0","desc":"\u6210\u529f"},"result":{"sina":"0"}}}
               
                if (response != null)
                {
                    string status = null;
                    string sinaStatus=null;
                    JObject parsedRes = JObject.Parse(response);
                    // Each indexer path is read only when its key text appears in the response, so
                    // a missing "header" or "result" leaves the status null and not an exception.
                    if (response.Contains("respcode"))
                    {
                        status = (string)parsedRes["response"]["header"]["respcode"];
                    }

                    if (response.Contains("sina"))
                    {
                        sinaStatus = (string)parsedRes["response"]["result"]["sina"];
                    }
                    
                    
                    
                    // Only respcode "0" goes on to check the sina code: "0" is success, "1" drops
                    // the token, "2" means posting too often, and anything else is a failure.
                    if (status != null && status == "0")
                    {
                        if (sinaStatus != null)
                        {
                            if (sinaStatus == "0")
                            {
                                Toast.ShowMessage("分享成功", 3);
                                
                                // When App.isRemove is set, the oldest back-stack entry is removed
                                // once before going back, and the flag is cleared so this happens
                                // only once.
                                if (App.isRemove)
                                {
                                    App.isRemove = false;
                                    this.Frame.BackStack.RemoveAt(0);
                                }
                                this.Frame.GoBack();
                            }
                            else if (sinaStatus == "1")
                            {
                                // With the token removed, the next OnNavigatedTo shows the login
                                // WebView again.
                                IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.AccessToken);
                                Toast.ShowMessage("鉴权失效，请重新鉴权", 3);
                            }
                            else if (sinaStatus == "2")
                            {
                                Toast.ShowMessage("发布分享内容过于频繁", 3);
                            }
                            else
                            {
                                Toast.ShowMessage("分享失败，请稍后重试", 3);
                            }
                        }
                        else
                        {
                            Toast.ShowMessage("分享失败，请稍后重试", 3);
                        }
                    }
                    else
                    {
                        Toast.ShowMessage("分享失败，请稍后重试", 3);
                    }
                }
                else
                {
                    Toast.ShowMessage("分享失败，请稍后重试", 3);
                }
            }
            else
            {
                Toast.ShowMessage("分享失败，请稍后重试", 3);
            }
        }

       
       
       
        /// <summary>
        /// 更换微博账号时，重新加载登录界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeButton_Click(object sender, RoutedEventArgs e)
        {
            string url = UrlHelper.MakeOtherLogUrl("2");
            LogWebBrowser.Navigate(new Uri(url));
        }

       

        /// <summary>
        /// 限制微博输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void textShare_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Moves the caret to index 120 and warns. The text itself is not cut here, which
                // also covers changes that reach past 120 without passing the KeyDown check.
                if (textShare.Text.Length > 120)
                {
                    textShare.IsHitTestVisible = true;
                    textShare.Select(120, 0);
                    await this.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, () =>
                       {
                           Toast.ShowMessage(LoadString.GetString("TooManyMsgForShare"), 3);
                       });
                }
            }
            catch
            { 
            }
        }
        /// <summary>
        /// 限制微博输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void textShare_KeyDown(object sender, KeyRoutedEventArgs e)
        {
            // At 120 or more characters every key except Back is marked handled, so input stops
            // while deletion still works.
            if (textShare.Text.Length >= 120)
            {

                if (e.Key == Windows.System.VirtualKey.Back)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                    await this.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, () =>
                    {
                        Toast.ShowMessage(LoadString.GetString("TooManyMsgForShare"), 3);
                    });

                }

            }
        }

        /// <summary>
        /// Uses the same Uname-over-nickname order as OnNavigatedTo. It is called through the
        /// Dispatcher from the binding callback.
        /// </summary>
        private void UpdateUserName()
        {
            string uName = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.Uname);
            string nickName = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.nickname);
            if (!string.IsNullOrEmpty(uName))
            {
                UserNameTextBlock.Text = uName;
            }
            else if (!string.IsNullOrEmpty(nickName))
            {
                UserNameTextBlock.Text = nickName;
            }
        }
    }
}
