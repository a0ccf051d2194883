/*
 * A ListView that tells listeners when the user has scrolled to the bottom, and forwards
 * item-container preparation to an event. After Loaded finds and hooks the template's
 * ScrollViewer, every ViewChanged compares the vertical scroll bar's Value with its Maximum.
 * OnAtEndEvent is raised once per distinct end offset. PrepareContainerForItemOverride runs the
 * base preparation first and then hands the container and its item to OnPrepareContainerForItem.
 */
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace BrareRo.Controls
{
    public class DynamicListView : ListView
    {
        private ScrollViewer _contentScrollViewer;
        /// <summary>
        /// Holds the offset that last triggered OnAtEndEvent, so one arrival at the end is reported
        /// only once.
        /// </summary>
        private double _lastReportedValue;
        public event PrepareContainerHandler OnPrepareContainerForItem;
        public event OnAtEndHandler OnAtEndEvent;

        public DynamicListView()
        {
            this.Loaded += DynamicListView_Loaded;
        }

        private void DynamicListView_Loaded(object sender, RoutedEventArgs e)
        {
            if (_contentScrollViewer == null)
            {
                _contentScrollViewer = UIUtil.FindVisualChild(this, "ScrollViewer") as ScrollViewer;
            }
            if (_contentScrollViewer != null)
            {
                // The unsubscribe first prevents a duplicate handler when Loaded runs again for
                // the same control.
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
            // Value can reach or pass Maximum at the bottom. For example, Value 1200 with Maximum
            // 1200 and a stored 600 fires and stores 1200, while Maximum 0 means nothing can
            // scroll and never fires.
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
