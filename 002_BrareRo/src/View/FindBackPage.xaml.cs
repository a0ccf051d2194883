/*
 * Locks the display to portrait and gives this otherwise empty page a NavigationHelper bound to
 * itself, reachable through a read-only property.
 */
using BrareRo.Common;
using BrareRo.Controls;
using BrareRo.Helper;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace BrareRo.View
{
    /// <summary>
    /// 可用于自身或导航至 Frame 内部的空白页。
    /// </summary>
    public sealed partial class FindBackPage : Page
    {
        private NavigationHelper navigationHelper;
        public FindBackPage()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
            // This sets an app-wide display preference, not a page-local one, so portrait lock
            // stays in effect after navigating away until other code changes it.
            Windows.Graphics.Display.DisplayInformation.AutoRotationPreferences = Windows.Graphics.Display.DisplayOrientations.Portrait;
        }
        public NavigationHelper NavigationHelper
        {
            get { return this.navigationHelper; }
        }  
    }
}
