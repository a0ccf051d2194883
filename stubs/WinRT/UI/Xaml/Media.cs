// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Xaml.Media, .Media.Imaging, .Media.Animation, .Shapes,
// .Documents): brushes, transforms, images and storyboards as plain values; a storyboard completes at once.
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using System.IO;
using Windows.Storage.Streams;
using Windows.UI.Xaml.Markup;

namespace Windows.UI.Xaml.Media
{
    public enum Stretch { None = 0, Fill = 1, Uniform = 2, UniformToFill = 3 }
    public enum AlignmentX { Left = 0, Center = 1, Right = 2 }
    public enum AlignmentY { Top = 0, Center = 1, Bottom = 2 }
    public enum MediaElementState { Closed = 0, Opening = 1, Buffering = 2, Playing = 3, Paused = 4, Stopped = 5 }

    public partial class Brush : DependencyObject
    {
        public double Opacity { get; set; } = 1;
    }

    public sealed partial class SolidColorBrush : Brush
    {
        public SolidColorBrush() { }
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
        public override string ToString() { return Color.ToString(); }
    }

    public partial class TileBrush : Brush
    {
        public Stretch Stretch { get; set; } = Stretch.Fill;
        public AlignmentX AlignmentX { get; set; }
        public AlignmentY AlignmentY { get; set; }
    }

    public sealed partial class ImageBrush : TileBrush
    {
        public ImageSource ImageSource { get; set; }
    }

    public partial class ImageSource : DependencyObject { }

    /// <summary>x' = x * sx + x0, y' = y * sy + y0 (the identity unless TransformToVisual built it).</summary>
    public partial class GeneralTransform : DependencyObject
    {
        private double _sx = 1, _sy = 1, _x0, _y0;

        internal void Then(double sx, double sy, double x, double y) { _sx *= sx; _sy *= sy; _x0 = _x0 * sx + x; _y0 = _y0 * sy + y; }
        public Rect TransformBounds(Rect rect) { var p = TransformPoint(new Point(rect.X, rect.Y)); return new Rect(p.X, p.Y, rect.Width * _sx, rect.Height * _sy); }
        public Point TransformPoint(Point point) { return new Point(point.X * _sx + _x0, point.Y * _sy + _y0); }
    }

    public partial class Transform : GeneralTransform { }

    public sealed partial class TranslateTransform : Transform
    {
        /// <summary>
        /// X and Y do not feed TransformPoint, which stays the identity for this class. In WinRT a
        /// TranslateTransform moves each point by X and Y.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
    }

    public sealed partial class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public sealed partial class RotateTransform : Transform
    {
        public double Angle { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public sealed partial class CompositeTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double TranslateX { get; set; }
        public double TranslateY { get; set; }
        public double Rotation { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public partial class Projection : DependencyObject { }

    public sealed partial class PlaneProjection : Projection
    {
        public double RotationX { get; set; }
        public double RotationY { get; set; }
        public double RotationZ { get; set; }
    }

    public sealed partial class FontFamily
    {
        public FontFamily(string familyName) { Source = familyName; }
        public string Source { get; private set; }
    }

    public sealed partial class CompositionTarget
    {
        private CompositionTarget() { }
        /// <summary>Raised once per frame on the phone; here only when the host calls RaiseRendering.</summary>
        public static event EventHandler<object> Rendering;
        public static void RaiseRendering() { Rendering?.Invoke(null, null); }
    }

    /// <summary>The tree walk over the logical tree (plus the few template parts the stand-in controls make).</summary>
    public sealed partial class VisualTreeHelper
    {
        private VisualTreeHelper() { }

        public static int GetChildrenCount(DependencyObject reference)
        {
            return reference == null ? 0 : reference.GetLogicalChildren().Count();
        }

        public static DependencyObject GetChild(DependencyObject reference, int childIndex)
        {
            return reference.GetLogicalChildren().ElementAtOrDefault(childIndex);
        }

        public static DependencyObject GetParent(DependencyObject reference)
        {
            var fe = reference as FrameworkElement;
            return fe != null ? fe.Parent : null;
        }

        public static IEnumerable<UIElement> FindElementsInHostCoordinates(Point intersectingPoint, UIElement subtree)
        {
            // Always empty in this stub. WinRT returns the elements under the point in the given
            // subtree.
            return Enumerable.Empty<UIElement>();
        }
    }
}

namespace Windows.UI.Xaml.Media.Imaging
{
    using Windows.UI.Xaml.Media;

    public partial class BitmapSource : ImageSource
    {
        public int PixelWidth { get; protected set; }
        public int PixelHeight { get; protected set; }

        /// <summary>Reads the image's size from its header (SkiaSharp's codec); other data leaves it 0.</summary>
        public void SetSource(IRandomAccessStream streamSource)
        {
            try
            {
                var s = streamSource.AsStreamForRead();
                s.Position = 0;
                var ms = new MemoryStream();
                s.CopyTo(ms);
                ms.Position = 0;
                using (var codec = SkiaSharp.SKCodec.Create(ms))
                {
                    PixelWidth = codec.Info.Width;
                    PixelHeight = codec.Info.Height;
                }
            }
            catch (Exception) { }
        }
    }

    public enum BitmapCreateOptions { None = 0, IgnoreImageCache = 8 }

    public sealed partial class BitmapImage : BitmapSource
    {
        public BitmapImage() { }
        public BitmapImage(Uri uriSource) { UriSource = uriSource; }
        public Uri UriSource { get; set; }
        public BitmapCreateOptions CreateOptions { get; set; }
        public int DecodePixelWidth { get; set; }
        public int DecodePixelHeight { get; set; }
        public override string ToString() { return UriSource != null ? UriSource.ToString() : "(bitmap " + PixelWidth + "x" + PixelHeight + ")"; }
    }

    public sealed partial class WriteableBitmap : BitmapSource
    {
        public WriteableBitmap(int pixelWidth, int pixelHeight) { PixelWidth = pixelWidth; PixelHeight = pixelHeight; }
    }
}

namespace Windows.UI.Xaml.Media.Animation
{
    public enum ClockState { Active = 0, Filling = 1, Stopped = 2 }
    public enum EasingMode { EaseOut = 0, EaseIn = 1, EaseInOut = 2 }
    public enum FillBehavior { HoldEnd = 0, Stop = 1 }

    public partial struct KeyTime
    {
        public TimeSpan TimeSpan { get; private set; }
        public static KeyTime FromTimeSpan(TimeSpan timeSpan) { return new KeyTime { TimeSpan = timeSpan }; }
        public static implicit operator KeyTime(TimeSpan timeSpan) { return FromTimeSpan(timeSpan); }
    }

    public partial struct RepeatBehavior
    {
        public double Count { get; set; }
        public static RepeatBehavior Forever { get { return new RepeatBehavior { Count = double.PositiveInfinity }; } }
    }

    public partial class Timeline : DependencyObject
    {
        public Duration Duration { get; set; }
        public TimeSpan? BeginTime { get; set; }
        public bool AutoReverse { get; set; }
        /// <summary>
        /// RepeatBehavior and AutoReverse are never read. Begin raises Completed once even for
        /// Forever, where WinRT never completes, and AutoReverse does not bring the value back to
        /// its start.
        /// </summary>
        public RepeatBehavior RepeatBehavior { get; set; }
        public FillBehavior FillBehavior { get; set; }
        public event EventHandler<object> Completed;
        protected void RaiseCompleted() { Completed?.Invoke(this, null); }
    }

    /// <summary>A storyboard: Begin sets each animation's final value at once and raises Completed on the UI thread.</summary>
    [ContentProperty(Name = "Children")]
    public sealed partial class Storyboard : Timeline
    {
        private ClockState _state = ClockState.Stopped;
        private int _run;

        public TimelineCollection Children { get; } = new TimelineCollection();
        public string Name { get; set; }
        /// <summary>The element whose names TargetName refers to (the XAML loader sets the storyboard's owner).</summary>
        public FrameworkElement NameScope { get; set; }

        public static readonly DependencyProperty TargetNameProperty = DependencyProperty.RegisterAttached("TargetName", typeof(string), typeof(Storyboard), null);
        public static readonly DependencyProperty TargetPropertyProperty = DependencyProperty.RegisterAttached("TargetProperty", typeof(string), typeof(Storyboard), null);
        public static string GetTargetName(Timeline element) { return (string)element.GetValue(TargetNameProperty); }
        public static void SetTargetName(Timeline element, string name) { element.SetValue(TargetNameProperty, name); }
        public static string GetTargetProperty(Timeline element) { return (string)element.GetValue(TargetPropertyProperty); }
        public static void SetTargetProperty(Timeline element, string path) { element.SetValue(TargetPropertyProperty, path); }
        public static void SetTarget(Timeline timeline, DependencyObject target) { timeline.Target = target; }

        public void Begin()
        {
            _state = ClockState.Active;
            int run = ++_run;
            foreach (var t in Children) t.ApplyFinalValue(this);
            Windows.UI.Core.UIThread.Run(() =>
            {
                if (run != _run || _state != ClockState.Active) return;
                _state = ClockState.Filling;
                RaiseCompleted();
            });
        }

        /// <summary>
        /// Stop only ends the run and leaves each target at its final value. WinRT Stop returns the
        /// animated properties to their values from before the animation.
        /// </summary>
        public void Stop() { _state = ClockState.Stopped; _run++; }
        /// <summary>
        /// Pause and Resume do nothing here, so GetCurrentState still reports Active after a pause.
        /// WinRT freezes the clock and reports the paused state.
        /// </summary>
        public void Pause() { }
        public void Resume() { }
        public void SkipToFill() { _state = ClockState.Filling; }
        public ClockState GetCurrentState() { return _state; }
    }

    public sealed partial class TimelineCollection : List<Timeline> { }

    public partial class Timeline
    {
        /// <summary>The element the animation targets (SetTarget, or TargetName looked up from the storyboard's owner).</summary>
        internal DependencyObject Target { get; set; }
        internal virtual void ApplyFinalValue(Storyboard owner) { }
        
        /// <summary>Sets a simple property path ("Opacity", "(UIElement.Opacity)", "(UIElement.RenderTransform).(CompositeTransform.TranslateY)").</summary>
        internal void SetOnTarget(Storyboard owner, double value)
        {
            object target = Target;
            string name = Storyboard.GetTargetName(this), path = Storyboard.GetTargetProperty(this);
            if (target == null && name != null)
            {
                var scope = owner.NameScope ?? Window.Current.Content as FrameworkElement;
                target = scope != null ? scope.FindName(name) : null;
            }
            if (target == null || path == null) return;
            var parts = path.Split(new[] { ")." }, StringSplitOptions.None).Select(p => p.Trim('(', ')')).Select(p => p.Contains('.') ? p.Substring(p.LastIndexOf('.') + 1) : p).ToArray();
            for (int i = 0; i < parts.Length && target != null; i++)
            {
                var prop = target.GetType().GetProperty(parts[i]);
                if (prop == null) return;
                if (i < parts.Length - 1) { target = prop.GetValue(target); continue; }
                if (prop.PropertyType == typeof(double) && prop.CanWrite) prop.SetValue(target, value);
            }
        }
    }

    public sealed partial class DoubleAnimation : Timeline
    {
        public double? From { get; set; }
        public double? To { get; set; }
        public double? By { get; set; }
        public EasingFunctionBase EasingFunction { get; set; }
        public bool EnableDependentAnimation { get; set; }
        /// <summary>
        /// Only To is used. With From alone or By alone the target is left unchanged, whereas WinRT
        /// animates from From, or to the start value plus By.
        /// </summary>
        internal override void ApplyFinalValue(Storyboard owner) { if (To.HasValue) SetOnTarget(owner, To.Value); }
    }

    [ContentProperty(Name = "KeyFrames")]
    public sealed partial class DoubleAnimationUsingKeyFrames : Timeline
    {
        public IList<DoubleKeyFrame> KeyFrames { get; } = new List<DoubleKeyFrame>();
        public bool EnableDependentAnimation { get; set; }
        internal override void ApplyFinalValue(Storyboard owner)
        {
            var last = KeyFrames.OrderBy(k => k.KeyTime.TimeSpan).LastOrDefault();
            if (last != null) SetOnTarget(owner, last.Value);
        }
    }

    public partial class DoubleKeyFrame : DependencyObject
    {
        public KeyTime KeyTime { get; set; }
        public double Value { get; set; }
    }

    public sealed partial class EasingDoubleKeyFrame : DoubleKeyFrame
    {
        public EasingFunctionBase EasingFunction { get; set; }
    }

    public sealed partial class LinearDoubleKeyFrame : DoubleKeyFrame { }
    public sealed partial class DiscreteDoubleKeyFrame : DoubleKeyFrame { }

    public sealed partial class ObjectAnimationUsingKeyFrames : Timeline
    {
        /// <summary>
        /// There is no ApplyFinalValue override, so Begin leaves the target unchanged. WinRT sets
        /// the target property to the last key frame's object, for example a Visibility.
        /// </summary>
        public IList<ObjectKeyFrame> KeyFrames { get; } = new List<ObjectKeyFrame>();
    }

    public partial class ObjectKeyFrame : DependencyObject
    {
        public KeyTime KeyTime { get; set; }
        public object Value { get; set; }
    }

    public sealed partial class DiscreteObjectKeyFrame : ObjectKeyFrame { }

    public partial class EasingFunctionBase : DependencyObject
    {
        public EasingMode EasingMode { get; set; }
    }

    public sealed partial class CubicEase : EasingFunctionBase { }
    public sealed partial class QuadraticEase : EasingFunctionBase { }
    public sealed partial class ExponentialEase : EasingFunctionBase { public double Exponent { get; set; } }

    public partial class Transition : DependencyObject { }
    public sealed partial class NavigationThemeTransition : Transition { public NavigationTransitionInfo DefaultNavigationTransitionInfo { get; set; } }
    public sealed partial class ContinuumNavigationTransitionInfo : NavigationTransitionInfo { }
    public sealed partial class EntranceThemeTransition : Transition { }
    public sealed partial class ContentThemeTransition : Transition { }
    public sealed partial class AddDeleteThemeTransition : Transition { }

    public sealed partial class TransitionCollection : List<Transition> { }

    public partial class NavigationTransitionInfo : DependencyObject { }

    public sealed partial class CommonNavigationTransitionInfo : NavigationTransitionInfo
    {
        public bool IsStaggeringEnabled { get; set; }
    }

    public sealed partial class SlideNavigationTransitionInfo : NavigationTransitionInfo { }
}

namespace Windows.UI.Xaml.Shapes
{
    using Windows.UI.Xaml.Media;

    public partial class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; } = 1;
        public Stretch Stretch { get; set; }
    }

    public sealed partial class Ellipse : Shape { }
    public sealed partial class Rectangle : Shape { public double RadiusX { get; set; } public double RadiusY { get; set; } }
    public sealed partial class Line : Shape { public double X1 { get; set; } public double Y1 { get; set; } public double X2 { get; set; } public double Y2 { get; set; } }
    public sealed partial class Path : Shape { public object Data { get; set; } }
}

namespace Windows.UI.Xaml.Documents
{
    public partial class TextElement : DependencyObject
    {
        public string Name { get; set; }
        public double FontSize { get; set; }
        public Windows.UI.Xaml.Media.Brush Foreground { get; set; }
    }

    public partial class Inline : TextElement { }

    [ContentProperty(Name = "Text")]
    public sealed partial class Run : Inline { public string Text { get; set; } }

    public sealed partial class LineBreak : Inline { }
}
