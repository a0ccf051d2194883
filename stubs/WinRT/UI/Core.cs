// Stand-in for the Windows Phone 8.1 runtime (Windows.UI, Windows.UI.Core, Windows.UI.Input):
// colors, the one UI thread (a work queue with its own SynchronizationContext that the host pumps),
// CoreDispatcher and CoreWindow.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;

namespace Windows.UI
{
    public partial struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color { A = a, R = r, G = g, B = b }; }
        public override string ToString() { return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B); }
    }

    public sealed partial class Colors
    {
        public static Color Transparent { get { return Color.FromArgb(0, 255, 255, 255); } }
        public static Color White { get { return Color.FromArgb(255, 255, 255, 255); } }
        public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }
    }
}

namespace Windows.UI.Input
{
    public partial struct ManipulationDelta
    {
        public Point Translation;
        public float Scale;
        public float Rotation;
        public float Expansion;
    }
}

namespace Windows.UI.Core
{
    public delegate void DispatchedHandler();

    public enum CoreDispatcherPriority { Idle = -2, Low = -1, Normal = 0, High = 1 }

    /// <summary>The one UI thread: a dedicated thread running a work queue and the DispatcherTimers,
    /// with a SynchronizationContext so that await continuations come back to it.</summary>
    public static partial class UIThread
    {
        private static readonly object _lock = new object();
        private static readonly Queue<Action> _work = new Queue<Action>();
        private static readonly List<Timer> _timers = new List<Timer>();
        private static Thread _thread;
        private static bool _busy;

        /// <summary>Errors thrown by work items (after Application.UnhandledException had its say).</summary>
        public static Action<Exception> OnError = e => Console.Error.WriteLine("UI thread: " + e);

        public static Thread Thread { get { Start(); return _thread; } }
        public static bool IsCurrent { get { return _thread != null && Thread.CurrentThread == _thread; } }
        public static SynchronizationContext Context { get; } = new UISynchronizationContext();

        public static void Start()
        {
            lock (_lock)
            {
                if (_thread != null) return;
                _thread = new Thread(Loop) { IsBackground = true, Name = "UI thread" };
                _thread.Start();
            }
        }

        /// <summary>Posts work to the UI thread; the task completes when the work has run.</summary>
        public static Task Run(Action action)
        {
            var tcs = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try { action(); tcs.SetResult(null); }
                catch (Exception e) { tcs.SetException(e); Report(e); }
            });
            return tcs.Task;
        }

        /// <summary>Runs the function on the UI thread and waits for its result.</summary>
        public static T Invoke<T>(Func<T> func)
        {
            if (IsCurrent) return func();
            T result = default(T);
            Run(() => { result = func(); }).GetAwaiter().GetResult();
            return result;
        }

        public static void Invoke(Action action) { Invoke<object>(() => { action(); return null; }); }

        internal static void Post(Action action)
        {
            Start();
            lock (_lock) { _work.Enqueue(action); Monitor.PulseAll(_lock); }
        }

        /// <summary>Waits until the queue is empty, nothing runs and no timer is due, and that for
        /// <paramref name="settleMs"/> in a row (work coming back from other threads counts).</summary>
        public static bool WaitIdle(int timeoutMs = 30000, int settleMs = 100)
        {
            if (IsCurrent) throw new InvalidOperationException("WaitIdle on the UI thread");
            Start();
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs), quietSince = DateTime.UtcNow;
            while (DateTime.UtcNow < end)
            {
                lock (_lock)
                {
                    if (_busy || _work.Count > 0 || NextDue() <= DateTime.UtcNow) quietSince = DateTime.UtcNow;
                    else if ((DateTime.UtcNow - quietSince).TotalMilliseconds >= settleMs) return true;
                    Monitor.Wait(_lock, 10);
                }
            }
            return false;
        }

        internal static void AddTimer(Timer t) { lock (_lock) { if (!_timers.Contains(t)) _timers.Add(t); Monitor.PulseAll(_lock); } Start(); }
        internal static void RemoveTimer(Timer t) { lock (_lock) { _timers.Remove(t); } }

        private static DateTime NextDue()
        {
            DateTime next = DateTime.MaxValue;
            foreach (var t in _timers) if (t.Due < next) next = t.Due;
            return next;
        }

        private static void Report(Exception e)
        {
            var handler = ExceptionHook;
            if (handler == null || !handler(e)) OnError(e);
        }

        /// <summary>Set by Application: returns true when UnhandledException marked the error handled.</summary>
        internal static Func<Exception, bool> ExceptionHook;

        private static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(Context);
            while (true)
            {
                Action next = null;
                lock (_lock)
                {
                    _busy = false;
                    Monitor.PulseAll(_lock);
                    while (next == null)
                    {
                        if (_work.Count > 0) { next = _work.Dequeue(); break; }
                        DateTime due = NextDue(), now = DateTime.UtcNow;
                        if (due <= now)
                        {
                            Timer t = null;
                            foreach (var x in _timers) if (x.Due == due) { t = x; break; }
                            t.Due = now + t.Interval;
                            next = t.Tick;
                            break;
                        }
                        double wait = due == DateTime.MaxValue ? 1000 : Math.Min(1000, (due - now).TotalMilliseconds);
                        Monitor.Wait(_lock, TimeSpan.FromMilliseconds(Math.Max(1, wait)));
                    }
                    _busy = true;
                }
                try { next(); }
                catch (Exception e) { Report(e); }
            }
        }

        internal sealed class Timer
        {
            public DateTime Due;
            public TimeSpan Interval;
            public Action Tick;
        }

        private sealed class UISynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { UIThread.Post(() => d(state)); }
            public override void Send(SendOrPostCallback d, object state) { Invoke(() => d(state)); }
            public override SynchronizationContext CreateCopy() { return this; }
        }
    }

    public sealed partial class CoreDispatcher
    {
        internal static readonly CoreDispatcher Instance = new CoreDispatcher();
        private CoreDispatcher() { }

        public bool HasThreadAccess { get { return UIThread.IsCurrent; } }

        public IAsyncAction RunAsync(CoreDispatcherPriority priority, DispatchedHandler agileCallback)
        {
            // The priority argument is ignored in this stub: every callback joins the same
            // first-in, first-out queue, unlike WinRT, which runs higher-priority callbacks ahead
            // of lower ones.
            return UIThread.Run(() => agileCallback()).AsAsyncAction();
        }
    }

    public sealed partial class CoreWindow
    {
        internal static readonly CoreWindow Instance = new CoreWindow();
        private CoreWindow() { }
        /// <summary>
        /// This stub returns the one window on every thread, unlike WinRT, where a thread without a
        /// window, such as a thread-pool thread, gets null.
        /// </summary>
        public static CoreWindow GetForCurrentThread() { return Instance; }
        public CoreDispatcher Dispatcher { get { return CoreDispatcher.Instance; } }
        /// <summary>The phone screen in view pixels (set by the host; 480x800 by default).</summary>
        public Rect Bounds { get; set; } = new Rect(0, 0, 480, 800);
    }
}
