using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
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
            Port = FreePort();
            App = VideoServer.Server.Start(Port);
        }

        /// <summary>A loopback port that nothing listens on.</summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>The API base as the library wants it: the script name goes before "?".</summary>
        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port + "/?"; }
        }

        /// <summary>What the server counted and kept (its /_stats answer).</summary>
        public JObject Stats()
        {
            using (HttpClient http = new HttpClient())
                return JObject.Parse(http.GetStringAsync("http://127.0.0.1:" + Port + "/_stats").Result);
        }

        /// <summary>How many requests the server has had for a path.</summary>
        public int Count(string path)
        {
            return (int?)Stats()["counts"][path] ?? 0;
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
