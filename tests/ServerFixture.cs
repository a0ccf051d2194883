using System;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using Xunit;

// The app, its UI thread and its data folder are one per process: test classes take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts stubs/VideoServer on a free loopback port for the tests of one collection.</summary>
    public class ServerFixture : IDisposable
    {
        public readonly int Port;
        public readonly WebApplication App;

        public ServerFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            App = VideoServer.Server.Start(Port);
        }

        /// <summary>The API base as the library wants it: the script name goes before "?".</summary>
        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port + "/?"; }
        }

        public void Dispose()
        {
            App.StopAsync().GetAwaiter().GetResult();
        }
    }

    /// <summary>Tests that use the server run one after another: the library keeps one request per kind.</summary>
    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
