// Stand-in for the Windows Phone 8.1 runtime (Windows.Graphics.*): display orientation (turned by the app's preferences
// and by the host's turning of the phone), and the image transcoder (sizes, format and pixel work by SkiaSharp).
using System;
using System.IO;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Graphics.Display
{
    [Flags]
    public enum DisplayOrientations { None = 0, Landscape = 1, Portrait = 2, LandscapeFlipped = 4, PortraitFlipped = 8 }

    public sealed class DisplayInformation
    {
        private static readonly DisplayInformation _view = new DisplayInformation();
        private DisplayInformation() { }

        public static DisplayInformation GetForCurrentView() => _view;

        /// <summary>The orientations the app allows; as on the phone, the display turns when it is in none of them.</summary>
        public static DisplayOrientations AutoRotationPreferences
        {
            get { return _preferences; }
            set { _preferences = value; _view.Follow(); }
        }

        private static DisplayOrientations _preferences;
        private DisplayOrientations _orientation = DisplayOrientations.Portrait;
        /// <summary>How the phone is held.</summary>
        private DisplayOrientations _held = DisplayOrientations.Portrait;

        /// <summary>Portrait until the app's preferences or the host's turning of the phone turn it (OrientationChanged).</summary>
        public DisplayOrientations CurrentOrientation
        {
            get { return _orientation; }
            set { _orientation = value; OrientationChanged?.Invoke(this, null); }
        }

        /// <summary>Host hook: turns the phone between portrait and landscape; the accelerometer feels it and the
        /// display follows where the preferences allow.</summary>
        public static void Turn()
        {
            _view._held = _view._held == DisplayOrientations.Portrait ? DisplayOrientations.Landscape : DisplayOrientations.Portrait;
            Windows.Devices.Sensors.Accelerometer.Hold(_view._held == DisplayOrientations.Landscape);
            _view.Follow();
        }

        /// <summary>The way the phone is held if allowed (no preference allows all), else the current orientation if
        /// allowed, else the first allowed one.</summary>
        private void Follow()
        {
            DisplayOrientations allowed = _preferences;
            DisplayOrientations next = allowed == DisplayOrientations.None || (allowed & _held) != 0 ? _held
                : (allowed & _orientation) != 0 ? _orientation : (DisplayOrientations)((int)allowed & -(int)allowed);
            if (next != _orientation)
                CurrentOrientation = next;
        }

        public event Windows.Foundation.TypedEventHandler<DisplayInformation, object> OrientationChanged;
    }
}

namespace Windows.Graphics.Imaging
{
    using SkiaSharp;

    public struct BitmapBounds
    {
        public uint X;
        public uint Y;
        public uint Width;
        public uint Height;
    }

    public sealed class BitmapTransform
    {
        public BitmapBounds Bounds { get; set; }
    }

    public sealed class BitmapDecoder
    {
        internal byte[] Bytes;
        internal SKEncodedImageFormat Format;
        private BitmapDecoder() { }

        public uint PixelWidth { get; private set; }
        public uint PixelHeight { get; private set; }

        /// <summary>Reads the image's size and format from its header; other data is not an image.</summary>
        public static IAsyncOperation<BitmapDecoder> CreateAsync(IRandomAccessStream stream) => AsyncResult.Of(() =>
        {
            var ms = new MemoryStream();
            stream.AsStream().CopyTo(ms);
            var d = new BitmapDecoder { Bytes = ms.ToArray() };
            using (var codec = SKCodec.Create(new MemoryStream(d.Bytes)))
            {
                if (codec == null) throw new Exception("The component cannot be found. (not an image)");
                d.PixelWidth = (uint)codec.Info.Width;
                d.PixelHeight = (uint)codec.Info.Height;
                d.Format = codec.EncodedFormat;
            }
            return d;
        });
    }

    /// <summary>Transcoding writes the source image, cut to BitmapTransform.Bounds when they are set, to the target stream in the source's format.</summary>
    public sealed class BitmapEncoder
    {
        private IRandomAccessStream _target;
        private BitmapDecoder _source;
        private BitmapEncoder() { }

        public BitmapTransform BitmapTransform { get; } = new BitmapTransform();

        public static IAsyncOperation<BitmapEncoder> CreateForTranscodingAsync(IRandomAccessStream stream, BitmapDecoder bitmapDecoder) =>
            AsyncResult.Of(() => new BitmapEncoder { _target = stream, _source = bitmapDecoder });

        public IAsyncAction FlushAsync() => AsyncResult.Of(() =>
        {
            BitmapBounds b = BitmapTransform.Bounds;
            using (var image = SKImage.FromEncodedData(_source.Bytes))
            using (var cut = b.Width > 0 && b.Height > 0 ? image.Subset(SKRectI.Create((int)b.X, (int)b.Y, (int)b.Width, (int)b.Height)) : image)
            using (var data = cut.Encode(_source.Format, 75))
            {
                var s = _target.AsStream();
                s.SetLength(0);
                data.SaveTo(s);
            }
        });
    }
}
