/*
 * Collects a feedback message with an optional email and phone number, validates them, then copies
 * them into the shared view model's FeedBackInfo and asks the view model to submit. OnNavigatedTo
 * resolves the view model from the application resources and makes sure FeedBackInfo exists, so it
 * must run before SubmitMsg_Click can use either. KeyDown handling caps the message at 200
 * characters. The pivot selection decides whether the command bar is shown.
 */
using BrareRo.Common;
using BrareRo.Controls;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.ViewModel;
using System;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace BrareRo.View
{
    public sealed partial class HelpAndFeedback : Page
    {
        private NavigationHelper navigationHelper;
        /// <summary>
        /// Null until the first OnNavigatedTo. It is the instance stored under the resource key, so
        /// it is shared with any other code reading that resource.
        /// </summary>
        private DORDATORMoreViewModel DordaTorMoreVM;
        private bool isOpen = false;
        public HelpAndFeedback()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
          
            if (DordaTorMoreVM == null)
            {
                DordaTorMoreVM = App.Current.Resources["DORDATORMoreViewModelDataSource"] as DORDATORMoreViewModel;
            }
            // An existing FeedBackInfo is kept across visits. It is only created when missing, so
            // values left from an earlier visit remain on the model.
            if (DordaTorMoreVM.FeedBackInfo==null)
            {
                DordaTorMoreVM.FeedBackInfo = new FeedBackModel();
            }
            isOpen = false;
            //预加载QIYIMoreInfo
            if (App.DORDATORMoreInfo==null)
            {
                DordaTorMoreVM.OnGetDORDATORMoreInfo(null);
            }
        }

        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            if (!isOpen)
            {
                isOpen = true;
            }
        }

        private void txtMsg_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private async void txtMsg_KeyDown(object sender, KeyRoutedEventArgs e)
        {
            // At 200 or more characters, every key except Backspace is swallowed and a warning is
            // shown. For example, at length 200 typing 'a' is blocked, but Backspace goes through.
            if (this.txtMsg.Text.Length >= 200)
            {
                if (e.Key == Windows.System.VirtualKey.Back)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                    await MessageBox.Show(LoadString.GetString("TooManyMsg"));
                }
            }

        }

        private async void SubmitMsg_Click(object sender, RoutedEventArgs e)
        {
            // The message must contain at least one non-whitespace character; otherwise the
            // FeedbackInfo prompt is shown.
            if (!string.IsNullOrEmpty(txtMsg.Text) && !string.IsNullOrWhiteSpace(this.txtMsg.Text))
            {
                if (!string.IsNullOrEmpty(this.txtEmail.Text))
                {
                    try
                    {
                        char lastEmailChar = this.txtEmail.Text.ElementAt(this.txtEmail.Text.Length - 1);
                        if ((lastEmailChar >= 'a' && lastEmailChar <= 'z' || lastEmailChar >= 'A' && lastEmailChar <= 'Z') && (this.txtEmail.Text.Contains('@') && this.txtEmail.Text.Contains('.')))
                        {
                            if (!string.IsNullOrEmpty(this.txtCellPhone.Text))
                            {
                                // The phone number is optional. When given, it must be exactly 11
                                // characters starting with '1'. For example, "13800000000" passes,
                                // while "23800000000" or a 10-character value shows
                                // PhoneNumberError. Other characters are not checked.
                                if (this.txtCellPhone.Text.Length == 11 && this.txtCellPhone.Text.ElementAt(0) == '1')
                                {
                                    // submit_message is async void and not awaited, so GoBack runs
                                    // as soon as it returns control, possibly before the network
                                    // message or submission finishes.
                                    submit_message();
                                    this.Frame.GoBack();
                                }
                                else
                                {
                                    await MessageBox.Show(LoadString.GetString("PhoneNumberError"));
                                }
                            }
                            else
                            {
                                submit_message();
                                this.Frame.GoBack();
                            }
                        }
                        else
                        {
                            await MessageBox.Show(LoadString.GetString("MsgIsMail"));
                        }
                    }
                    catch
                    {

                    }
                }
                else
                {
                    // With no email, only the same phone rule decides whether to submit.
                    if (!string.IsNullOrEmpty(this.txtCellPhone.Text))
                    {
                        if (this.txtCellPhone.Text.Length == 11 && this.txtCellPhone.Text.ElementAt(0) == '1')
                        {
                            submit_message();
                            this.Frame.GoBack();
                        }
                        else
                        {
                            await MessageBox.Show(LoadString.GetString("PhoneNumberError"));
                        }
                    }
                    else
                    {
                        submit_message();
                        this.Frame.GoBack();
                    }
                }
            }
            else
            {
                await MessageBox.Show(LoadString.GetString("FeedbackInfo"));
            }

        }

        private void helpPivot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The command bar is visible only on the pivot item at index 1 and collapsed on every
            // other item.
            if (this.helpPivot.SelectedIndex==1)
            {
                commandBar.Visibility = Visibility.Visible;
            }
            else
            {
                commandBar.Visibility = Visibility.Collapsed;
            }
        }

        private async void submit_message()
        {
            //Focus()方法将收取焦点，防止上个string为写完
            this.FeedbackScrollViewer.Focus(FocusState.Programmatic);
            // This is the view model's own FeedBackInfo object, so the assignments below overwrite
            // it in place rather than building a new model.
            var model = this.DordaTorMoreVM.FeedBackInfo;
            if (NetworkHelper.CheckNetworkIsAvailable()==false)
            {
                await MessageBox.Show(LoadString.GetString("NetworkIsNotVilable"));
            }
            else
            {
                // Single() needs exactly one checked feed type. With none or several checked, it
                // throws InvalidOperationException and nothing is submitted.
                model.FeedType = ((from item in this.DordaTorMoreVM.FeedTypes where item.IsChecked select item).Single()).Id;
                model.FeedBackMessage = this.txtMsg.Text;
                model.Email = this.txtEmail.Text;
                model.CellPhone = this.txtCellPhone.Text;
                // Sending is left to the view model; this method only fills in the model and hands
                // it over.
                this.DordaTorMoreVM.OnSubmitFeedBackMessage(model);
            }
        }
    }
}
