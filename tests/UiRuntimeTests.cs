/*
 * Checks two runtime behaviours with xUnit facts. The first checks that a Frame calls its pages'
 * OnNavigatedTo and OnNavigatedFrom hooks in order on Navigate and GoBack, with each call recorded
 * in a shared static log. The second checks that DispatcherTimer ticks and await continuations
 * both run on the UI thread that UIThread drives.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;
using Xunit;

namespace Tests
{
    /// <summary>The page life cycle and the UI thread that the app's pages rest on.</summary>
    public class UiRuntimeTests
    {
        /// <summary>
        /// Static so both nested page classes can append to it, and cleared at the start of the
        /// navigation test. Each entry names the page, the hook, the NavigationMode and, for
        /// arrivals, the parameter, for example "second to New 7".
        /// </summary>
        private static readonly List<string> Log = new List<string>();

        public class FirstPage : Page
        {
            /// <summary>
            /// Caching is enabled so that going back reuses this same instance, which the test
            /// checks with Assert.Same.
            /// </summary>
            public FirstPage() { NavigationCacheMode = NavigationCacheMode.Enabled; }
            protected override void OnNavigatedTo(NavigationEventArgs e) { Log.Add("first to " + e.NavigationMode + " " + e.Parameter); }
            protected override void OnNavigatedFrom(NavigationEventArgs e) { Log.Add("first from " + e.NavigationMode); }
        }

        public class SecondPage : Page
        {
            protected override void OnNavigatedTo(NavigationEventArgs e) { Log.Add("second to " + e.NavigationMode + " " + e.Parameter); }
            protected override void OnNavigatedFrom(NavigationEventArgs e) { Log.Add("second from " + e.NavigationMode); }
        }

        [Fact]
        public void NavigateAndGoBackRunThePageLifeCycle()
        {
            Log.Clear();
            var frame = new Frame();
            Assert.True(frame.Navigate(typeof(FirstPage), "a"));
            var first = frame.Content;
            frame.Navigate(typeof(SecondPage), 7);
            Assert.True(frame.CanGoBack);
            frame.GoBack();

            // The leaving page's from-hook runs before the arriving page's to-hook, and going back
            // hands the first page its original parameter "a" again.
            Assert.Equal(new[] { "first to New a", "first from New", "second to New 7", "second from Back", "first to Back a" }, Log);
            Assert.Same(first, frame.Content);
            // Going back to the first entry leaves the back stack empty.
            Assert.False(frame.CanGoBack);
        }

        [Fact]
        public async Task TimerTicksAndAwaitContinuationsRunOnTheUiThread()
        {
            var done = new TaskCompletionSource<bool[]>();
            await UIThread.Run(() =>
            {
                var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(10) };
                timer.Tick += async (s, e) =>
                {
                    // Stopped first so the tick fires once; a second tick would call SetResult
                    // again, and that throws.
                    timer.Stop();
                    bool tickOnUi = UIThread.IsCurrent;
                    // The sleep runs on a thread-pool thread, so the second flag shows whether the
                    // continuation came back to the UI thread.
                    await Task.Run(() => Thread.Sleep(10));
                    done.SetResult(new[] { tickOnUi, UIThread.IsCurrent });
                };
                timer.Start();
            });
            // The ten-second bound makes a tick that never arrives fail the test instead of
            // hanging it.
            var result = await done.Task.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal(new[] { true, true }, result);
            Assert.True(UIThread.WaitIdle());
        }
    }
}
