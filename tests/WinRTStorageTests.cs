/*
 * Checks storage and socket rules of the phone runtime. Local settings must survive a reload of
 * the data root, and a missing key must read as null. A partly written download must reopen at its
 * length, take appended bytes, and move over an older copy. A StreamSocketListener must read a
 * request line byte by byte and answer on the same socket. The storage tests point ApplicationData
 * at a fresh temp folder through NewDataRoot. They sit in the "appdata" collection because
 * SetDataRoot changes global state that xUnit then does not share across parallel tests.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Windows.Networking.Sockets;
using Windows.Storage;
using Windows.Storage.Streams;
using Xunit;

namespace Tests
{
    /// <summary>The phone-runtime rules the app's settings, downloads and local playback server rest on.</summary>
    [Collection("appdata")]
    public class WinRTStorageTests
    {
        static string NewDataRoot()
        {
            // The GUID gives each call its own empty folder. The root is returned so a test can
            // set it again later.
            string root = Path.Combine(Path.GetTempPath(), "brarero-test-" + Guid.NewGuid().ToString("N"));
            ApplicationData.SetDataRoot(root);
            return root;
        }

        [Fact]
        public void SettingsSurviveARestartAndAMissingKeyReadsAsNull()
        {
            string root = NewDataRoot();
            var values = ApplicationData.Current.LocalSettings.Values;
            values["cookie_qencry"] = "abc";
            values["volunm"] = 7;
            values["uid"] = "1";
            values.Remove("uid");

            // Setting the same root again reloads the settings from disk, as a restart of the app
            // would.
            ApplicationData.SetDataRoot(root);
            values = ApplicationData.Current.LocalSettings.Values;
            Assert.Equal("abc", values["cookie_qencry"]);
            Assert.Equal(7, values["volunm"]);
            // A removed key reads as null instead of throwing, and it is gone from Keys as well.
            Assert.Null(values["uid"]);
            Assert.False(values.Keys.Contains("uid"));
        }

        [Fact]
        public async Task DownloadResumesAtTheFileLengthAndMovesOverAnOlderCopy()
        {
            NewDataRoot();
            var local = ApplicationData.Current.LocalFolder;
            var temp = await local.CreateFolderAsync("downloadingVideos");
            var file = await temp.CreateFileAsync("1.mp4");
            using (var s = await file.OpenStreamForWriteAsync())
                s.Write(new byte[] { 1, 2, 3 }, 0, 3);
            // Creating a file that already exists, with no collision option, throws an
            // IOException.
            await Assert.ThrowsAnyAsync<IOException>(async () => await temp.CreateFileAsync("1.mp4"));

            using (var s = await file.OpenStreamForWriteAsync())
            {
                // The reopened stream reports the three bytes already written, so a resumed
                // download can seek to that length and append.
                Assert.Equal(3, s.Length);
                s.Seek(3, SeekOrigin.Begin);
                s.Write(new byte[] { 4, 5 }, 0, 2);
            }
            var done = await local.CreateFolderAsync("downloadVideos");
            // A one-byte older copy is placed in the target folder first so that ReplaceExisting
            // has something to overwrite.
            await FileIO.WriteBytesAsync(await done.CreateFileAsync("1.mp4"), new byte[] { 9 });
            await file.MoveAsync(done, "1.mp4", NameCollisionOption.ReplaceExisting);

            var moved = await (await local.GetFolderAsync("downloadVideos")).GetFileAsync("1.mp4");
            // The moved file holds the five bytes from both writes and none of the older copy. The
            // source folder is then empty.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, File.ReadAllBytes(moved.Path));
            Assert.Empty(await temp.GetFilesAsync());
            await Assert.ThrowsAsync<FileNotFoundException>(async () => await temp.GetFileAsync("1.mp4"));
        }

        [Fact]
        public async Task ListenerReadsTheRequestByteByByteAndAnswersOnTheSameSocket()
        {
            var listener = new StreamSocketListener();
            var received = new TaskCompletionSource<string>();
            listener.ConnectionReceived += async (sender, args) =>
            {
                string line = string.Empty;
                using (var reader = new DataReader(args.Socket.InputStream))
                {
                    // Partial lets LoadAsync return as soon as a byte is available instead of
                    // waiting for the full count.
                    reader.InputStreamOptions = InputStreamOptions.Partial;
                    while (true)
                    {
                        await reader.LoadAsync(1);
                        int b = reader.ReadByte();
                        // Reading stops at the line feed (10) and drops carriage returns (13), so
                        // only the first request line is kept, without its CRLF.
                        if (b == 10) break;
                        if (b != 13) line += Convert.ToChar(b);
                    }
                }
                using (var writer = new DataWriter(args.Socket.OutputStream))
                {
                    writer.UnicodeEncoding = Windows.Storage.Streams.UnicodeEncoding.Utf8;
                    writer.WriteString("HTTP/1.1 200 OK\r\n\r\n");
                    // The body is "AB", written as raw bytes after the status line and the blank
                    // line.
                    writer.WriteBytes(new byte[] { 65, 66 });
                    await writer.StoreAsync();
                }
                // Closing the socket ends the connection, which is what lets the client's
                // ReadToEndAsync return.
                args.Socket.Dispose();
                received.SetResult(line);
            };
            // An empty service name lets the system pick the port, which listener.Port then
            // reports to the client.
            await listener.BindServiceNameAsync("");
            try
            {
                using (var client = new TcpClient())
                {
                    await client.ConnectAsync("127.0.0.1", listener.Port);
                    var stream = client.GetStream();
                    var request = Encoding.ASCII.GetBytes("GET /video.mp4 HTTP/1.1\r\nRange: bytes=0-\r\n\r\n");
                    await stream.WriteAsync(request, 0, request.Length);
                    string answer = await new StreamReader(stream).ReadToEndAsync();
                    Assert.Equal("GET /video.mp4 HTTP/1.1", await received.Task);
                    Assert.Equal("HTTP/1.1 200 OK\r\n\r\nAB", answer);
                }
            }
            finally
            {
                listener.Dispose();
            }
        }
    }
}
