// Stand-in for the Windows Phone 8.1 runtime (Windows.Graphics.*): display orientation (turned by the app's preferences
// and by the host's turning of the phone), and the image transcoder (sizes read from PNG/JPEG headers, the pixel work
// done by SkiaSharp).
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
        private BitmapDecoder() { }

        public uint PixelWidth { get; private set; }
        public uint PixelHeight { get; private set; }

        public static IAsyncOperation<BitmapDecoder> CreateAsync(IRandomAccessStream stream) => AsyncResult.Of(() =>
        {
            var ms = new MemoryStream();
            stream.AsStream().CopyTo(ms);
            var d = new BitmapDecoder { Bytes = ms.ToArray() };
            (d.PixelWidth, d.PixelHeight) = SizeOf(d.Bytes);
            return d;
        });

        /// <summary>Width and height from a PNG IHDR or a JPEG SOFn header; other data is not an image.</summary>
        private static (uint, uint) SizeOf(byte[] b)
        {
            if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
                return ((uint)(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19]), (uint)(b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]));
            for (int i = 2; b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 && i + 9 < b.Length;)
            {
                if (b[i] != 0xFF) break;
                byte m = b[i + 1];
                if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    return ((uint)(b[i + 7] << 8 | b[i + 8]), (uint)(b[i + 5] << 8 | b[i + 6]));
                i += 2 + (b[i + 2] << 8 | b[i + 3]);
            }
            throw new Exception("The component cannot be found. (not a PNG or JPEG image)");
        }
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
            using (var codec = SKCodec.Create(new MemoryStream(_source.Bytes)))
            using (var image = SKImage.FromEncodedData(_source.Bytes))
            using (var cut = b.Width > 0 && b.Height > 0 ? image.Subset(SKRectI.Create((int)b.X, (int)b.Y, (int)b.Width, (int)b.Height)) : image)
            using (var data = cut.Encode(codec.EncodedFormat, 75))
            {
                var s = _target.AsStream();
                s.SetLength(0);
                data.SaveTo(s);
            }
        });
    }
}
