/*
 * Shows and edits the signed-in user's profile on a Windows Phone page. On Loaded it fills the
 * avatar, VIP badge, credits, signature and name from isolated settings, then calls PhotoUpdate to
 * upload a new avatar if PhotoChooserPage.IsImageAccepted is set. Nickname and signature edits
 * share one inline grid, and EditType.Text acts as the mode switch read by OkButton_Tap and
 * EditInfoBox_TextChanged. The credit panel and the edit grid each hide commandBar while open. The
 * hardware back button closes whichever is open before the page itself may navigate back.
 */
using Newtonsoft.Json.Linq;
using BrareRo.Common;
using BrareRo.Controls;
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.UserControls;
using BrareRo.ViewModel;
using System;
using System.IO;
using System.Linq;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Phone.UI.Input;
using Windows.Storage;
using Windows.Storage.Pickers;
using Windows.System;
using Windows.Storage.Streams;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;

namespace BrareRo.View
{
    public sealed partial class UserPage : Page
    {
        /// <summary>
        /// Raises LoadState/SaveState and is told through HandleGoBack whether a back press was
        /// already consumed by this page.
        /// </summary>
        private NavigationHelper navigationHelper;
        private string _param;
        public UserPage()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
            this.navigationHelper.LoadState += this.NavigationHelper_LoadState;
            this.navigationHelper.SaveState += this.NavigationHelper_SaveState;
            // Page contents are filled on every Loaded, which is also where a pending avatar from
            // the photo chooser gets picked up.
            this.Loaded += UserPage_Loaded;
        }

        /// <summary>
        /// When an overlay is visible, the press only collapses it and restores commandBar, and
        /// e.Handled keeps the page in place. HandleGoBack is set to true when an overlay took the
        /// press and false otherwise.
        /// </summary>
        void HardwareButtons_BackPressed(object sender, BackPressedEventArgs e)
        {
            if (creditGrid.Visibility == Visibility.Visible || EditUserInfoGrid.Visibility == Windows.UI.Xaml.Visibility.Visible)
            {
                this.navigationHelper.HandleGoBack = true;
                if (creditGrid.Visibility == Visibility.Visible)
                {
                    creditGrid.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
                    tbTitle.Text = "个人信息";
                }
                if (EditUserInfoGrid.Visibility == Windows.UI.Xaml.Visibility.Visible)
                {
                    EditUserInfoGrid.Visibility = Windows.UI.Xaml.Visibility.Collapsed;

                }
                commandBar.Visibility = Windows.UI.Xaml.Visibility.Visible;
                e.Handled = true;
            }
            else
            {
                this.navigationHelper.HandleGoBack = false;
            }



        }
        private void UserPage_Loaded(object sender, RoutedEventArgs e)
        {
            string _loginCookie = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);
            string _nickname = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.nickname);
            string _deadline = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.deadline);
            string _uid = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.uid);
            string _userIcon = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.usericon);
            string _usercredit = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.usercredit);
            string _userSignature = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.usersignature);
            // Avatar, VIP badge, credits and signature are shown only when a login cookie is
            // stored, but the name below is filled either way.
            if (!string.IsNullOrEmpty(_loginCookie))
            {
                // Requires the stored icon setting to hold an absolute URI whenever a cookie
                // exists, since the Uri constructor needs one.
                AccountImage.ImageSource = new BitmapImage(new Uri(_userIcon));
                if (!string.IsNullOrEmpty(_deadline))
                    imgVip.Visibility = Windows.UI.Xaml.Visibility.Visible;
                else
                    imgVip.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
                // tbCredit keeps its XAML text when no credit is stored, while YourCredit is
                // always formatted and gets an empty value in that case.
                if (_usercredit != null)
                    tbCredit.Text = _usercredit;
                YourCredit.Text = string.Format("您当前拥有积分： {0}", _usercredit);
                if (!string.IsNullOrEmpty(_userSignature))
                    AccountDec.Text = string.Format("个性签名：{0}", _userSignature);
                else
                    AccountDec.Text = "个性签名：用几句话介绍自己吧";
            }
            // Name falls back from nickname to uid, and keeps the XAML default if both are empty.
            if (!string.IsNullOrEmpty(_nickname))
                tbName.Text = _nickname;
            else if (!string.IsNullOrEmpty(_uid))
                tbName.Text = _uid;
            PhotoUpdate();
        }
        private void NavigationHelper_LoadState(object sender, LoadStateEventArgs e)
        {

        }

        private void NavigationHelper_SaveState(object sender, SaveStateEventArgs e)
        {

        }

        /// <summary>
        /// After the user confirms, stored user info is cleared, the registration flag is reset,
        /// the play-record reminders are reset, and the page goes back if it can.
        /// </summary>
        private async void Quit_Click(object sender, RoutedEventArgs e)
        {
            var result = await MessageBox.Show(LoadString.GetString("Logoff"), LoadString.GetString("syleVoVideo"), MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                IsolatedSettingsHelper.ClearUserInfo();
                App.IsRegistSuccess = false;
                (Application.Current.Resources["PlayRecordPageVMDataSource"] as PlayRecordPageVM).ResetRemindRecords();
                if (this.Frame.CanGoBack)
                    this.Frame.GoBack();
            }
        }

        private async void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            await Launcher.LaunchUriAsync(new Uri("http://www.sylevo.com"));
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            this.navigationHelper.OnNavigatedTo(e);
            // Subscribing here and unsubscribing in OnNavigatedFrom keeps the static BackPressed
            // event from calling this page while another page is shown.
            HardwareButtons.BackPressed += HardwareButtons_BackPressed;
        }
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            this.navigationHelper.OnNavigatedFrom(e);
            HardwareButtons.BackPressed -= HardwareButtons_BackPressed;
        }

        private void UserIconGrid_Tap(object sender, TappedRoutedEventArgs e)
        {
            UMengLog.SendLog(UMengLog.UserInfo_UserIcon);
            // Only starts the picker. The chosen image comes back later through PhotoChooserPage
            // and PhotoUpdate.
            LoadPictureByPicker();
        }

        private void Credit_Tap(object sender, TappedRoutedEventArgs e)
        {
            UMengLog.SendLog(UMengLog.UserInfo_Cridet);
            commandBar.Visibility = Visibility.Collapsed;
            creditGrid.Visibility = Visibility.Visible;
            tbTitle.Text = "积分";
        }

        private void QrCode_Tap(object sender, TappedRoutedEventArgs e)
        {
            UMengLog.SendLog(UMengLog.LogAfter_QrCode);
            Toast.ShowMessage("此功能暂不可用",3);
        }

        /// <summary>
        /// Builds the passport update URL from the mode in EditType.Text, the stored cookie and the
        /// escaped input, then applies the change locally only after the server reports success. An
        /// empty nickname is rejected. An empty signature resets to the default text locally
        /// without any request.
        /// </summary>
        private async void OkButton_Tap(object sender, TappedRoutedEventArgs e)
        {
            string noticeInfo = "";
            string url = "";
            if (EditType.Text == "编辑昵称")
            {
                if (string.IsNullOrWhiteSpace(EditInfoBox.Text))
                {
                    Toast.ShowMessage("亲，输入内容不能为空",3);
                    return;
                }
                url = "http://passport.sylevo.com/apis/user/update_info.action?agenttype=22&authcookie=" + IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry) + "&nickname=" + Uri.EscapeDataString(EditInfoBox.Text);
                noticeInfo = "修改昵称成功";
            }
            else if (EditType.Text == "编辑个性签名")
            {
                if (string.IsNullOrWhiteSpace(EditInfoBox.Text))
                {
                    AccountDec.Text = "个性签名：用几句话介绍自己吧";
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.usersignature, "用几句话介绍自己吧");
                    return;
                }
                url = "http://passport.sylevo.com/apis/user/update_info.action?agenttype=22&authcookie=" + IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry) + "&self_intro=" + Uri.EscapeDataString(EditInfoBox.Text);
                noticeInfo = "修改个性签名成功";
            }
            // A null response gives no feedback and leaves the edit grid open.
            string response = await CommonDataService.GetJsonData(url);
            if (response != null)
            {
                await Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, delegate()
                {
                    // Success is detected by the code "A00000" appearing anywhere in the raw
                    // response text. For example, a body containing "A00000" updates tbName and
                    // the nickname setting.
                    if (response.Contains("A00000"))
                    {
                        if (EditType.Text == "编辑昵称")
                        {
                            tbName.Text = EditInfoBox.Text;
                            IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.nickname, EditInfoBox.Text);
                        }
                        else if (EditType.Text == "编辑个性签名")
                        {
                            AccountDec.Text = string.Format("个性签名：{0}", EditInfoBox.Text);
                            IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.usersignature, EditInfoBox.Text);
                        }
                        EditUserInfoGrid.Visibility = Visibility.Collapsed;
                        commandBar.Visibility = Visibility.Visible;
                        Toast.ShowMessage(noticeInfo,3);
                    }
                    else
                    {
                        // Any other response is parsed as JSON, and its "msg" field is shown as
                        // the error toast.
                        JObject json = JObject.Parse(response);
                        Toast.ShowMessage((string)json["msg"],3);
                    }
                });
            }


        }

        private void CancelButton_Tap(object sender, TappedRoutedEventArgs e)
        {
            EditUserInfoGrid.Visibility = Visibility.Collapsed;
            commandBar.Visibility = Visibility.Visible;
        }

        private void tbName_Tap(object sender, TappedRoutedEventArgs e)
        {
            UMengLog.SendLog(UMengLog.UserInfo_NickName);
            commandBar.Visibility = Visibility.Collapsed;
            EditUserInfoGrid.Visibility = Visibility.Visible;
            EditType.Text = "编辑昵称";
            EditInfoBox.Text = "";
            // MaxLength 20 caps input at the limit that EditInfoBox_TextChanged reports, and the
            // counter starts at "0/20" because the box was just cleared.
            EditInfoBox.MaxLength = 20;
            EditInfoBox.Focus(Windows.UI.Xaml.FocusState.Programmatic);
            TextCount.Text = "0/20";

        }

        private void EditInfoBox_KeyDown(object sender, KeyRoutedEventArgs e)
        {
            if (e.Key == Windows.System.VirtualKey.Enter)
            {
                // Enter is marked handled so the key press goes no further. Saving happens only
                // through OkButton_Tap.
                e.Handled = true;
            }
        }


        private void AccountDec_Tap(object sender, TappedRoutedEventArgs e)
        {
            UMengLog.SendLog(UMengLog.UserInfo_SelfInfo);
            commandBar.Visibility = Visibility.Collapsed;
            EditUserInfoGrid.Visibility = Visibility.Visible;
            EditType.Text = "编辑个性签名";
            EditInfoBox.Text = "";
            EditInfoBox.MaxLength = 30;
            EditInfoBox.Focus(Windows.UI.Xaml.FocusState.Programmatic);
            TextCount.Text = "0/30";

        }

        /// <summary>
        /// Updates the counter against the mode's limit and warns once the limit is reached. For
        /// example, typing the 20th character of a nickname shows "20/20" and the toast. Because
        /// MaxLength stops further input, the length cannot pass that value.
        /// </summary>
        private void EditInfoBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            int strLength = EditInfoBox.Text.Length;
            if (EditType.Text == "编辑昵称")
            {
                TextCount.Text = strLength.ToString() + "/20";
                if (strLength == 20)
                {
                    Toast.ShowMessage("亲，昵称不能超过20个字哦！",3);
                }
            }
            else if (EditType.Text == "编辑个性签名")
            {
                TextCount.Text = strLength.ToString() + "/30";
                if (strLength == 30)
                {
                    Toast.ShowMessage("亲，个性签名不能超过30个字哦！",3);
                }
            }
        }

        private void EditInfoBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Losing focus closes the edit grid the same way CancelButton_Tap does.
            EditUserInfoGrid.Visibility = Visibility.Collapsed;
            commandBar.Visibility = Visibility.Visible;
        }
        #region 授权加载本地图片文件
        private void LoadPictureByPicker()
        {
            FileOpenPicker picker = new Windows.Storage.Pickers.FileOpenPicker();
            picker.ViewMode = PickerViewMode.Thumbnail;               //缩略图浏览
            picker.SuggestedStartLocation = Windows.Storage.Pickers.PickerLocationId.PicturesLibrary;  //指定打开的目录为图片库
            picker.FileTypeFilter.Add(".jpg");
            picker.FileTypeFilter.Add(".jpeg");
            picker.FileTypeFilter.Add(".png");
            // PickSingleFileAndContinue is the Windows Phone continuation picker. The app is
            // suspended, and the picked file is not returned to this method.
            picker.PickSingleFileAndContinue();
        }
        private void PhotoUpdate()
        {
            // The flag is cleared before uploading so a later Loaded does not upload the same
            // image again.
            if (PhotoChooserPage.IsImageAccepted)
            {
                PhotoChooserPage.IsImageAccepted = false;
                InMemoryRandomAccessStream stream = PhotoChooserPage.WriteStream;
                if (stream != null)
                {
                    // An empty stream is skipped, so no preview and no upload happen.
                    if (stream.Size > 0)
                    {

                        BitmapImage bmpImg = new BitmapImage();
                        // The stream is rewound so the bitmap decodes from its first byte.
                        stream.Seek(0);
                        bmpImg.SetSource(stream);
                        AccountImage.ImageSource = bmpImg;
                        Stream _stream_local = stream.AsStream();
                        // Rewound again because the upload wrapper reads the same stream after the
                        // bitmap has used it.
                        _stream_local.Position = 0;

                        Action<string, Exception> callback = async (response, exception) =>
                        {
                            // The callback disposes the shared WriteStream and clears it whether
                            // or not the upload succeeded, so the next photo starts fresh.
                            if (PhotoChooserPage.WriteStream != null)
                            {
                                PhotoChooserPage.WriteStream.Dispose();
                                PhotoChooserPage.WriteStream = null;
                            }
                            // On success the first URL in data.iconurlList is stored as the new
                            // icon, which UserPage_Loaded reads next time. Failures update nothing
                            // and show no message, though the preview has already changed.
                            if (exception == null && response.Contains("A00000"))
                            {
                                JObject json = JObject.Parse(response);
                                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.usericon, (string)json["data"]["iconurlList"][0]);
                                // The toast is marshalled to the UI thread through the Dispatcher,
                                // since the callback is not assumed to run there.
                                await Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal, () => 
                                {
                                    Toast.ShowMessage("更新头像成功", 3);
                                });
                            }

                        };
                        CommonDataService.UpdateUserIcon(_stream_local, callback);
                    }
                }

            }
        }
        #endregion



    }
}
