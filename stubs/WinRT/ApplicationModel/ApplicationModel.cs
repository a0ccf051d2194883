// Stand-in for the Windows Phone 8.1 runtime (Windows.ApplicationModel.*): suspend, activation args, share, resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using global::System.Threading.Tasks;
using System.Xml.Linq;
using Windows.ApplicationModel.Activation;
using Windows.Foundation;
using Windows.Media.SpeechRecognition;
using Windows.Storage;
using Windows.Storage.Streams;

namespace Windows.ApplicationModel
{
    /// <summary>Host: create, raise Application.Suspending with it, then await <see cref="SuspendingOperation.WhenDeferralsComplete"/>.</summary>
    public sealed class SuspendingEventArgs
    {
        public SuspendingEventArgs() { SuspendingOperation = new SuspendingOperation(); }
        public SuspendingOperation SuspendingOperation { get; }
    }

    public sealed class SuspendingOperation
    {
        private int _pending;
        private readonly TaskCompletionSource<bool> _done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        internal SuspendingOperation() { }

        public DateTimeOffset Deadline { get; } = DateTimeOffset.Now.AddSeconds(5);

        public SuspendingDeferral GetDeferral()
        {
            global::System.Threading.Interlocked.Increment(ref _pending);
            return new SuspendingDeferral(this);
        }

        internal void Completed()
        {
            if (global::System.Threading.Interlocked.Decrement(ref _pending) == 0) _done.TrySetResult(true);
        }

        /// <summary>Host hook: completes when every deferral taken so far is complete (at once when none was taken).</summary>
        public Task WhenDeferralsComplete => global::System.Threading.Volatile.Read(ref _pending) == 0 ? Task.CompletedTask : _done.Task;
    }

    public sealed class SuspendingDeferral
    {
        private readonly SuspendingOperation _op;
        private bool _completed;
        internal SuspendingDeferral(SuspendingOperation op) { _op = op; }

        public void Complete()
        {
            if (_completed) return;
            _completed = true;
            _op.Completed();
        }
    }
}

namespace Windows.ApplicationModel.Activation
{
    public enum ActivationKind { Launch = 0, Search = 1, File = 3, Protocol = 4, VoiceCommand = 16, PickFileContinuation = 1002 }

    public enum ApplicationExecutionState { NotRunning = 0, Running = 1, Suspended = 2, Terminated = 3, ClosedByUser = 4 }

    public interface IActivatedEventArgs
    {
        ActivationKind Kind { get; }
        ApplicationExecutionState PreviousExecutionState { get; }
    }

    public interface IContinuationActivatedEventArgs : IActivatedEventArgs { }

    /// <summary>Host: new LaunchActivatedEventArgs(arguments) (tile arguments of a secondary tile with its tile id).</summary>
    public sealed class LaunchActivatedEventArgs : IActivatedEventArgs
    {
        public LaunchActivatedEventArgs(string arguments, string tileId = "App", ApplicationExecutionState previousExecutionState = ApplicationExecutionState.NotRunning)
        {
            Arguments = arguments ?? string.Empty;
            TileId = tileId;
            PreviousExecutionState = previousExecutionState;
        }

        public string Arguments { get; }
        public string TileId { get; }
        public ActivationKind Kind => ActivationKind.Launch;
        public ApplicationExecutionState PreviousExecutionState { get; }
    }

    /// <summary>Host: built from the file the host picked after FileOpenPicker.PickSingleFileAndContinue.</summary>
    public sealed class FileOpenPickerContinuationEventArgs : IContinuationActivatedEventArgs
    {
        public FileOpenPickerContinuationEventArgs(params StorageFile[] files) { Files = files; }
        public IReadOnlyList<StorageFile> Files { get; }
        public ActivationKind Kind => ActivationKind.PickFileContinuation;
        /// <summary>
        /// PreviousExecutionState is fixed in this stub: Running here and NotRunning for voice
        /// commands below, whereas the platform reports the state the app was actually in before
        /// activation.
        /// </summary>
        public ApplicationExecutionState PreviousExecutionState => ApplicationExecutionState.Running;
    }

    public sealed class VoiceCommandActivatedEventArgs : IActivatedEventArgs
    {
        public VoiceCommandActivatedEventArgs(SpeechRecognitionResult result) { Result = result; }
        public SpeechRecognitionResult Result { get; }
        public ActivationKind Kind => ActivationKind.VoiceCommand;
        public ApplicationExecutionState PreviousExecutionState => ApplicationExecutionState.NotRunning;
    }
}

namespace Windows.ApplicationModel.Core
{
    public static class CoreApplication
    {
        public static CoreApplicationView MainView { get; } = new CoreApplicationView();
    }

    public sealed class CoreApplicationView
    {
        internal CoreApplicationView() { }

        /// <summary>The one window of the stand-in (its dispatcher is the UI thread's).</summary>
        public Windows.UI.Core.CoreWindow CoreWindow => Windows.UI.Core.CoreWindow.GetForCurrentThread();
    }
}

namespace Windows.ApplicationModel.DataTransfer
{
    public sealed class DataPackagePropertySet : Dictionary<string, object>
    {
        internal DataPackagePropertySet() { }
        public string Title { get; set; }
        public string Description { get; set; }
        public IRandomAccessStreamReference Thumbnail { get; set; }
    }

    public sealed class DataPackage
    {
        public DataPackagePropertySet Properties { get; } = new DataPackagePropertySet();
        public Uri WebLink { get; private set; }
        public RandomAccessStreamReference Bitmap { get; private set; }
        public IReadOnlyList<IStorageItem> StorageItems { get; private set; }

        public void SetWebLink(Uri value) => WebLink = value;
        public void SetBitmap(RandomAccessStreamReference value) => Bitmap = value;
        public void SetStorageItems(IEnumerable<IStorageItem> value) => StorageItems = value.ToList();

        public override string ToString() => "share: " + Properties.Title + " | " + Properties.Description + (WebLink != null ? " | " + WebLink : "")
            + (StorageItems != null ? " | " + string.Join(",", StorageItems.Select(i => i.Name)) : "");
    }

    public sealed class DataRequest
    {
        internal DataRequest() { }
        public DataPackage Data { get; set; } = new DataPackage();
        public string FailureText { get; private set; }
        public void FailWithDisplayText(string value) => FailureText = value;
    }

    public sealed class DataRequestedEventArgs
    {
        internal DataRequestedEventArgs() { }
        public DataRequest Request { get; } = new DataRequest();
    }

    /// <summary>One manager for the app's view; ShowShareUI raises DataRequested and records what was shared.</summary>
    public sealed class DataTransferManager
    {
        private static readonly DataTransferManager _view = new DataTransferManager();
        private DataTransferManager() { }

        /// <summary>Host hook: every share (the package, or the failure text).</summary>
        public static List<string> Shared { get; } = new List<string>();

        public event TypedEventHandler<DataTransferManager, DataRequestedEventArgs> DataRequested;

        public static DataTransferManager GetForCurrentView() => _view;

        /// <summary>
        /// The platform opens the system share pane and returns; this stub opens no UI, raises
        /// DataRequested on the caller's thread before returning, then logs the outcome to Shared.
        /// </summary>
        public static void ShowShareUI()
        {
            var args = new DataRequestedEventArgs();
            _view.DataRequested?.Invoke(_view, args);
            lock (Shared) Shared.Add(args.Request.FailureText != null ? "share failed: " + args.Request.FailureText : args.Request.Data.ToString());
        }
    }
}

namespace Windows.ApplicationModel.Resources
{
    /// <summary>Strings from Strings/**/&lt;name&gt;.resw in the program's folder; a key with no string reads as the key.</summary>
    public sealed class ResourceLoader
    {
        private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

        public ResourceLoader() : this("Resources") { }

        public ResourceLoader(string name)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Strings");
            // Only the first matching file in alphabetical path order is read, with no regard to
            // the current language, which the platform uses to choose among qualified resource
            // folders.
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".resw", SearchOption.AllDirectories).OrderBy(f => f).FirstOrDefault() : null;
            if (file != null)
                foreach (var d in XDocument.Load(file).Root.Elements("data"))
                    _strings[(string)d.Attribute("name")] = (string)d.Element("value");
        }

        public static ResourceLoader GetForCurrentView() => new ResourceLoader();
        public static ResourceLoader GetForCurrentView(string name) => new ResourceLoader(name);

        /// <summary>
        /// A missing key gives back the key itself in this stub, whereas the platform's
        /// ResourceLoader.GetString gives an empty string.
        /// </summary>
        public string GetString(string resource) => _strings.TryGetValue(resource, out var s) ? s : resource;
    }
}

namespace Windows.ApplicationModel.Background
{
    public enum BackgroundAccessStatus { Unspecified = 0 }
}

namespace Windows.ApplicationModel.Store
{
    /// <summary>No store here: nothing is bought.</summary>
    public static class CurrentApp { }
}

namespace Windows.ApplicationModel.Email
{
    public sealed class EmailMessage { }
}
