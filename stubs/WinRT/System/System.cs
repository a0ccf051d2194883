// Stand-in for the Windows Phone 8.1 runtime (Windows.System.*): Launcher that records, keys, display request, hardware token.
using System;
using System.Collections.Generic;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.System
{
    public enum VirtualKey { None = 0, Back = 8, Tab = 9, Enter = 13, Escape = 27, Space = 32, Left = 37, Up = 38, Right = 39, Down = 40 }

    public static class Launcher
    {
        /// <summary>Host hook: every URI the app asked the phone to open.</summary>
        public static List<Uri> LaunchedUris { get; } = new List<Uri>();

        public static IAsyncOperation<bool> LaunchUriAsync(Uri uri) => AsyncResult.Of(() =>
        {
            lock (LaunchedUris) LaunchedUris.Add(uri);
            return true;
        });
    }
}

namespace Windows.System.Display
{
    public sealed class DisplayRequest
    {
        private int _active;

        /// <summary>Host hook: requests now active over all instances (the screen stays on while above 0).</summary>
        public static int ActiveRequests { get; private set; }

        public void RequestActive()
        {
            _active++;
            ActiveRequests++;
        }

        /// <summary>Releasing more than was requested throws, as on the phone.</summary>
        public void RequestRelease()
        {
            if (_active == 0) throw new InvalidOperationException("The display request is not active.");
            _active--;
            ActiveRequests--;
        }
    }
}

namespace Windows.System.Profile
{
    public sealed class HardwareToken
    {
        internal HardwareToken(IBuffer id) { Id = id; }
        public IBuffer Id { get; }
    }

    public static class HardwareIdentification
    {
        /// <summary>A fixed token for this stand-in phone.</summary>
        public static HardwareToken GetPackageSpecificToken(IBuffer nonce)
        {
            var id = global::System.Security.Cryptography.SHA256.HashData(global::System.Text.Encoding.UTF8.GetBytes("stand-in phone"));
            return new HardwareToken(new Windows.Storage.Streams.Buffer(id, (uint)id.Length));
        }
    }
}

namespace Windows.System.UserProfile
{
    public static class UserInformation { }
}
