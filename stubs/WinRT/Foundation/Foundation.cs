// Stand-in for the Windows Phone 8.1 runtime (Windows.Foundation): async shapes, Point/Rect/Size, TypedEventHandler.
//
// Note for the other stand-in files: IAsyncAction / IAsyncOperation<T> are small interfaces over a Task. Return
// one with the real .NET helpers `task.AsAsyncAction()` / `task.AsAsyncOperation()` (System.WindowsRuntimeSystemExtensions),
// e.g. `return Task.Run(...).AsAsyncAction();` or `return Task.FromResult(x).AsAsyncOperation();`. `await` works through
// the GetAwaiter extensions there (namespace System, no using needed), and `.AsTask()` gives the Task back.
// Classes that are operations themselves (DataReaderLoadOperation…) derive from AsyncOperation<T>.
// Mind: the stand-in declares namespace Windows.System (Launcher, VirtualKey), so inside `namespace Windows.…` a
// qualified `System.X` (or a `using System.X;` placed inside the namespace) binds to Windows.System: write
// `global::System.X`, or put the usings at the top of the file.
using System;
using System.Threading.Tasks;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    public enum AsyncStatus { Started = 0, Completed = 1, Canceled = 2, Error = 3 }

    public interface IAsyncInfo
    {
        AsyncStatus Status { get; }
    }

    public interface IAsyncAction : IAsyncInfo
    {
        Task Task { get; }
    }

    public interface IAsyncOperation<TResult> : IAsyncInfo
    {
        Task<TResult> Task { get; }
    }

    /// <summary>An IAsyncAction over a Task.</summary>
    public class AsyncAction : IAsyncAction
    {
        public AsyncAction(Task task) { Task = task; }
        public Task Task { get; }
        public AsyncStatus Status => AsyncOperation<bool>.StatusOf(Task);
    }

    /// <summary>An IAsyncOperation over a Task.</summary>
    public class AsyncOperation<TResult> : IAsyncOperation<TResult>
    {
        public AsyncOperation(Task<TResult> task) { Task = task; }
        public Task<TResult> Task { get; }
        public AsyncStatus Status => StatusOf(Task);

        internal static AsyncStatus StatusOf(Task t) =>
            t.IsCanceled ? AsyncStatus.Canceled : t.IsFaulted ? AsyncStatus.Error : t.IsCompleted ? AsyncStatus.Completed : AsyncStatus.Started;
    }

    public struct Point : IFormattable
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
        public override string ToString() => X + "," + Y;
        public string ToString(string format, IFormatProvider provider) => ToString();
    }

    public struct Size : IFormattable
    {
        public Size(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
        public static Size Empty => new Size(double.NegativeInfinity, double.NegativeInfinity);
        public bool IsEmpty => Width < 0;
        public override string ToString() => Width + "," + Height;
        public string ToString(string format, IFormatProvider provider) => ToString();
    }

    public struct Rect : IFormattable, IEquatable<Rect>
    {
        public Rect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
        public Rect(Point point, Size size) : this(point.X, point.Y, size.Width, size.Height) { }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left => X;
        public double Top => Y;
        public double Right => X + Width;
        public double Bottom => Y + Height;
        public static Rect Empty => new Rect(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity);
        public bool IsEmpty => Width < 0;

        /// <summary>Makes this rectangle the intersection with <paramref name="rect"/> (Empty when they do not meet).</summary>
        public void Intersect(Rect rect)
        {
            double l = Math.Max(X, rect.X), t = Math.Max(Y, rect.Y);
            double r = Math.Min(Right, rect.Right), b = Math.Min(Bottom, rect.Bottom);
            this = IsEmpty || rect.IsEmpty || r < l || b < t ? Empty : new Rect(l, t, r - l, b - t);
        }

        public bool Contains(Point p) => p.X >= X && p.X <= Right && p.Y >= Y && p.Y <= Bottom;
        public bool Equals(Rect o) => X == o.X && Y == o.Y && Width == o.Width && Height == o.Height;
        public override bool Equals(object o) => o is Rect r && Equals(r);
        public override int GetHashCode() => HashCode.Combine(X, Y, Width, Height);
        public static bool operator ==(Rect a, Rect b) => a.Equals(b);
        public static bool operator !=(Rect a, Rect b) => !a.Equals(b);
        public override string ToString() => X + "," + Y + "," + Width + "," + Height;
        public string ToString(string format, IFormatProvider provider) => ToString();
    }
}

namespace Windows.Foundation.Collections
{
    using global::System.Collections.Generic;

    public interface IObservableVector<T> : IList<T> { }

    public interface IPropertySet : IDictionary<string, object> { }
}

namespace Windows.Foundation.Diagnostics
{
    public enum LoggingLevel { Verbose = 0, Information = 1, Warning = 2, Error = 3, Critical = 4 }
}

namespace Windows.Foundation.Metadata
{
    public static class ApiInformation { }
}

namespace System
{
    using global::System.Runtime.CompilerServices;
    using global::Windows.Foundation;

    /// <summary>await / AsTask / AsAsync* for the stand-in async shapes.</summary>
    public static class WindowsRuntimeSystemExtensions
    {
        /// <summary>As on the phone, where the work runs elsewhere, an awaited operation completes after the awaiting
        /// code has run on: the continuation never runs inline, even when the stand-in finished the work at once.</summary>
        public static TaskAwaiter GetAwaiter(this IAsyncAction source) => Later(source.Task).GetAwaiter();
        public static TaskAwaiter<TResult> GetAwaiter<TResult>(this IAsyncOperation<TResult> source) => Later(source.Task).GetAwaiter();
        static async Task Later(Task task) { await Task.Yield(); await task; }
        static async Task<TResult> Later<TResult>(Task<TResult> task) { await Task.Yield(); return await task; }
        public static Task AsTask(this IAsyncAction source) => source.Task;
        public static Task<TResult> AsTask<TResult>(this IAsyncOperation<TResult> source) => source.Task;
        public static IAsyncAction AsAsyncAction(this Task source) => new AsyncAction(source);
        public static IAsyncOperation<TResult> AsAsyncOperation<TResult>(this Task<TResult> source) => new AsyncOperation<TResult>(source);
    }
}

