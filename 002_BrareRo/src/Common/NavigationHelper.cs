/*
 * Makes the hardware back key step back in the page's frame while the page is loaded, and keeps
 * each page's state in SuspensionManager's per-frame session dictionary under a key built from the
 * back stack depth. OnNavigatedTo picks that key and raises LoadState; OnNavigatedFrom raises
 * SaveState and stores the filled dictionary under the same key, so OnNavigatedTo must run first.
 */
using System;
using System.Collections.Generic;
using Windows.Phone.UI.Input;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace BrareRo.Common
{
    /// <summary>
    /// Page navigation aid: the hardware back key goes back in the page's frame unless the page has
    /// handled it itself (HandleGoBack), and LoadState/SaveState carry the page's state across
    /// navigations.
    /// </summary>
    public class NavigationHelper
    {
        private Page Page { get; set; }
        private Frame Frame { get { return this.Page.Frame; } }
        private string _pageKey;

        /// <summary>
        /// Set by a page whose own back handler has already dealt with the key.
        /// </summary>
        public bool HandleGoBack { get; set; }

        public event LoadStateEventHandler LoadState;
        public event SaveStateEventHandler SaveState;

        public NavigationHelper(Page page)
        {
            this.Page = page;
            // Subscribing on Loaded and removing on Unloaded limits the back handler to the page
            // on screen; without the removal a page left behind would still act on the key.
            this.Page.Loaded += (sender, e) => HardwareButtons.BackPressed += HardwareButtons_BackPressed;
            this.Page.Unloaded += (sender, e) => HardwareButtons.BackPressed -= HardwareButtons_BackPressed;
        }

        private void HardwareButtons_BackPressed(object sender, BackPressedEventArgs e)
        {
            if (this.HandleGoBack)
            {
                // Leaves e.Handled as the page's own handler set it.
                return;
            }
            if (this.Frame != null && this.Frame.CanGoBack)
            {
                // Marking the key handled stops the system's default back action, since the frame
                // goes back itself.
                e.Handled = true;
                this.Frame.GoBack();
            }
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            var frameState = SuspensionManager.SessionStateForFrame(this.Frame);
            // A page with two entries on the back stack gets "Page-2".
            this._pageKey = "Page-" + this.Frame.BackStack.Count;
            Dictionary<string, object> pageState = null;
            if (e.NavigationMode == NavigationMode.New)
            {
                // A new page drops the state kept for this depth and deeper.
                var nextPageKey = this._pageKey;
                int nextPageIndex = this.Frame.BackStack.Count;
                // Starting at a new page at depth 1 with "Page-1" and "Page-2" stored, both are
                // removed and the loop stops at the missing "Page-3".
                while (frameState.Remove(nextPageKey))
                {
                    nextPageIndex++;
                    nextPageKey = "Page-" + nextPageIndex;
                }
            }
            else if (frameState.ContainsKey(this._pageKey))
            {
                // Back or forward navigation gets the state saved when the page was left;
                // pageState stays null when none exists.
                pageState = (Dictionary<string, object>)frameState[this._pageKey];
            }
            if (this.LoadState != null)
            {
                this.LoadState(this, new LoadStateEventArgs(e.Parameter, pageState));
            }
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
            var frameState = SuspensionManager.SessionStateForFrame(this.Frame);
            var pageState = new Dictionary<string, object>();
            if (this.SaveState != null)
            {
                this.SaveState(this, new SaveStateEventArgs(pageState));
            }
            // Stored even with no SaveState handler (an empty dictionary), replacing any earlier
            // state at this key.
            frameState[_pageKey] = pageState;
        }
    }

    public class LoadStateEventArgs : EventArgs
    {
        public object NavigationParameter { get; private set; }
        public Dictionary<string, object> PageState { get; private set; }

        public LoadStateEventArgs(object navigationParameter, Dictionary<string, object> pageState)
        {
            this.NavigationParameter = navigationParameter;
            this.PageState = pageState;
        }
    }

    public class SaveStateEventArgs : EventArgs
    {
        public Dictionary<string, object> PageState { get; private set; }

        public SaveStateEventArgs(Dictionary<string, object> pageState)
        {
            this.PageState = pageState;
        }
    }

    /// <summary>
    /// The default view model dictionary of a page.
    /// </summary>
    public class ObservableDictionary : Dictionary<string, object>
    {
    }
}
