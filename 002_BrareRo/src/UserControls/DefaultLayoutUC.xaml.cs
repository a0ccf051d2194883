/*
 * A user control that shows one of six named child panels, chosen by its LayoutType dependency
 * property. Each change of LayoutType runs a static callback that collapses all six panels, makes
 * the control visible, and then reveals only the panel for the new type. EChannelNomal and ERank
 * share one panel. Any other value, including ENoType, collapses the whole control.
 */
using Windows.UI.Xaml.Documents;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using BrareRo.View;

// “用户控件”项模板在 http://go.microsoft.com/fwlink/?LinkId=234236 上提供

namespace BrareRo.UserControls
{
    public sealed partial class DefaultLayoutUC : UserControl
    {
        #region Dependency

        /// <summary>
        /// Registered with ENoType as the default and OnLayoutTypePropertyChanged as the callback,
        /// so a new value from XAML, a binding or code re-runs the panel selection.
        /// </summary>
        public static readonly DependencyProperty LayoutTypeProperty =
          DependencyProperty.Register("LayoutType", typeof(LayoutType), 
          typeof(DefaultLayoutUC), new PropertyMetadata(LayoutType.ENoType, OnLayoutTypePropertyChanged));


        public LayoutType LayoutType
        {
            get { return (LayoutType)GetValue(LayoutTypeProperty); }
            set { SetValue(LayoutTypeProperty, value); }
        }


        /// <summary>
        /// Static and shared by every instance, so the control being changed is recovered from
        /// sender. If the cast fails, the callback does nothing.
        /// </summary>
        private static void OnLayoutTypePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            DefaultLayoutUC layout = (sender as DefaultLayoutUC);
            if (layout == null)
            {
                return;
            }

            // Collapse every panel first, so that after the switch at most one panel is visible,
            // whatever the previous type had shown.
            layout.mainPagePanel.Visibility = Visibility.Collapsed;
            layout.channelDoublePanel.Visibility = Visibility.Collapsed;
            layout.channelTrisPanel.Visibility = Visibility.Collapsed;
            layout.channelNomalPanel.Visibility = Visibility.Collapsed;
            layout.varietyPanel.Visibility = Visibility.Collapsed;
            layout.FocusPanel.Visibility = Visibility.Collapsed;
            // Make the control visible again before the switch, so a control hidden by an earlier
            // ENoType or unknown value reappears once a known type is set.
            layout.Visibility = Visibility.Visible;
           
            switch (layout.LayoutType)
            {
                case LayoutType.EMainPage:
                    {
                        layout.mainPagePanel.Visibility = Visibility.Visible;
                    }
                    break;
                case LayoutType.EChannelDouble:
                    {
                        layout.channelDoublePanel.Visibility = Visibility.Visible;
                    }
                    break;
                case LayoutType.EChannelTris:
                    {
                        layout.channelTrisPanel.Visibility = Visibility.Visible;
                    }
                    break;
                // Both types fall through to the same channelNomalPanel.
                case LayoutType.EChannelNomal:
                case LayoutType.ERank:
                    {
                        layout.channelNomalPanel.Visibility = Visibility.Visible;
                    }
                    break;
                case LayoutType.EChannelVariety:
                    {
                        layout.varietyPanel.Visibility = Visibility.Visible;
                    }
                    break;
                case LayoutType.EFocus:
                    {
                        layout.FocusPanel.Visibility = Visibility.Visible;
                    }
                    break;
                default:
                    {
                        // Unknown types and ENoType hide the whole control until a later valid
                        // type shows it again.
                        layout.Visibility = Visibility.Collapsed;
                    }
                    break;
            }
        }

        #endregion

        public DefaultLayoutUC()
        {
            // InitializeComponent must run before LayoutType is assigned, because the change
            // callback reads the named panels that the XAML creates.
            this.InitializeComponent();
            this.LayoutType = LayoutType.ENoType;
        }
    }
}
