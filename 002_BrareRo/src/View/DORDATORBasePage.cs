/*
 * Hides the status bar when a page is constructed and derives two flags from navigation that
 * subclasses can read. On arrival, NeedRefreshData is set for a new navigation or when
 * App.isFromStone is true. On departure, NeedClearData is set by comparing the frame's back stack
 * size before and after the navigation.
 */
using System;
using System.Linq;
using Windows.Graphics.Display;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace BrareRo.View
{
    public class DORDATORBasePage : Page
    {
        public event Windows.UI.Xaml.RoutedEventHandler QimoButtonClick;
        public event Windows.UI.Xaml.RoutedEventHandler ExitControlerClick;
        public event Windows.UI.Xaml.RoutedEventHandler QimoOperateCompleted;
        protected bool NeedClearData = true;
        protected bool NeedRefreshData;
        private int backStackCountBefore;
        private int backStackCountAfter;
        protected bool IsSupportQimo = false;
        public DORDATORBasePage()
        {
            StatusBar statusBar = StatusBar.GetForCurrentView();
            statusBar.HideAsync();
            BindingDORDATORBasePage();
        }

        private void BindingDORDATORBasePage()
        {

        }

       

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            if (e.NavigationMode == NavigationMode.New || App.isFromStone)
            {
                NeedRefreshData = true;
            }
            else {
                NeedRefreshData = false;
            }
        }

       
        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            // Snapshot taken before the frame changes its back stack, so OnNavigatedFrom has a
            // baseline to compare against.
            backStackCountBefore = this.Frame.BackStack.Count();
        }


        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            backStackCountAfter = this.Frame.BackStack.Count();
            // A shrinking back stack means this page was popped. For example, 3 before and 2 after
            // gives true, while a forward navigation pushes this page and gives 4, which is false.
            if (backStackCountBefore > backStackCountAfter)
            {
                NeedClearData = true;
            }
            else {

                NeedClearData = false;
            }
        }
       
    }
}
