// Stand-in for the UMeng analytics SDK: no network; it keeps the session state and the tracked
// events in memory so that the host and tests can see what the app logged.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UmengSDK
{
    public static class UmengAnalytics
    {
        public static bool IsDebug { get; set; }

        public static bool IsTracking { get; private set; }

        public static readonly List<string> Events = new List<string>();

        public static Task StartTrackAsync(string appKey, string channel)
        {
            IsTracking = true;
            return Task.CompletedTask;
        }

        public static Task EndTrackAsync()
        {
            IsTracking = false;
            return Task.CompletedTask;
        }

        public static void TrackEvent(string eventId)
        {
            lock (Events)
            {
                Events.Add(eventId);
            }
        }
    }
}

// Namespaces the pages import from the SDK without using a type of them.
namespace UMeng.Analytics
{
    public static class AnalyticsMarker { }
}

namespace UMeng.Analytics.WindowsPhone
{
    public static class AnalyticsMarker { }
}

namespace Com.UmengSdk
{
    public static class SdkMarker { }
}
