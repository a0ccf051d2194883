/*
 * Registration page that checks the email field, then registers the account and signs the user in.
 * On load, the contract checkbox is preset from UrlHelper.KEY. Leaving the user name field runs an
 * email shape check. The register button needs a network, sends the AES-encrypted credentials to
 * the register URL and parses the JSON reply. On code "A00000" the returned login data goes into
 * settings, App.IsRegistSuccess is set and the frame goes back. Other codes are turned into
 * specific messages.
 */
using Newtonsoft.Json.Linq;
using BrareRo.Common;
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.UserControls;
using System;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.System;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;


namespace BrareRo.View
{
    public sealed partial class RegistPage : Page
    {
        private NavigationHelper navigationHelper;

        public RegistPage()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
            this.Loaded += RegistPage_Loaded;
        }

        private void RegistPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The checkbox starts unchecked only when KEY matches one of these two values; any
            // other key starts it checked.
            if (UrlHelper.KEY== "APP_KEY_PLACEHOLDER_1" || UrlHelper.KEY== "APP_KEY_PLACEHOLDER_2")
            {
                checkBoxContract.IsChecked = false;
            }
            else
            {
                checkBoxContract.IsChecked = true;
            }
           
        }

        private void UserName_LostFocus(object sender, RoutedEventArgs e)
        {
            // Uses only the first '@'. It rejects "abc" (no '@'), "@abc" (index 0) and "abc@"
            // (last character), but "a@b@" passes.
            if (!tbUserName.Text.Contains("@") || (tbUserName.Text.IndexOf("@") == tbUserName.Text.Length - 1) || tbUserName.Text.IndexOf("@") == 0)
            {
                Toast.ShowMessage("邮箱格式不正确，请重新输入", 2);
                // The handler selects the field's text once the warning toast finishes, so the
                // user can retype straight away.
                Toast.Completed +=Toast_Completed; ;
            }

        }

        private void Toast_Completed(object sender, object e)
        {
            // Unsubscribes first so each failed check selects the text once; otherwise handlers
            // from earlier failures would pile up.
            Toast.Completed -= Toast_Completed;
            tbUserName.SelectAll();
        }

        private async void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            await Launcher.LaunchUriAsync(new Uri("http://passport.videoservice.example/register/protocol.php"));

        }


        private async void btnRegist_Click(object sender, RoutedEventArgs e)
        {
            if (!NetworkHelper.CheckNetworkIsAvailable())
            {
                Toast.ShowNoNetworkTip(2);
                return;
            }

            string userName = tbUserName.Text;
            string passWord = txtPassWord.Password;
            // Only the encrypted values go into the request URL. The plain user name is still read
            // from the text box later, when it is saved.
            userName = AESHelper.EncryptStringToAes(userName);
            passWord = AESHelper.EncryptStringToAes(passWord);
            string data = await CommonDataService.GetJsonData(UrlHelper.MakeRegistUrl(App.Did, userName, passWord));
            // A null or empty reply skips parsing and shows the generic failure toast at the end.
            if (!string.IsNullOrEmpty(data))
            {
                JObject registResult = JObject.Parse(data);
                string code = (string)registResult["response"]["result"]["code"];
                if (code == "A00000")
                {
                    // Awaiting the dialog keeps the settings writes and the back navigation from
                    // happening until the user dismisses it.
                    await new MessageDialog("注册成功，已经为你自动登录", "").ShowAsync();
                    string cookie = (string)registResult["response"]["result"]["login_result"]["login_data"]["cookie_qencry"];
                    string uid = (string)registResult["response"]["result"]["login_result"]["login_data"]["uid"];
                    string nickname = (string)registResult["response"]["result"]["login_result"]["login_data"]["uname"];
                    string userphoto = (string)registResult["response"]["result"]["login_result"]["login_data"]["icon"];
                    string usersignature = (string)registResult["response"]["result"]["login_result"]["login_data"]["self_intro"];

                    // Stores the unencrypted user name as typed, next to the login fields from the
                    // reply.
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.username, tbUserName.Text);
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.LogType, "0");

                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.cookie_qencry, cookie);
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.uid, uid);
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.nickname, nickname);
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.usericon, userphoto);
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.usersignature, usersignature);
                    App.IsRegistSuccess = true;
                    // Without a previous page in the frame, registration still succeeds, but the
                    // user stays on this page.
                    if (Frame.CanGoBack)
                    {
                        Frame.GoBack();
                    }

                }
                else
                {
                    // Known error codes get a toast with a specific reason; any other code falls
                    // to a modal dialog instead.
                    switch (code)
                    {
                        case "P00105":
                            Toast.ShowMessage("这个账号已经注册过啦，直接登录试试~", 3);
                            break;
                        case "P00102":
                            Toast.ShowMessage("注册失败，邮箱格式错误", 3);
                            break;
                        case "P00104":
                            Toast.ShowMessage("注册失败，密码格式错误", 3);
                            break;
                        case "A00101":
                            Toast.ShowMessage("注册失败，系统错误", 3);
                            break;
                        default:
                            await new MessageDialog("注册失败", "").ShowAsync();
                            break;
                    }
                }

            }
            else
            {
                Toast.ShowMessage("注册失败", 3);
            }

        }


    }
}
