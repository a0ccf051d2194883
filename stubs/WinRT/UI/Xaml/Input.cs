// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Xaml.Input, Windows.UI.Xaml.Data): input event args
// and handlers; binding declarations (the binding engine lives in UI/Markup).
using System;
using Windows.Foundation;
using Windows.System;

namespace Windows.UI.Xaml.Input
{
    public delegate void TappedEventHandler(object sender, TappedRoutedEventArgs e);
    public delegate void DoubleTappedEventHandler(object sender, DoubleTappedRoutedEventArgs e);
    public delegate void HoldingEventHandler(object sender, HoldingRoutedEventArgs e);
    public delegate void RightTappedEventHandler(object sender, RightTappedRoutedEventArgs e);
    public delegate void PointerEventHandler(object sender, PointerRoutedEventArgs e);
    public delegate void KeyEventHandler(object sender, KeyRoutedEventArgs e);
    public delegate void ManipulationStartedEventHandler(object sender, ManipulationStartedRoutedEventArgs e);
    public delegate void ManipulationDeltaEventHandler(object sender, ManipulationDeltaRoutedEventArgs e);
    public delegate void ManipulationCompletedEventHandler(object sender, ManipulationCompletedRoutedEventArgs e);

    [Flags]
    public enum ManipulationModes : uint { None = 0, TranslateX = 1, TranslateY = 2, TranslateRailsX = 4, TranslateRailsY = 8, Rotate = 16, Scale = 32, TranslateInertia = 64, RotateInertia = 128, ScaleInertia = 256, All = 65535, System = 65536 }
    public enum HoldingState { Started = 0, Completed = 1, Canceled = 2 }

    public sealed partial class TappedRoutedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
        public Point Position { get; set; }
        /// <summary>
        /// relativeTo is ignored and the stored Position is returned as is; in WinRT the point is
        /// given relative to that element, or to the window for null.
        /// </summary>
        public Point GetPosition(UIElement relativeTo) { return Position; }
    }

    public sealed partial class DoubleTappedRoutedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
        public Point Position { get; set; }
        public Point GetPosition(UIElement relativeTo) { return Position; }
    }

    public sealed partial class HoldingRoutedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
        public HoldingState HoldingState { get; set; }
        public Point Position { get; set; }
        public Point GetPosition(UIElement relativeTo) { return Position; }
    }

    public sealed partial class RightTappedRoutedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
    }

    public sealed partial class PointerRoutedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
    }

    public sealed partial class KeyRoutedEventArgs : RoutedEventArgs
    {
        public KeyRoutedEventArgs(VirtualKey key) { Key = key; }
        public VirtualKey Key { get; private set; }
        public bool Handled { get; set; }
    }

    public partial class ManipulationStartedRoutedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
        public Point Position { get; set; }
        /// <summary>
        /// Empty in this stub; in WinRT, Complete ends the manipulation so that no further delta
        /// events follow.
        /// </summary>
        public void Complete() { }
    }

    public sealed partial class ManipulationDeltaRoutedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
        public bool IsInertial { get; set; }
        public Point Position { get; set; }
        public Windows.UI.Input.ManipulationDelta Delta { get; set; }
        public Windows.UI.Input.ManipulationDelta Cumulative { get; set; }
        /// <summary>True after the handler called Complete().</summary>
        public bool IsCompleted { get; private set; }
        public void Complete() { IsCompleted = true; }
    }

    public sealed partial class ManipulationCompletedRoutedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
        public bool IsInertial { get; set; }
        public Point Position { get; set; }
        public Windows.UI.Input.ManipulationDelta Cumulative { get; set; }
    }

    public sealed partial class InputScope : DependencyObject
    {
        public global::System.Collections.Generic.IList<InputScopeName> Names { get; } = new global::System.Collections.Generic.List<InputScopeName>();
    }

    public enum InputScopeNameValue { Default = 0, Url = 1, EmailSmtpAddress = 5, Number = 29, TelephoneNumber = 32, Search = 50, Chat = 54 }

    public sealed partial class InputScopeName : DependencyObject
    {
        public InputScopeName() { }
        public InputScopeName(InputScopeNameValue nameValue) { NameValue = nameValue; }
        public InputScopeNameValue NameValue { get; set; }
    }
}

namespace Windows.UI.Xaml.Data
{
    using global::System.ComponentModel;

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, string language);
        object ConvertBack(object value, Type targetType, object parameter, string language);
    }

    public enum BindingMode { OneWay = 1, OneTime = 2, TwoWay = 3 }
    public enum RelativeSourceMode { None = 0, TemplatedParent = 1, Self = 2 }
    public enum UpdateSourceTrigger { Default = 0, PropertyChanged = 1, Explicit = 2 }

    public sealed partial class PropertyPath : DependencyObject
    {
        public PropertyPath(string path) { Path = path; }
        public string Path { get; private set; }
    }

    public partial class RelativeSource : DependencyObject
    {
        public RelativeSourceMode Mode { get; set; }
    }

    /// <summary>A binding; what it does is up to the binding engine (UI/Markup, ApplyCore).</summary>
    public partial class BindingBase : DependencyObject
    {
        internal static void Apply(FrameworkElement target, DependencyProperty dp, BindingBase binding)
        {
            ApplyCore(target, dp, binding);
        }

        /// <summary>Filled by the binding engine (UI/Markup).</summary>
        static partial void ApplyCore(FrameworkElement target, DependencyProperty dp, BindingBase binding);
    }

    public partial class Binding : BindingBase
    {
        public Binding() { }
        public PropertyPath Path { get; set; }
        public BindingMode Mode { get; set; } = BindingMode.OneWay;
        public object Source { get; set; }
        public string ElementName { get; set; }
        public RelativeSource RelativeSource { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public string ConverterLanguage { get; set; }
        public object FallbackValue { get; set; }
        public object TargetNullValue { get; set; }
        public UpdateSourceTrigger UpdateSourceTrigger { get; set; }
    }

    public partial class CollectionViewSource : DependencyObject
    {
        private object _source;
        public object Source { get { return _source; } set { _source = value; SourceChanged?.Invoke(this, EventArgs.Empty); } }
        internal event EventHandler SourceChanged;
        public bool IsSourceGrouped { get; set; }
        public PropertyPath ItemsPath { get; set; }

        /// <summary>The items to show: Source, or when grouped the items of every group in turn.</summary>
        public object View
        {
            // This gives the source itself, or a new flat List of the group items built on each
            // read, not an ICollectionView with groups and a current item as in WinRT.
            get
            {
                if (!IsSourceGrouped || !(_source is global::System.Collections.IEnumerable)) return _source;
                var items = new global::System.Collections.Generic.List<object>();
                foreach (var g in (global::System.Collections.IEnumerable)_source)
                {
                    var list = ItemsPath != null && g != null ? g.GetType().GetProperty(ItemsPath.Path)?.GetValue(g) : g;
                    if (list is global::System.Collections.IEnumerable) foreach (var x in (global::System.Collections.IEnumerable)list) items.Add(x);
                }
                return items;
            }
        }
        public string Name { get; set; }
    }

    public sealed partial class CurrentChangingEventArgs { public bool Cancel { get; set; } }
}
