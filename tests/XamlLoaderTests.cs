/*
 * Checks the XAML loading that pages and user controls rely on. It covers named elements found
 * through FindName, Click handlers wired to private methods, bindings that follow a dotted path
 * and write back in two-way mode, and item templates that follow an observable collection. The
 * last three tests check the visibility and timing rules of the app's DefaultLayoutUC,
 * DordatorProgressBar and Toast. Load writes each XAML string to its own file and loads it into an
 * already built object. Item and ViewModel raise PropertyChanged on every set so that bindings see
 * each change.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using BrareRo.UserControls;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Animation;
using Xunit;

namespace Tests
{
    /// <summary>The XAML loading the app's pages and user controls rest on (Application.LoadComponent).</summary>
    public class XamlLoaderTests
    {
        /// <summary>
        /// Spliced into every root element so that both the presentation types and x:Name resolve.
        /// </summary>
        const string Ns = "xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"";

        /// <summary>Writes the XAML under the output folder and loads it into the component, as InitializeComponent does.</summary>
        static void Load(object component, string xaml)
        {
            // A fresh GUID per call keeps tests from loading each other's files. The file is
            // written under AppContext.BaseDirectory at the same relative path the ms-appx URI
            // names.
            string name = "XamlLoaderTests/" + Guid.NewGuid().ToString("N") + ".xaml";
            string path = Path.Combine(AppContext.BaseDirectory, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, xaml);
            Application.LoadComponent(component, new Uri("ms-appx:///" + name));
        }

        public class TestPage : Page
        {
            public int Clicks;
            /// <summary>
            /// Kept private; the loader must still wire the Click attribute to it by name, and the
            /// click test counts the calls.
            /// </summary>
            private void Ok_Click(object sender, RoutedEventArgs e) { Clicks++; }
        }

        public class Item : INotifyPropertyChanged
        {
            private string _title;
            public string Title { get { return _title; } set { _title = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Title")); } }
            public event PropertyChangedEventHandler PropertyChanged;
        }

        public class ViewModel : INotifyPropertyChanged
        {
            private Item _item;
            /// <summary>
            /// Replacing Item raises "Item", which tells a binding on Item.Title to move to the new
            /// object.
            /// </summary>
            public Item Item { get { return _item; } set { _item = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item")); } }
            public ObservableCollection<string> Names { get; } = new ObservableCollection<string>();
            public event PropertyChangedEventHandler PropertyChanged;
        }

        [Fact]
        public void PageBuiltFromXamlHasItsNamedElementsAndWiredHandlers()
        {
            var page = new TestPage();
            Load(page, "<Page " + Ns + "><Page.Resources><Storyboard x:Name=\"Show\"><DoubleAnimationUsingKeyFrames>"
                + "<EasingDoubleKeyFrame x:Name=\"Last\" KeyTime=\"0:0:3\"/></DoubleAnimationUsingKeyFrames></Storyboard></Page.Resources>"
                + "<Grid x:Name=\"Box\"><Button x:Name=\"Ok\" Content=\"OK\" Click=\"Ok_Click\"/></Grid></Page>");

            var ok = (Button)page.FindName("Ok");
            // The Grid is the page's root content, so looking up "Box" returns the very object in
            // page.Content.
            Assert.Same(page.Content, page.FindName("Box"));
            Assert.Equal("OK", ok.Content);
            ok.RaiseClick();
            Assert.Equal(1, page.Clicks);
            // The KeyTime text "0:0:3" parses as three seconds.
            Assert.Equal(TimeSpan.FromSeconds(3), ((EasingDoubleKeyFrame)page.FindName("Last")).KeyTime.TimeSpan);
        }

        [Fact]
        public void BindingFollowsEachStepOfItsPathAndWritesBackTwoWay()
        {
            var control = new UserControl();
            Load(control, "<UserControl " + Ns + "><StackPanel><TextBlock x:Name=\"Title\" Text=\"{Binding Item.Title}\"/>"
                + "<TextBox x:Name=\"Edit\" Text=\"{Binding Item.Title, Mode=TwoWay}\"/></StackPanel></UserControl>");
            var title = (TextBlock)control.FindName("Title");
            var vm = new ViewModel { Item = new Item { Title = "a" } };

            control.DataContext = vm;
            Assert.Equal("a", title.Text);
            vm.Item.Title = "b";
            Assert.Equal("b", title.Text);
            // Swapping the whole Item must re-resolve the path, not just keep following the old
            // item.
            vm.Item = new Item { Title = "c" };
            Assert.Equal("c", title.Text);
            ((TextBox)control.FindName("Edit")).Text = "typed";
            Assert.Equal("typed", vm.Item.Title);
            Assert.Equal("typed", title.Text);
        }

        [Fact]
        public void ItemsSourceMakesOneTemplatedElementPerItemAndFollowsTheCollection()
        {
            var control = new UserControl();
            Load(control, "<UserControl " + Ns + "><ItemsControl x:Name=\"List\" ItemsSource=\"{Binding Names}\">"
                + "<ItemsControl.ItemTemplate><DataTemplate><TextBlock Text=\"{Binding}\"/></DataTemplate></ItemsControl.ItemTemplate></ItemsControl></UserControl>");
            var list = (ItemsControl)control.FindName("List");
            var vm = new ViewModel();
            vm.Names.Add("one");
            // DataContext is set after the first Add, so the control must pick up existing items
            // and then follow the later Add and RemoveAt.
            control.DataContext = vm;
            vm.Names.Add("two");
            vm.Names.RemoveAt(0);

            // After "two" is added and "one" removed, exactly one ContentPresenter remains, and
            // its template root shows "two".
            var element = (TextBlock)((ContentPresenter)Assert.Single(list.ItemsPanelRoot.Children)).ContentTemplateRoot;
            Assert.Equal("two", element.Text);
        }

        [Fact]
        public void DefaultLayoutShowsOnlyThePanelOfItsLayoutType()
        {
            var layout = new DefaultLayoutUC();
            layout.LayoutType = LayoutType.EChannelTris;
            Assert.Equal(Visibility.Visible, ((StackPanel)layout.FindName("channelTrisPanel")).Visibility);
            Assert.Equal(Visibility.Collapsed, ((StackPanel)layout.FindName("mainPagePanel")).Visibility);

            layout.LayoutType = LayoutType.ERank;
            Assert.Equal(Visibility.Visible, ((StackPanel)layout.FindName("channelNomalPanel")).Visibility);
            Assert.Equal(Visibility.Collapsed, ((StackPanel)layout.FindName("channelTrisPanel")).Visibility);
            // ESearch collapses the whole control rather than switching panels.
            layout.LayoutType = LayoutType.ESearch;
            Assert.Equal(Visibility.Collapsed, layout.Visibility);
        }

        [Fact]
        public void ProgressBarShowsItsCaptionOnlyWhileLoading()
        {
            var bar = new DordatorProgressBar();
            var caption = (TextBlock)bar.FindName("txtProgressBarText");
            var progress = (ProgressBar)bar.FindName("moreProgressBar");
            bar.Text = "loading";
            bar.IsOnProgress = true;
            Assert.Equal("loading", caption.Text);
            Assert.True(progress.IsIndeterminate);
            Assert.Equal(Visibility.Visible, caption.Visibility);

            // Turning progress off stops the indeterminate state and collapses the caption. The
            // caption's text is not checked.
            bar.IsOnProgress = false;
            Assert.False(progress.IsIndeterminate);
            Assert.Equal(Visibility.Collapsed, caption.Visibility);
        }

        [Fact]
        public void ToastShowsTheMessageForTheGivenTimeAndRaisesCompleted()
        {
            // The first Toast made is the one that shows messages (the app's frame may have made it already).
            new Toast();
            // Reads the instance that shows messages from AppDriver.
            var toast = AppDriver.Toast;
            int completed = 0;
            // Completed is a static event, so this handler stays attached after the test ends.
            Toast.Completed += (s, e) => completed++;
            Toast.ShowMessage("saved", 2f);
            // Lets queued UI work run before the checks, so Completed can have been raised by
            // then.
            Assert.True(UIThread.WaitIdle());

            Assert.Equal("saved", ((TextBlock)toast.FindName("txtToast")).Text);
            Assert.Equal(TimeSpan.FromSeconds(2), ((EasingDoubleKeyFrame)toast.FindName("lastKeyTime_O")).KeyTime.TimeSpan);
            // The end key time is the given 2 seconds plus 0.3, so the storyboard runs to 2.3
            // seconds.
            Assert.Equal(TimeSpan.FromSeconds(2.3), ((EasingDoubleKeyFrame)toast.FindName("endKeyTime_Y")).KeyTime.TimeSpan);
            Assert.True(completed > 0);
        }
    }
}
