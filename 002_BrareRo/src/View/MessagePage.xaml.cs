/*
 * Shows a list of messages and opens an album page for a tapped message. OnNavigatedTo marks a new
 * navigation with a flag. The Loaded handler then reads the view model from application resources
 * and fetches messages only when that flag is set. Leaving the page by Back empties and drops the
 * message collection. A tap writes the play-log source fields to shared app data, then navigates
 * to AlbumPage with the message's album and TV ids.
 */
namespace BrareRo.View
{
    using BrareRo.Common;
    using BrareRo.Model;
    using BrareRo.ViewModel;
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices.WindowsRuntime;
    using Windows.Foundation;
    using Windows.Graphics.Display;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Controls.Primitives;
    using Windows.UI.Xaml.Documents;
    using Windows.UI.Xaml.Input;
    using Windows.UI.Xaml.Markup;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Media.Animation;
    using Windows.UI.Xaml.Navigation;

    public sealed partial class MessagePage : Page, IComponentConnector
    {
        private MessagePageViewModel mpVM;
        /// <summary>
        /// Set by a New navigation and cleared once messages are requested, so each fresh arrival
        /// fetches exactly once.
        /// </summary>
        private bool needGetMessage;
        private readonly NavigationHelper navigationHelper;

        public MessagePage()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
            // AutoRotationPreferences is a static, app-wide setting, so this portrait preference
            // also applies after leaving the page.
            DisplayInformation.AutoRotationPreferences =  DisplayOrientations.Portrait;
        }

        public NavigationHelper NavigationHelper
        {
            get
            {
                return this.navigationHelper;
            }
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Back and Forward navigations leave the flag unchanged, so they don't trigger a new
            // fetch.
            if (e.NavigationMode == NavigationMode.New)
            {
                this.needGetMessage = true;
            }
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            // The null checks cover leaving before Loaded has set the view model or before any
            // list exists.
            if ((e.NavigationMode == NavigationMode.Back) && ((this.mpVM != null) && (this.mpVM.Messages != null)))
            {
                this.mpVM.Messages.Clear();
                this.mpVM.Messages = null;
            }
        }

        private void MessageItem_Tapped(object sender, TappedRoutedEventArgs e)
        {
            // A Message comes only from the tapped StackPanel's DataContext; any other context
            // gives null and the tap is ignored.
            Message message = (sender as StackPanel).DataContext as Message;
            if (message != null)
            {
                App.VvData.PlayLog_From_Type = "52";
                App.VvData.PlayLog_From_Sub_Type = "0";
                NavigateData data = new NavigateData();
                data.AlbumId = message.MessageAlbumId;
                data.TvId = message.MessageTvId;
                base.Frame.Navigate(typeof(AlbumPage), data);
            }
        }

        private void MessagePage_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.mpVM == null)
            {
                // The view model comes from application resources once and is kept for later
                // Loaded events.
                this.mpVM = Application.Current.Resources["MessagePageViewModelDataSource"] as MessagePageViewModel;
            }
            if (this.needGetMessage)
            {
                // The flag is reset before fetching, so a later Loaded without a new navigation
                // skips the fetch.
                this.needGetMessage = false;
                this.mpVM.GetMessages();
            }
        }
    }
}
