/*
 * A ListBox that raises OnAtEndEvent when vertical scrolling reaches the end, and lets callers
 * adjust each item container. On Loaded it looks up the template's ScrollViewer and subscribes to
 * ViewChanged. Each view change then reads the vertical scroll bar's Value and Maximum.
 * PrepareContainerForItemOverride passes each prepared container and its item on to
 * OnPrepareContainerForItem.
 */
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace BrareRo.Controls
{
    public class DynamicListBox : ListBox
    {
        private ScrollViewer _contentScrollViewer;
        /// <summary>
        /// Value at which OnAtEndEvent last fired. Another event at the same end offset is ignored,
        /// but once Maximum grows and the view reaches the new end, the larger Value fires again.
        /// </summary>
        private double _lastReportedValue;
        public event PrepareContainerHandler OnPrepareContainerForItem;
        public event OnAtEndHandler OnAtEndEvent;

        public DynamicListBox()
        {
            this.Loaded += DynamicListBox_Loaded;
        }

        private void DynamicListBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (_contentScrollViewer == null)
            {
                _contentScrollViewer = UIUtil.FindVisualChild(this, "ScrollViewer") as ScrollViewer;
            }
            if (_contentScrollViewer != null)
            {
                // Removing before adding keeps exactly one subscription if Loaded is raised more
                // than once.
                _contentScrollViewer.ViewChanged -= scrollViewer_ViewChanged;
                _contentScrollViewer.ViewChanged += scrollViewer_ViewChanged;
            }
        }

        private void scrollViewer_ViewChanged(object sender, ScrollViewerViewChangedEventArgs e)
        {
            var scrollBar = UIUtil.FindVisualChild(_contentScrollViewer, "VerticalScrollBar") as ScrollBar;
            object currentValue = scrollBar.GetValue(RangeBase.ValueProperty);
            object maxValue = scrollBar.GetValue(RangeBase.MaximumProperty);
            if (currentValue == null || maxValue == null) return;
            double nowValue = (double)currentValue;
            double maxRange = (double)maxValue;
            // Example: Maximum 800, Value 800, last 0 fires and stores 800, and a second event at
            // 800 is skipped. A Maximum of 0 has no scroll range, so nothing fires.
            if (nowValue >= maxRange && maxRange > 0 && nowValue != _lastReportedValue)
            {
                _lastReportedValue = nowValue;
                if (OnAtEndEvent != null)
                {
                    OnAtEndEvent(sender, e);
                }
            }
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            if (OnPrepareContainerForItem != null)
            {
                OnPrepareContainerForItem(element, item);
            }
        }

        public delegate void PrepareContainerHandler(DependencyObject element, object item);
        public delegate void OnAtEndHandler(object sender, ScrollViewerViewChangedEventArgs e);
    }
}
