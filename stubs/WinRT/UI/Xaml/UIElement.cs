// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Xaml): UIElement and FrameworkElement as property bags
// with their events; Raise* methods let the host (or a test) act as the user's finger.
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

namespace Windows.UI.Xaml
{
    /// <summary>
    /// Element types keep their values in plain properties and lay nothing out: sizes come from
    /// Width and Height or AutoSize, and the host drives input, Loaded and SizeChanged through the
    /// Raise methods. Input events bubble along the logical Parent chain, and DataContext is
    /// inherited from the logical parent, with change notices pushed down to children that have no
    /// value of their own. FindName searches registered names, the subtree and its resources, and
    /// finally the whole tree from its root.
    /// </summary>
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

    public partial class RoutedEventArgs
    {
        public RoutedEventArgs() { }
        public object OriginalSource { get; set; }
    }

    public sealed partial class SizeChangedEventArgs : RoutedEventArgs
    {
        public Size NewSize { get; set; }
        public Size PreviousSize { get; set; }
    }

    public partial class ExceptionRoutedEventArgs : RoutedEventArgs
    {
        public string ErrorMessage { get; set; }
    }

    public enum Visibility { Visible = 0, Collapsed = 1 }
    public enum FocusState { Unfocused = 0, Pointer = 1, Keyboard = 2, Programmatic = 3 }
    public enum HorizontalAlignment { Left = 0, Center = 1, Right = 2, Stretch = 3 }
    public enum VerticalAlignment { Top = 0, Center = 1, Bottom = 2, Stretch = 3 }
    public enum TextWrapping { NoWrap = 1, Wrap = 2, WrapWholeWords = 3 }
    public enum TextAlignment { Center = 0, Left = 1, Right = 2, Justify = 3 }
    public enum LineStackingStrategy { MaxHeight = 0, BlockLineHeight = 1, BaselineToBaseline = 2 }
    public enum FlowDirection { LeftToRight = 0, RightToLeft = 1 }

    public partial struct Thickness
    {
        public Thickness(double uniformLength) : this(uniformLength, uniformLength, uniformLength, uniformLength) { }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public static bool operator ==(Thickness a, Thickness b) { return a.Left == b.Left && a.Top == b.Top && a.Right == b.Right && a.Bottom == b.Bottom; }
        public static bool operator !=(Thickness a, Thickness b) { return !(a == b); }
        public override bool Equals(object o) { return o is Thickness && this == (Thickness)o; }
        public override int GetHashCode() { return HashCode.Combine(Left, Top, Right, Bottom); }
        public override string ToString() { return Left + "," + Top + "," + Right + "," + Bottom; }
    }

    public partial struct CornerRadius
    {
        public CornerRadius(double uniformRadius) : this() { TopLeft = TopRight = BottomRight = BottomLeft = uniformRadius; }
        public double TopLeft { get; set; }
        public double TopRight { get; set; }
        public double BottomRight { get; set; }
        public double BottomLeft { get; set; }
    }

    public enum GridUnitType { Auto = 0, Pixel = 1, Star = 2 }

    public partial struct GridLength
    {
        public GridLength(double pixels) : this(pixels, GridUnitType.Pixel) { }
        public GridLength(double value, GridUnitType type) { Value = value; GridUnitType = type; }
        public double Value { get; private set; }
        public GridUnitType GridUnitType { get; private set; }
        public static GridLength Auto { get { return new GridLength(1, GridUnitType.Auto); } }
    }

    public partial struct Duration
    {
        private readonly TimeSpan? _span;
        public Duration(TimeSpan timeSpan) { _span = timeSpan; }
        public bool HasTimeSpan { get { return _span.HasValue; } }
        public TimeSpan TimeSpan { get { return _span ?? TimeSpan.Zero; } }
        public static Duration Automatic { get { return default(Duration); } }
        public static implicit operator Duration(TimeSpan timeSpan) { return new Duration(timeSpan); }
        public static bool operator ==(Duration t1, Duration t2) { return t1._span == t2._span; }
        public static bool operator !=(Duration t1, Duration t2) { return !(t1 == t2); }
        public override bool Equals(object o) { return o is Duration && this == (Duration)o; }
        public override int GetHashCode() { return _span.GetHashCode(); }
        public override string ToString() { return _span.HasValue ? _span.Value.ToString() : "Automatic"; }
    }

    public partial class UIElement : DependencyObject
    {
        private Visibility _visibility;

        public Visibility Visibility
        {
            get { return _visibility; }
            set { if (_visibility == value) return; _visibility = value; OnPropertyChanged("Visibility"); }
        }
        public double Opacity { get; set; } = 1;
        public bool IsHitTestVisible { get; set; } = true;
        public bool IsTapEnabled { get; set; } = true;
        public bool IsHoldingEnabled { get; set; } = true;
        public bool IsDoubleTapEnabled { get; set; } = true;
        public ManipulationModes ManipulationMode { get; set; } = ManipulationModes.System;
        public Transform RenderTransform { get; set; }
        public Point RenderTransformOrigin { get; set; }
        public Projection Projection { get; set; }
        public Windows.UI.Xaml.Media.Animation.TransitionCollection Transitions { get; set; }
        /// <summary>
        /// DesiredSize is always zero here, unlike the platform, where Measure sets it from the
        /// element's content.
        /// </summary>
        public Size DesiredSize { get { return new Size(0, 0); } }

        public event TappedEventHandler Tapped;
        public event DoubleTappedEventHandler DoubleTapped;
        public event HoldingEventHandler Holding;
        public event RightTappedEventHandler RightTapped;
        public event PointerEventHandler PointerPressed;
        public event PointerEventHandler PointerReleased;
        public event PointerEventHandler PointerMoved;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event RoutedEventHandler GotFocus;
        public event RoutedEventHandler LostFocus;
        public event ManipulationStartedEventHandler ManipulationStarted;
        public event ManipulationDeltaEventHandler ManipulationDelta;
        public event ManipulationCompletedEventHandler ManipulationCompleted;

        /// <summary>Raised when a plain CLR property of an element changed (Text, Visibility, IsChecked…), for bindings.</summary>
        public event EventHandler<string> PropertyChanged;
        protected internal void OnPropertyChanged(string name) { var h = PropertyChanged; if (h != null) h(this, name); }

        #region host input (the user's finger)
        // Input events bubble from the element up its logical parents until a handler sets Handled. As on the
        // phone, the finger's press selects the list item under it and a button clicks (on release) before the
        // Tapped handlers run.
        public void RaiseTapped(TappedRoutedEventArgs e = null) { e = e ?? new TappedRoutedEventArgs(); Controls.Primitives.SelectorItem.Press(this); Route(e, u => { u.OnTapped(e); u.Tapped?.Invoke(u, e); }, () => e.Handled); }
        public void RaiseDoubleTapped(DoubleTappedRoutedEventArgs e = null) { e = e ?? new DoubleTappedRoutedEventArgs(); Route(e, u => u.DoubleTapped?.Invoke(u, e), () => e.Handled); }
        public void RaiseHolding(HoldingRoutedEventArgs e = null) { e = e ?? new HoldingRoutedEventArgs(); Route(e, u => u.Holding?.Invoke(u, e), () => e.Handled); }
        public void RaiseRightTapped(RightTappedRoutedEventArgs e = null) { e = e ?? new RightTappedRoutedEventArgs(); Route(e, u => u.RightTapped?.Invoke(u, e), () => e.Handled); }
        public void RaisePointerPressed(PointerRoutedEventArgs e = null) { e = e ?? new PointerRoutedEventArgs(); Route(e, u => u.PointerPressed?.Invoke(u, e), () => e.Handled); }
        public void RaisePointerReleased(PointerRoutedEventArgs e = null) { e = e ?? new PointerRoutedEventArgs(); Route(e, u => u.PointerReleased?.Invoke(u, e), () => e.Handled); }
        public void RaisePointerMoved(PointerRoutedEventArgs e = null) { e = e ?? new PointerRoutedEventArgs(); Route(e, u => u.PointerMoved?.Invoke(u, e), () => e.Handled); }
        public void RaiseKeyDown(KeyRoutedEventArgs e) { Route(e, u => u.KeyDown?.Invoke(u, e), () => e.Handled); }
        public void RaiseKeyUp(KeyRoutedEventArgs e) { Route(e, u => u.KeyUp?.Invoke(u, e), () => e.Handled); }
        /// <summary>
        /// GotFocus and LostFocus fire on this element only, without bubbling to parents as the
        /// platform's routed focus events do.
        /// </summary>
        public void RaiseGotFocus() { GotFocus?.Invoke(this, new RoutedEventArgs { OriginalSource = this }); }
        public void RaiseLostFocus() { LostFocus?.Invoke(this, new RoutedEventArgs { OriginalSource = this }); }
        public void RaiseManipulationStarted(ManipulationStartedRoutedEventArgs e = null) { e = e ?? new ManipulationStartedRoutedEventArgs(); Route(e, u => u.ManipulationStarted?.Invoke(u, e), () => e.Handled); }
        public void RaiseManipulationDelta(ManipulationDeltaRoutedEventArgs e) { Route(e, u => u.ManipulationDelta?.Invoke(u, e), () => e.Handled); }
        public void RaiseManipulationCompleted(ManipulationCompletedRoutedEventArgs e = null) { e = e ?? new ManipulationCompletedRoutedEventArgs(); Route(e, u => u.ManipulationCompleted?.Invoke(u, e), () => e.Handled); }

        private void Route(RoutedEventArgs e, Action<UIElement> raise, Func<bool> handled)
        {
            if (e.OriginalSource == null) e.OriginalSource = this;
            for (UIElement u = this; u != null && !handled(); u = (u as FrameworkElement)?.Parent as UIElement) raise(u);
        }

        /// <summary>What a tap does beyond the Tapped event (Button: Click, CheckBox: toggle…).</summary>
        protected virtual void OnTapped(TappedRoutedEventArgs e) { }
        #endregion

        /// <summary>
        /// These layout calls are empty in this stub, whereas the platform schedules or runs a
        /// layout pass.
        /// </summary>
        public void InvalidateMeasure() { }
        public void InvalidateArrange() { }
        public void UpdateLayout() { }
        public void Measure(Size availableSize) { }
        /// <summary>From this element's coordinates to visual's: the CompositeTransforms and Canvas offsets on the way up.</summary>
        public GeneralTransform TransformToVisual(UIElement visual)
        {
            // Unlike the platform, layout position, margins and any transform other than a
            // CompositeTransform are left out.
            var t = new GeneralTransform();
            for (UIElement u = this; u != null && u != visual; u = (u as FrameworkElement)?.Parent as UIElement)
            {
                var c = u.RenderTransform as CompositeTransform;
                if (c != null) t.Then(c.ScaleX, c.ScaleY, c.CenterX - c.CenterX * c.ScaleX + c.TranslateX, c.CenterY - c.CenterY * c.ScaleY + c.TranslateY);
                t.Then(1, 1, (double)u.GetValue(Controls.Canvas.LeftProperty), (double)u.GetValue(Controls.Canvas.TopProperty));
            }
            return t;
        }
    }

    public partial class FrameworkElement : UIElement
    {
        private object _dataContext;
        private bool _hasDataContext;
        private ResourceDictionary _resources;

        public string Name { get; set; }
        public object Tag { get; set; }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public double MinWidth { get; set; }
        public double MinHeight { get; set; }
        public double MaxWidth { get; set; } = double.PositiveInfinity;
        public double MaxHeight { get; set; } = double.PositiveInfinity;
        /// <summary>
        /// ActualWidth and ActualHeight are the set Width or Height, or AutoSize when it is unset,
        /// not a laid-out size as on the platform. With Width at its NaN default, an element gives
        /// 0 unless it overrides AutoSize.
        /// </summary>
        public double ActualWidth { get { return double.IsNaN(Width) ? AutoSize().Width : Width; } }
        public double ActualHeight { get { return double.IsNaN(Height) ? AutoSize().Height : Height; } }

        /// <summary>The size of a side left unset: none, but an image's follows its source.</summary>
        internal virtual Size AutoSize() { return new Size(0, 0); }
        public Thickness Margin { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Stretch;
        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Stretch;
        public FlowDirection FlowDirection { get; set; }
        private Style _style;
        public Style Style { get { return _style; } set { _style = value; if (value != null) value.ApplyTo(this); } }
        public string Language { get; set; }
        public DependencyObject Parent { get; private set; }

        public ResourceDictionary Resources
        {
            get { return _resources ?? (_resources = new ResourceDictionary()); }
            set { _resources = value; }
        }

        /// <summary>Own value, else inherited from the logical parent.</summary>
        public object DataContext
        {
            get
            {
                if (_hasDataContext) return _dataContext;
                var p = Parent as FrameworkElement;
                return p != null ? p.DataContext : null;
            }
            set
            {
                _dataContext = value;
                _hasDataContext = true;
                OnDataContextChanged();
            }
        }

        public void ClearDataContext() { _hasDataContext = false; _dataContext = null; OnDataContextChanged(); }

        public event RoutedEventHandler Loaded;
        public event RoutedEventHandler Unloaded;
        public event SizeChangedEventHandler SizeChanged;
        private Size _laidOut;

        /// <summary>Raised when the element is laid out at a new size (the frame lays out a page it shows at the window's size).</summary>
        internal void RaiseSizeChanged(Size size)
        {
            if (_laidOut.Equals(size)) return;
            var e = new SizeChangedEventArgs { OriginalSource = this, PreviousSize = _laidOut, NewSize = size };
            _laidOut = size;
            SizeChanged?.Invoke(this, e);
        }
        /// <summary>Raised on this element and on every descendant that inherits the changed DataContext.</summary>
        public event EventHandler<object> DataContextChanged;

        internal void OnDataContextChanged()
        {
            DataContextChanged?.Invoke(this, DataContext);
            foreach (var c in LogicalChildren.OfType<FrameworkElement>())
                if (!c._hasDataContext) c.OnDataContextChanged();
        }

        /// <summary>Links a child into the logical tree (it inherits DataContext from here).</summary>
        protected internal void AddLogicalChild(object child)
        {
            var fe = child as FrameworkElement;
            if (fe == null || fe.Parent == this) return;
            fe.Parent = this;
            if (!fe._hasDataContext && DataContext != null) fe.OnDataContextChanged();
        }

        protected internal void RemoveLogicalChild(object child)
        {
            var fe = child as FrameworkElement;
            if (fe != null && fe.Parent == this) fe.Parent = null;
        }

        private Dictionary<string, object> _names;

        /// <summary>Records an x:Name of this element's name scope (the XAML loader registers every name of a
        /// page/user control/template root here, including objects that are not elements, e.g. key frames).</summary>
        public void RegisterName(string name, object scopedElement)
        {
            (_names ?? (_names = new Dictionary<string, object>()))[name] = scopedElement;
        }

        /// <summary>Finds a named object: this element's name scope, then its subtree, then from the root of its tree.</summary>
        public object FindName(string name)
        {
            object found;
            if (_names != null && _names.TryGetValue(name, out found)) return found;
            found = FindIn(this, name);
            if (found != null) return found;
            FrameworkElement root = this;
            while (root.Parent is FrameworkElement) root = (FrameworkElement)root.Parent;
            return root == this ? null : FindIn(root, name);
        }

        private static object FindIn(DependencyObject d, string name)
        {
            var fe = d as FrameworkElement;
            if (fe != null && fe.Name == name) return fe;
            object scoped;
            if (fe != null && fe._names != null && fe._names.TryGetValue(name, out scoped)) return scoped;
            if (fe != null && fe._resources != null)
                foreach (var v in fe._resources.Values)
                {
                    var named = v as DependencyObject;
                    if (named != null && NameOf(named) == name) return named;
                }
            foreach (var c in d.LogicalChildren)
            {
                var r = FindIn(c, name);
                if (r != null) return r;
            }
            return null;
        }

        private static string NameOf(DependencyObject d)
        {
            var p = d.GetType().GetProperty("Name");
            return p != null && p.PropertyType == typeof(string) ? p.GetValue(d) as string : null;
        }

        public void SetBinding(DependencyProperty dp, Windows.UI.Xaml.Data.BindingBase binding)
        {
            Windows.UI.Xaml.Data.BindingBase.Apply(this, dp, binding);
        }

        /// <summary>Raises Loaded here and in the subtree (the frame does this when a page comes into view).</summary>
        public void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
            foreach (var c in LogicalChildren.OfType<FrameworkElement>().ToList()) c.RaiseLoaded();
        }

        public void RaiseUnloaded()
        {
            foreach (var c in LogicalChildren.OfType<FrameworkElement>().ToList()) c.RaiseUnloaded();
            Unloaded?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
        }
    }
}
