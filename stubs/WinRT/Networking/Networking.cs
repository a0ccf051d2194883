// Stand-in for the Windows Phone 8.1 runtime (Windows.Networking.*): network profile the host can switch, TCP sockets, push channel.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using IOPath = System.IO.Path;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Networking
{
    public sealed class HostName
    {
        public HostName(string hostName) { RawName = hostName; }
        public string RawName { get; }
        public override string ToString() => RawName;
    }
}

namespace Windows.Networking.Connectivity
{
    public delegate void NetworkStatusChangedEventHandler(object sender);

    public enum NetworkConnectivityLevel { None = 0, LocalAccess = 1, ConstrainedInternetAccess = 2, InternetAccess = 3 }

    public sealed class NetworkAdapter
    {
        internal NetworkAdapter(Guid id) { NetworkAdapterId = id; }
        public Guid NetworkAdapterId { get; }
    }

    public sealed class ConnectionProfile
    {
        internal ConnectionProfile(bool wlan, Guid adapter)
        {
            IsWlanConnectionProfile = wlan;
            NetworkAdapter = new NetworkAdapter(adapter);
        }

        public bool IsWlanConnectionProfile { get; }
        public bool IsWwanConnectionProfile => !IsWlanConnectionProfile;
        public string ProfileName => IsWlanConnectionProfile ? "WLAN" : "Cellular";
        public NetworkAdapter NetworkAdapter { get; }
        /// <summary>
        /// Always InternetAccess here, even after SetConnection; the platform reports the level the
        /// connection actually has.
        /// </summary>
        public NetworkConnectivityLevel GetNetworkConnectivityLevel() => NetworkConnectivityLevel.InternetAccess;
    }

    /// <summary>One internet profile: Wi-Fi unless the host switches it (<see cref="SetConnection"/>).</summary>
    public static class NetworkInformation
    {
        private static readonly ConnectionProfile Wlan = new ConnectionProfile(true, new Guid("6c1f3a2e-0b1d-4c55-9a61-5f0e7d2b9a01"));
        private static readonly ConnectionProfile Wwan = new ConnectionProfile(false, new Guid("6c1f3a2e-0b1d-4c55-9a61-5f0e7d2b9a02"));
        private static ConnectionProfile _current = Wlan;

        public static event NetworkStatusChangedEventHandler NetworkStatusChanged;

        public static ConnectionProfile GetInternetConnectionProfile() => _current;

        /// <summary>
        /// Only the current profile, or none, is listed; the platform returns every profile known
        /// to the device, connected or not.
        /// </summary>
        public static IReadOnlyList<ConnectionProfile> GetConnectionProfiles() => _current == null ? new ConnectionProfile[0] : new[] { _current };

        /// <summary>Host hook: "wifi", "cellular" or "none"; raises NetworkStatusChanged.</summary>
        public static void SetConnection(string kind)
        {
            _current = kind == "wifi" ? Wlan : kind == "cellular" ? Wwan : kind == "none" ? null : throw new ArgumentException("wifi, cellular or none", nameof(kind));
            NetworkStatusChanged?.Invoke(null);
        }
    }
}

namespace Windows.Networking.Sockets
{
    public enum SocketQualityOfService { Normal = 0, LowLatency = 1 }

    /// <summary>One direction of a TCP connection; closing it leaves the socket open (the socket's Dispose closes).</summary>
    internal sealed class SocketStream : IInputStream, IOutputStream, INetStream
    {
        public SocketStream(global::System.IO.Stream s) { Stream = s; }
        public global::System.IO.Stream Stream { get; }
        public void Dispose() { }
    }

    public sealed class StreamSocket : IDisposable
    {
        private readonly TcpClient _client;

        public StreamSocket() : this(new TcpClient()) { }

        internal StreamSocket(TcpClient client)
        {
            _client = client;
            if (client.Connected) Open();
        }

        private void Open()
        {
            var s = _client.GetStream();
            InputStream = new SocketStream(s);
            OutputStream = new SocketStream(s);
        }

        public IInputStream InputStream { get; private set; }
        public IOutputStream OutputStream { get; private set; }

        /// <summary>
        /// The port must be a number: a service name such as "http", which the platform also
        /// accepts, makes int.Parse throw FormatException here.
        /// </summary>
        public IAsyncAction ConnectAsync(HostName remoteHostName, string remoteServiceName) =>
            ConnectCore(remoteHostName.RawName, int.Parse(remoteServiceName)).AsAsyncAction();

        private async Task ConnectCore(string host, int port)
        {
            await _client.ConnectAsync(host, port).ConfigureAwait(false);
            Open();
        }

        public void Dispose() => _client.Dispose();
    }

    public sealed class StreamSocketListenerControl
    {
        internal StreamSocketListenerControl() { }
        public SocketQualityOfService QualityOfService { get; set; }
    }

    public sealed class StreamSocketListenerConnectionReceivedEventArgs
    {
        internal StreamSocketListenerConnectionReceivedEventArgs(StreamSocket socket) { Socket = socket; }
        public StreamSocket Socket { get; }
    }

    /// <summary>Listens on 127.0.0.1 at the port named by BindServiceNameAsync and raises ConnectionReceived per connection.</summary>
    public sealed class StreamSocketListener : IDisposable
    {
        private TcpListener _listener;

        public StreamSocketListenerControl Control { get; } = new StreamSocketListenerControl();

        public event TypedEventHandler<StreamSocketListener, StreamSocketListenerConnectionReceivedEventArgs> ConnectionReceived;

        public IAsyncAction BindServiceNameAsync(string localServiceName) => AsyncResult.Of(() =>
        {
            // Binds only the loopback address, so other machines cannot connect, unlike the
            // platform, which listens on all local addresses; an empty name picks a free port as
            // there.
            _listener = new TcpListener(IPAddress.Loopback, string.IsNullOrEmpty(localServiceName) ? 0 : int.Parse(localServiceName));
            _listener.Start();
            _ = AcceptLoop(_listener);
        });

        /// <summary>The port bound (useful when bound to "" = any free port).</summary>
        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        private async Task AcceptLoop(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync().ConfigureAwait(false); }
                catch (Exception) { return; }
                var socket = new StreamSocket(client);
                _ = Task.Run(() => ConnectionReceived?.Invoke(this, new StreamSocketListenerConnectionReceivedEventArgs(socket)));
            }
        }

        public void Dispose() => _listener?.Stop();
    }
}

namespace Windows.Networking.PushNotifications
{
    public sealed class PushNotificationChannel
    {
        internal PushNotificationChannel(string uri) { Uri = uri; }
        public string Uri { get; }
        public DateTimeOffset ExpirationTime { get; } = DateTimeOffset.Now.AddDays(30);
        public bool IsClosed { get; private set; }
        public void Close() => IsClosed = true;
    }

    public static class PushNotificationChannelManager
    {
        /// <summary>The channel address; it stays the same for one data root, as on a phone.</summary>
        public static IAsyncOperation<PushNotificationChannel> CreatePushNotificationChannelForApplicationAsync() => AsyncResult.Of(() =>
        {
            string file = IOPath.Combine(global::System.IO.Directory.CreateDirectory(Windows.Storage.ApplicationData.DataRoot).FullName, "push-channel.txt");
            if (!global::System.IO.File.Exists(file))
                global::System.IO.File.WriteAllText(file, Guid.NewGuid().ToString("N"));
            string id = global::System.IO.File.ReadAllText(file).Trim();
            return new PushNotificationChannel("http://push.example/channel/" + id);
        });
    }
}
