// Replacement for the video service's content hosts (see Program.cs): play/download address resolvers (D2, D3, D7),
// media bytes with Range (D2b, D6), the segmented stream's info (D4, cdn.media.example) and segment address resolver
// (D5) with the key answer (F4) on pdata.video-service.example, and images (D8). Media bytes are made on the fly,
// the same for the same name: a small real MP4 head (ftyp, moov/mvhd, mdat header), then filler bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace VideoServer
{
    public partial class Server
    {
        const string ContentHost = "http://content.videoservice.example/";
        /// <summary>The segmented stream's info host: the player page sends only such addresses to its LocalServer.</summary>
        const string F4vHost = "http://cdn.media.example/";
        /// <summary>Segment addresses are data.… ; the app rewrites them to pdata.… (its key host) before resolving.</summary>
        const string SegmentHost = "http://data.video-service.example";
        const string KeyHost = "pdata.video-service.example";
        /// <summary>Media bytes per second of an episode (so a file is len × 2048 bytes, the _dlen sent).</summary>
        const long BytesPerSecond = 2048;
        const long SegmentSeconds = 300;
        const int SegmentMetaSize = 16;
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGOwylsKAAIzAU6mNwY4AAAAAElFTkSuQmCC");

        #region media helpers
        static byte[] Be32(long v)
        {
            return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        }

        static byte[] Box(string type, params byte[][] parts)
        {
            byte[] payload = parts.SelectMany(p => p).ToArray();
            return Be32(8 + payload.Length).Concat(Encoding.ASCII.GetBytes(type)).Concat(payload).ToArray();
        }

        /// <summary>ftyp + moov holding an mvhd of the given duration (timescale 1000).</summary>
        static byte[] Moov(long seconds)
        {
            byte[] matrix = new[] { 0x10000L, 0, 0, 0, 0x10000L, 0, 0, 0, 0x40000000L }.SelectMany(Be32).ToArray();
            byte[] mvhd = Box("mvhd", new byte[4], Be32(0), Be32(0), Be32(1000), Be32(seconds * 1000), Be32(0x10000),
                new byte[] { 1, 0 }, new byte[10], matrix, new byte[24], Be32(1));
            return Box("ftyp", Encoding.ASCII.GetBytes("isom"), Be32(0x200), Encoding.ASCII.GetBytes("isommp41")).Concat(Box("moov", mvhd)).ToArray();
        }

        static byte[] MdatHeader(long payload)
        {
            return Be32(8 + payload).Concat(Encoding.ASCII.GetBytes("mdat")).ToArray();
        }

        /// <summary>The stream header file: an FLV-style file whose last tag (type 22, 11-byte tag header, 4-byte
        /// size after it) holds the MP4 head, as LocalServer looks for it.</summary>
        static byte[] F4vHeader(long seconds)
        {
            byte[] head = Moov(seconds);
            byte[] tag = new byte[] { 22, (byte)(head.Length >> 16), (byte)(head.Length >> 8), (byte)head.Length, 0, 0, 0, 0, 0, 0, 0 };
            return Encoding.ASCII.GetBytes("FLV").Concat(new byte[] { 1, 1, 0, 0, 0, 9 }).Concat(Be32(0))
                .Concat(tag).Concat(head).Concat(Be32(11 + head.Length)).ToArray();
        }

        static uint Seed(string name)
        {
            uint h = 2166136261;
            foreach (char c in name)
                h = (h ^ c) * 16777619;
            return h;
        }

        static byte Filler(uint seed, long pos)
        {
            ulong x = ((ulong)pos + seed) * 0x9E3779B97F4A7C15UL;
            x ^= x >> 31;
            return (byte)(x >> 24);
        }

        /// <summary>Sends head then filler bytes up to length, honouring Range (206 with Content-Range; 416 past the end).</summary>
        static async Task Bytes(HttpContext ctx, byte[] head, long length, string name, string type = "video/mp4")
        {
            long start = 0, end = length - 1;
            string range = ctx.Request.Headers["Range"];
            ctx.Response.Headers["Accept-Ranges"] = "bytes";
            if (!string.IsNullOrEmpty(range) && range.StartsWith("bytes="))
            {
                string[] se = range.Substring(6).Split(',')[0].Split('-');
                long s, e;
                if (se[0] == "" && long.TryParse(se[1], out e))
                    start = Math.Max(0, length - e);
                else if (long.TryParse(se[0], out s))
                {
                    start = s;
                    end = long.TryParse(se[1], out e) ? Math.Min(e, length - 1) : length - 1;
                }
                if (start >= length || start > end)
                {
                    ctx.Response.StatusCode = 416;
                    ctx.Response.Headers["Content-Range"] = "bytes */" + length;
                    return;
                }
                ctx.Response.StatusCode = 206;
                ctx.Response.Headers["Content-Range"] = "bytes " + start + "-" + end + "/" + length;
            }
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength = end - start + 1;
            if (HttpMethods.IsHead(ctx.Request.Method))
                return;
            uint seed = Seed(name);
            byte[] buffer = new byte[65536];
            try
            {
                for (long pos = start; pos <= end;)
                {
                    int n = (int)Math.Min(buffer.Length, end - pos + 1);
                    for (int i = 0; i < n; i++, pos++)
                        buffer[i] = pos < head.Length ? head[pos] : Filler(seed, pos);
                    await ctx.Response.Body.WriteAsync(buffer, 0, n, ctx.RequestAborted);
                }
            }
            catch (Exception e) when (e is IOException || e is OperationCanceledException)
            {
                // the player or the app closed the connection (seek, stop)
            }
        }

        /// <summary>The episode of a tv id, with its length in seconds; null when unknown.</summary>
        JObject Tv(string tv, out long seconds)
        {
            Tuple<JObject, int> t;
            JObject ep = _tvs.TryGetValue(tv, out t) ? (JObject)t.Item1["x_episodes"][t.Item2] : null;
            seconds = ep == null ? 0 : Math.Max(1, Num(ep, "len"));
            return ep;
        }

        static Task NotFound(HttpContext ctx)
        {
            ctx.Response.StatusCode = 404;
            return Task.CompletedTask;
        }
        #endregion media helpers

        #region content hosts (D2-D8, F4)
        /// <summary>D2/D3/D7 /download/<tv>[_<t>].mp4 (GET or POST): {"l": the media address} (quality 8 by default).</summary>
        Task PlayAddress(HttpContext ctx)
        {
            string[] name = Path.GetFileNameWithoutExtension(ctx.Request.Path.Value).Split('_');
            long seconds;
            if (Tv(name[0], out seconds) == null)
                return NotFound(ctx);
            // A paid album's episode is resolved only for a user whose VIP has not ended (the cookie its address carries).
            if ((string)_tvs[name[0]].Item1["_vt"] != "0" && !Vip(UserOf(ctx)))
            {
                ctx.Response.StatusCode = 403;
                return Task.CompletedTask;
            }
            return Json(ctx, new JObject { ["l"] = ContentHost + "media/" + name[0] + "_" + (name.Length > 1 ? name[1] : "8") + ".mp4" });
        }

        /// <summary>D2b/D3 /media/<tv>_<t>.mp4: len × 2048 bytes of MP4, with X-Content-Duration for the player.</summary>
        Task Media(HttpContext ctx)
        {
            string name = Path.GetFileNameWithoutExtension(ctx.Request.Path.Value);
            long seconds;
            if (Tv(name.Split('_')[0], out seconds) == null)
                return NotFound(ctx);
            long length = seconds * BytesPerSecond;
            byte[] moov = Moov(seconds);
            ctx.Response.Headers["X-Content-Duration"] = seconds.ToString();
            return Bytes(ctx, moov.Concat(MdatHeader(length - moov.Length - 8)).ToArray(), length, name);
        }

        /// <summary>D4 cdn.media.example/vp/<tv>/<vid>_<t>: the stream info VelveNixDataService reads: st, bt, et, t (1 =
        /// mp4: prefix dd + fs[]), tkl[0].vs[] per quality {vid, bmeta, bmetasz, mp4hd, mp4hdsz, fs[{l, b, msz}]}.</summary>
        Task F4vInfo(HttpContext ctx)
        {
            string[] parts = ctx.Request.Path.Value.Split('/');
            long seconds = 0;
            JObject ep = parts.Length > 3 ? Tv(parts[2], out seconds) : null;
            if (ep == null)
                return Json(ctx, new JObject { ["st"] = 404 });
            string tv = parts[2];
            long segments = (seconds + SegmentSeconds - 1) / SegmentSeconds;
            JArray vs = new JArray(Qualities.Keys.Select(t =>
            {
                string vid = ep["vid"] + "_" + t, dir = "/videos/" + tv + "/";
                return new JObject
                {
                    ["vid"] = vid,
                    ["bmeta"] = SegmentHost + dir + vid + ".meta",
                    ["bmetasz"] = 8,
                    ["mp4hd"] = SegmentHost + dir + vid + ".hdr",
                    ["mp4hdsz"] = F4vHeader(seconds).Length,
                    ["fs"] = new JArray(Enumerable.Range(0, (int)segments).Select(n => new JObject
                    {
                        ["l"] = dir + vid + "_" + n + ".f4v",
                        ["b"] = SegmentMetaSize + Math.Min(SegmentSeconds, seconds - n * SegmentSeconds) * BytesPerSecond,
                        ["msz"] = SegmentMetaSize,
                    })),
                };
            }));
            return Json(ctx, new JObject { ["st"] = 200, ["bt"] = Num(ep, "s_t"), ["et"] = Num(ep, "e_t"), ["t"] = 1, ["dd"] = SegmentHost, ["tkl"] = new JArray(new JObject { ["vs"] = vs }) });
        }

        /// <summary>pdata.video-service.example: F4 /k = {t: server unix time, k, m, u: opaque key values}; D5
        /// /<tm>/videos/<tv>/<file> = {"l": the content address of that file}.</summary>
        Task KeyHostCall(HttpContext ctx)
        {
            string path = ctx.Request.Path.Value;
            if (path == "/k")
                return Json(ctx, new JObject { ["t"] = long.Parse(Unix(DateTime.UtcNow)), ["k"] = "KEY_K_PLACEHOLDER", ["m"] = "KEY_M_PLACEHOLDER", ["u"] = "KEY_U_PLACEHOLDER" });
            int i = path.IndexOf("/videos/");
            if (i < 0)
                return NotFound(ctx);
            return Json(ctx, new JObject { ["l"] = ContentHost + "f4v/" + path.Substring(i + "/videos/".Length) });
        }

        /// <summary>D6 /f4v/<tv>/<vid>_<t>.hdr (header file), .meta (the mdat header), _<n>.f4v (segment: a 16-byte
        /// free box, then its share of the stream's bytes).</summary>
        Task F4vBytes(HttpContext ctx)
        {
            string[] parts = ctx.Request.Path.Value.Split('/');
            long seconds;
            if (parts.Length < 4 || Tv(parts[2], out seconds) == null)
                return NotFound(ctx);
            string file = parts[3], name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file))
            {
                case ".hdr":
                    byte[] header = F4vHeader(seconds);
                    return Bytes(ctx, header, header.Length, name, "application/octet-stream");
                case ".meta":
                    return Bytes(ctx, MdatHeader(seconds * BytesPerSecond), 8, name, "application/octet-stream");
                case ".f4v":
                    long n;
                    if (!long.TryParse(name.Substring(name.LastIndexOf('_') + 1), out n) || n * SegmentSeconds >= seconds)
                        return NotFound(ctx);
                    byte[] free = Be32(SegmentMetaSize).Concat(Encoding.ASCII.GetBytes("free")).Concat(new byte[SegmentMetaSize - 8]).ToArray();
                    return Bytes(ctx, free, SegmentMetaSize + Math.Min(SegmentSeconds, seconds - n * SegmentSeconds) * BytesPerSecond, name);
            }
            return NotFound(ctx);
        }

        /// <summary>D8 /img/… (album and user pictures) and /icon/… (uploaded icons, else the same 1×1 PNG).</summary>
        Task Image(HttpContext ctx)
        {
            byte[] bytes;
            lock (_icons)
                bytes = _icons.TryGetValue(Path.GetFileName(ctx.Request.Path.Value), out bytes) ? bytes : Png;
            ctx.Response.ContentType = bytes == Png ? "image/png" : "image/jpeg";
            return ctx.Response.Body.WriteAsync(bytes, 0, bytes.Length);
        }
        #endregion content hosts (D2-D8, F4)
    }
}
