/*
 * Checks the app's data helpers with no page involved. It covers history and cloud-history rows,
 * offline rows as they move from downloading to downloaded, the mapping of an album answer into
 * AlbumModel and then into an offline row, the downloader's resume offset, and the local server's
 * ranged answers built from a folder of segment files. xUnit builds a new instance for each test,
 * so every test begins in the constructor on a data root of its own with the tables just created.
 * Tests of the "appdata" collection run one after another because that root is process-wide.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using BrareRo.Helper;
using BrareRo.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorleLio;
using VelveNix.Model;
using Windows.Storage;
using Xunit;

namespace Tests
{
    /// <summary>The app's SQLite tables (history, cloud history, offline videos) and the mapping of the
    /// service's album to the app's models.</summary>
    [Collection("appdata")]
    public class DataLayerTests
    {
        /// <summary>
        /// The root is set before InitTable, so each test starts with an empty data folder of its
        /// own before the tables are created in it.
        /// </summary>
        public DataLayerTests()
        {
            ApplicationData.SetDataRoot(Path.Combine(Path.GetTempPath(), "brarero-db-" + Guid.NewGuid().ToString("N")));
            DataBaseHelper.InitTable();
        }

        /// <summary>
        /// Returns 32 hex digits with no dashes (the "N" format), so each album and episode id a
        /// test uses is new.
        /// </summary>
        static string Id()
        {
            return Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void HistoryRowIsAddedFoundReplacedAndDeletedWithItsCloudRow()
        {
            string album = Id(), tv = Id();
            // Both adds use the same TvId: the first stores 30 s, the second a History of 95.5 s.
            // The lookup then returns 95.5 and only one row carries the id, so a second add for an
            // episode replaces its row instead of adding a row.
            DataBaseHelper.HistoryAdd(new HistoryDataBase { TvId = tv, AlbumId = album, VideoName = "a", VideoPlayTime = 30, Order = 1 });
            DataBaseHelper.HistoryAdd(new History { TvId = tv, AlbumId = album, VideoName = "a", VideoPlayTime = 95.5, Order = 1, AllSet = 3 });
            Assert.Equal(95.5, DataBaseHelper.GetHistoryByTvID(tv).VideoPlayTime);
            Assert.Single(DataBaseHelper.GetHistoryDataBase(), h => h.TvId == tv);
            Assert.True(DataBaseHelper.IsHistoryExistsByAlbumID(album));

            // The cloud answer carries every number as a string ("12", "4", "20").
            // GetCloudHistoryDataBase parses them: videoPlayTime becomes 12, videoOrder becomes
            // Order 4, and allSet becomes the history row's Episode_count 20.
            var item = JObject.Parse("{\"tvId\":\"" + tv + "\",\"albumId\":\"" + album + "\",\"videoName\":\"b\",\"videoPlayTime\":\"12\",\"addtime\":\"1400000000\",\"channelId\":\"2\",\"allSet\":\"20\",\"videoOrder\":\"4\"}");
            DataBaseHelper.CloudHistoryAdd(DataBaseHelper.GetCloudHistoryDataBase(item));
            CloudHistoryDataBase cloud = DataBaseHelper.GetCloudHistoryByAlbumID(album);
            Assert.Equal(12, cloud.VideoPlayTime);
            Assert.Equal(4, cloud.Order);
            Assert.Equal(20, DataBaseHelper.GetHistoryDataBase(item).Episode_count);

            // HistoryDelete takes only the episode id, yet the two checks after it show that both
            // the local row and the cloud row of the same album are gone.
            DataBaseHelper.HistoryDelete(tv);
            Assert.Null(DataBaseHelper.GetHistoryByTvID(tv));
            Assert.False(DataBaseHelper.IsCloudHistoryExistsByAlbumID(album));
        }

        [Fact]
        public void OfflineRowMovesFromDownloadingToDownloadedAndIsFoundByOrder()
        {
            // OfflineStatus "0" marks a row still downloading and "1" a downloaded one. These are
            // the same strings the Get, GetAll and Delete calls take as their first argument.
            string album = Id(), tv1 = Id(), tv2 = Id();
            DataBaseHelper.AddOffline(new OfflineDataBase { TvId = tv1, AlbumId = album, Order = 1, OfflineStatus = "0", DownloadStatus = "等待中", FileLen = "100" });
            DataBaseHelper.AddOffline(new OfflineDataBase { TvId = tv2, AlbumId = album, Order = 2, OfflineStatus = "1" });
            // UpdateOfflineStatus changes DownloadStatus, not OfflineStatus. The row is still
            // found under "0", and IsLocalVideoExists stays false for it.
            DataBaseHelper.UpdateOfflineStatus(tv1, "离线中");
            OfflineDataBase row = DataBaseHelper.GetOfflineByTvId("0", tv1);
            Assert.Equal("离线中", row.DownloadStatus);
            Assert.False(DataBaseHelper.IsLocalVideoExists(tv1));

            // Adding the same row again with OfflineStatus "1" moves it: it drops out of the "0"
            // list and the album now counts as having a local video.
            row.OfflineStatus = "1";
            DataBaseHelper.AddOffline(row);
            Assert.DoesNotContain(DataBaseHelper.GetAllOffline("0"), o => o.TvId == tv1);
            Assert.True(DataBaseHelper.IsLocalVideoExists(album, null));
            // With rows of orders 1 and 2 both downloaded, the order lookup with 0 yields tv1 and
            // GetNextOffline after order 1 yields tv2. Nothing follows order 2.
            Assert.Equal(tv1, DataBaseHelper.GetOneOfflineByAlbumIdWithOrder("1", album, 0).TvId);
            Assert.Equal(tv2, DataBaseHelper.GetNextOffline(album, 1).TvId);
            Assert.False(DataBaseHelper.IsNextOfflineExists(album, 2));

            // The delete also takes the status, so only the downloaded tv2 row goes and tv1 stays
            // as the album's single row.
            DataBaseHelper.DeleteOffline("1", tv2);
            Assert.Single(DataBaseHelper.GetOfflineByAlbumId("1", album));
        }

        [Fact]
        public void AlbumWithEpisodesAndStreamsMapsToAlbumModel()
        {
            // "_cid" 2 becomes CategoryId, and "_tvs" 20 with "p_s" 12 becomes the sets text
            // "20集(更新至第12集)". "other" lists episodes as "~"-separated id, title and two further
            // fields. "res" holds two streams, and only the first has an f4v_url.
            string json = @"{""_id"":""2001"",""_cid"":""2"",""_t"":""剧"",""_tvs"":""20"",""p_s"":""12"",""_sc"":""8.5"",""tag"":""t"",
              ""tv"":{""current"":{""_id"":""2001003"",""_n"":""第3集"",""albumid"":""2001"",""len"":""1500"",""url"":""http://c/m.mp4"",""_durl"":""http://c/d.mp4"",""_dlen"":""4096"",""s_t"":""90"",
                ""res"":[{""t"":""4"",""_v"":""4"",""url"":""http://c/4.mp4"",""f4v_url"":""http://c/f4v/4""},{""t"":""8"",""_v"":""8"",""url"":""http://c/8.mp4""}]},
                ""next"":{""_id"":""2001004"",""_n"":""第4集""},""other"":[""2001001~第1集~1400~v1"",""2001002~第2集~1450~v2"",""2001003~第3集~1500~v3""],""block"":[""1-20""],""block_now"":""1-20""}}";
            AlbumModel model = null;
            DataConvertHelper.Convert2AlbumModel(JsonConvert.DeserializeObject<AlbumInfo>(json), ref model);

            Assert.Equal(2, model.CategoryId);
            Assert.Equal("20集(更新至第12集)", model.Tv_sets);
            Assert.Equal("2001003", model.CurrentTv.TvId);
            Assert.Equal("http://c/d.mp4", model.CurrentTv.DownloadUrl);
            Assert.Equal(4096, model.CurrentTv.DownloadLength);
            // The stream without f4v_url maps to a null entry instead of being dropped. DefaultVid
            // takes the first stream's f4v URL.
            Assert.Equal(new[] { "http://c/f4v/4", null }, model.CurrentTv.TvResources.Select(r => r.F4v_url));
            Assert.Equal("http://c/f4v/4", model.CurrentTv.DefaultVid);
            Assert.Equal("1-20", model.CurrentTv.Block_now);
            Assert.Equal("2001004", model.NextTv.TvId);
            // EpisodeList keeps the order of "other" and takes each title from the second field,
            // so entry 1 has the title "第2集". The current episode, third in that list, gets Order
            // 3.
            Assert.Equal(new[] { "2001001", "2001002", "2001003" }, model.EpisodeList.Select(t => t.TvId));
            Assert.Equal(3, model.CurrentTv.Order);
            Assert.Equal("第2集", model.EpisodeList[1].TvTitle);

            // The offline row is built from the mapped model. A new row starts at OfflineStatus
            // "0", and the length passed in (4096, from "_dlen") becomes FileLen.
            OfflineDataBase offline = DataBaseHelper.GetOfflineDataBase(model, model.CurrentTv.DownloadLength.ToString());
            Assert.Equal(new[] { "2001003", "2001", "0", "4096" }, new[] { offline.TvId, offline.AlbumId, offline.OfflineStatus, offline.FileLen });
        }
        [Fact]
        public async Task DownloadResumesAtTheLengthOfThePartialFile()
        {
            // A 3000-byte partial file named after the episode id lies in the temp download
            // folder. InitDownLoader counts its length as already downloaded and keeps 8192 as the
            // total.
            string dir = Path.Combine(ApplicationData.Current.LocalFolder.Path, Downloader.TempDownloadDir);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "tv9.mp4"), new byte[3000]);
            await Downloader.InitDownLoader("name", "http://c/download/tv9.mp4", "tv9", 8192);
            Assert.Equal(3000, Downloader.downloadStatus.DownLoaded);
            Assert.Equal(8192, Downloader.downloadStatus.TotalLength);
        }

        [Fact]
        public async Task LocalServerAnswersARangeFromADownloadedVideoFolder()
        {
            AppDriver.BackToFirstPage();
            string local = ApplicationData.Current.LocalFolder.Path;
            Directory.CreateDirectory(Path.Combine(local, "vid"));
            Directory.CreateDirectory(Path.Combine(local, "Download", "vid"));
            // Header file: a tag-22 box of 11 leading bytes and a 20-byte payload, then the box size.
            byte[] payload = Enumerable.Range(1, 20).Select(i => (byte)i).ToArray();
            // The header file is 1 + 10 + 20 + 4 = 35 bytes, matching Mp4HeaderSize. The meta
            // file's 5 bytes match PfvMetaSize.
            File.WriteAllBytes(Path.Combine(local, "vid", "hdr"), new byte[] { 22 }.Concat(new byte[10]).Concat(payload).Concat(new byte[] { 0, 0, 0, 31 }).ToArray());
            File.WriteAllBytes(Path.Combine(local, "vid", "meta"), new byte[] { 50, 51, 52, 53, 54 });
            // Each segment file starts with MetaSize bytes that are left out of the answer. s1 has
            // 8 bytes with 3 skipped, leaving 61 to 65. s2 has 6 bytes with 2 skipped, leaving 71
            // to 74.
            File.WriteAllBytes(Path.Combine(local, "vid", "s1"), new byte[] { 0, 0, 0, 61, 62, 63, 64, 65 });
            File.WriteAllBytes(Path.Combine(local, "vid", "s2"), new byte[] { 0, 0, 71, 72, 73, 74 });
            var info = new VelveNixInfo
            {
                Mp4HeaderUrl = "http://c/vid/hdr", Mp4HeaderSize = 35, PfvMetaUrl = "http://c/vid/meta", PfvMetaSize = 5,
                SegmentList = new System.Collections.Generic.List<VelveNixSegment> { new VelveNixSegment { Url = "http://c/vid/s1", TotalSize = 8, MetaSize = 3 }, new VelveNixSegment { Url = "http://c/vid/s2", TotalSize = 6, MetaSize = 2 } }
            };
            // The segment list is stored as protobuf in a vid.bin named after the folder id passed
            // to InitF4vs. The served length is 20 + 5 + 5 + 4 = 34, hence "bytes 27-33/34".
            using (FileStream bin = File.Create(Path.Combine(local, "Download", "vid", "vid.bin")))
            {
                ProtoBuf.Serializer.Serialize(bin, info);
            }
            // LocalServer is reached by reflection and built with a non-public constructor
            // allowed. InitF4vs returns an awaitable whose result has an Error member, which is
            // read through dynamic.
            Type type = typeof(DataBaseHelper).Assembly.GetType("BrareRo.Service.LocalServer");
            object server = Activator.CreateInstance(type, true);
            try
            {
                dynamic init = await (dynamic)type.GetMethod("InitF4vs").Invoke(server, new object[] { "vid" });
                Assert.Null(init.Error);
                await Task.Delay(300);
                using (var client = new TcpClient("127.0.0.1", 4097))
                {
                    NetworkStream net = client.GetStream();
                    byte[] request = Encoding.ASCII.GetBytes("GET / HTTP/1.1\r\nHost: 127.0.0.1\r\nRange: bytes=27-\r\n\r\n");
                    await net.WriteAsync(request, 0, request.Length);
                    var answer = new MemoryStream();
                    var buffer = new byte[256];
                    string head;
                    // Reads until the blank line ending the headers has arrived and at least 7
                    // body bytes follow it, the length of the range 27-33. Each read fails the
                    // test after 5 s, and a read of 0 bytes means the connection closed early.
                    while ((head = Encoding.ASCII.GetString(answer.ToArray())).IndexOf("\r\n\r\n") < 0 || answer.Length < head.IndexOf("\r\n\r\n") + 4 + 7)
                    {
                        int n = await net.ReadAsync(buffer, 0, buffer.Length).WaitAsync(TimeSpan.FromSeconds(5));
                        Assert.True(n > 0);
                        answer.Write(buffer, 0, n);
                    }
                    string text = Encoding.ASCII.GetString(answer.ToArray());
                    int body = text.IndexOf("\r\n\r\n") + 4;
                    Assert.StartsWith("HTTP/1.1 206", text);
                    Assert.Contains("Content-Range: bytes 27-33/34", text);
                    // Offset 27 is 2 bytes into segment 1's data (header 20 + meta 5), then segment 2's data.
                    Assert.Equal(new byte[] { 63, 64, 65, 71, 72, 73, 74 }, answer.ToArray().Skip(body).ToArray());
                }
            }
            finally
            {
                // Dispose sits in finally, so the server is disposed even when an assertion
                // throws.
                type.GetMethod("Dispose").Invoke(server, null);
            }
        }
    }
}
