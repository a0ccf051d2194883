/*
 * Exercises the local server that answers for the video service. Every HttpClient in the process
 * is routed through it as a proxy, so hosts such as content.videoservice.example reach it by name.
 * One test logs in, saves the returned cookie in isolated settings, and checks that init accepts
 * it but rejects a stale value. Another checks the range answers and the duration header of a
 * media URL. The third resolves a segmented stream's header and last segment and checks their
 * sizes and layout.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using BrareRo.DataService;
using BrareRo.Helper;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Rules of the video service replacement that the app's jobs rest on, asked as the app asks: through the
    /// server as http_proxy, by host.</summary>
    [Collection("server")]
    public class VideoServerTests
    {
        readonly HttpClient _http;

        public VideoServerTests(ServerFixture server)
        {
            // DefaultProxy is process-wide, so CommonDataService's own requests go through the
            // server too. The true argument bypasses the proxy for local addresses.
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port, true);
            _http = new HttpClient();
        }

        /// <summary>
        /// Reads the body as text and parses it as one JSON object; a body that is not a JSON
        /// object throws.
        /// </summary>
        async Task<JObject> Get(string url)
        {
            return JObject.Parse(await _http.GetStringAsync(url));
        }

        [Fact]
        public async Task InitKeepsTheSessionALoginIssuedAndRejectsAnUnknownCookie()
        {
            string login = await CommonDataService.GetJsonData(UrlHelper.MakeAccountUrl("d", AESHelper.EncryptStringToAes("demo@example.com"), AESHelper.EncryptStringToAes("demo123")));
            try
            {
                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.cookie_qencry, (string)JObject.Parse(login)["response"]["result"]["data"]["cookie_qencry"]);
                // "A00000" is the login code the init answer carries when it accepts the saved
                // cookie.
                Assert.Equal("A00000", (await CommonDataService.GetApplicationVersionInfo(UrlHelper.MakeInitLoginUrl("480x800"))).LoginCode);
                IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.cookie_qencry, "stale");
                Assert.NotEqual("A00000", (await CommonDataService.GetApplicationVersionInfo(UrlHelper.MakeInitLoginUrl("480x800"))).LoginCode);
            }
            finally
            {
                // Removing the key even on failure keeps the saved cookie from leaking into later
                // tests.
                IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.cookie_qencry);
            }
        }

        [Fact]
        public async Task MediaAnswersRangesWith206TheDeclaredLengthAndItsDuration()
        {
            // The POST to the download address answers with JSON whose "l" field is the media URL
            // that gets fetched.
            string url = (string)JObject.Parse(await (await _http.PostAsync("http://content.videoservice.example/download/1001001.mp4", null)).Content.ReadAsStringAsync())["l"];
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);
            // Asks for bytes 1048576 through 2097151 inclusive, which is exactly 1048576 bytes.
            request.Headers.Range = new RangeHeaderValue(1048576, 2097151);
            HttpResponseMessage part = await _http.SendAsync(request);
            Assert.Equal(HttpStatusCode.PartialContent, part.StatusCode);
            Assert.Equal(1048576, (await part.Content.ReadAsByteArrayAsync()).Length);
            // The declared full length is 1607 * 2048 = 3291136 bytes, so it comes to 2048 bytes
            // per unit of the 1607 duration sent in X-Content-Duration.
            Assert.Equal(1607 * 2048, part.Content.Headers.ContentRange.Length);
            Assert.Equal("1607", part.Headers.GetValues("X-Content-Duration").Single());
            request = new HttpRequestMessage(HttpMethod.Get, url);
            // A range starting at 3291136 lies one past the last byte, so the server must answer
            // 416.
            request.Headers.Range = new RangeHeaderValue(1607 * 2048, null);
            Assert.Equal(HttpStatusCode.RequestedRangeNotSatisfiable, (await _http.SendAsync(request)).StatusCode);
        }

        [Fact]
        public async Task SegmentedStreamResolvesToAHeaderWithATag22BoxAndSegmentsOfTheirSize()
        {
            JObject info = await Get("http://cdn.media.example/vp/1001001/v1001001_8");
            // Picks the stream entry whose vid matches the requested id.
            JToken vs = info["tkl"][0]["vs"].Single(v => (string)v["vid"] == "v1001001_8");
            // The app resolves data.… addresses on pdata.… with a time key before "/videos".
            Func<string, Task<string>> resolve = async u => (string)(await Get(u.Replace("//data", "//pdata").Replace("/videos", "/tm/videos")))["l"];
            byte[] header = await _http.GetByteArrayAsync(await resolve((string)vs["mp4hd"]));
            Assert.Equal((long)vs["mp4hdsz"], header.Length);
            // The last four bytes are read as a big-endian size; for example, the bytes 00 00 00
            // 1A give 26.
            int size = header[^4] << 24 | header[^3] << 16 | header[^2] << 8 | header[^1];
            // Counting that many bytes back from the trailing size lands on the tag byte, which
            // must be 22.
            Assert.Equal(22, header[header.Length - 4 - size]);
            // The box type "ftyp" must sit 15 bytes after the tag byte.
            Assert.Equal("ftyp", System.Text.Encoding.ASCII.GetString(header, header.Length - 4 - size + 15, 4));
            JToken last = vs["fs"].Last;
            // The segment address is the "dd" base plus the last entry's "l" path, resolved the
            // same way as the header. The entry's "b" field gives its byte count.
            byte[] segment = await _http.GetByteArrayAsync(await resolve((string)info["dd"] + (string)last["l"]));
            Assert.Equal((long)last["b"], segment.Length);
        }
    }
}
