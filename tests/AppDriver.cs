using System;
using System.Threading;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Xunit;

namespace Tests
{
    /// <summary>Drives the running app on its UI thread, as the phone host does.</summary>
    public static class AppDriver
    {
        public static T Ui<T>(Func<T> func) { return UIThread.Invoke(func); }

        public static void Ui(Action action) { UIThread.Invoke(action); UIThread.WaitIdle(); }

        public static Frame Root { get { return Ui(() => (Frame)Window.Current.Content); } }

        /// <summary>Waits up to ten seconds for the condition; fails with the screen.</summary>
        public static void Until(Func<bool> done, string what)
        {
            for (int i = 0; i < 200 && !Ui(done); i++)
                Thread.Sleep(50);
            Assert.True(Ui(done), what + "\n" + Ui(Phone.Program.Screen));
        }

        public static Page Open(Type page, object parameter = null)
        {
            Ui(() => { Root.Navigate(page, parameter); });
            return Ui(() => (Page)Root.Content);
        }

        /// <summary>Goes back to the first page, so that the pages left open by a test let their players and
        /// local server go.</summary>
        public static void BackToFirstPage()
        {
            Ui(() =>
            {
                Frame frame = Window.Current.Content as Frame;
                while (frame != null && frame.CanGoBack)
                    frame.GoBack();
            });
        }

        /// <summary>The app's one toast: the first made (the frame's template makes it).</summary>
        public static BrareRo.UserControls.Toast Toast
        {
            get { return (BrareRo.UserControls.Toast)typeof(BrareRo.UserControls.Toast).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null); }
        }

        public static string ToastText()
        {
            return Toast == null ? null : ((TextBlock)Toast.FindName("txtToast")).Text;
        }

        public static T El<T>(Page page, string name) where T : class { return Ui(() => page.FindName(name) as T); }
    }
}
