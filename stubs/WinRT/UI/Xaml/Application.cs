// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Xaml): Application, Window, resources, templates,
// DispatcherTimer on the UI thread, visual states.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.Foundation;
using Windows.UI.Core;

namespace Windows.UI.Xaml
{
    /// <summary>
    /// Imitates the XAML application layer. The host calls Application through Launch, Activate,
    /// RaiseSuspending and RaiseResuming. Exceptions on the UI thread reach UnhandledException
    /// through a hook set in the constructor. Styles are applied through reflection, and
    /// DispatcherTimer ticks come from UIThread timers.
    /// </summary>
    public delegate void SuspendingEventHandler(object sender, SuspendingEventArgs e);
    public delegate void UnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs e);

    public sealed partial class UnhandledExceptionEventArgs
    {
        public UnhandledExceptionEventArgs(Exception exception) { Exception = exception; Message = exception.Message; }
        public Exception Exception { get; private set; }
        public string Message { get; private set; }
        public bool Handled { get; set; }
    }

    public enum ApplicationTheme { Light = 0, Dark = 1 }

    public partial class Application
    {
        private ResourceDictionary _resources = new ResourceDictionary();

        public Application()
        {
            Current = this;
            UIThread.ExceptionHook = e =>
            {
                var h = UnhandledException;
                if (h == null) return false;
                var args = new UnhandledExceptionEventArgs(e);
                h(this, args);
                return args.Handled;
            };
        }

        public static Application Current { get; private set; }
        public ResourceDictionary Resources { get { return _resources; } set { _resources = value; } }
        /// <summary>
        /// This stub fixes the default theme to Dark, whereas on the phone an unset RequestedTheme
        /// follows the theme the user chose in system settings.
        /// </summary>
        public ApplicationTheme RequestedTheme { get; set; } = ApplicationTheme.Dark;

        /// <summary>True once Exit() was called; the host ends the program.</summary>
        public bool HasExited { get; private set; }
        public static event EventHandler Exited;

        public event SuspendingEventHandler Suspending;
        public event EventHandler<object> Resuming;
        public event UnhandledExceptionEventHandler UnhandledException;

        protected virtual void OnLaunched(LaunchActivatedEventArgs args) { }
        protected virtual void OnActivated(IActivatedEventArgs args) { }

        /// <summary>
        /// The platform's Exit shuts the app down. This stub only sets HasExited and raises the
        /// static Exited event, and the program keeps running until something handles that.
        /// </summary>
        public void Exit()
        {
            HasExited = true;
            Exited?.Invoke(this, EventArgs.Empty);
        }

        #region host
        /// <summary>The host starts the app: calls OnLaunched as the phone would.</summary>
        public void Launch(LaunchActivatedEventArgs args) { OnLaunched(args); }
        public void Activate(IActivatedEventArgs args) { OnActivated(args); }
        public void RaiseSuspending(SuspendingEventArgs args) { Suspending?.Invoke(this, args); }
        public void RaiseResuming() { Resuming?.Invoke(this, null); }
        #endregion

        /// <summary>Builds the component's elements from the XAML at <paramref name="resourceLocator"/> (ms-appx:///…).</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            LoadComponentCore(component, resourceLocator);
        }

        public static void LoadComponent(object component, Uri resourceLocator, Windows.UI.Xaml.Controls.Primitives.ComponentResourceLocation componentResourceLocation)
        {
            LoadComponentCore(component, resourceLocator);
        }

        /// <summary>Filled by the XAML loader (UI/Markup).</summary>
        static partial void LoadComponentCore(object component, Uri resourceLocator);
    }

    public sealed partial class Window
    {
        private static Window _current;
        private UIElement _content;
        private Window() { }

        public static Window Current { get { return _current ?? (_current = new Window()); } }
        public CoreWindow CoreWindow { get { return CoreWindow.Instance; } }
        public CoreDispatcher Dispatcher { get { return CoreDispatcher.Instance; } }
        public Rect Bounds { get { return CoreWindow.Instance.Bounds; } }
        public bool Visible { get; private set; }

        public UIElement Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public event EventHandler<object> Activated;

        public void Activate()
        {
            Visible = true;
            Activated?.Invoke(this, null);
        }
    }

    public partial class ResourceDictionary : DependencyObject, IDictionary<object, object>
    {
        private readonly Dictionary<object, object> _items = new Dictionary<object, object>();
        private Uri _source;

        public IList<ResourceDictionary> MergedDictionaries { get; } = new List<ResourceDictionary>();

        /// <summary>Setting Source loads the dictionary's XAML into this one.</summary>
        public Uri Source
        {
            get { return _source; }
            set { _source = value; if (value != null) Application.LoadComponent(this, value); }
        }

        /// <summary>Own keys first, then merged dictionaries (last added first), as XAML looks them up.</summary>
        public object this[object key]
        {
            get { object v; return TryGetValue(key, out v) ? v : null; }
            set { _items[key] = value; }
        }

        public bool TryGetValue(object key, out object value)
        {
            if (_items.TryGetValue(key, out value)) return true;
            for (int i = MergedDictionaries.Count - 1; i >= 0; i--)
                if (MergedDictionaries[i].TryGetValue(key, out value)) return true;
            return false;
        }

        public bool ContainsKey(object key) { object v; return TryGetValue(key, out v); }
        public ICollection<object> Keys { get { return _items.Keys; } }
        public ICollection<object> Values { get { return _items.Values; } }
        public int Count { get { return _items.Count; } }
        public bool IsReadOnly { get { return false; } }
        public void Add(object key, object value) { _items.Add(key, value); }
        public void Add(KeyValuePair<object, object> item) { _items.Add(item.Key, item.Value); }
        public bool Remove(object key) { return _items.Remove(key); }
        public bool Remove(KeyValuePair<object, object> item) { return _items.Remove(item.Key); }
        public void Clear() { _items.Clear(); }
        public bool Contains(KeyValuePair<object, object> item) { return _items.ContainsKey(item.Key); }
        public void CopyTo(KeyValuePair<object, object>[] array, int arrayIndex) { ((ICollection<KeyValuePair<object, object>>)_items).CopyTo(array, arrayIndex); }
        public IEnumerator<KeyValuePair<object, object>> GetEnumerator() { return _items.GetEnumerator(); }
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    public sealed partial class Setter : DependencyObject
    {
        public Setter() { }
        public Setter(DependencyProperty property, object value) { Property = property; Value = value; }
        public DependencyProperty Property { get; set; }
        public object Value { get; set; }
        /// <summary>The XAML property name (the loader sets it; Property may stay null for plain properties).</summary>
        public string PropertyName { get; set; }
    }

    public sealed partial class Style : DependencyObject
    {
        public Style() { }
        public Style(Type targetType) { TargetType = targetType; }
        public Type TargetType { get; set; }
        public Style BasedOn { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();

        /// <summary>Sets the element's properties from the setters (BasedOn's first); a string value is
        /// converted to the property's type where that is a number, bool, enum or Thickness.</summary>
        internal void ApplyTo(FrameworkElement element)
        {
            if (BasedOn != null) BasedOn.ApplyTo(element);
            foreach (var s in Setters)
            {
                string name = s.Property != null ? s.Property.Name : s.PropertyName;
                var prop = name != null ? element.GetType().GetProperty(name) : null;
                if (prop != null && prop.CanWrite)
                {
                    object v = Convert(s.Value, prop.PropertyType);
                    if (v == null || prop.PropertyType.IsInstanceOfType(v)) prop.SetValue(element, v);
                }
                else if (s.Property != null) element.SetValue(s.Property, Convert(s.Value, s.Property.PropertyType));
            }
        }

        private static object Convert(object value, Type type)
        {
            var text = value as string;
            if (text == null || type == typeof(string) || type == typeof(object)) return value;
            var inv = global::System.Globalization.CultureInfo.InvariantCulture;
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(Thickness))
            {
                var n = text.Split(',', ' ').Where(x => x.Length > 0).Select(x => double.Parse(x, inv)).ToArray();
                return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1], n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
            }
            if (type.IsPrimitive) return global::System.Convert.ChangeType(text, type, inv);
            return value;
        }
    }

    public partial class FrameworkTemplate : DependencyObject { }

    /// <summary>A template; the XAML loader gives it the way to build its content (LoadContentCore).</summary>
    public partial class DataTemplate : FrameworkTemplate
    {
        public DependencyObject LoadContent()
        {
            DependencyObject result = null;
            LoadContentCore(ref result);
            return result;
        }

        /// <summary>Filled by the XAML loader (UI/Markup).</summary>
        partial void LoadContentCore(ref DependencyObject result);
    }

    public partial class DispatcherTimer
    {
        private readonly UIThread.Timer _timer = new UIThread.Timer();

        public DispatcherTimer() { _timer.Tick = () => Tick?.Invoke(this, null); }

        public TimeSpan Interval
        {
            get { return _timer.Interval; }
            set { _timer.Interval = value < TimeSpan.Zero ? TimeSpan.Zero : value; }
        }

        public bool IsEnabled { get; private set; }
        public event EventHandler<object> Tick;

        public void Start()
        {
            _timer.Due = DateTime.UtcNow + Interval;
            IsEnabled = true;
            UIThread.AddTimer(_timer);
        }

        public void Stop()
        {
            IsEnabled = false;
            UIThread.RemoveTimer(_timer);
        }
    }

    public delegate void VisualStateChangedEventHandler(object sender, VisualStateChangedEventArgs e);

    public sealed partial class VisualStateChangedEventArgs
    {
        public VisualState OldState { get; set; }
        public VisualState NewState { get; set; }
        public Windows.UI.Xaml.Controls.Control Control { get; set; }
    }

    public sealed partial class VisualState : DependencyObject
    {
        public string Name { get; set; }
        public Windows.UI.Xaml.Media.Animation.Storyboard Storyboard { get; set; }
    }

    public sealed partial class VisualStateGroup : DependencyObject
    {
        public string Name { get; set; }
        public IList<VisualState> States { get; } = new List<VisualState>();
        public VisualState CurrentState { get; internal set; }
        public event VisualStateChangedEventHandler CurrentStateChanged;
        internal void Raise(VisualStateChangedEventArgs e) { CurrentStateChanged?.Invoke(this, e); }
        internal void GoTo(VisualState s)
        {
            var old = CurrentState;
            CurrentState = s;
            Raise(new VisualStateChangedEventArgs { OldState = old, NewState = s });
        }
    }

    public partial class VisualStateManager : DependencyObject
    {
        private static readonly global::System.Runtime.CompilerServices.ConditionalWeakTable<FrameworkElement, IList<VisualStateGroup>> _groups =
            new global::System.Runtime.CompilerServices.ConditionalWeakTable<FrameworkElement, IList<VisualStateGroup>>();

        public static IList<VisualStateGroup> GetVisualStateGroups(FrameworkElement obj)
        {
            return _groups.GetValue(obj, k => new List<VisualStateGroup>());
        }

        /// <summary>
        /// This stub ignores useTransitions, runs no VisualTransition storyboards and does not stop
        /// the previous state's storyboard. The platform does both, and it reads the groups from
        /// the root of the control's template rather than from the control itself, as this stub
        /// does.
        /// </summary>
        public static bool GoToState(Windows.UI.Xaml.Controls.Control control, string stateName, bool useTransitions)
        {
            foreach (var g in GetVisualStateGroups(control))
                foreach (var s in g.States)
                    if (s.Name == stateName)
                    {
                        var old = g.CurrentState;
                        g.CurrentState = s;
                        if (s.Storyboard != null) s.Storyboard.Begin();
                        g.Raise(new VisualStateChangedEventArgs { OldState = old, NewState = s, Control = control });
                        return true;
                    }
            return false;
        }
    }
}
