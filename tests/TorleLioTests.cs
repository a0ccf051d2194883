/*
 * Calls each public DorlaNor method against the shared stub server, and against throwaway HTTP
 * listeners that answer every request with one fixed body. Calls that use the shared server take
 * BaseUrl, whose trailing "/?" the library needs, while paging passes back the Next_Url from the
 * previous answer. The tests check how answers become models: paging and totals, ranking requests,
 * neighbouring episodes, recommendations and tags. They also check that a failed request or a bare
 * "0" answer yields null without hanging, that a ranking id without its album is skipped, and that
 * request signing works under a comma-decimal culture.
 */
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using TorleLio;
using Xunit;

namespace Tests
{
    /// <summary>Each public DorlaNor call against the video service replacement, and the rules they rest on.</summary>
    [Collection("server")]
    public class TorleLioTests
    {
        /// <summary>
        /// Passed unchanged as key, version and platform to every DorlaNor call.
        /// </summary>
        const string Key = "k";
        const string Ver = "1.0";
        const string Platform = "windowsphone";
        readonly ServerFixture _server;

        public TorleLioTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public async Task MainPageHasFocusGroupOfWrappedAlbumsAndChannelRows()
        {
            var page = await DorlaNor.GetPersonalityMainPageData(_server.BaseUrl, Key, Ver, Platform, "");
            // Single also asserts that exactly one focus group has CategoryId "0".
            var focus = page.FocusList.Single(f => f.CategoryId == "0");
            Assert.True(focus.AlbumList.Count > 2);
            Assert.All(focus.AlbumList, a => Assert.False(string.IsNullOrEmpty(a.Album.Title)));
            Assert.Contains(page.ChannelsModel, c => c.CategoryId == "2" && c.AlbumList.Count > 0 && c.EventId.Contains("event_id="));
            // Albums that stand wrapped in albumArray are unwrapped in the channel rows.
            Assert.All(page.ChannelsModel.SelectMany(c => c.AlbumList), a => Assert.False(string.IsNullOrEmpty(a.Title)));
        }

        [Fact]
        public async Task RecommendedDataIsTheModelMadeFromTheAnswer()
        {
            var model = await DorlaNor.GetRecommendedData(_server.BaseUrl, Key, Ver, Platform, 12, 0);
            Assert.NotEmpty(model.FocusList);
            Assert.Contains(model.PrefectureList, p => p.Prefecture_id == "2" && p.AlbumCollection.Count > 0);
        }

        [Fact]
        public async Task AlbumListPagesByNextPath()
        {
            // Channel "2" holds 10 albums, so pages of 4 split as 4, 4 and 2, and the test walks
            // all three.
            var first = await DorlaNor.GetAlbumListPageModelByCategoryAsync(_server.BaseUrl, Key, Ver, Platform, "2", SORT_TYPE.ENEW, 1, 4);
            Assert.Equal(4, first.AlbumList.Count);
            Assert.True(first.AlbumList.All(a => a.ChannelId == "2"));
            // Compared ordinally, the AddedDate strings must already be in descending order on the
            // first page.
            Assert.Equal(first.AlbumList.Select(a => a.AddedDate).OrderByDescending(d => d, System.StringComparer.Ordinal), first.AlbumList.Select(a => a.AddedDate));
            // TotalAlbumCount is static and set by the latest call, so it is checked right after
            // the first page.
            Assert.Equal(10, DorlaNor.TotalAlbumCount);
            Assert.NotEmpty(first.FocusAlbumList);

            // This overload takes no base URL: Next_Url already carries the full path for the
            // following page.
            var second = await DorlaNor.GetAlbumListPageModelByCategoryAsync(Key, Ver, Platform, first.Next_Url);
            Assert.Equal(4, second.AlbumList.Count);
            Assert.Empty(second.AlbumList.Select(a => a.AlbumId).Intersect(first.AlbumList.Select(a => a.AlbumId)));
            var last = await DorlaNor.GetAlbumListPageModelByCategoryAsync(Key, Ver, Platform, second.Next_Url);
            Assert.Equal(2, last.AlbumList.Count);
            // The third page holds the last 2 albums and has no Next_Url, which ends the paging.
            Assert.Null(last.Next_Url);
        }

        [Fact]
        public async Task RankingSortAsksTheWholeRankingOfTheChannel()
        {
            // A ranking goes out as topAlbums=1 with date_type, page 1 of 50, whatever page was asked.
            var list = await DorlaNor.GetAlbumListByCategoryAsync(_server.BaseUrl, Key, Ver, Platform, "2", SORT_TYPE.ERANK_WEEK, 2, 4);
            // Page 2 with size 4 was asked, yet all 10 albums of the channel come back, because a
            // ranking ignores the requested page.
            Assert.Equal(10, list.Count);
            // Sorting by ESCORE yields null rather than a page model.
            Assert.Null(await DorlaNor.GetAlbumListPageModelByCategoryAsync(_server.BaseUrl, Key, Ver, Platform, "2", SORT_TYPE.ESCORE, 1, 4));
        }

        [Fact]
        public async Task AlbumCarriesAskedEpisodeAsCurrentAndTheFollowingAsNext()
        {
            // The id joins the album id and the episode id with an underscore, which selects that
            // episode as current.
            var album = await DorlaNor.GetAlbumAsync(_server.BaseUrl, Key, Ver, Platform, "1007_1007002", 0, X_PARAM.ENORMAL_PLAY, "", "");
            Assert.Equal("1007", album.AlbumId);
            Assert.Equal("1007002", album.Episodes.current.Id);
            Assert.Equal("1007003", album.Episodes.next.Id);
            // 25 episodes in blocks of 20 give the two labels "1-20" and "21-25".
            Assert.Equal(new[] { "1-20", "21-25" }, album.Episodes.block);

            var last = await DorlaNor.GetAlbumAsync(_server.BaseUrl, Key, Ver, Platform, "1007_1007025", 0, X_PARAM.ENORMAL_PLAY, "", "", block: "21-25");
            Assert.Null(last.Episodes.next);
            // Asking for block "21-25" loads its five episodes; episode 25 is the last, so there
            // is no next one.
            Assert.Equal(5, last.Episodes.other.Count);
        }

        [Fact]
        public async Task RecommendationsAreOtherAlbumsOfTheSameChannel()
        {
            // Channel "2" has 10 albums; leaving out the asked album 1007 gives the 9 expected
            // here.
            var list = await DorlaNor.GetRecommendListAsync(_server.BaseUrl, Key, Ver, Platform, "1007", "", "m_bee");
            Assert.Equal(9, list.Count);
            Assert.All(list, a => { Assert.Equal("2", a.ChannelId); Assert.NotEqual("1007", a.AlbumId); });
        }

        [Fact]
        public async Task CategoryTagsListEachChannel()
        {
            var tags = await DorlaNor.GetCategoryTagsAndKeyWordsAsync(_server.BaseUrl, Key, Ver, Platform);
            var drama = tags[0].cateList.Single(c => c.catId == "2");
            Assert.Equal("0", drama.sublist[0].leafList[0].leafId);
        }

        [Fact]
        public async Task FailedRequestGivesNull()
        {
            // Nothing listens on port 1, so the connection fails and the call yields null instead
            // of throwing.
            Assert.Null(await DorlaNor.GetAlbumAsync("http://127.0.0.1:1/?", Key, Ver, Platform, "1007", 0, X_PARAM.ENORMAL_PLAY, "", ""));
        }

        /// <summary>A server on a free loopback port that gives every request the same body.</summary>
        static HttpListener Answering(string body, out string url)
        {
            // FreePort only finds a port that is free at that moment; the HttpListener prefix must
            // end in "/".
            url = "http://127.0.0.1:" + ServerFixture.FreePort() + "/";
            HttpListener server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            // The answering loop runs in the background until the listener stops, and the test
            // never awaits it.
            _ = Task.Run(async () =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext c = await server.GetContextAsync();
                    c.Response.OutputStream.Write(System.Text.Encoding.UTF8.GetBytes(body));
                    c.Response.Close();
                }
            });
            // "?" is added after the prefix is registered, because the listener's prefix takes no
            // query, while the library expects a base URL in BaseUrl's form.
            url += "?";
            return server;
        }

        [Fact]
        public async Task AnswerOfZeroGivesNullInsteadOfHanging()
        {
            string url;
            using (Answering("0", out url))
            {
                var home = DorlaNor.GetPersonalityMainPageData(url, Key, Ver, Platform, "");
                var list = DorlaNor.GetAlbumListByCategoryAsync(url, Key, Ver, Platform, "2", SORT_TYPE.ENEW, 1, 4);
                var album = DorlaNor.GetAlbumAsync(url, Key, Ver, Platform, "1007", 0, X_PARAM.ENORMAL_PLAY, "", "");
                var rec = DorlaNor.GetRecommendListAsync(url, Key, Ver, Platform, "1007", "", "m_bee");
                var tags = DorlaNor.GetCategoryTagsAndKeyWordsAsync(url, Key, Ver, Platform);
                Task all = Task.WhenAll(home, list, album, rec, tags);
                // If the five calls have not all finished within 10 seconds, WhenAny returns the
                // delay instead and Assert.Same fails, which makes a hang a failure.
                Assert.Same(all, await Task.WhenAny(all, Task.Delay(10000)));
                Assert.Null(home.Result);
                Assert.Null(list.Result);
                Assert.Null(album.Result);
                Assert.Null(rec.Result);
                Assert.Null(tags.Result);
            }
        }

        [Fact]
        public async Task RankingSkipsAnIdWithoutItsAlbum()
        {
            string url;
            // The idlist names "1" and "2", but albumArray holds only "2", so only one album can
            // be built.
            using (Answering("{\"albumIdList\":[{\"show_type\":\"2\",\"idlist\":[\"1\",\"2\"]}],\"albumArray\":{\"2\":{\"_id\":\"2\",\"_t\":\"B\"}}}", out url))
            {
                var list = await DorlaNor.GetAlbumListByCategoryAsync(url, Key, Ver, Platform, "2", SORT_TYPE.ERANK_WEEK, 1, 4);
                Assert.Equal("2", list.Single().AlbumId);
            }
        }

        [Fact]
        public async Task RequestsAreSignedUnderACommaDecimalCulture()
        {
            CultureInfo before = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, so signing code that formats numbers with the
            // current culture would produce a different request.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.NotNull(await DorlaNor.GetCategoryTagsAndKeyWordsAsync(_server.BaseUrl, Key, Ver, Platform));
            }
            finally
            {
                // Restored in finally, so a failure here does not leave later tests running under
                // de-DE.
                CultureInfo.CurrentCulture = before;
            }
        }
    }
}
