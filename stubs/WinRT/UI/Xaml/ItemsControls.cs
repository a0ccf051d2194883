// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Xaml.Controls, .Controls.Primitives): item controls with
// Items/ItemsSource/ItemTemplate and one container per item, selection, buttons, ranges, flyouts and popups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Windows.Foundation.Collections;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Markup;

namespace Windows.UI.Xaml.Controls
{
    public sealed partial class ItemCollection : ObservableCollection<object>, IObservableVector<object> { }

    /// <summary>Items (or ItemsSource mirrored into Items, following its collection changes) and one container per
    /// item in the items panel: the item itself when it is an element, else a container whose content is made from
    /// ItemTemplate with the item as DataContext.</summary>
    [ContentProperty(Name = "Items")]
    public partial class ItemsControl : Control
    {
        private object _itemsSource;
        private DataTemplate _itemTemplate;
        private readonly StackPanel _panel = new StackPanel { Name = "ItemsPanelRoot" };
        private bool _mirroring;
        private Action _unsubscribe;

        public ItemsControl()
        {
            Items = new ItemCollection();
            Items.CollectionChanged += (s, e) => { UpdateContainers(e); OnItemsChanged(e); };
            AddLogicalChild(_panel);
        }

        public ItemCollection Items { get; private set; }
        /// <summary>
        /// ItemsPanel is never read here. The items always go into the one StackPanel returned as
        /// ItemsPanelRoot. WinRT instead builds the panel from this template and leaves
        /// ItemsPanelRoot null until the template is applied.
        /// </summary>
        public ItemsPanelTemplate ItemsPanel { get; set; }
        /// <summary>
        /// This stub does not apply ItemContainerStyle to the containers it makes. WinRT sets it as
        /// the style of each generated container.
        /// </summary>
        public Style ItemContainerStyle { get; set; }
        public DataTemplateSelector ItemTemplateSelector { get; set; }
        public Windows.UI.Xaml.Media.Animation.TransitionCollection ItemContainerTransitions { get; set; }
        public IObservableVector<GroupStyle> GroupStyle { get; } = new GroupStyleCollection();
        public Panel ItemsPanelRoot { get { return _panel; } }

        public object ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (_unsubscribe != null) _unsubscribe();
                _unsubscribe = null;
                _itemsSource = value;
                var notify = value as INotifyCollectionChanged;
                var cvs = value as Windows.UI.Xaml.Data.CollectionViewSource;
                if (notify != null)
                {
                    notify.CollectionChanged += Source_CollectionChanged;
                    _unsubscribe = () => notify.CollectionChanged -= Source_CollectionChanged;
                }
                else if (cvs != null)
                {
                    // a view source: follow its Source and the adding/removing of its groups
                    INotifyCollectionChanged groups = null;
                    NotifyCollectionChangedEventHandler reset = (s, e) => ResetFromSource();
                    EventHandler changed = (s, e) =>
                    {
                        if (groups != null) groups.CollectionChanged -= reset;
                        groups = cvs.Source as INotifyCollectionChanged;
                        if (groups != null) groups.CollectionChanged += reset;
                        if (s != null) ResetFromSource();
                    };
                    changed(null, null);
                    cvs.SourceChanged += changed;
                    _unsubscribe = () => { cvs.SourceChanged -= changed; if (groups != null) groups.CollectionChanged -= reset; };
                }
                ResetFromSource();
                OnPropertyChanged("ItemsSource");
            }
        }

        public DataTemplate ItemTemplate
        {
            get { return _itemTemplate; }
            set { _itemTemplate = value; UpdateContainers(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset)); }
        }

        private void ResetFromSource()
        {
            _mirroring = true;
            try
            {
                Items.Clear();
                var list = _itemsSource as IEnumerable;
                var cvs = _itemsSource as Windows.UI.Xaml.Data.CollectionViewSource;
                if (cvs != null) list = cvs.View as IEnumerable;
                if (list != null) foreach (var x in list.Cast<object>().ToList()) Items.Add(x);
            }
            finally { _mirroring = false; }
        }

        private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _mirroring = true;
            try
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        for (int i = 0; i < e.NewItems.Count; i++) Items.Insert(Math.Min(Items.Count, e.NewStartingIndex < 0 ? Items.Count : e.NewStartingIndex + i), e.NewItems[i]);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        for (int i = 0; i < e.OldItems.Count; i++) if (e.OldStartingIndex >= 0 && e.OldStartingIndex < Items.Count) Items.RemoveAt(e.OldStartingIndex); else Items.Remove(e.OldItems[i]);
                        break;
                    case NotifyCollectionChangedAction.Replace:
                        Items[e.NewStartingIndex] = e.NewItems[0];
                        break;
                    default:
                        _mirroring = false;
                        ResetFromSource();
                        break;
                }
            }
            finally { _mirroring = false; }
        }

        private void UpdateContainers(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    for (int i = 0; i < e.NewItems.Count; i++) _panel.Children.Insert(e.NewStartingIndex + i, MakeContainer(e.NewItems[i]));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    for (int i = 0; i < e.OldItems.Count; i++) _panel.Children.RemoveAt(e.OldStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    _panel.Children[e.NewStartingIndex] = MakeContainer(e.NewItems[0]);
                    break;
                default:
                    _panel.Children.Clear();
                    foreach (var item in Items) _panel.Children.Add(MakeContainer(item));
                    break;
            }
        }

        private UIElement MakeContainer(object item)
        {
            DependencyObject container = IsItemItsOwnContainerOverride(item) ? (DependencyObject)item : GetContainerForItemOverride();
            var si = container as SelectorItem;
            if (si != null) si.Owner = this;
            PrepareContainerForItemOverride(container, item);
            return container as UIElement ?? new ContentPresenter { Content = item };
        }

        protected virtual bool IsItemItsOwnContainerOverride(object item) { return item is UIElement; }
        protected virtual DependencyObject GetContainerForItemOverride() { return new ContentPresenter(); }

        protected virtual void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            var cc = element as ContentControl;
            if (cc == null || ReferenceEquals(cc, item)) return;
            cc.DataContext = item;
            cc.ContentTemplate = ItemTemplate ?? (ItemTemplateSelector != null ? ItemTemplateSelector.SelectTemplate(item, cc) : null);
            cc.Content = item;
        }

        protected virtual void ClearContainerForItemOverride(DependencyObject element, object item) { }
        protected virtual void OnItemsChanged(object e) { }

        public DependencyObject ContainerFromIndex(int index) { return index >= 0 && index < _panel.Children.Count ? _panel.Children[index] : null; }
        public DependencyObject ContainerFromItem(object item) { return ContainerFromIndex(Items.IndexOf(item)); }
        public int IndexFromContainer(DependencyObject container) { return _panel.Children.IndexOf(container as UIElement); }
        public object ItemFromContainer(DependencyObject container) { int i = IndexFromContainer(container); return i >= 0 ? Items[i] : null; }

        /// <summary>What pressing an item container does (select).</summary>
        internal virtual void OnContainerPressed(SelectorItem container) { }
        /// <summary>What tapping an item container does (ItemClick).</summary>
        internal virtual void OnContainerTapped(SelectorItem container) { }

        /// <summary>The part that holds the items panel (a ScrollViewer for the list controls).</summary>
        internal virtual FrameworkElement ItemsHost { get { return _panel; } }
        internal override IEnumerable<DependencyObject> LogicalChildren { get { yield return ItemsHost; } }
    }

    public partial class DataTemplateSelector
    {
        public DataTemplate SelectTemplate(object item, DependencyObject container) { return SelectTemplateCore(item, container); }
        protected virtual DataTemplate SelectTemplateCore(object item, DependencyObject container) { return null; }
    }

    public sealed partial class GroupStyleCollection : Collection<GroupStyle>, IObservableVector<GroupStyle> { }

    public partial class GroupStyle : DependencyObject
    {
        public DataTemplate HeaderTemplate { get; set; }
        public bool HidesIfEmpty { get; set; }
    }

    /// <summary>The list controls: their items panel sits in a ScrollViewer part named "ScrollViewer".</summary>
    public partial class ListViewBase : Selector
    {
        private ScrollViewer _scroll;
        public ListViewSelectionMode SelectionMode { get; set; } = ListViewSelectionMode.Single;
        public bool IsItemClickEnabled { get; set; }
        public bool IsSwipeEnabled { get; set; }
        public object Header { get; set; }
        public object Footer { get; set; }
        /// <summary>
        /// Selection never fills or reads this list in the stub, so it stays empty whatever
        /// SelectionMode is. In WinRT it holds the selected items and follows Multiple and Extended
        /// selection.
        /// </summary>
        public IList<object> SelectedItems { get; } = new List<object>();
        public event ItemClickEventHandler ItemClick;
        /// <summary>
        /// Does nothing in this stub. WinRT scrolls the list so the item comes into view.
        /// </summary>
        public void ScrollIntoView(object item) { }
        public void ScrollIntoView(object item, ScrollIntoViewAlignment alignment) { }
        internal override bool CanSelect { get { return SelectionMode != ListViewSelectionMode.None; } }
        internal override void OnContainerTapped(SelectorItem container)
        {
            base.OnContainerTapped(container);
            if (IsItemClickEnabled) ItemClick?.Invoke(this, new ItemClickEventArgs { ClickedItem = ItemFromContainer(container), OriginalSource = container });
        }
        internal override FrameworkElement ItemsHost
        {
            get
            {
                if (_scroll == null) { _scroll = new ScrollViewer { Name = "ScrollViewer" }; _scroll.Content = ItemsPanelRoot; AddLogicalChild(_scroll); }
                return _scroll;
            }
        }
    }

    public enum ScrollIntoViewAlignment { Default = 0, Leading = 1 }

    public partial class ListView : ListViewBase
    {
        protected override DependencyObject GetContainerForItemOverride() { return new ListViewItem(); }
    }

    public partial class GridView : ListViewBase
    {
        protected override DependencyObject GetContainerForItemOverride() { return new GridViewItem(); }
    }

    public partial class ListBox : Selector
    {
        private ScrollViewer _scroll;
        public SelectionMode SelectionMode { get; set; }
        /// <summary>
        /// Selection never fills this list here, unlike WinRT, where it lists the selected items in
        /// multiple selection modes.
        /// </summary>
        public IList<object> SelectedItems { get; } = new List<object>();
        /// <summary>
        /// Does nothing in this stub, unlike WinRT, which scrolls the item into view.
        /// </summary>
        public void ScrollIntoView(object item) { }
        protected override DependencyObject GetContainerForItemOverride() { return new ListBoxItem(); }
        internal override FrameworkElement ItemsHost
        {
            get
            {
                if (_scroll == null) { _scroll = new ScrollViewer { Name = "ScrollViewer" }; _scroll.Content = ItemsPanelRoot; AddLogicalChild(_scroll); }
                return _scroll;
            }
        }
    }

    public partial class ComboBox : Selector
    {
        /// <summary>
        /// This is a plain flag in the stub: setting it opens no drop-down and raises no
        /// DropDownOpened, unlike WinRT.
        /// </summary>
        public bool IsDropDownOpen { get; set; }
        public object Header { get; set; }
        protected override DependencyObject GetContainerForItemOverride() { return new ComboBoxItem(); }
    }

    public partial class RadioButton : ToggleButton
    {
        public string GroupName { get; set; }

        /// <summary>A tap checks; a checked radio button stays checked.</summary>
        protected override void OnToggle() { IsChecked = true; }

        /// <summary>Unchecks the others of the group: the parent panel's buttons, or with a GroupName those of that name
        /// in the whole tree (the items of a list among them).</summary>
        internal override void OnChecked()
        {
            var panel = Parent as Panel;
            IEnumerable<RadioButton> group = panel == null ? Enumerable.Empty<RadioButton>() : panel.Children.OfType<RadioButton>();
            if (GroupName != null)
            {
                DependencyObject root = this;
                while (root is FrameworkElement && ((FrameworkElement)root).Parent != null) root = ((FrameworkElement)root).Parent;
                group = Tree(root).OfType<RadioButton>();
            }
            foreach (var r in group.ToList())
                if (r != this && r.GroupName == GroupName) r.IsChecked = false;
        }

        private static IEnumerable<DependencyObject> Tree(DependencyObject d) { return new[] { d }.Concat(d.GetLogicalChildren().SelectMany(Tree)); }
    }

    public partial class ListViewItem : SelectorItem { }
    public partial class GridViewItem : SelectorItem { }
    public partial class ListBoxItem : SelectorItem { }
    public partial class FlipView : Selector { }
}

namespace Windows.UI.Xaml.Controls.Primitives
{
    using Windows.UI.Xaml.Controls;

    public enum ComponentResourceLocation { Application = 0, Nested = 1 }
    public enum FlyoutPlacementMode { Top = 0, Bottom = 1, Left = 2, Right = 3, Full = 4 }

    /// <summary>Selected index/item kept in step with the owner's items; raises SelectionChanged.</summary>
    internal sealed class Selection
    {
        private readonly ItemsControl _owner;
        private readonly Action<SelectionChangedEventArgs> _raise;
        private object _item;
        public int SelectedIndex = -1;

        public Selection(ItemsControl owner, Action<SelectionChangedEventArgs> raise)
        {
            _owner = owner;
            _raise = raise;
            owner.Items.CollectionChanged += (s, e) =>
            {
                if (SelectedIndex < 0) return;
                int i = _item != null ? owner.Items.IndexOf(_item) : -1;
                if (i >= 0) { SelectedIndex = i; return; }
                Set(-1);
            };
        }

        public object SelectedItem
        {
            get { return _item; }
            set { Set(_owner.Items.IndexOf(value)); }
        }

        public void SetQuietly(int index) { SelectedIndex = index; _item = index >= 0 ? _owner.Items[index] : null; Mark(); }

        public void Set(int index)
        {
            if (index < -1 || index >= _owner.Items.Count) index = -1;
            if (index == SelectedIndex && (index < 0 || Equals(_item, _owner.Items[index]))) return;
            object old = _item;
            SetQuietly(index);
            _raise(new SelectionChangedEventArgs(old != null ? new List<object> { old } : new List<object>(), _item != null ? new List<object> { _item } : new List<object>()));
        }

        private void Mark()
        {
            for (int i = 0; i < _owner.Items.Count; i++)
            {
                var c = _owner.ContainerFromIndex(i) as SelectorItem;
                if (c != null) c.IsSelected = i == SelectedIndex;
            }
        }
    }

    public partial class Selector : ItemsControl
    {
        private readonly Selection _selection;

        public Selector() { _selection = new Selection(this, e => { OnPropertyChanged("SelectedIndex"); OnPropertyChanged("SelectedItem"); SelectionChanged?.Invoke(this, e); }); }

        public int SelectedIndex { get { return _selection.SelectedIndex; } set { _selection.Set(value); } }
        public object SelectedItem { get { return _selection.SelectedItem; } set { _selection.SelectedItem = value; } }
        /// <summary>
        /// SelectedValuePath is ignored, so SelectedValue is always the selected item itself. WinRT
        /// returns the property that the path names on that item.
        /// </summary>
        public object SelectedValue { get { return SelectedItem; } }
        public string SelectedValuePath { get; set; }
        public event SelectionChangedEventHandler SelectionChanged;

        internal virtual bool CanSelect { get { return true; } }
        internal override void OnContainerPressed(SelectorItem container)
        {
            if (CanSelect) SelectedIndex = IndexFromContainer(container);
        }
    }

    public partial class SelectorItem : ContentControl
    {
        internal ItemsControl Owner;
        public bool IsSelected { get; set; }
        protected override void OnTapped(TappedRoutedEventArgs e) { if (Owner != null) Owner.OnContainerTapped(this); }

        /// <summary>The press of a tap on this element selects the item it is in, unless a button takes it.</summary>
        internal static void Press(UIElement touched)
        {
            for (var u = touched; u != null && !(u is ButtonBase); u = (u as FrameworkElement)?.Parent as UIElement)
            {
                var item = u as SelectorItem;
                if (item != null) { if (item.Owner != null) item.Owner.OnContainerPressed(item); return; }
            }
        }
    }

    public partial class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;
        /// <summary>
        /// ClickMode is not read here. A click comes only from a tap or RaiseClick, whereas in
        /// WinRT the Press and Hover modes click earlier.
        /// </summary>
        public ClickMode ClickMode { get; set; }
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
        /// <summary>
        /// IsPressed stays false in this stub. In WinRT it is true while a pointer holds the button
        /// down.
        /// </summary>
        public bool IsPressed { get; private set; }

        /// <summary>The host presses the button (a tap does this, then raises Tapped).</summary>
        public void RaiseClick() { if (IsEnabled) OnClick(); }
        protected override void OnTapped(TappedRoutedEventArgs e)
        {
            // the button takes the tap (an item around it is not selected)
            if (IsEnabled) OnClick();
            e.Handled = true;
        }

        protected virtual void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }

    public partial class ToggleButton : ButtonBase
    {
        private bool? _isChecked = false;

        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                OnPropertyChanged("IsChecked");
                var e = new RoutedEventArgs { OriginalSource = this };
                if (value == true) { Checked?.Invoke(this, e); OnChecked(); }
                else if (value == false) Unchecked?.Invoke(this, e);
                else Indeterminate?.Invoke(this, e);
            }
        }

        public bool IsThreeState { get; set; }
        public event RoutedEventHandler Checked;
        public event RoutedEventHandler Unchecked;
        public event RoutedEventHandler Indeterminate;

        protected override void OnClick()
        {
            OnToggle();
            base.OnClick();
        }

        protected virtual void OnToggle() { IsChecked = IsThreeState ? (_isChecked == true ? null : _isChecked == null ? (bool?)false : true) : _isChecked != true; }

        internal virtual void OnChecked() { }
    }

    public delegate void RangeBaseValueChangedEventHandler(object sender, RangeBaseValueChangedEventArgs e);

    public sealed partial class RangeBaseValueChangedEventArgs : RoutedEventArgs
    {
        public double OldValue { get; set; }
        public double NewValue { get; set; }
    }

    public partial class RangeBase : Control
    {
        public static DependencyProperty MinimumProperty { get; } = DependencyProperty.Register("Minimum", typeof(double), typeof(RangeBase), new PropertyMetadata(0.0));
        public static DependencyProperty MaximumProperty { get; } = DependencyProperty.Register("Maximum", typeof(double), typeof(RangeBase), new PropertyMetadata(1.0));
        public static DependencyProperty ValueProperty { get; } = DependencyProperty.Register("Value", typeof(double), typeof(RangeBase),
            new PropertyMetadata(0.0, (d, e) => ((RangeBase)d).OnValueChanged((double)e.OldValue, (double)e.NewValue)));
        public static DependencyProperty SmallChangeProperty { get; } = DependencyProperty.Register("SmallChange", typeof(double), typeof(RangeBase), new PropertyMetadata(1.0));
        public static DependencyProperty LargeChangeProperty { get; } = DependencyProperty.Register("LargeChange", typeof(double), typeof(RangeBase), new PropertyMetadata(10.0));

        public double Minimum { get { return (double)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public double Maximum { get { return (double)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
        /// <summary>
        /// The stub stores Value as given and does not coerce it into the range from Minimum to
        /// Maximum, as WinRT RangeBase does. Changing Minimum or Maximum also leaves Value as it
        /// was.
        /// </summary>
        public double Value { get { return (double)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public double SmallChange { get { return (double)GetValue(SmallChangeProperty); } set { SetValue(SmallChangeProperty, value); } }
        public double LargeChange { get { return (double)GetValue(LargeChangeProperty); } set { SetValue(LargeChangeProperty, value); } }
        public new event RangeBaseValueChangedEventHandler ValueChanged;

        protected virtual void OnValueChanged(double oldValue, double newValue)
        {
            OnPropertyChanged("Value");
            ValueChanged?.Invoke(this, new RangeBaseValueChangedEventArgs { OldValue = oldValue, NewValue = newValue, OriginalSource = this });
        }
    }

    public sealed partial class ScrollBar : RangeBase
    {
        public Orientation Orientation { get; set; } = Orientation.Vertical;
        public double ViewportSize { get; set; }
    }

    public partial class DragStartedEventArgs : RoutedEventArgs { public double HorizontalOffset { get; set; } public double VerticalOffset { get; set; } }
    public partial class DragCompletedEventArgs : RoutedEventArgs { public bool Canceled { get; set; } }
    public partial class DragDeltaEventArgs : RoutedEventArgs { public double HorizontalChange { get; set; } public double VerticalChange { get; set; } }

    /// <summary>A flyout; the open ones are listed for the host.</summary>
    public partial class FlyoutBase : DependencyObject
    {
        public static IList<FlyoutBase> OpenFlyouts { get; } = new List<FlyoutBase>();
        public FlyoutPlacementMode Placement { get; set; }
        public FrameworkElement Target { get; private set; }
        public event EventHandler<object> Opened;
        public event EventHandler<object> Closed;
        public event EventHandler<object> Opening;

        /// <summary>The element the flyout belongs to; its content inherits that element's DataContext.</summary>
        internal FrameworkElement Owner { get; private set; }
        internal virtual IEnumerable<FrameworkElement> Elements { get { return Enumerable.Empty<FrameworkElement>(); } }

        internal void AttachTo(FrameworkElement owner)
        {
            Owner = owner;
            foreach (var e in Elements) owner.AddLogicalChild(e);
        }

        public void ShowAt(FrameworkElement placementTarget)
        {
            Target = placementTarget;
            AttachTo(placementTarget);
            Opening?.Invoke(this, null);
            if (!OpenFlyouts.Contains(this)) OpenFlyouts.Add(this);
            Opened?.Invoke(this, null);
        }

        public void Hide()
        {
            if (OpenFlyouts.Remove(this)) Closed?.Invoke(this, null);
        }

        public static DependencyProperty AttachedFlyoutProperty { get; } = DependencyProperty.RegisterAttached("AttachedFlyout", typeof(FlyoutBase), typeof(FlyoutBase), null);
        public static FlyoutBase GetAttachedFlyout(FrameworkElement element) { return (FlyoutBase)element.GetValue(AttachedFlyoutProperty); }
        public static void SetAttachedFlyout(FrameworkElement element, FlyoutBase value) { element.SetValue(AttachedFlyoutProperty, value); }
        public static void ShowAttachedFlyout(FrameworkElement flyoutOwner) { var f = GetAttachedFlyout(flyoutOwner); if (f != null) f.ShowAt(flyoutOwner); }
    }

    /// <summary>A popup; the open ones are listed for the host.</summary>
    [ContentProperty(Name = "Child")]
    public sealed partial class Popup : FrameworkElement
    {
        public static IList<Popup> OpenPopups { get; } = new List<Popup>();
        private UIElement _child;
        private bool _isOpen;
        public UIElement Child { get { return _child; } set { RemoveLogicalChild(_child); _child = value; AddLogicalChild(value); } }
        public double HorizontalOffset { get; set; }
        public double VerticalOffset { get; set; }
        public bool IsLightDismissEnabled { get; set; }
        public event EventHandler<object> Opened;
        public event EventHandler<object> Closed;

        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                if (_isOpen == value) return;
                _isOpen = value;
                if (value) { OpenPopups.Add(this); Opened?.Invoke(this, null); }
                else { OpenPopups.Remove(this); Closed?.Invoke(this, null); }
            }
        }

        internal override IEnumerable<DependencyObject> LogicalChildren { get { if (_child != null) yield return _child; } }
    }
}
