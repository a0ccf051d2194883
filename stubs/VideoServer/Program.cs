// Replacement for the video service (see README): a small HTTP server on 127.0.0.1 that answers the app's and the
// library's calls from its own data files (data/). It can also be the app's http_proxy: it answers by host and path.
// It checks no sign and no key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VideoServer
{
    public partial class Server
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            WebApplication app = Start(port);
            Console.WriteLine("VideoServer listening on http://127.0.0.1:" + port + "/");
            app.WaitForShutdown();
        }

        /// <summary>Starts the server on 127.0.0.1:port and returns once it listens.</summary>
        public static WebApplication Start(int port, string dataDir = null)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            WebApplication app = builder.Build();
            Server server = new Server(dataDir ?? Path.Combine(AppContext.BaseDirectory, "data"));
            app.Run(server.Handle);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        readonly string _dataDir;
        readonly List<JObject> _channels;
        readonly List<JObject> _albums;
        readonly JArray _tags;
        readonly Dictionary<string, Func<HttpContext, Task>> _routes;
        /// <summary>Handlers of the content hosts, by the first part of the path.</summary>
        readonly Dictionary<string, Func<HttpContext, Task>> _prefixRoutes;
        /// <summary>Requests per path (or path prefix), for GET /_stats.</summary>
        readonly Dictionary<string, int> _counts = new Dictionary<string, int>();

        public Server(string dataDir)
        {
            _dataDir = dataDir;
            _channels = JArray.Parse(File.ReadAllText(Path.Combine(dataDir, "channels.json"))).Cast<JObject>().ToList();
            _albums = JArray.Parse(File.ReadAllText(Path.Combine(dataDir, "albums.json"))).Cast<JObject>().ToList();
            _tags = JArray.Parse(File.ReadAllText(Path.Combine(dataDir, "tags.json")));
            _routes = new Dictionary<string, Func<HttpContext, Task>>(StringComparer.OrdinalIgnoreCase)
            {
                ["/galaxy.php"] = Galaxy,
                ["/nebula.php"] = Nebula,
                ["/jupiter.php"] = Jupiter,
                ["/magus.php"] = Magus,
                ["/init.php"] = Init,
                ["/user/info.php"] = UserInfo,
                ["/history.php"] = CloudHistory,
                ["/pingback.php"] = Accept,
                ["/exit.php"] = Accept,
                ["/startup.php"] = Accept,
                ["/push/token.php"] = PushToken,
                ["/passport/login.php"] = Login,
                ["/passport/vip.php"] = VipInfo,
                ["/passport/bind.php"] = BindInfo,
                ["/passport/other.php"] = OtherLogin,
                ["/passport/register.php"] = Register,
                ["/share.php"] = Share,
                ["/iface.php"] = Iface,
                ["/feedback.php"] = Feedback,
                ["/message.php"] = Messages,
                ["/search.php"] = Search,
                ["/comment/list.php"] = CommentList,
                ["/comment/publish.php"] = CommentPublish,
                ["/updown.php"] = UpDown,
                ["/favorite.php"] = Favorite,
                ["/apis/user/update_info.action"] = UpdateInfo,
                ["/apis/user/update_icon.action"] = UpdateIcon,
                ["/api/vvlog.jsp"] = VvLog,
                ["/api/log_module/kdb"] = VvLog,
                ["/_stats"] = Stats,
            };
            _prefixRoutes = new Dictionary<string, Func<HttpContext, Task>>
            {
                ["/download/"] = PlayAddress,
                ["/media/"] = Media,
                ["/f4v/"] = F4vBytes,
                ["/vp/"] = F4vInfo,
                ["/img/"] = Image,
                ["/icon/"] = Image,
            };
            LoadAppData();
        }

        async Task Handle(HttpContext ctx)
        {
            string path = ctx.Request.Path.Value ?? "/";
            Func<HttpContext, Task> route;
            string key = path;
            if (ctx.Request.Host.Host == KeyHost)
            {
                // The key host: /k and the segment addresses "/<tm>/videos/…" (other hosts share no such path).
                key = KeyHost;
                route = KeyHostCall;
            }
            else if (!_routes.TryGetValue(path, out route))
            {
                key = _prefixRoutes.Keys.FirstOrDefault(p => path.StartsWith(p, StringComparison.OrdinalIgnoreCase));
                route = key == null ? null : _prefixRoutes[key];
            }
            Counted(key ?? path);
            if (route != null)
            {
                await route(ctx);
                return;
            }
            ctx.Response.StatusCode = 404;
        }

        /// <summary>One more request under this key in GET /_stats.</summary>
        void Counted(string key)
        {
            lock (_counts)
            {
                int n;
                _counts.TryGetValue(key, out n);
                _counts[key] = n + 1;
            }
        }

        #region helpers
        static string Q(HttpContext ctx, string name, string fallback = "")
        {
            string v = ctx.Request.Query[name];
            return string.IsNullOrEmpty(v) ? fallback : v;
        }

        static int QInt(HttpContext ctx, string name, int fallback)
        {
            int v;
            return int.TryParse(Q(ctx, name), out v) ? v : fallback;
        }

        static Task Json(HttpContext ctx, JToken body)
        {
            ctx.Response.ContentType = "application/json; charset=utf-8";
            return ctx.Response.WriteAsync(body.ToString(Formatting.None));
        }

        static long Num(JObject album, string field)
        {
            long v;
            return long.TryParse((string)album[field], out v) ? v : 0;
        }

        /// <summary>The album as the API sends it: its fields without the server's own (x_…).</summary>
        static JObject Public(JObject album)
        {
            JObject o = new JObject();
            foreach (JProperty p in album.Properties())
            {
                if (!p.Name.StartsWith("x_"))
                    o.Add(p.Name, p.Value.DeepClone());
            }
            return o;
        }

        /// <summary>The wrapped form used for focus entries.</summary>
        static JObject Wrapped(JObject album, int pos)
        {
            return new JObject
            {
                ["_a"] = Public(album),
                ["f_t"] = (string)album["_t"],
                ["f_d"] = (string)album["desc"],
                ["f_p"] = (string)album["h1_img"],
                ["f_pos"] = pos,
            };
        }

        /// <summary>This request's URL with one query value replaced (for next_path).</summary>
        static string WithQuery(HttpContext ctx, string name, string value)
        {
            var pairs = ctx.Request.Query.Select(p => p.Key + "=" + (p.Key == name ? value : p.Value.ToString()));
            return "http://" + ctx.Request.Host + ctx.Request.Path + "?" + string.Join("&", pairs);
        }

        IEnumerable<JObject> ByChannel(string cid)
        {
            return _albums.Where(a => (string)a["_cid"] == cid);
        }

        JObject Album(string id)
        {
            return _albums.FirstOrDefault(a => (string)a["_id"] == id);
        }
        #endregion helpers

        #region library calls (L1-L6)
        /// <summary>galaxy.php: with api=1.0 a channel's album list, else the home page.</summary>
        Task Galaxy(HttpContext ctx)
        {
            if (Q(ctx, "api") == "1.0")
                return AlbumList(ctx);
            // Home page: focus group "0" and one personalised row per channel that many_id names, in its order (all
            // channels when it names none; only the asked channel with a category_id).
            int ps = QInt(ctx, "ps", 12);
            string cid = Q(ctx, "category_id", "0");
            string manyId = Q(ctx, "many_id");
            JObject array = new JObject();
            JObject channel = new JObject();
            IEnumerable<string> ids = manyId == "" ? _channels.Select(ch => (string)ch["id"]) : manyId.Split(',');
            foreach (string id in ids)
            {
                if (cid != "0" && cid != id)
                    continue;
                List<JObject> row = ByChannel(id).OrderByDescending(a => Num(a, "vv")).Take(ps).ToList();
                // rec_cid: the row the album is recommended in
                row.ForEach(a => { JObject o = Public(a); o["rec_cid"] = id; array[(string)a["_id"]] = o; });
                channel[id] = new JObject
                {
                    ["totalidnum"] = row.Count.ToString(),
                    ["idlist"] = new JArray(row.Select(a => (string)a["_id"])),
                    ["_event"] = "event_id=home_" + id,
                    ["from_rec"] = "1",
                };
            }
            JObject idList = new JObject { ["channel"] = channel };
            if (Q(ctx, "nf") != "1")
            {
                // The focus row holds the wrapped entries of the most played albums; wrapped ids replace bare ones.
                List<JObject> focus = (cid == "0" ? _albums : ByChannel(cid)).OrderByDescending(a => Num(a, "_pc")).Take(5).ToList();
                for (int i = 0; i < focus.Count; i++)
                {
                    JObject inRow = array[(string)focus[i]["_id"]] as JObject;
                    array[(string)focus[i]["_id"]] = Wrapped(focus[i], i + 1);
                    if (inRow != null)
                        array[(string)focus[i]["_id"]]["_a"] = inRow;
                }
                idList["focus"] = new JObject
                {
                    ["0"] = new JObject
                    {
                        ["totalidnum"] = focus.Count.ToString(),
                        ["idlist"] = new JArray(focus.Select(a => (string)a["_id"])),
                        ["_event"] = "event_id=focus_" + cid,
                        ["from_rec"] = "0",
                    },
                };
            }
            return Json(ctx, new JObject { ["code"] = "A00000", ["albumIdList"] = idList, ["albumArray"] = array, ["up_tm"] = DateTime.UtcNow.ToString("yyyyMMddHHmm") });
        }

        /// <summary>galaxy.php?api=1.0: albums of a category ("cid" or "cid,leaf~leaf~leaf") by sort or ranking, paged.</summary>
        Task AlbumList(HttpContext ctx)
        {
            string[] category = Q(ctx, "category_id").Split(',');
            string[] leaves = category.Length > 1 ? category[1].Split('~').Where(l => l != "" && l != "0").ToArray() : new string[0];
            List<JObject> list = ByChannel(category[0]).Where(a => leaves.All(l => a["x_tags"].Values<string>().Contains(l))).ToList();
            int sort = QInt(ctx, "s", -1);
            int pn = Math.Max(1, QInt(ctx, "pn", 1));
            int ps = Math.Max(1, QInt(ctx, "ps", 10));
            bool ranking = Q(ctx, "topAlbums") == "1";
            if (ranking)
            {
                // date_type 1 day, 2 week, 3 total.
                string field = Q(ctx, "date_type") == "1" ? "x_day" : Q(ctx, "date_type") == "2" ? "x_week" : null;
                list = list.OrderByDescending(a => field == null ? Num(a, "_pc") : (long)a[field]).ToList();
            }
            else if (sort == 5)
                list = list.OrderByDescending(a => (string)a["_da"], StringComparer.Ordinal).ToList();
            else if (sort == 4)
                list = list.OrderByDescending(a => (long)a["x_fav"]).ToList();
            else if (sort == 6)
                list = list.OrderByDescending(a => Num(a, "vv")).ToList();
            else if (sort == 0)
                list = list.OrderByDescending(a => Num(a, "_pc")).ToList();
            List<JObject> page = list.Skip((pn - 1) * ps).Take(ps).ToList();
            bool hasNext = pn * ps < list.Count;
            JObject array = new JObject();
            page.ForEach(a => array[(string)a["_id"]] = Public(a));
            JArray blocks = new JArray();
            if (pn == 1 && !ranking)
            {
                List<JObject> focus = list.OrderByDescending(a => Num(a, "_pc")).Take(3).ToList();
                JArray focusIds = new JArray();
                for (int i = 0; i < focus.Count; i++)
                {
                    string key = (string)focus[i]["_id"] + "f";
                    array[key] = Wrapped(focus[i], i + 1);
                    focusIds.Add(key);
                }
                blocks.Add(new JObject { ["idlist"] = focusIds });
            }
            blocks.Add(new JObject
            {
                // Sorts from ORDER (10) on are counted categories, sent as show_type 4.
                ["show_type"] = sort >= 10 ? "4" : "2",
                ["totalidnum"] = list.Count.ToString(),
                ["idlist"] = new JArray(page.Select(a => (string)a["_id"])),
                ["has_next"] = hasNext ? "1" : "0",
                ["next_path"] = hasNext ? WithQuery(ctx, "pn", (pn + 1).ToString()) : "",
            });
            return Json(ctx, new JObject { ["code"] = "A00000", ["albumIdList"] = blocks, ["albumArray"] = array });
        }

        /// <summary>Episodes of an album in blocks of twenty, labelled "1-20", "21-40"…</summary>
        static List<string> Blocks(JArray episodes)
        {
            List<string> blocks = new List<string>();
            for (int i = 0; i < episodes.Count; i += 20)
                blocks.Add((i + 1) + "-" + Math.Min(i + 20, episodes.Count));
            return blocks;
        }

        /// <summary>The stream labels the player page switches by: 128 极速, 4 流畅, 8 高清, 16 超清.</summary>
        static readonly Dictionary<string, string> Qualities = new Dictionary<string, string> { ["128"] = "极速", ["4"] = "流畅", ["8"] = "高清", ["16"] = "超清" };

        /// <summary>The episode as the API sends it; auth (paid albums only) "1" gives addresses that carry the
        /// user's cookie, "0" no address at all.</summary>
        JObject Episode(JObject album, JObject ep, string auth, string cookie)
        {
            string tv = (string)ep["_id"];
            JObject o = (JObject)ep.DeepClone();
            bool plain = o.Remove("x_mp4");
            string key = auth == "1" ? "?authcookie=" + cookie : "";
            o["albumid"] = album["_id"];
            // url/_durl are address resolvers ({"l": media url}); res[].f4v_url is the segmented stream (D4).
            o["url"] = ContentHost + "download/" + tv + "_8.mp4" + key;
            o["_durl"] = ContentHost + "download/" + tv + ".mp4" + key;
            o["_dlen"] = (Num(ep, "len") * BytesPerSecond).ToString();
            o["web_url"] = "http://www.videoservice.example/v/" + tv + ".html";
            o["res"] = new JArray(Qualities.Select(q => new JObject
            {
                ["t"] = q.Key,
                ["_v"] = q.Value,
                ["url"] = ContentHost + "download/" + tv + "_" + q.Key + ".mp4" + key,
                ["f4v_url"] = F4vHost + "vp/" + tv + "/" + ep["vid"] + "_" + q.Key,
                ["len"] = ep["len"],
                ["vid"] = ep["vid"] + "_" + q.Key,
            }));
            // An episode marked x_mp4 has only the plain .mp4 addresses.
            if (plain)
                foreach (JObject r in (JArray)o["res"])
                    r.Remove("f4v_url");
            if (auth != null)
                o["auth"] = auth;
            if (auth == "0")
            {
                o.Remove("url");
                o.Remove("_durl");
                o.Remove("res");
            }
            return o;
        }

        /// <summary>nebula.php: an album by many_id (albumId or albumId_tvId) with tv "0" the asked or first
        /// episode, "1" the next, and the ids of the current (or asked) block as other.</summary>
        Task Nebula(HttpContext ctx)
        {
            string[] ids = Q(ctx, "many_id").Split('_');
            JObject album = Album(ids[0]);
            if (album == null)
                return Json(ctx, new JObject { ["code"] = "E00001" });
            JArray eps = (JArray)album["x_episodes"];
            int cur = ids.Length > 1 ? Math.Max(0, eps.ToList().FindIndex(e => (string)e["_id"] == ids[1])) : 0;
            List<string> blocks = Blocks(eps);
            string block = Q(ctx, "block");
            int blockIndex = blocks.IndexOf(block);
            if (blockIndex < 0)
                blockIndex = cur / 20;
            // A paid album (_vt other than "0") plays only for the user of the request's cookie whose VIP has not ended.
            string auth = (string)album["_vt"] == "0" ? null : Vip(UserOf(ctx, "cookie")) ? "1" : "0";
            JObject tv = new JObject { ["0"] = Episode(album, (JObject)eps[cur], auth, Q(ctx, "cookie")) };
            if (cur + 1 < eps.Count)
                tv["1"] = Episode(album, (JObject)eps[cur + 1], auth, Q(ctx, "cookie"));
            tv["other"] = new JArray(eps.Skip(blockIndex * 20).Take(20).Select(e => (string)e["_id"] + "~" + (string)e["_n"] + "~" + (string)e["len"] + "~" + (string)e["vid"]));
            tv["block"] = new JArray(blocks);
            tv["block_now"] = blocks[blockIndex];
            tv["count"] = eps.Count;
            JObject o = Public(album);
            o["tv"] = tv;
            return Json(ctx, o);
        }

        /// <summary>jupiter.php: albums like the given one (same category, not itself), most viewed first, paged.</summary>
        Task Jupiter(HttpContext ctx)
        {
            string albumId = Q(ctx, "album_id");
            JObject album = Album(albumId);
            string cid = album != null ? (string)album["_cid"] : Q(ctx, "category_id");
            IEnumerable<JObject> list = string.IsNullOrEmpty(cid) ? _albums : ByChannel(cid);
            int page = Math.Max(1, QInt(ctx, "page", 1));
            int size = Math.Max(1, QInt(ctx, "size", 9));
            List<JObject> rec = list.Where(a => (string)a["_id"] != albumId).OrderByDescending(a => Num(a, "vv")).Skip((page - 1) * size).Take(size).ToList();
            return Json(ctx, new JObject { ["code"] = "A00000", ["rec_albums"] = new JArray(rec.Select(Public)) });
        }

        /// <summary>magus.php: the category tag tree.</summary>
        Task Magus(HttpContext ctx)
        {
            return Json(ctx, _tags);
        }
        #endregion library calls (L1-L6)
    }
}
