using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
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
        const string Api = "http://api.videoservice.example/";
        readonly HttpClient _http;

        public VideoServerTests(ServerFixture server)
        {
            _http = new HttpClient(new HttpClientHandler { Proxy = new WebProxy("http://127.0.0.1:" + server.Port), UseProxy = true });
        }

        async Task<JObject> Get(string url)
        {
            return JObject.Parse(await _http.GetStringAsync(url));
        }

        async Task<string> Login(string name, string password)
        {
            JObject answer = await Get(Api + "passport/login.php?did=d&email=" + WebUtility.UrlEncode(AESHelper.EncryptStringToAes(name))
                + "&passwd=" + WebUtility.UrlEncode(AESHelper.EncryptStringToAes(password)));
            return (string)answer["response"]["result"]["code"] == "A00000" ? (string)answer["response"]["result"]["data"]["cookie_qencry"] : (string)answer["response"]["result"]["code"];
        }

        [Fact]
        public async Task LoginChecksTheEncryptedPasswordAndActivation()
        {
            Assert.Equal("P00117", await Login("demo@example.com", "wrong"));
            Assert.Equal("P00111", await Login("new@example.com", "newpass"));
            string cookie = await Login("demo@example.com", "demo123");
            Assert.Equal("A00000", (string)(await Get(Api + "passport/vip.php?did=d&authcookie=" + cookie))["response"]["result"]["code"]);
        }

        [Fact]
        public async Task CloudHistoryKeepsUploadsPerUserAndDeletesByTvIdList()
        {
            string cookie = await Login("demo@example.com", "demo123");
            string action = WebUtility.UrlEncode("[{\"terminalId\":\"32\",\"tvId\":\"1007002\",\"videoPlayTime\":\"60\",\"addtime\":\"1796000000\"}]");
            await Get(Api + "history.php?authcookie=" + cookie + "&dl=0&cleanup=0&tvidlist=&action=" + action);
            JObject down = await Get(Api + "history.php?authcookie=" + cookie + "&dl=1&cleanup=0&tvidlist=&action=");
            Assert.Contains(down["response"]["download_result"]["data"], h => (string)h["tvId"] == "1007002" && (string)h["albumId"] == "1007" && (string)h["videoOrder"] == "2");
            Assert.Contains(down["response"]["remind_result"]["data"], r => (string)r["tvId"] == "1007003");
            await Get(Api + "history.php?authcookie=" + cookie + "&dl=0&cleanup=0&tvidlist=1007002_1&action=");
            down = await Get(Api + "history.php?authcookie=" + cookie + "&dl=1&cleanup=0&tvidlist=&action=");
            Assert.DoesNotContain(down["response"]["download_result"]["data"], h => (string)h["tvId"] == "1007002");
        }

        [Fact]
        public async Task MediaAnswersRangesWith206AndTheDeclaredLength()
        {
            string url = (string)JObject.Parse(await (await _http.PostAsync("http://content.videoservice.example/download/1001001.mp4", null)).Content.ReadAsStringAsync())["l"];
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);
            request.Headers.Range = new RangeHeaderValue(1048576, 2097151);
            HttpResponseMessage part = await _http.SendAsync(request);
            Assert.Equal(HttpStatusCode.PartialContent, part.StatusCode);
            Assert.Equal(1048576, (await part.Content.ReadAsByteArrayAsync()).Length);
            Assert.Equal(1607 * 2048, part.Content.Headers.ContentRange.Length);
            request = new HttpRequestMessage(HttpMethod.Get, url);
            request.Headers.Range = new RangeHeaderValue(1607 * 2048, null);
            Assert.Equal(HttpStatusCode.RequestedRangeNotSatisfiable, (await _http.SendAsync(request)).StatusCode);
        }

        [Fact]
        public async Task SegmentedStreamResolvesToAHeaderWithATag22BoxAndSegmentsOfTheirSize()
        {
            JObject info = await Get("http://cdn.media.example/vp/1001001/v1001001_8");
            JToken vs = info["tkl"][0]["vs"].Single(v => (string)v["vid"] == "v1001001_8");
            // The app resolves data.… addresses on pdata.… with a time key before "/videos".
            Func<string, Task<string>> resolve = async u => (string)(await Get(u.Replace("//data", "//pdata").Replace("/videos", "/tm/videos")))["l"];
            byte[] header = await _http.GetByteArrayAsync(await resolve((string)vs["mp4hd"]));
            Assert.Equal((long)vs["mp4hdsz"], header.Length);
            int size = header[^4] << 24 | header[^3] << 16 | header[^2] << 8 | header[^1];
            Assert.Equal(22, header[header.Length - 4 - size]);
            Assert.Equal("ftyp", System.Text.Encoding.ASCII.GetString(header, header.Length - 4 - size + 15, 4));
            JToken last = vs["fs"].Last;
            byte[] segment = await _http.GetByteArrayAsync(await resolve((string)info["dd"] + (string)last["l"]));
            Assert.Equal((long)last["b"], segment.Length);
        }
    }
}
