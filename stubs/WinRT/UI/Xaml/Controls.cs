// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Xaml.Controls, .Controls.Primitives): controls as property
// bags with their events and a logical tree (Children, Content, Child, item containers). No layout, no drawing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media;

namespace Windows.UI.Xaml.Controls
{
    /// <summary>
    /// Stub controls for the phone's XAML framework that keep only properties, events and a logical
    /// tree. Setters and the owned collections link and unlink children through AddLogicalChild and
    /// RemoveLogicalChild. A ContentControl with a template shows its Content in the template's
    /// ContentPresenter; without one, non-element content gets an element built from
    /// ContentTemplate. ScrollViewer estimates how far it can scroll from the heights the XAML
    /// declares, and ChangeView moves it at once. Pivot keeps its selection in a shared Selection
    /// helper, and flyouts attach to the element that owns them.
    /// </summary>
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);
    public delegate void NotifyEventHandler(object sender, NotifyEventArgs e);
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public enum Orientation { Vertical = 0, Horizontal = 1 }
    public enum ScrollBarVisibility { Disabled = 0, Auto = 1, Hidden = 2, Visible = 3 }
    public enum ScrollMode { Disabled = 0, Enabled = 1, Auto = 2 }
    public enum SelectionMode { Single = 0, Multiple = 1, Extended = 2 }
    public enum ListViewSelectionMode { None = 0, Single = 1, Multiple = 2, Extended = 3 }
    public enum ClickMode { Release = 0, Press = 1, Hover = 2 }
    public enum Symbol
    {
        Previous = 57600, Next = 57601, Play = 57602, Pause = 57603, Edit = 57604, Save = 57605, Clear = 57606, Delete = 57607,
        Remove = 57608, Add = 57609, Cancel = 57610, Accept = 57611, More = 57612, Redo = 57613, Undo = 57614, Home = 57615,
        Up = 57616, Forward = 57617, Back = 57618, Favorite = 57619, Camera = 57620, Setting = 57621, Video = 57622, Sync = 57623,
        Download = 57624, Mail = 57625, Find = 57626, Help = 57627, Upload = 57628, Emoji = 57629, Clock = 57633, Refresh = 57673,
        Crop = 57635, Filter = 57660, Send = 57682, Stop = 57690, Contact = 57661, Pin = 57665, UnPin = 57750, Share = 57797,
        UnFavorite = 57749, Comment = 57658, Like = 57664, Dislike = 57663, World = 57656, Zoom = 57747, Volume = 57671,
    }

    public sealed partial class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList<object> removedItems, IList<object> addedItems) { RemovedItems = removedItems; AddedItems = addedItems; }
        public IList<object> AddedItems { get; private set; }
        public IList<object> RemovedItems { get; private set; }
    }

    public sealed partial class TextChangedEventArgs : RoutedEventArgs { }
    public sealed partial class ItemClickEventArgs : RoutedEventArgs { public object ClickedItem { get; set; } }

    public sealed partial class NotifyEventArgs
    {
        public NotifyEventArgs(string value) { Value = value; }
        public string Value { get; private set; }
        public Uri CallingUri { get; set; }
    }

    /// <summary>Children of a panel: adding links the element into the logical tree.</summary>
    public sealed partial class UIElementCollection : Collection<UIElement>
    {
        private readonly FrameworkElement _owner;
        internal UIElementCollection(FrameworkElement owner) { _owner = owner; }
        protected override void InsertItem(int index, UIElement item) { base.InsertItem(index, item); _owner.AddLogicalChild(item); }
        protected override void SetItem(int index, UIElement item) { _owner.RemoveLogicalChild(this[index]); base.SetItem(index, item); _owner.AddLogicalChild(item); }
        protected override void RemoveItem(int index) { _owner.RemoveLogicalChild(this[index]); base.RemoveItem(index); }
        protected override void ClearItems() { foreach (var c in this) _owner.RemoveLogicalChild(c); base.ClearItems(); }
        public void Move(uint oldIndex, uint newIndex) { var x = this[(int)oldIndex]; RemoveAt((int)oldIndex); Insert((int)newIndex, x); }
    }

    /// <summary>A list whose members join the owner's logical tree (Hub sections, command bar buttons, flyout items).</summary>
    public partial class OwnedCollection<T> : Collection<T>, IObservableVector<T>
    {
        private readonly FrameworkElement _owner;
        internal OwnedCollection(FrameworkElement owner) { _owner = owner; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); _owner.AddLogicalChild(item); }
        protected override void SetItem(int index, T item) { _owner.RemoveLogicalChild(this[index]); base.SetItem(index, item); _owner.AddLogicalChild(item); }
        protected override void RemoveItem(int index) { _owner.RemoveLogicalChild(this[index]); base.RemoveItem(index); }
        protected override void ClearItems() { foreach (var c in this) _owner.RemoveLogicalChild(c); base.ClearItems(); }
    }

    public partial class Control : FrameworkElement
    {
        private FocusState _focusState;
        private bool _isEnabled = true;

        /// <summary>
        /// IsEnabledChanged handlers get null as their event data here; the platform passes
        /// DependencyPropertyChangedEventArgs that hold the old and new values.
        /// </summary>
        public bool IsEnabled { get { return _isEnabled; } set { if (_isEnabled == value) return; _isEnabled = value; OnPropertyChanged("IsEnabled"); IsEnabledChanged?.Invoke(this, null); } }
        public event EventHandler<object> IsEnabledChanged;
        public FocusState FocusState { get { return _focusState; } }
        public bool IsTabStop { get; set; } = true;
        public Brush Background { get; set; }
        public Brush Foreground { get; set; }
        public Brush BorderBrush { get; set; }
        public Thickness BorderThickness { get; set; }
        public Thickness Padding { get; set; }
        public double FontSize { get; set; } = 15;
        public FontFamily FontFamily { get; set; }
        public Windows.UI.Text.FontWeight FontWeight { get; set; }
        public HorizontalAlignment HorizontalContentAlignment { get; set; }
        public VerticalAlignment VerticalContentAlignment { get; set; }
        private ControlTemplate _template;
        /// <summary>The control's template; its content becomes the control's child (see ContentControl).</summary>
        public ControlTemplate Template { get { return _template; } set { _template = value; OnTemplateChanged(); } }
        /// <summary>
        /// Setting Template applies it at once and calls OnApplyTemplate from the setter; the
        /// platform applies a template and calls OnApplyTemplate during layout or through
        /// ApplyTemplate.
        /// </summary>
        internal virtual void OnTemplateChanged() { OnApplyTemplate(); }

        /// <summary>
        /// This always returns true and never checks IsEnabled, IsTabStop or visibility; the
        /// platform's Focus returns false when the control cannot take focus. All other focused
        /// controls lose focus first, so at most one control is focused, and a control that already
        /// has focus keeps its old FocusState.
        /// </summary>
        public bool Focus(FocusState value)
        {
            if (_focusState != FocusState.Unfocused) return true;
            foreach (var c in FocusedControls.ToList()) c.Unfocus();
            _focusState = value;
            FocusedControls.Add(this);
            RaiseGotFocus();
            return true;
        }

        internal void Unfocus()
        {
            FocusedControls.Remove(this);
            if (_focusState == FocusState.Unfocused) return;
            _focusState = FocusState.Unfocused;
            RaiseLostFocus();
        }

        private static readonly List<Control> FocusedControls = new List<Control>();

        /// <summary>
        /// Parts are looked up with FindName rather than only among the named parts of the applied
        /// template, as the platform does.
        /// </summary>
        protected DependencyObject GetTemplateChild(string childName) { return FindName(childName) as DependencyObject; }
        protected virtual void OnApplyTemplate() { }
        /// <summary>
        /// This does nothing and always returns true, because the template was already applied when
        /// Template was set; the platform's ApplyTemplate loads the template and returns false when
        /// no visual tree was rebuilt.
        /// </summary>
        public bool ApplyTemplate() { return true; }
    }

    /// <summary>A control template; the XAML loader gives it the way to build its content (LoadContentCore).</summary>
    public sealed partial class ControlTemplate : FrameworkTemplate
    {
        public Type TargetType { get; set; }

        public DependencyObject LoadContent()
        {
            DependencyObject result = null;
            LoadContentCore(ref result);
            return result;
        }

        /// <summary>Filled by the XAML loader (UI/Markup).</summary>
        partial void LoadContentCore(ref DependencyObject result);
    }
    public sealed partial class ItemsPanelTemplate : FrameworkTemplate { }

    [ContentProperty(Name = "Content")]
    public partial class ContentControl : Control
    {
        private object _content;
        private DataTemplate _contentTemplate;
        private FrameworkElement _templated;

        private FrameworkElement _templateRoot;
        private ContentPresenter _presenter;

        public object Content
        {
            get { return _content; }
            set
            {
                if (_content == value) return;
                RemoveLogicalChild(_content);
                _content = value;
                if (_presenter != null) _presenter.Content = value;
                else { AddLogicalChild(value); Realize(); }
                OnContentChanged(null, value);
                OnPropertyChanged("Content");
            }
        }

        /// <summary>With a template (e.g. a Frame's style), the template's content is the child and its
        /// ContentPresenter shows Content.</summary>
        internal override void OnTemplateChanged()
        {
            if (_templateRoot != null) RemoveLogicalChild(_templateRoot);
            _templateRoot = Template != null ? Template.LoadContent() as FrameworkElement : null;
            _presenter = _templateRoot != null ? FindPresenter(_templateRoot) : null;
            if (_templateRoot != null)
            {
                RemoveLogicalChild(_content);
                if (_templated != null) { RemoveLogicalChild(_templated); _templated = null; }
                AddLogicalChild(_templateRoot);
                if (_presenter != null) { _presenter.ContentTemplate = _contentTemplate; _presenter.Content = _content; }
            }
            else if (_content != null) { AddLogicalChild(_content); Realize(); }
            base.OnTemplateChanged();
        }

        private static ContentPresenter FindPresenter(DependencyObject d)
        {
            if (d is ContentPresenter) return (ContentPresenter)d;
            foreach (var c in d.GetLogicalChildren()) { var p = FindPresenter(c); if (p != null) return p; }
            return null;
        }

        public DataTemplate ContentTemplate { get { return _contentTemplate; } set { _contentTemplate = value; if (_presenter != null) _presenter.ContentTemplate = value; else Realize(); } }
        public Windows.UI.Xaml.Media.Animation.TransitionCollection ContentTransitions { get; set; }

        /// <summary>The element made from ContentTemplate for non-element content (its DataContext is the content).</summary>
        public FrameworkElement ContentTemplateRoot { get { return _templated; } }

        private void Realize()
        {
            if (_templated != null) { RemoveLogicalChild(_templated); _templated = null; }
            if (_contentTemplate == null || _content is UIElement) return;
            _templated = _contentTemplate.LoadContent() as FrameworkElement;
            if (_templated == null) return;
            if (_content != null) _templated.DataContext = _content;
            AddLogicalChild(_templated);
        }

        protected virtual void OnContentChanged(object oldContent, object newContent) { }

        internal override IEnumerable<DependencyObject> LogicalChildren
        {
            get
            {
                if (_templateRoot != null) yield return _templateRoot;
                else if (_content is DependencyObject && _content is UIElement) yield return (DependencyObject)_content;
                else if (_templated != null) yield return _templated;
            }
        }

        public override string ToString() { return GetType().Name + (_content is string ? " \"" + _content + "\"" : ""); }
    }

    public sealed partial class ContentPresenter : ContentControl { }

    [ContentProperty(Name = "Content")]
    public partial class UserControl : Control
    {
        private UIElement _content;

        public UIElement Content
        {
            get { return _content; }
            set { RemoveLogicalChild(_content); _content = value; AddLogicalChild(value); }
        }

        internal override IEnumerable<DependencyObject> LogicalChildren
        {
            get { if (_content != null) yield return _content; }
        }
    }

    [ContentProperty(Name = "Children")]
    public partial class Panel : FrameworkElement
    {
        private UIElementCollection _children;
        public UIElementCollection Children { get { return _children ?? (_children = new UIElementCollection(this)); } }
        public Brush Background { get; set; }
        public Windows.UI.Xaml.Media.Animation.TransitionCollection ChildrenTransitions { get; set; }
        internal override IEnumerable<DependencyObject> LogicalChildren { get { return _children != null ? _children.ToList() : Enumerable.Empty<DependencyObject>(); } }
    }

    public sealed partial class RowDefinition : DependencyObject { public GridLength Height { get; set; } = new GridLength(1, GridUnitType.Star); public double MinHeight { get; set; } }
    public sealed partial class ColumnDefinition : DependencyObject { public GridLength Width { get; set; } = new GridLength(1, GridUnitType.Star); public double MinWidth { get; set; } }

    public partial class Grid : Panel
    {
        public IList<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
        public IList<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();

        public static DependencyProperty RowProperty { get; } = DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), new PropertyMetadata(0));
        public static DependencyProperty ColumnProperty { get; } = DependencyProperty.RegisterAttached("Column", typeof(int), typeof(Grid), new PropertyMetadata(0));
        public static DependencyProperty RowSpanProperty { get; } = DependencyProperty.RegisterAttached("RowSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));
        public static DependencyProperty ColumnSpanProperty { get; } = DependencyProperty.RegisterAttached("ColumnSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));
        public static int GetRow(FrameworkElement element) { return (int)element.GetValue(RowProperty); }
        public static void SetRow(FrameworkElement element, int value) { element.SetValue(RowProperty, value); }
        public static int GetColumn(FrameworkElement element) { return (int)element.GetValue(ColumnProperty); }
        public static void SetColumn(FrameworkElement element, int value) { element.SetValue(ColumnProperty, value); }
        public static int GetRowSpan(FrameworkElement element) { return (int)element.GetValue(RowSpanProperty); }
        public static void SetRowSpan(FrameworkElement element, int value) { element.SetValue(RowSpanProperty, value); }
        public static int GetColumnSpan(FrameworkElement element) { return (int)element.GetValue(ColumnSpanProperty); }
        public static void SetColumnSpan(FrameworkElement element, int value) { element.SetValue(ColumnSpanProperty, value); }
    }

    public partial class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }

    public partial class Canvas : Panel
    {
        public static DependencyProperty LeftProperty { get; } = DependencyProperty.RegisterAttached("Left", typeof(double), typeof(Canvas), new PropertyMetadata(0.0));
        public static DependencyProperty TopProperty { get; } = DependencyProperty.RegisterAttached("Top", typeof(double), typeof(Canvas), new PropertyMetadata(0.0));
        public static DependencyProperty ZIndexProperty { get; } = DependencyProperty.RegisterAttached("ZIndex", typeof(int), typeof(Canvas), new PropertyMetadata(0));
        public static double GetLeft(UIElement element) { return (double)element.GetValue(LeftProperty); }
        public static void SetLeft(UIElement element, double length) { element.SetValue(LeftProperty, length); }
        public static double GetTop(UIElement element) { return (double)element.GetValue(TopProperty); }
        public static void SetTop(UIElement element, double length) { element.SetValue(TopProperty, length); }
        public static int GetZIndex(UIElement element) { return (int)element.GetValue(ZIndexProperty); }
        public static void SetZIndex(UIElement element, int value) { element.SetValue(ZIndexProperty, value); }
    }

    public sealed partial class VariableSizedWrapGrid : Panel { public Orientation Orientation { get; set; } public int MaximumRowsOrColumns { get; set; } }
    public sealed partial class WrapGrid : Panel { public Orientation Orientation { get; set; } public int MaximumRowsOrColumns { get; set; } }
    public sealed partial class ItemsStackPanel : Panel { public Orientation Orientation { get; set; } }
    public sealed partial class ItemsWrapGrid : Panel { public Orientation Orientation { get; set; } public int MaximumRowsOrColumns { get; set; } }
    public sealed partial class VirtualizingStackPanel : Panel { public Orientation Orientation { get; set; } }

    [ContentProperty(Name = "Child")]
    public sealed partial class Border : FrameworkElement
    {
        private UIElement _child;
        public UIElement Child { get { return _child; } set { RemoveLogicalChild(_child); _child = value; AddLogicalChild(value); } }
        public Brush Background { get; set; }
        public Brush BorderBrush { get; set; }
        public Thickness BorderThickness { get; set; }
        public Thickness Padding { get; set; }
        public CornerRadius CornerRadius { get; set; }
        internal override IEnumerable<DependencyObject> LogicalChildren { get { if (_child != null) yield return _child; } }
    }

    public sealed partial class Viewbox : FrameworkElement
    {
        private UIElement _child;
        public UIElement Child { get { return _child; } set { RemoveLogicalChild(_child); _child = value; AddLogicalChild(value); } }
        public Stretch Stretch { get; set; }
        internal override IEnumerable<DependencyObject> LogicalChildren { get { if (_child != null) yield return _child; } }
    }

    [ContentProperty(Name = "Text")]
    public sealed partial class TextBlock : FrameworkElement
    {
        private string _text = "";
        public string Text { get { return _text; } set { if (_text == value) return; _text = value ?? ""; OnPropertyChanged("Text"); } }
        public Brush Foreground { get; set; }
        public double FontSize { get; set; } = 15;
        public FontFamily FontFamily { get; set; }
        public Windows.UI.Text.FontWeight FontWeight { get; set; }
        public Windows.UI.Text.FontStyle FontStyle { get; set; }
        public TextWrapping TextWrapping { get; set; } = TextWrapping.NoWrap;
        public TextTrimming TextTrimming { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public double LineHeight { get; set; }
        public LineStackingStrategy LineStackingStrategy { get; set; }
        public int MaxLines { get; set; }
        public Thickness Padding { get; set; }
        public bool IsTextSelectionEnabled { get; set; }
        public override string ToString() { return "TextBlock \"" + Text + "\""; }
    }

    public enum TextTrimming { None = 0, CharacterEllipsis = 1, WordEllipsis = 2, Clip = 3 }

    public partial class TextBox : Control
    {
        private string _text = "";

        public string Text
        {
            get { return _text; }
            set
            {
                value = value ?? "";
                if (_text == value) return;
                _text = MaxLength > 0 && value.Length > MaxLength ? value.Substring(0, MaxLength) : value;
                SelectionStart = Math.Min(SelectionStart, _text.Length);
                OnPropertyChanged("Text");
                var args = new TextChangedEventArgs { OriginalSource = this };
                Windows.UI.Core.UIThread.Run(() => TextChanged?.Invoke(this, args));
            }
        }

        public event TextChangedEventHandler TextChanged;
        public bool IsReadOnly { get; set; }
        public int MaxLength { get; set; }
        public string PlaceholderText { get; set; }
        public object Header { get; set; }
        public bool AcceptsReturn { get; set; }
        public TextWrapping TextWrapping { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public InputScope InputScope { get; set; }
        public bool IsSpellCheckEnabled { get; set; }
        public bool IsTextPredictionEnabled { get; set; }
        public int SelectionStart { get; set; }
        public int SelectionLength { get; set; }
        public string SelectedText { get { return _text.Substring(Math.Min(SelectionStart, _text.Length), Math.Min(SelectionLength, Math.Max(0, _text.Length - SelectionStart))); } }
        public void Select(int start, int length) { SelectionStart = Math.Min(start, _text.Length); SelectionLength = Math.Min(length, _text.Length - SelectionStart); }
        public void SelectAll() { SelectionStart = 0; SelectionLength = _text.Length; }
        public override string ToString() { return "TextBox \"" + Text + "\""; }
    }

    public sealed partial class PasswordBox : Control
    {
        private string _password = "";
        public string Password { get { return _password; } set { _password = value ?? ""; OnPropertyChanged("Password"); PasswordChanged?.Invoke(this, new RoutedEventArgs { OriginalSource = this }); } }
        public event RoutedEventHandler PasswordChanged;
        public string PlaceholderText { get; set; }
        public int MaxLength { get; set; }
        public bool IsPasswordRevealButtonEnabled { get; set; }
        public object Header { get; set; }
    }

    public partial class Button : ButtonBase
    {
        private FlyoutBase _flyout;
        /// <summary>The flyout's items inherit the button's DataContext.</summary>
        public FlyoutBase Flyout { get { return _flyout; } set { _flyout = value; if (value != null) value.AttachTo(this); } }
        protected override void OnClick()
        {
            base.OnClick();
            if (Flyout != null) Flyout.ShowAt(this);
        }
    }

    public partial class HyperlinkButton : ButtonBase
    {
        public Uri NavigateUri { get; set; }
    }

    public partial class CheckBox : ToggleButton { }


    public partial class ToggleSwitch : Control
    {
        private bool _isOn;
        public bool IsOn { get { return _isOn; } set { if (_isOn == value) return; _isOn = value; OnPropertyChanged("IsOn"); Toggled?.Invoke(this, new RoutedEventArgs { OriginalSource = this }); } }
        public object Header { get; set; }
        public object OnContent { get; set; }
        public object OffContent { get; set; }
        public event RoutedEventHandler Toggled;
        protected override void OnTapped(TappedRoutedEventArgs e) { if (IsEnabled) IsOn = !IsOn; }
    }

    public interface ICommandBarElement { bool IsCompact { get; set; } }

    public partial class AppBarButton : Button, ICommandBarElement
    {
        public IconElement Icon { get; set; }
        public string Label { get; set; }
        public bool IsCompact { get; set; }
        public override string ToString() { return "AppBarButton \"" + Label + "\""; }
    }

    public partial class AppBarToggleButton : ToggleButton, ICommandBarElement
    {
        public IconElement Icon { get; set; }
        public string Label { get; set; }
        public bool IsCompact { get; set; }
    }

    public sealed partial class AppBarSeparator : Control, ICommandBarElement { public bool IsCompact { get; set; } }

    public enum AppBarClosedDisplayMode { Compact = 0, Minimal = 1, Hidden = 2 }

    [ContentProperty(Name = "Content")]
    public partial class AppBar : ContentControl
    {
        private bool _isOpen;
        public bool IsOpen { get { return _isOpen; } set { if (_isOpen == value) return; _isOpen = value; (value ? Opened : Closed)?.Invoke(this, null); } }
        public bool IsSticky { get; set; }
        public AppBarClosedDisplayMode ClosedDisplayMode { get; set; }
        public event EventHandler<object> Opened;
        public event EventHandler<object> Closed;
    }

    [ContentProperty(Name = "PrimaryCommands")]
    public partial class CommandBar : AppBar
    {
        public CommandBar()
        {
            PrimaryCommands = new OwnedCollection<ICommandBarElement>(this);
            SecondaryCommands = new OwnedCollection<ICommandBarElement>(this);
        }
        public IObservableVector<ICommandBarElement> PrimaryCommands { get; private set; }
        public IObservableVector<ICommandBarElement> SecondaryCommands { get; private set; }
        internal override IEnumerable<DependencyObject> LogicalChildren { get { return base.LogicalChildren.Concat(PrimaryCommands.Concat(SecondaryCommands).OfType<DependencyObject>()); } }
    }

    public partial class IconElement : FrameworkElement
    {
        public Brush Foreground { get; set; }
    }

    public sealed partial class SymbolIcon : IconElement
    {
        public SymbolIcon() { }
        public SymbolIcon(Symbol symbol) { Symbol = symbol; }
        public Symbol Symbol { get; set; }
    }

    public sealed partial class BitmapIcon : IconElement { public Uri UriSource { get; set; } }
    public sealed partial class FontIcon : IconElement { public string Glyph { get; set; } }

    public sealed partial class Image : FrameworkElement
    {
        private ImageSource _source;
        public ImageSource Source { get { return _source; } set { _source = value; OnPropertyChanged("Source"); } }
        public Stretch Stretch { get; set; } = Stretch.Uniform;
        public override string ToString() { return "Image " + _source; }

        /// <summary>A side left unset follows the other in the source's proportions; with both unset, the source's pixels.</summary>
        internal override Size AutoSize()
        {
            var b = _source as Windows.UI.Xaml.Media.Imaging.BitmapSource;
            if (b == null || b.PixelWidth == 0 || b.PixelHeight == 0) return base.AutoSize();
            double k = !double.IsNaN(Height) ? Height / b.PixelHeight : !double.IsNaN(Width) ? Width / b.PixelWidth : 1;
            return new Size(b.PixelWidth * k, b.PixelHeight * k);
        }
    }

    public delegate void ExceptionRoutedEventHandler(object sender, ExceptionRoutedEventArgs e);

    public partial class ProgressBar : RangeBase
    {
        public ProgressBar() { Maximum = 100; }
        public bool IsIndeterminate { get; set; }
        public bool ShowError { get; set; }
        public bool ShowPaused { get; set; }
    }

    public sealed partial class ProgressRing : Control
    {
        public bool IsActive { get; set; }
    }

    public partial class Slider : RangeBase
    {
        public Slider() { Maximum = 100; }
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public double StepFrequency { get; set; } = 1;
        public bool IsThumbToolTipEnabled { get; set; }
        public object Header { get; set; }
    }

    public sealed partial class ScrollViewerViewChangedEventArgs
    {
        public bool IsIntermediate { get; set; }
    }

    /// <summary>A scroll viewer; its template part (child 0) is a Grid with the "ScrollingIndicatorStates" group and the
    /// "VerticalScrollBar", as the phone's template has. The host scrolls it with ChangeView.</summary>
    [ContentProperty(Name = "Content")]
    public sealed partial class ScrollViewer : ContentControl
    {
        private readonly Grid _root = new Grid { Name = "ScrollViewerRoot" };
        private readonly ScrollBar _bar = new ScrollBar { Name = "VerticalScrollBar" };
        private double? _scrollableHeight;

        public ScrollViewer()
        {
            AddLogicalChild(_root);
            _root.Children.Add(_bar);
            var states = new VisualStateGroup { Name = "ScrollingIndicatorStates" };
            states.States.Add(new VisualState { Name = "NoIndicator" });
            states.States.Add(new VisualState { Name = "TouchIndicator" });
            VisualStateManager.GetVisualStateGroups(_root).Add(states);
        }

        public double VerticalOffset { get; private set; }
        public double HorizontalOffset { get; private set; }
        public float ZoomFactor { get; private set; } = 1;
        /// <summary>No layout here: unless set, the content's height as its XAML declares it (Extent) against the window's
        /// height; a panel whose children declare no height counts 100 pixels a child.</summary>
        public double ScrollableHeight
        {
            // The platform computes this from layout as the extent minus the viewport, and it is
            // read-only. Here it is settable, and a set value overrides the estimate. For example,
            // with no set value, a vertical StackPanel holding three children that declare no
            // height counts 300, and against a 640-pixel window the result is 0. Each read also
            // copies the result into the scroll bar's Maximum.
            get
            {
                var panel = Content as Panel;
                double extent = Extent(Content as DependencyObject);
                double h = _scrollableHeight ?? Math.Max(0, (extent > 0 ? extent : panel != null ? panel.Children.Count * 100 : 0) - Window.Current.Bounds.Height);
                _bar.Maximum = h;
                return h;
            }
            set { _scrollableHeight = value; _bar.Maximum = value; }
        }
        /// <summary>
        /// These are settable here and are never computed; on the platform they are read-only
        /// layout results. ViewportHeight stays 0 unless it is set, so ExtentHeight then equals
        /// ScrollableHeight.
        /// </summary>
        public double ScrollableWidth { get; set; }
        public double ViewportHeight { get; set; }
        public double ExtentHeight { get { return ViewportHeight + ScrollableHeight; } }
        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; } = ScrollBarVisibility.Visible;
        public ScrollBarVisibility HorizontalScrollBarVisibility { get; set; } = ScrollBarVisibility.Disabled;
        public ScrollMode VerticalScrollMode { get; set; } = ScrollMode.Enabled;
        public ScrollMode HorizontalScrollMode { get; set; }
        public ZoomMode ZoomMode { get; set; }
        public event EventHandler<ScrollViewerViewChangedEventArgs> ViewChanged;

        public bool ChangeView(double? horizontalOffset, double? verticalOffset, float? zoomFactor)
        {
            return ChangeView(horizontalOffset, verticalOffset, zoomFactor, false);
        }

        /// <summary>
        /// The offsets change at once and disableAnimation is ignored. ViewChanged is raised once,
        /// with IsIntermediate false, and synchronously. The platform may animate and raise
        /// intermediate ViewChanged events along the way. The horizontal offset is only kept at 0
        /// or above and is not limited by ScrollableWidth, whereas the vertical offset is clamped
        /// to ScrollableHeight.
        /// </summary>
        public bool ChangeView(double? horizontalOffset, double? verticalOffset, float? zoomFactor, bool disableAnimation)
        {
            if (horizontalOffset.HasValue) HorizontalOffset = Math.Max(0, horizontalOffset.Value);
            if (verticalOffset.HasValue) VerticalOffset = Math.Max(0, Math.Min(verticalOffset.Value, ScrollableHeight));
            if (zoomFactor.HasValue) ZoomFactor = zoomFactor.Value;
            _bar.Value = VerticalOffset;
            var group = VisualStateManager.GetVisualStateGroups(_root)[0];
            group.GoTo(group.States[1]);
            group.GoTo(group.States[0]);
            ViewChanged?.Invoke(this, new ScrollViewerViewChangedEventArgs { IsIntermediate = false });
            return true;
        }

        /// <summary>An element's declared Height and vertical Margin; without a Height, its children's: stacked in a
        /// vertical StackPanel, in rows of MaximumRowsOrColumns in an items control whose panel is an ItemsWrapGrid,
        /// else the tallest; a list's row in which nothing declares a height counts 100 pixels.</summary>
        private static double Extent(DependencyObject d)
        {
            var fe = d as FrameworkElement;
            var items = d as ItemsControl;
            var stack = d as StackPanel;
            var wrap = items != null && items.ItemsPanel != null ? items.ItemsPanel.Build() as ItemsWrapGrid : null;
            double h;
            if (fe != null && !double.IsNaN(fe.Height))
                h = fe.Height;
            else if (wrap != null)
                h = items.ItemsPanelRoot.Children.Select((c, i) => new { c, i }).GroupBy(x => x.i / Math.Max(1, wrap.MaximumRowsOrColumns)).Sum(r => r.Max(x => Extent(x.c)));
            else
            {
                var hs = d == null ? new List<double>() : d.GetLogicalChildren().Select(Extent).ToList();
                h = stack != null && stack.Orientation == Orientation.Vertical ? hs.Sum() : hs.DefaultIfEmpty(0).Max();
            }
            if (d is SelectorItem && !DeclaresHeight(d)) h = 100;
            return h + (fe != null ? fe.Margin.Top + fe.Margin.Bottom : 0);
        }

        private static bool DeclaresHeight(DependencyObject d)
        {
            return d is FrameworkElement fe && !double.IsNaN(fe.Height) || d.GetLogicalChildren().Any(DeclaresHeight);
        }

        public void ScrollToVerticalOffset(double offset) { ChangeView(null, offset, null); }
        public void ScrollToHorizontalOffset(double offset) { ChangeView(offset, null, null); }

        internal override IEnumerable<DependencyObject> LogicalChildren { get { yield return _root; foreach (var c in base.LogicalChildren) yield return c; } }
    }

    public enum ZoomMode { Disabled = 0, Enabled = 1 }

    public sealed partial class PivotItemEventArgs { public PivotItem Item { get; set; } }

    [ContentProperty(Name = "Content")]
    public partial class PivotItem : ContentControl
    {
        public object Header { get; set; }
        public override string ToString() { return "PivotItem \"" + Header + "\""; }
    }

    [ContentProperty(Name = "Items")]
    public partial class Pivot : ItemsControl
    {
        public object Title { get; set; }
        public DataTemplate HeaderTemplate { get; set; }
        public DataTemplate TitleTemplate { get; set; }
        public bool IsLocked { get; set; }
        public int SelectedIndex { get { return _selector.SelectedIndex; } set { _selector.Set(value); } }
        public object SelectedItem { get { return _selector.SelectedItem; } set { _selector.SelectedItem = value; } }
        public event SelectionChangedEventHandler SelectionChanged;
        public event TypedEventHandler<Pivot, PivotItemEventArgs> PivotItemLoading;
        public event TypedEventHandler<Pivot, PivotItemEventArgs> PivotItemLoaded;
        public event TypedEventHandler<Pivot, PivotItemEventArgs> PivotItemUnloaded;

        private readonly Selection _selector;

        public Pivot()
        {
            _selector = new Selection(this, e =>
            {
                SelectionChanged?.Invoke(this, e);
                foreach (var old in e.RemovedItems.OfType<PivotItem>()) PivotItemUnloaded?.Invoke(this, new PivotItemEventArgs { Item = old });
                foreach (var item in e.AddedItems.OfType<PivotItem>())
                {
                    PivotItemLoading?.Invoke(this, new PivotItemEventArgs { Item = item });
                    PivotItemLoaded?.Invoke(this, new PivotItemEventArgs { Item = item });
                }
            });
            // when it is first shown the pivot selects its first item as a change (SelectionChanged, PivotItemLoaded)
            Loaded += (s, e) =>
            {
                if (_shown) return;
                _shown = true;
                Windows.UI.Core.UIThread.Run(() => { int i = _selector.SelectedIndex; if (i >= 0) { _selector.SetQuietly(-1); _selector.Set(i); } });
            };
        }

        private bool _shown;

        /// <summary>A pivot always shows one of its items.</summary>
        protected override void OnItemsChanged(object e)
        {
            base.OnItemsChanged(e);
            if (_selector.SelectedIndex < 0 && Items.Count > 0) _selector.SetQuietly(0);
            else if (_selector.SelectedIndex >= Items.Count) _selector.SetQuietly(Items.Count - 1);
        }
    }

    public sealed partial class SectionsInViewChangedEventArgs { }
    public delegate void SectionsInViewChangedEventHandler(object sender, SectionsInViewChangedEventArgs e);

    [ContentProperty(Name = "Sections")]
    public partial class Hub : Control
    {
        public Hub() { Sections = new OwnedCollection<HubSection>(this); }
        public IList<HubSection> Sections { get; private set; }
        public object Header { get; set; }
        public DataTemplate HeaderTemplate { get; set; }
        /// <summary>
        /// This returns every section; on the platform it holds only the sections currently in
        /// view.
        /// </summary>
        public IList<HubSection> SectionsInView { get { return Sections; } }
        public event SectionsInViewChangedEventHandler SectionsInViewChanged;
        /// <summary>
        /// Nothing scrolls here, and the section argument is ignored. The handler only gets
        /// SectionsInViewChanged, whose event data is empty.
        /// </summary>
        public void ScrollToSection(HubSection section) { SectionsInViewChanged?.Invoke(this, new SectionsInViewChangedEventArgs()); }
        internal override IEnumerable<DependencyObject> LogicalChildren { get { return Sections.ToList(); } }
    }

    /// <summary>A hub section; its content comes from ContentTemplate and inherits the section's DataContext.</summary>
    [ContentProperty(Name = "ContentTemplate")]
    public partial class HubSection : Control
    {
        private DataTemplate _template;
        private FrameworkElement _content;
        public object Header { get; set; }
        public DataTemplate HeaderTemplate { get; set; }
        public bool IsHeaderInteractive { get; set; }
        public DataTemplate ContentTemplate
        {
            get { return _template; }
            set { _template = value; RemoveLogicalChild(_content); _content = value != null ? value.LoadContent() as FrameworkElement : null; AddLogicalChild(_content); }
        }
        internal override IEnumerable<DependencyObject> LogicalChildren { get { if (_content != null) yield return _content; } }
        public override string ToString() { return "HubSection \"" + Header + "\""; }
    }

    public partial class WebViewNavigationStartingEventArgs
    {
        public Uri Uri { get; set; }
        public bool Cancel { get; set; }
    }

    public partial class WebViewNavigationCompletedEventArgs
    {
        public Uri Uri { get; set; }
        public bool IsSuccess { get; set; }
        public Windows.Web.WebErrorStatus WebErrorStatus { get; set; }
    }

    public sealed partial class MenuFlyoutItemBase : Control { }

    public partial class MenuFlyoutItem : Control
    {
        public string Text { get; set; }
        public event RoutedEventHandler Click;
        public void RaiseClick() { if (IsEnabled) Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this }); }
        /// <summary>The item takes the tap (its flyout's owner does not get it) and closes its menu.</summary>
        protected override void OnTapped(TappedRoutedEventArgs e)
        {
            e.Handled = true;
            foreach (var menu in FlyoutBase.OpenFlyouts.OfType<MenuFlyout>().Where(f => f.Items.Contains(this)).ToList()) menu.Hide();
            RaiseClick();
        }
    }

    public sealed partial class MenuFlyoutSeparator : Control { }

    [ContentProperty(Name = "Items")]
    public sealed partial class MenuFlyout : FlyoutBase
    {
        public MenuFlyout() { Items = new FlyoutItems(this); }
        /// <summary>
        /// The platform's MenuFlyout.Items holds MenuFlyoutItemBase, so separators can go in it
        /// too. Here it holds only MenuFlyoutItem, and MenuFlyoutItem is not derived from
        /// MenuFlyoutItemBase.
        /// </summary>
        public IList<MenuFlyoutItem> Items { get; private set; }
        internal override IEnumerable<FrameworkElement> Elements { get { return Items; } }

        private sealed class FlyoutItems : Collection<MenuFlyoutItem>
        {
            private readonly MenuFlyout _owner;
            public FlyoutItems(MenuFlyout owner) { _owner = owner; }
            protected override void InsertItem(int index, MenuFlyoutItem item) { base.InsertItem(index, item); if (_owner.Owner != null) _owner.AttachTo(_owner.Owner); }
        }
    }

    [ContentProperty(Name = "Content")]
    public sealed partial class Flyout : FlyoutBase
    {
        private UIElement _content;
        public UIElement Content { get { return _content; } set { _content = value; if (Owner != null) AttachTo(Owner); } }
        internal override IEnumerable<FrameworkElement> Elements { get { if (_content is FrameworkElement) yield return (FrameworkElement)_content; } }
    }

    public sealed partial class DatePicker : Control { public DateTimeOffset Date { get; set; } public object Header { get; set; } }
    public sealed partial class ComboBoxItem : ContentControl { }
}

namespace Windows.UI.Text
{
    public partial struct FontWeight { public ushort Weight; }
    public enum FontStyle { Normal = 0, Oblique = 1, Italic = 2 }
    public sealed partial class FontWeights
    {
        public static FontWeight Normal { get { return new FontWeight { Weight = 400 }; } }
        public static FontWeight Bold { get { return new FontWeight { Weight = 700 }; } }
        public static FontWeight Light { get { return new FontWeight { Weight = 300 }; } }
        public static FontWeight SemiBold { get { return new FontWeight { Weight = 600 }; } }
    }
}

namespace Windows.Web
{
    public enum WebErrorStatus { Unknown = 0, NotFound = 404, ServerUnreachable = 3, Timeout = 4 }
}
