// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Xaml.Controls Frame/Page, Windows.UI.Xaml.Navigation):
// page navigation with the page life cycle (OnNavigatingFrom/OnNavigatedFrom/OnNavigatedTo, Navigated, SizeChanged, Loaded),
// the back stack and the page cache.
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;

namespace Windows.UI.Xaml.Navigation
{
    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);
    public delegate void NavigatingCancelEventHandler(object sender, NavigatingCancelEventArgs e);
    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);
    public delegate void NavigationStoppedEventHandler(object sender, NavigationEventArgs e);
    public delegate void LoadCompletedEventHandler(object sender, NavigationEventArgs e);

    public enum NavigationMode { New = 0, Back = 1, Forward = 2, Refresh = 3 }
    public enum NavigationCacheMode { Disabled = 0, Required = 1, Enabled = 2 }

    public sealed partial class NavigationEventArgs
    {
        public NavigationEventArgs(object content, NavigationMode navigationMode, object parameter, Type sourcePageType, Uri uri = null)
        {
            Content = content; NavigationMode = navigationMode; Parameter = parameter; SourcePageType = sourcePageType; Uri = uri;
        }
        public object Content { get; private set; }
        public NavigationMode NavigationMode { get; private set; }
        public object Parameter { get; private set; }
        public Type SourcePageType { get; private set; }
        public Uri Uri { get; set; }
    }

    public sealed partial class NavigatingCancelEventArgs
    {
        public NavigatingCancelEventArgs(NavigationMode navigationMode, Type sourcePageType, object parameter)
        {
            NavigationMode = navigationMode; SourcePageType = sourcePageType; Parameter = parameter;
        }
        public bool Cancel { get; set; }
        public NavigationMode NavigationMode { get; private set; }
        public Type SourcePageType { get; private set; }
        public object Parameter { get; private set; }
    }

    public sealed partial class NavigationFailedEventArgs
    {
        public Exception Exception { get; set; }
        public bool Handled { get; set; }
        public Type SourcePageType { get; set; }
    }

    public sealed partial class PageStackEntry : DependencyObject
    {
        public PageStackEntry(Type sourcePageType, object parameter, NavigationTransitionInfo navigationTransitionInfo)
        {
            SourcePageType = sourcePageType; Parameter = parameter; NavigationTransitionInfo = navigationTransitionInfo;
        }
        public Type SourcePageType { get; private set; }
        public object Parameter { get; private set; }
        public NavigationTransitionInfo NavigationTransitionInfo { get; private set; }
    }
}

namespace Windows.UI.Xaml.Controls
{
    public partial class Page : UserControl
    {
        public Frame Frame { get; internal set; }
        public NavigationCacheMode NavigationCacheMode { get; set; }
        public AppBar BottomAppBar { get { return _bottom; } set { RemoveLogicalChild(_bottom); _bottom = value; AddLogicalChild(value); } }
        public AppBar TopAppBar { get; set; }
        private AppBar _bottom;

        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }
        protected virtual void OnNavigatedFrom(NavigationEventArgs e) { }
        protected virtual void OnNavigatingFrom(NavigatingCancelEventArgs e) { }

        internal void CallNavigatedTo(NavigationEventArgs e) { OnNavigatedTo(e); }
        internal void CallNavigatedFrom(NavigationEventArgs e) { OnNavigatedFrom(e); }
        internal void CallNavigatingFrom(NavigatingCancelEventArgs e) { OnNavigatingFrom(e); }

        internal override IEnumerable<DependencyObject> LogicalChildren
        {
            get { foreach (var c in base.LogicalChildren) yield return c; if (_bottom != null) yield return _bottom; }
        }
    }

    public interface INavigate
    {
        bool Navigate(Type sourcePageType);
    }

    public partial class Frame : ContentControl, INavigate
    {
        private readonly Dictionary<Type, Page> _cache = new Dictionary<Type, Page>();
        private object _parameter;

        public IList<PageStackEntry> BackStack { get; } = new List<PageStackEntry>();
        public IList<PageStackEntry> ForwardStack { get; } = new List<PageStackEntry>();
        public int CacheSize { get; set; } = 10;
        public bool CanGoBack { get { return BackStack.Count > 0; } }
        public bool CanGoForward { get { return ForwardStack.Count > 0; } }
        public int BackStackDepth { get { return BackStack.Count; } }
        public Type SourcePageType { get { return CurrentSourcePageType; } set { Navigate(value); } }
        public Type CurrentSourcePageType { get; private set; }

        public event NavigatedEventHandler Navigated;
        public event NavigatingCancelEventHandler Navigating;
        public event NavigationFailedEventHandler NavigationFailed;

        public bool Navigate(Type sourcePageType) { return Navigate(sourcePageType, null, null); }
        public bool Navigate(Type sourcePageType, object parameter) { return Navigate(sourcePageType, parameter, null); }

        /// <summary>
        /// infoOverride is ignored here: no transition runs and the stack entries get a null
        /// NavigationTransitionInfo, whereas on the phone the transition is played and kept with
        /// the entry.
        /// </summary>
        public bool Navigate(Type sourcePageType, object parameter, NavigationTransitionInfo infoOverride)
        {
            if (!Leave(NavigationMode.New, sourcePageType, parameter)) return false;
            var old = CurrentSourcePageType;
            var oldParameter = _parameter;
            if (!Enter(sourcePageType, parameter, NavigationMode.New, () => { if (old != null) BackStack.Add(new PageStackEntry(old, oldParameter, null)); ForwardStack.Clear(); }))
                return false;
            return true;
        }

        public void GoBack() { GoBack(null); }

        public void GoBack(NavigationTransitionInfo transitionInfoOverride)
        {
            if (!CanGoBack) throw new InvalidOperationException("The frame cannot go back.");
            var entry = BackStack[BackStack.Count - 1];
            if (!Leave(NavigationMode.Back, entry.SourcePageType, entry.Parameter)) return;
            var old = CurrentSourcePageType;
            var oldParameter = _parameter;
            Enter(entry.SourcePageType, entry.Parameter, NavigationMode.Back, () => { BackStack.Remove(entry); ForwardStack.Add(new PageStackEntry(old, oldParameter, null)); });
        }

        public void GoForward()
        {
            if (!CanGoForward) return;
            var entry = ForwardStack[ForwardStack.Count - 1];
            if (!Leave(NavigationMode.Forward, entry.SourcePageType, entry.Parameter)) return;
            var old = CurrentSourcePageType;
            var oldParameter = _parameter;
            Enter(entry.SourcePageType, entry.Parameter, NavigationMode.Forward, () => { ForwardStack.Remove(entry); BackStack.Add(new PageStackEntry(old, oldParameter, null)); });
        }

        /// <summary>Asks the current page whether it may be left (OnNavigatingFrom, Navigating).</summary>
        private bool Leave(NavigationMode mode, Type target, object parameter)
        {
            var e = new NavigatingCancelEventArgs(mode, target, parameter);
            Navigating?.Invoke(this, e);
            var page = Content as Page;
            if (page != null && !e.Cancel) page.CallNavigatingFrom(e);
            return !e.Cancel;
        }

        private bool Enter(Type type, object parameter, NavigationMode mode, Action updateStacks)
        {
            Page page;
            try
            {
                if (!_cache.TryGetValue(type, out page) || page.NavigationCacheMode == NavigationCacheMode.Disabled)
                {
                    _cache.Remove(type);
                    page = (Page)Activator.CreateInstance(type);
                }
            }
            catch (Exception ex)
            {
                var failed = new NavigationFailedEventArgs { Exception = ex is global::System.Reflection.TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex, SourcePageType = type };
                NavigationFailed?.Invoke(this, failed);
                if (!failed.Handled) throw failed.Exception;
                return false;
            }
            page.Frame = this;
            var oldPage = Content as Page;
            var args = new NavigationEventArgs(page, mode, parameter, type);
            // the back stack already holds the new state when the old page hears OnNavigatedFrom
            updateStacks();
            if (oldPage != null)
            {
                oldPage.CallNavigatedFrom(args);
                if (oldPage.NavigationCacheMode == NavigationCacheMode.Disabled) _cache.Remove(oldPage.GetType());
            }
            CurrentSourcePageType = type;
            _parameter = parameter;
            if (page.NavigationCacheMode != NavigationCacheMode.Disabled)
            {
                // as on the phone, a Required page is kept whatever the CacheSize: only Enabled pages count against it
                var enabled = _cache.Where(p => p.Value.NavigationCacheMode == NavigationCacheMode.Enabled).Select(p => p.Key).ToList();
                if (page.NavigationCacheMode == NavigationCacheMode.Enabled && enabled.Count >= Math.Max(1, CacheSize) && !_cache.ContainsKey(type)) _cache.Remove(enabled[0]);
                _cache[type] = page;
            }
            Content = page;
            Navigated?.Invoke(this, args);
            page.CallNavigatedTo(args);
            if (page.NavigationCacheMode != NavigationCacheMode.Disabled) _cache[type] = page;
            if (oldPage != null && oldPage != page) oldPage.RaiseUnloaded();
            // SizeChanged with the window size and then Loaded are raised at once, inside the
            // Navigate call; in WinRT they come later from layout, after Navigate has returned.
            page.RaiseSizeChanged(new Windows.Foundation.Size(Window.Current.Bounds.Width, Window.Current.Bounds.Height));
            page.RaiseLoaded();
            return true;
        }

        /// <summary>The back stack and current page as text (type names), for suspension.</summary>
        public string GetNavigationState()
        {
            // Only the type names are saved, so page parameters are lost and restored entries get
            // null; WinRT's state string also keeps the parameters, which must be basic types
            // there.
            return string.Join("|", BackStack.Select(e => e.SourcePageType.AssemblyQualifiedName).Concat(new[] { CurrentSourcePageType != null ? CurrentSourcePageType.AssemblyQualifiedName : "" }));
        }

        public void SetNavigationState(string navigationState)
        {
            var parts = (navigationState ?? "").Split('|').Where(p => p.Length > 0).Select(p => Type.GetType(p)).Where(t => t != null).ToList();
            BackStack.Clear();
            if (parts.Count == 0) return;
            Navigate(parts[parts.Count - 1]);
            BackStack.Clear();
            foreach (var t in parts.Take(parts.Count - 1)) BackStack.Add(new PageStackEntry(t, null, null));
        }
    }
}
