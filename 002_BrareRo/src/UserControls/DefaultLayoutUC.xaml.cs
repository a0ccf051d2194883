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

        public static readonly DependencyProperty LayoutTypeProperty =
          DependencyProperty.Register("LayoutType", typeof(LayoutType), 
          typeof(DefaultLayoutUC), new PropertyMetadata(LayoutType.ENoType, OnLayoutTypePropertyChanged));


        public LayoutType LayoutType
        {
            get { return (LayoutType)GetValue(LayoutTypeProperty); }
            set { SetValue(LayoutTypeProperty, value); }
        }


        /// <summary>
        /// Collapses every panel before showing the one for the new type, so only one is ever
        /// visible. other2Panel is never touched here.
        /// </summary>
        private static void OnLayoutTypePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            DefaultLayoutUC ddLayoutUc = (sender as DefaultLayoutUC);
            if (ddLayoutUc == null)
            {
                return;
            }

            ddLayoutUc.mainPagePanel.Visibility = Visibility.Collapsed;
            ddLayoutUc.channelDoublePanel.Visibility = Visibility.Collapsed;
            ddLayoutUc.channelTrisPanel.Visibility = Visibility.Collapsed;
            ddLayoutUc.channelNomalPanel.Visibility = Visibility.Collapsed;
            ddLayoutUc.varietyPanel.Visibility = Visibility.Collapsed;
            ddLayoutUc.FocusPanel.Visibility = Visibility.Collapsed;
            ddLayoutUc.Visibility = Visibility.Visible;
           
            switch (ddLayoutUc.LayoutType)
            {
                case LayoutType.EMainPage:
                    {
                        ddLayoutUc.mainPagePanel.Visibility = Visibility.Visible;
                    }
                    break;
                case LayoutType.EChannelDouble:
                    {
                        ddLayoutUc.channelDoublePanel.Visibility = Visibility.Visible;
                    }
                    break;
                case LayoutType.EChannelTris:
                    {
                        ddLayoutUc.channelTrisPanel.Visibility = Visibility.Visible;
                    }
                    break;
                case LayoutType.EChannelNomal:
                // Rank pages reuse the normal channel panel.
                case LayoutType.ERank:
                    {
                        ddLayoutUc.channelNomalPanel.Visibility = Visibility.Visible;
                    }
                    break;
                case LayoutType.EChannelVariety:
                    {
                        ddLayoutUc.varietyPanel.Visibility = Visibility.Visible;
                    }
                    break;
                case LayoutType.EFocus:
                    {
                        ddLayoutUc.FocusPanel.Visibility = Visibility.Visible;
                    }
                    break;
                default:
                    {
                        // Unknown types and ENoType hide the whole control until a later valid
                        // type shows it again.
                        ddLayoutUc.Visibility = Visibility.Collapsed;
                    }
                    break;
            }
        }

        #endregion

        public DefaultLayoutUC()
        {
            this.InitializeComponent();
            // Setting the default value again does not raise the change callback, so the panels
            // keep their XAML visibility until another type is assigned.
            this.LayoutType = LayoutType.ENoType;
        }
    }
}
