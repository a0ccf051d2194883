// Stand-in for the Windows Phone 8.1 runtime (Windows.Devices.*): an accelerometer the host can shake or turn.
using Windows.Foundation;

namespace Windows.Devices.Sensors
{
    public sealed class AccelerometerReading
    {
        internal AccelerometerReading(double x, double y, double z) { AccelerationX = x; AccelerationY = y; AccelerationZ = z; }
        public double AccelerationX { get; }
        public double AccelerationY { get; }
        public double AccelerationZ { get; }
        public global::System.DateTimeOffset Timestamp { get; } = global::System.DateTimeOffset.Now;
    }

    public sealed class AccelerometerReadingChangedEventArgs
    {
        internal AccelerometerReadingChangedEventArgs(AccelerometerReading reading) { Reading = reading; }
        public AccelerometerReading Reading { get; }
    }

    public sealed class Accelerometer
    {
        private static readonly Accelerometer _default = new Accelerometer();
        private Accelerometer() { }

        public static Accelerometer GetDefault() => _default;

        public uint ReportInterval { get; set; }

        public event TypedEventHandler<Accelerometer, AccelerometerReadingChangedEventArgs> ReadingChanged;

        /// <summary>Host hook: a phone lying still (face up), then jerked hard on every axis.</summary>
        public static void Shake()
        {
            _default.Raise(0, 0, -1);
            _default.Raise(2.5, 2.5, 1.5);
        }

        /// <summary>Host hook: the phone held upright or on its side (gravity along Y or X).</summary>
        public static void Hold(bool landscape)
        {
            _default.Raise(landscape ? -1 : 0, landscape ? 0 : -1, 0);
        }

        private void Raise(double x, double y, double z) =>
            ReadingChanged?.Invoke(this, new AccelerometerReadingChangedEventArgs(new AccelerometerReading(x, y, z)));
    }
}

namespace Windows.Devices.Enumeration
{
    public enum DeviceClass { All = 0 }
}

namespace Windows.Devices.Geolocation
{
    public enum PositionStatus { Ready = 0 }
}

namespace Windows.Devices.Input
{
    public enum PointerDeviceType { Touch = 0, Pen = 1, Mouse = 2 }
}
