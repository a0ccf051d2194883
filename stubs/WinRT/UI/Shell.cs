// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Popups, Windows.UI.StartScreen, Windows.UI.Notifications,
// Windows.UI.ViewManagement, Windows.Phone.UI.Input): phone services that record what they were asked so the host
// can show it, and take the host's answer (a dialog's command, the back key).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.UI.Core;

namespace Windows.UI.Popups
{
    public delegate void UICommandInvokedHandler(IUICommand command);

    public interface IUICommand
    {
        object Id { get; set; }
        UICommandInvokedHandler Invoked { get; set; }
        string Label { get; set; }
    }

    public sealed partial class UICommand : IUICommand
    {
        public UICommand() { }
        public UICommand(string label) { Label = label; }
        public UICommand(string label, UICommandInvokedHandler action) { Label = label; Invoked = action; }
        public UICommand(string label, UICommandInvokedHandler action, object commandId) { Label = label; Invoked = action; Id = commandId; }
        public object Id { get; set; }
        public UICommandInvokedHandler Invoked { get; set; }
        public string Label { get; set; }
    }

    public enum MessageDialogOptions { None = 0, AcceptUserInputAfterDelay = 1 }

    /// <summary>A dialog: ShowAsync lists it in OpenDialogs (and raises Shown); the host answers it with Choose.</summary>
    public sealed partial class MessageDialog
    {
        private TaskCompletionSource<IUICommand> _answer;

        public MessageDialog(string content) : this(content, "") { }
        public MessageDialog(string content, string title) { Content = content; Title = title; }

        public string Content { get; set; }
        public string Title { get; set; }
        public IList<IUICommand> Commands { get; } = new List<IUICommand>();
        public uint DefaultCommandIndex { get; set; }
        public uint CancelCommandIndex { get; set; } = uint.MaxValue;
        public MessageDialogOptions Options { get; set; }

        public static IList<MessageDialog> OpenDialogs { get; } = new List<MessageDialog>();
        public static event EventHandler<MessageDialog> Shown;

        /// <summary>The commands as the phone shows them (a lone "close" when the code added none).</summary>
        public IList<IUICommand> ShownCommands { get { return Commands.Count > 0 ? Commands : new List<IUICommand> { _close }; } }
        private readonly IUICommand _close = new UICommand("close");

        public IAsyncOperation<IUICommand> ShowAsync()
        {
            var previous = _answer;
            _answer = new TaskCompletionSource<IUICommand>();
            // a dialog shown again while open (MessageBox reuses one) stands once in the list
            lock (OpenDialogs) if (!OpenDialogs.Contains(this)) OpenDialogs.Add(this);
            if (previous != null) previous.TrySetResult(null);
            Shown?.Invoke(null, this);
            return _answer.Task.AsAsyncOperation();
        }

        /// <summary>The host picks command <paramref name="index"/> (of ShownCommands): the dialog closes, the command's
        /// Invoked runs and ShowAsync returns it, on the UI thread.</summary>
        public Task Choose(int index)
        {
            var cmd = ShownCommands[index];
            lock (OpenDialogs) OpenDialogs.Remove(this);
            return UIThread.Run(() =>
            {
                try { if (cmd.Invoked != null) cmd.Invoked(cmd); }
                finally { _answer.TrySetResult(cmd); }
            });
        }

        public override string ToString()
        {
            return "[" + Title + "] " + Content + " " + string.Join(" ", ShownCommands.Select((c, i) => "(" + i + ") " + c.Label));
        }
    }
}

namespace Windows.UI.StartScreen
{
    public enum ForegroundText { Dark = 0, Light = 1 }
    public enum TileSize { Default = 0, Square30x30 = 1, Square70x70 = 2, Square150x150 = 3, Wide310x150 = 4, Square310x310 = 5 }
    public enum TileOptions : uint { None = 0, ShowNameOnLogo = 1, ShowNameOnWideLogo = 2, CopyOnDeployment = 4 }

    public sealed partial class SecondaryTileVisualElements
    {
        public ForegroundText ForegroundText { get; set; }
        public bool ShowNameOnSquare150x150Logo { get; set; }
        public bool ShowNameOnWide310x150Logo { get; set; }
        public Uri Square150x150Logo { get; set; }
        public Uri Wide310x150Logo { get; set; }
        public Color BackgroundColor { get; set; }
    }

    /// <summary>A secondary tile; the pinned ones are kept in Pinned for the host to show and launch.</summary>
    public sealed partial class SecondaryTile
    {
        public static IList<SecondaryTile> Pinned { get; } = new List<SecondaryTile>();

        public SecondaryTile() { }
        public SecondaryTile(string tileId) { TileId = tileId; }
        public SecondaryTile(string tileId, string displayName, string arguments, Uri square150x150Logo, TileSize desiredSize)
        {
            TileId = tileId; DisplayName = displayName; Arguments = arguments; DesiredSize = desiredSize;
            VisualElements.Square150x150Logo = square150x150Logo;
        }

        public string TileId { get; set; }
        public string DisplayName { get; set; }
        public string Arguments { get; set; }
        public TileSize DesiredSize { get; set; }
        public bool RoamingEnabled { get; set; }
        public SecondaryTileVisualElements VisualElements { get; } = new SecondaryTileVisualElements();

        public static bool Exists(string tileId) { lock (Pinned) return Pinned.Any(t => t.TileId == tileId); }

        public static IAsyncOperation<IReadOnlyList<SecondaryTile>> FindAllAsync()
        {
            lock (Pinned) return Task.FromResult((IReadOnlyList<SecondaryTile>)Pinned.ToList()).AsAsyncOperation();
        }

        /// <summary>
        /// In this stub the tile is pinned at once and the call always reports true, replacing any
        /// pinned tile with the same TileId. The platform asks the user before pinning and can
        /// report false.
        /// </summary>
        public IAsyncOperation<bool> RequestCreateAsync()
        {
            lock (Pinned)
            {
                Pinned.Remove(Pinned.FirstOrDefault(t => t.TileId == TileId));
                Pinned.Add(this);
            }
            return Task.FromResult(true).AsAsyncOperation();
        }

        public IAsyncOperation<bool> RequestDeleteAsync()
        {
            bool removed;
            lock (Pinned) removed = Pinned.RemoveAll(t => t.TileId == TileId) > 0;
            return Task.FromResult(removed).AsAsyncOperation();
        }

        public IAsyncOperation<bool> UpdateAsync() { return Task.FromResult(Exists(TileId)).AsAsyncOperation(); }

        public override string ToString() { return TileId + " \"" + DisplayName + "\" args=" + Arguments; }
    }

    internal static class ListExtensions
    {
        public static int RemoveAll<T>(this IList<T> list, Func<T, bool> match)
        {
            var gone = list.Where(match).ToList();
            foreach (var x in gone) list.Remove(x);
            return gone.Count;
        }
    }
}

namespace Windows.UI.Notifications
{
    using Windows.Data.Xml.Dom;

    public sealed partial class TileNotification
    {
        public TileNotification(XmlDocument content) { Content = content; }
        public XmlDocument Content { get; private set; }
        public DateTimeOffset? ExpirationTime { get; set; }
        public string Tag { get; set; }
    }

    /// <summary>The live tile's updater: the notifications it got are kept in Updates for the host, each with the
    /// content it had at Update (as the phone takes it then).</summary>
    public sealed partial class TileUpdater
    {
        internal TileUpdater() { }
        public IList<TileNotification> Updates { get; } = new List<TileNotification>();
        public bool QueueEnabled { get; private set; }
        public void Update(TileNotification notification)
        {
            XmlDocument content = new XmlDocument();
            content.LoadXml(notification.Content.GetXml());
            lock (Updates) Updates.Add(new TileNotification(content) { ExpirationTime = notification.ExpirationTime, Tag = notification.Tag });
        }
        public void Clear() { lock (Updates) Updates.Clear(); }
        public void EnableNotificationQueue(bool enable) { QueueEnabled = enable; }
    }

    public static partial class TileUpdateManager
    {
        private static readonly TileUpdater _app = new TileUpdater();
        public static TileUpdater CreateTileUpdaterForApplication() { return _app; }
        /// <summary>
        /// The applicationId is ignored here, and the same updater as for the calling app is
        /// returned. The platform gives the updater for the named app's tile.
        /// </summary>
        public static TileUpdater CreateTileUpdaterForApplication(string applicationId) { return _app; }

        private static readonly Dictionary<string, TileUpdater> _secondary = new Dictionary<string, TileUpdater>();
        public static TileUpdater CreateTileUpdaterForSecondaryTile(string tileId)
        {
            lock (_secondary)
            {
                TileUpdater updater;
                if (!_secondary.TryGetValue(tileId, out updater)) _secondary[tileId] = updater = new TileUpdater();
                return updater;
            }
        }
    }
}

namespace Windows.UI.ViewManagement
{
    /// <summary>The phone's status bar (shown or hidden, colours), kept for the host.</summary>
    public sealed partial class StatusBar
    {
        private static readonly StatusBar _current = new StatusBar();
        private StatusBar() { }
        public static StatusBar GetForCurrentView() { return _current; }
        public bool IsVisible { get; private set; } = true;
        public double BackgroundOpacity { get; set; }
        public Color? BackgroundColor { get; set; }
        public Color? ForegroundColor { get; set; }
        public IAsyncAction HideAsync() { IsVisible = false; return Task.CompletedTask.AsAsyncAction(); }
        public IAsyncAction ShowAsync() { IsVisible = true; return Task.CompletedTask.AsAsyncAction(); }
    }

    /// <summary>The on-screen keyboard.</summary>
    public sealed partial class InputPane
    {
        private static readonly InputPane _current = new InputPane();
        private InputPane() { }
        public static InputPane GetForCurrentView() { return _current; }
        /// <summary>
        /// The rectangle is always empty in this stub, even while text is being typed. The platform
        /// reports the area the shown keyboard covers.
        /// </summary>
        public Rect OccludedRect { get { return new Rect(0, 0, 0, 0); } }
        /// <summary>
        /// TryHide and TryShow change nothing in this stub and always report success. The platform
        /// really hides or shows the keyboard.
        /// </summary>
        public bool TryHide() { return true; }
        public bool TryShow() { return true; }
    }

    public enum ApplicationViewBoundsMode { UseVisible = 0, UseCoreWindow = 1 }

    public sealed partial class ApplicationView
    {
        private static readonly ApplicationView _current = new ApplicationView();
        private ApplicationView() { }
        public static ApplicationView GetForCurrentView() { return _current; }
        public string Title { get; set; }
        /// <summary>
        /// The bounds mode is ignored and true is always returned. The platform changes how the
        /// view's bounds are laid out.
        /// </summary>
        public bool SetDesiredBoundsMode(ApplicationViewBoundsMode boundsMode) { return true; }
    }
}

namespace Windows.Phone.UI.Input
{
    public sealed partial class BackPressedEventArgs
    {
        public bool Handled { get; set; }
    }

    /// <summary>The hardware keys; the host presses Back with PressBack.</summary>
    public static partial class HardwareButtons
    {
        public static event EventHandler<BackPressedEventArgs> BackPressed;

        /// <summary>Raises BackPressed (on the caller's thread; the host calls it on the UI thread) and
        /// returns whether a handler handled it (if not, the phone leaves the app).</summary>
        public static bool PressBack()
        {
            var e = new BackPressedEventArgs();
            BackPressed?.Invoke(null, e);
            return e.Handled;
        }
    }
}

namespace Windows.UI.ApplicationSettings
{
    // imported by AlbumPage; nothing of it is used
    internal static class NamespaceMarker { }
}
