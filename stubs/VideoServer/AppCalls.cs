// Replacement for the video service (see Program.cs): the app's own calls (U1-U19 of endpoints.md), its sign-in
// host (passport.sylevo.com) and log host (log.example). Users, messages, help text and banned search words come
// from data/; history, comments, feedback, push tokens and uploaded icons are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VideoServer
{
    public partial class Server
    {
        /// <summary>The app's AESHelper key: a placeholder in its code. Values are compared encrypted; only a new e-mail is
        /// decrypted, for its form.</summary>
        const string AesKey = "YOUR_AES_KEY_16B";
        const string PicHost = "http://pic.videoservice.example/";

        List<JObject> _users;
        List<JObject> _messages;
        string _help;
        string[] _banned;
        /// <summary>Episode id → (album, index in x_episodes).</summary>
        readonly Dictionary<string, Tuple<JObject, int>> _tvs = new Dictionary<string, Tuple<JObject, int>>();
        readonly Dictionary<string, List<JObject>> _history = new Dictionary<string, List<JObject>>();
        readonly Dictionary<string, List<JObject>> _comments = new Dictionary<string, List<JObject>>();
        readonly Dictionary<string, List<string>> _favourites = new Dictionary<string, List<string>>();
        readonly List<JObject> _feedback = new List<JObject>();
        readonly Dictionary<string, string> _pushTokens = new Dictionary<string, string>();
        readonly Dictionary<string, DateTime> _lastShare = new Dictionary<string, DateTime>();
        readonly Dictionary<string, byte[]> _icons = new Dictionary<string, byte[]>();
        int _logLines;

        void LoadAppData()
        {
            _users = JArray.Parse(File.ReadAllText(Path.Combine(_dataDir, "users.json"))).Cast<JObject>().ToList();
            _users.ForEach(Enroll);
            _messages = JArray.Parse(File.ReadAllText(Path.Combine(_dataDir, "messages.json"))).Cast<JObject>().ToList();
            _help = File.ReadAllText(Path.Combine(_dataDir, "help.xml"));
            _banned = File.ReadAllLines(Path.Combine(_dataDir, "banned.txt")).Where(l => l.Trim() != "").ToArray();
            foreach (JObject album in _albums)
            {
                JArray eps = (JArray)album["x_episodes"];
                for (int i = 0; i < eps.Count; i++)
                    _tvs[(string)eps[i]["_id"]] = Tuple.Create(album, i);
            }
            foreach (JProperty p in JObject.Parse(File.ReadAllText(Path.Combine(_dataDir, "comments.json"))).Properties())
                _comments[p.Name] = p.Value.Cast<JObject>().ToList();
        }

        #region helpers
        static string Aes(string plain)
        {
            using (Aes aes = Cipher())
            {
                byte[] data = Encoding.UTF8.GetBytes(plain ?? "");
                return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>The app's AESHelper cipher: the key serves as key and IV.</summary>
        static Aes Cipher()
        {
            Aes aes = System.Security.Cryptography.Aes.Create();
            aes.Key = aes.IV = Encoding.UTF8.GetBytes(AesKey);
            return aes;
        }

        /// <summary>The text the app encrypted with its AESHelper, "" for what is not such a value.</summary>
        static string Plain(string encrypted)
        {
            try
            {
                using (Aes aes = Cipher())
                {
                    byte[] data = Convert.FromBase64String(encrypted);
                    return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        /// <summary>Adds the encrypted name/password the app sends and the session cookie login issues.</summary>
        static void Enroll(JObject user)
        {
            user["x_name"] = user["x_name"] ?? Aes((string)user["name"]);
            user["x_password"] = user["x_password"] ?? Aes((string)user["password"]);
            user["x_cookie"] = Md5("qencry:" + user["uid"]);
        }

        /// <summary>The signed-in user of the cookie in the given query value, or null.</summary>
        JObject UserOf(HttpContext ctx, string name = "authcookie")
        {
            string cookie = Q(ctx, name);
            lock (_users)
                return cookie == "" ? null : _users.FirstOrDefault(u => (string)u["x_cookie"] == cookie);
        }

        /// <summary>Whether the user's VIP deadline has not passed (paid albums play only for such a user).</summary>
        static bool Vip(JObject user)
        {
            JObject vip = user == null ? null : user["vip"] as JObject;
            DateTime deadline;
            return vip != null && DateTime.TryParse((string)vip["deadline"], out deadline) && deadline >= DateTime.Today;
        }

        static Task Text(HttpContext ctx, string body, string type = "text/plain; charset=utf-8")
        {
            ctx.Response.ContentType = type;
            return ctx.Response.WriteAsync(body);
        }

        /// <summary>The passport answer {"response":{"header":{respcode},"result":…}}.</summary>
        static JObject Answer(JObject result)
        {
            return new JObject { ["response"] = new JObject { ["header"] = new JObject { ["respcode"] = "0" }, ["result"] = result } };
        }

        /// <summary>The profile fields of login and register (cookie_qencry, uid, uname, icon, self_intro).</summary>
        static JObject Profile(JObject user)
        {
            return new JObject
            {
                ["cookie_qencry"] = user["x_cookie"],
                ["uid"] = user["uid"],
                ["uname"] = user["nickname"],
                ["icon"] = user["icon"],
                ["self_intro"] = user["self_intro"],
            };
        }

        static string Unix(DateTime time)
        {
            return ((long)(time - DateTime.UnixEpoch).TotalSeconds).ToString();
        }

        List<JObject> HistoryOf(JObject user)
        {
            List<JObject> list;
            if (!_history.TryGetValue((string)user["uid"], out list))
                _history[(string)user["uid"]] = list = new List<JObject>();
            return list;
        }
        #endregion helpers

        #region app calls (U1-U19)
        /// <summary>U1 init.php: version info and whether the sent session is still valid (LoginCode).</summary>
        Task Init(HttpContext ctx)
        {
            bool session = Q(ctx, "authcookie") == "" || UserOf(ctx) != null;
            // The update type compares the app's version with the latest and the lowest still served:
            // "2" forced below the minimum, "1" optional below the latest, "0" none.
            JObject version = JObject.Parse(File.ReadAllText(Path.Combine(_dataDir, "version.json")));
            Version asked;
            if (!Version.TryParse(Q(ctx, "version"), out asked))
                asked = new Version(0, 0);
            string type = asked < Version.Parse((string)version["minimum"]) ? "2" : asked < Version.Parse((string)version["latest"]) ? "1" : "0";
            return Json(ctx, new JObject
            {
                ["Version"] = version["latest"],
                ["Changes"] = version["changes"],
                ["DownLoadUrl"] = version["url"],
                ["UpdateType"] = type,
                ["P_Url"] = "http://api.videoservice.example/startup.php?did=" + Q(ctx, "did"),
                ["LoginCode"] = session ? "A00000" : "P00001",
                ["p_info"] = "喜欢星影视频吗？给我们评个分吧",
                ["umeng"] = "1",
            });
        }

        /// <summary>U2 user/info.php: the user's credits as albumArray[uid].creditRest.</summary>
        Task UserInfo(HttpContext ctx)
        {
            string uid = Q(ctx, "uid");
            JObject user = _users.FirstOrDefault(u => (string)u["uid"] == uid);
            if (user == null)
                return Json(ctx, new JObject { ["code"] = "0" });
            return Json(ctx, new JObject
            {
                ["code"] = "1",
                ["albumIdList"] = new JArray(new JObject { ["idlist"] = new JArray(uid) }),
                ["albumArray"] = new JObject { [uid] = new JObject { ["creditRest"] = user["credits"], ["nickname"] = user["nickname"] } },
            });
        }

        /// <summary>U3 history.php: dl=1 downloads the user's cloud history (and reminders of albums with later
        /// episodes); otherwise action uploads records, or cleanup=1 clears all / tvidlist ("tv_1,…") deletes.</summary>
        Task CloudHistory(HttpContext ctx)
        {
            JObject user = UserOf(ctx);
            if (user == null)
                return Json(ctx, new JObject { ["response"] = new JObject { ["header"] = new JObject { ["respcode"] = "P00001" } } });
            JObject answer = new JObject { ["header"] = new JObject { ["respcode"] = "0" } };
            lock (_history)
            {
                List<JObject> list = HistoryOf(user);
                if (Q(ctx, "dl") == "1")
                {
                    JArray data = new JArray(), remind = new JArray();
                    foreach (JObject h in list.OrderByDescending(h => Num(h, "addtime")))
                    {
                        Tuple<JObject, int> tv;
                        if (!_tvs.TryGetValue((string)h["tvId"], out tv))
                            continue;
                        JObject album = tv.Item1;
                        JArray eps = (JArray)album["x_episodes"];
                        data.Add(new JObject
                        {
                            ["tvId"] = h["tvId"],
                            ["albumId"] = album["_id"],
                            ["videoName"] = eps.Count > 1 ? album["_t"] + " " + eps[tv.Item2]["_n"] : (string)eps[tv.Item2]["_n"],
                            ["videoPlayTime"] = h["videoPlayTime"],
                            ["addtime"] = h["addtime"],
                            ["channelId"] = album["_cid"],
                            ["videoImageUrl"] = album["_img"],
                            ["allSet"] = eps.Count.ToString(),
                            ["videoOrder"] = (tv.Item2 + 1).ToString(),
                            ["tvYear"] = album["year"],
                            ["sourceName"] = "",
                        });
                        if (tv.Item2 + 1 < eps.Count)
                        {
                            remind.Add(new JObject
                            {
                                ["albumId"] = album["_id"],
                                ["videoName"] = album["_t"],
                                ["videoImageUrl"] = album["_img"],
                                ["channelId"] = album["_cid"],
                                ["tvId"] = eps[tv.Item2 + 1]["_id"],
                                ["remindWords"] = "更新至第" + eps.Count + "集",
                                ["addtime"] = h["addtime"],
                            });
                        }
                    }
                    answer["download_result"] = new JObject { ["data"] = data };
                    answer["remind_result"] = new JObject { ["data"] = remind };
                }
                else if (Q(ctx, "action") != "")
                {
                    foreach (JObject record in JArray.Parse(Q(ctx, "action")).Cast<JObject>())
                    {
                        list.RemoveAll(h => (string)h["tvId"] == (string)record["tvId"]);
                        list.Add(record);
                    }
                    answer["upload_result"] = new JObject { ["code"] = "A00000" };
                }
                else
                {
                    if (Q(ctx, "cleanup") == "1")
                        list.Clear();
                    else
                    {
                        string[] ids = Q(ctx, "tvidlist").Split(',').Select(t => t.Split('_')[0]).ToArray();
                        list.RemoveAll(h => ids.Contains((string)h["tvId"]));
                    }
                    answer["delete_result"] = new JObject { ["code"] = "A00000" };
                }
            }
            return Json(ctx, new JObject { ["response"] = answer });
        }

        /// <summary>U4 pingback.php, U5 exit.php, D1 startup.php: accepted and counted, a pingback also by its type
        /// ("/pingback.php?type=showlizard20130613" for the home page's display statistics).</summary>
        Task Accept(HttpContext ctx)
        {
            if (Q(ctx, "type") != "")
                Counted(ctx.Request.Path + "?type=" + Q(ctx, "type"));
            return Json(ctx, new JObject { ["code"] = "A00000" });
        }

        /// <summary>U6 push/token.php: stores the push channel of the device; "0" = registered.</summary>
        Task PushToken(HttpContext ctx)
        {
            string token = Q(ctx, "token");
            if (token == "")
                return Text(ctx, "1");
            lock (_pushTokens)
                _pushTokens[Q(ctx, "did")] = token;
            return Text(ctx, "0");
        }

        /// <summary>U7 passport/login.php: the encrypted name and password against users.json; A00000 with the profile,
        /// P00111 not activated, P00117 wrong name or password.</summary>
        Task Login(HttpContext ctx)
        {
            JObject user;
            lock (_users)
                user = _users.FirstOrDefault(u => (string)u["x_name"] == Q(ctx, "email"));
            if (user == null || (string)user["x_password"] != Q(ctx, "passwd"))
                return Json(ctx, Answer(new JObject { ["code"] = "P00117", ["msg"] = "用户名或密码错误" }));
            if (!(bool)user["activated"])
                return Json(ctx, Answer(new JObject { ["code"] = "P00111", ["msg"] = "用户未激活" }));
            JObject data = Profile(user);
            JObject vip = user["vip"] as JObject;
            data["dordator_vip_info"] = vip == null ? (JToken)"" : new JObject
            {
                ["status"] = vip["status"],
                ["vipType"] = vip["vipType"],
                ["deadline"] = new JObject { ["date"] = vip["deadline"] },
            };
            return Json(ctx, Answer(new JObject { ["code"] = "A00000", ["data"] = data }));
        }

        /// <summary>U8 passport/vip.php: membership of the cookie's user (status, v_type, deadline).</summary>
        Task VipInfo(HttpContext ctx)
        {
            JObject user = UserOf(ctx);
            if (user == null)
                return Json(ctx, Answer(new JObject { ["code"] = "P00001" }));
            JObject vip = user["vip"] as JObject;
            return Json(ctx, Answer(new JObject
            {
                ["code"] = "A00000",
                ["data"] = vip == null ? new JObject { ["status"] = "0" } : new JObject { ["status"] = vip["status"], ["v_type"] = vip["vipType"], ["deadline"] = vip["deadline"] },
            }));
        }

        /// <summary>U9 passport/bind.php: the user's linked microblog account ({code, data{weibo{atoken, ouid, ouname}}}).</summary>
        Task BindInfo(HttpContext ctx)
        {
            JObject user = UserOf(ctx);
            if (user == null)
                return Json(ctx, new JObject { ["code"] = "P00001" });
            JObject data = new JObject();
            if (user["weibo"] is JObject)
                data["weibo"] = user["weibo"];
            return Json(ctx, new JObject { ["code"] = "A00000", ["data"] = data });
        }

        /// <summary>U10 passport/other.php: another account's sign-in page. Without code it sends the browser back with a
        /// code (as the provider would); with code it shows the result page whose body is the login JSON, the
        /// cookie_qencry object being the fourth nested one (the pages cut it out by counting braces).</summary>
        Task OtherLogin(HttpContext ctx)
        {
            string type = Q(ctx, "type");
            if (Q(ctx, "code") == "")
            {
                ctx.Response.Redirect("http://" + ctx.Request.Host + ctx.Request.Path + ctx.Request.QueryString + "&code=" + Md5(type + DateTime.UtcNow.Ticks).Substring(0, 8));
                return Task.CompletedTask;
            }
            JObject user = _users.FirstOrDefault(u => u["bind"] != null && u["bind"].Values<string>().Contains(type));
            if (user == null)
                return Text(ctx, "<html><body>授权失败</body></html>", "text/html; charset=utf-8");
            JObject login = new JObject
            {
                ["code"] = "A00000",
                ["data"] = new JObject
                {
                    ["uid"] = user["uid"],
                    ["cookie"] = new JObject
                    {
                        ["cookie_qencry"] = new JObject { ["value"] = user["x_cookie"], ["domain"] = ".sylevo.com" },
                        ["cookie_uid"] = new JObject { ["value"] = user["uid"], ["domain"] = ".sylevo.com" },
                    },
                    ["userInfo"] = new JObject { ["nickname"] = user["nickname"], ["icon"] = new JObject { ["l"] = user["icon"] } },
                },
            };
            return Text(ctx, "<html><body>" + login.ToString(Formatting.None) + "</body></html>", "text/html; charset=utf-8");
        }

        /// <summary>U11 passport/register.php: adds a user (signed in at once); P00102 an e-mail not of the form
        /// name@domain.tld (decrypted to be checked), P00104 empty password, P00105 e-mail taken.</summary>
        Task Register(HttpContext ctx)
        {
            string email = Q(ctx, "email"), passwd = Q(ctx, "passwd");
            string code = !Regex.IsMatch(Plain(email), @"^[^@\s]+@[^@\s]+\.[^@\s]+$") ? "P00102" : passwd == "" || passwd == Aes("") ? "P00104" : null;
            JObject user = null;
            lock (_users)
            {
                if (code == null && _users.Any(u => (string)u["x_name"] == email))
                    code = "P00105";
                if (code == null)
                {
                    string uid = (_users.Max(u => (long)u["uid"]) + 1).ToString();
                    user = new JObject
                    {
                        ["uid"] = uid, ["x_name"] = email, ["x_password"] = passwd, ["nickname"] = "用户" + uid,
                        ["icon"] = PicHost + "icon/default.png", ["self_intro"] = "", ["credits"] = "0", ["activated"] = true,
                    };
                    Enroll(user);
                    _users.Add(user);
                }
            }
            if (user == null)
                return Json(ctx, Answer(new JObject { ["code"] = code }));
            return Json(ctx, Answer(new JObject { ["code"] = "A00000", ["login_result"] = new JObject { ["login_data"] = Profile(user) } }));
        }

        /// <summary>U12 share.php: posts to the microblog of access_token; sina "0" ok, "1" unknown token, "2" the same text
        /// on the same video again within 10 s, "3" empty text.</summary>
        Task Share(HttpContext ctx)
        {
            string token = Q(ctx, "access_token"), post = token + "|" + Q(ctx, "tvid") + "|" + Q(ctx, "text");
            string sina;
            lock (_lastShare)
            {
                DateTime last;
                if (!_users.Any(u => u["weibo"] is JObject && (string)u["weibo"]["atoken"] == token))
                    sina = "1";
                else if (_lastShare.TryGetValue(post, out last) && DateTime.UtcNow - last < TimeSpan.FromSeconds(10))
                    sina = "2";
                else if (Q(ctx, "text").Trim() == "")
                    sina = "3";
                else
                {
                    _lastShare[post] = DateTime.UtcNow;
                    sina = "0";
                }
            }
            return Json(ctx, new JObject { ["response"] = new JObject { ["header"] = new JObject { ["respcode"] = "0", ["desc"] = "成功" }, ["result"] = new JObject { ["sina"] = sina } } });
        }

        /// <summary>U13 iface.php?type=iface15: the help text (XML, faq elements with question and answer).</summary>
        Task Iface(HttpContext ctx)
        {
            if (Q(ctx, "type") != "iface15")
            {
                ctx.Response.StatusCode = 404;
                return Task.CompletedTask;
            }
            return Text(ctx, _help, "text/xml; charset=utf-8");
        }

        /// <summary>U14 feedback.php: stores the message (msg required, else 400).</summary>
        Task Feedback(HttpContext ctx)
        {
            if (Q(ctx, "msg").Trim() == "")
            {
                ctx.Response.StatusCode = 400;
                return Json(ctx, new JObject { ["code"] = "P00002" });
            }
            lock (_feedback)
            {
                _feedback.Add(new JObject
                {
                    ["did"] = Q(ctx, "did"), ["msg"] = Q(ctx, "msg"), ["feedback_type"] = Q(ctx, "feedback_type"),
                    ["email"] = Q(ctx, "email"), ["phone"] = Q(ctx, "phone"), ["time"] = Unix(DateTime.UtcNow),
                });
            }
            return Json(ctx, new JObject { ["code"] = "A00000" });
        }

        /// <summary>U15 message.php: the messages of messages.json sent to all or to the cookie's user; one with "ago"
        /// was sent that many seconds before now.</summary>
        Task Messages(HttpContext ctx)
        {
            JObject user = UserOf(ctx);
            List<JObject> list = user == null ? new List<JObject>()
                : _messages.Where(m => m["to"] == null || (string)m["to"] == (string)user["uid"])
                    .Select(m => m["ago"] == null ? m : new JObject(m) { ["send_time"] = long.Parse(Unix(DateTime.UtcNow)) - (long)m["ago"] })
                    .OrderByDescending(m => (long)m["send_time"]).ToList();
            return Json(ctx, new JObject { ["response"] = new JObject { ["code"] = user == null ? "P00001" : "A00000", ["total"] = list.Count, ["data"] = new JArray(list) } });
        }

        /// <summary>U16 search.php: albums whose title or channel name holds the keyword, paged: for category 0 one
        /// block per channel with hits (its first page), else one block of the asked category; code "0", "121"
        /// banned word, "122" no result.</summary>
        Task Search(HttpContext ctx)
        {
            string keyword = Q(ctx, "keyword").Trim();
            string cid = Q(ctx, "category_id", "0");
            if (keyword != "" && _banned.Any(b => keyword.Contains(b)))
                return Json(ctx, new JObject { ["code"] = "121" });
            List<JObject> hits = keyword == "" ? new List<JObject>() : _albums.Where(a => (cid == "0" || (string)a["_cid"] == cid)
                && (((string)a["_t"]).Contains(keyword) || _channels.Any(c => (string)c["id"] == (string)a["_cid"] && ((string)c["name"]).Contains(keyword))))
                .OrderByDescending(a => Num(a, "vv")).ToList();
            if (hits.Count == 0)
                return Json(ctx, new JObject { ["code"] = "122" });
            int pn = Math.Max(1, QInt(ctx, "page_number", 1));
            int ps = Math.Max(1, QInt(ctx, "page_size", 10));
            IEnumerable<JObject> channels = cid == "0" ? _channels.Where(c => hits.Any(a => (string)a["_cid"] == (string)c["id"]))
                : new[] { _channels.FirstOrDefault(c => (string)c["id"] == cid) };
            return Json(ctx, new JObject
            {
                ["code"] = "0",
                ["result"] = new JArray(channels.Select(channel =>
                {
                    List<JObject> own = channel == null ? hits : hits.Where(a => (string)a["_cid"] == (string)channel["id"]).ToList();
                    return new JObject
                    {
                        ["category_id"] = channel == null ? cid : channel["id"],
                        ["name"] = channel == null ? "全部" : channel["name"],
                        ["total"] = own.Count,
                        ["albums"] = new JArray(own.Skip((pn - 1) * ps).Take(ps).Select(Public)),
                    };
                })),
            });
        }

        /// <summary>U17 comment/list.php: the episode's comments, newest first, in the CommentInfo shape.</summary>
        Task CommentList(HttpContext ctx)
        {
            List<JObject> list;
            lock (_comments)
                list = _comments.TryGetValue(Q(ctx, "tvid"), out list) ? list.OrderByDescending(c => (long)c["addTime"]).ToList() : new List<JObject>();
            JObject array = new JObject();
            foreach (JObject c in list)
            {
                JObject user = _users.FirstOrDefault(u => (string)u["uid"] == (string)c["uid"]);
                array[(string)c["id"]] = new JObject
                {
                    ["_id"] = c["id"],
                    ["contentId"] = c["id"],
                    ["content"] = c["content"],
                    ["addTime"] = c["addTime"],
                    ["status"] = "1",
                    ["type"] = "1",
                    ["hot"] = "0",
                    ["resourceInfo"] = new JObject { ["tvId"] = Q(ctx, "tvid"), ["categoryId"] = Q(ctx, "category_id") },
                    ["counterList"] = new JObject { ["replies"] = "0", ["likes"] = "0", ["downs"] = "0", ["forwards"] = "0" },
                    ["userInfo"] = new JObject
                    {
                        ["uid"] = c["uid"],
                        ["uName"] = user == null ? "网友" : user["nickname"],
                        ["icon"] = user == null ? PicHost + "icon/default.png" : user["icon"],
                        ["gender"] = "0",
                        ["subAccount"] = false,
                    },
                };
            }
            return Json(ctx, new JObject
            {
                ["code"] = "A00000",
                ["albumIdList"] = new JArray(new JObject
                {
                    ["totalidnum"] = list.Count.ToString(),
                    ["idlist"] = new JArray(list.Select(c => c["id"])),
                    ["has_next"] = 0,
                    ["next_path"] = "",
                    ["name"] = "评论",
                    ["show_type"] = "1",
                }),
                ["albumArray"] = array,
            });
        }

        /// <summary>U18 comment/publish.php: adds the comment of the cookie's user (401 without a valid cookie,
        /// 400 for empty content).</summary>
        Task CommentPublish(HttpContext ctx)
        {
            JObject user = UserOf(ctx);
            string content = Q(ctx, "content").Trim();
            if (user == null || content == "")
            {
                ctx.Response.StatusCode = user == null ? 401 : 400;
                return Json(ctx, new JObject { ["code"] = user == null ? "P00001" : "P00002" });
            }
            JObject comment;
            lock (_comments)
            {
                List<JObject> list;
                if (!_comments.TryGetValue(Q(ctx, "tvid"), out list))
                    _comments[Q(ctx, "tvid")] = list = new List<JObject>();
                comment = new JObject { ["id"] = "c" + Q(ctx, "tvid") + "_" + (list.Count + 1), ["uid"] = user["uid"], ["content"] = content, ["addTime"] = long.Parse(Unix(DateTime.UtcNow)) };
                list.Add(comment);
            }
            return Json(ctx, new JObject { ["code"] = "A00000", ["data"] = new JObject { ["id"] = comment["id"] } });
        }

        /// <summary>U19 updown.php: a vote (1 up, -1 down) on the album's up/down counts.</summary>
        Task UpDown(HttpContext ctx)
        {
            JObject album = Album(Q(ctx, "albumid"));
            string field = Q(ctx, "updown") == "1" ? "up" : Q(ctx, "updown") == "-1" ? "down" : null;
            if (album == null || field == null)
                return Json(ctx, new JObject { ["code"] = "P00002" });
            lock (album)
                album[field] = (Num(album, field) + 1).ToString();
            return Json(ctx, new JObject { ["code"] = "A00000", ["up"] = album["up"], ["down"] = album["down"] });
        }

        /// <summary>favorite.php?action=list|add|delete|clear&authcookie=&albumid=: the user's favourite albums (list:
        /// {code, total, data[album + qidanKey]}, newest first; add answers the qidanKey; delete takes albumid list).</summary>
        Task Favorite(HttpContext ctx)
        {
            JObject user = UserOf(ctx);
            if (user == null)
                return Json(ctx, new JObject { ["code"] = "P00001" });
            string[] ids = Q(ctx, "albumid").Split(',').Where(i => i != "").ToArray();
            JObject answer = new JObject { ["code"] = "A00000" };
            lock (_favourites)
            {
                List<string> list;
                if (!_favourites.TryGetValue((string)user["uid"], out list))
                    _favourites[(string)user["uid"]] = list = new List<string>();
                switch (Q(ctx, "action"))
                {
                    case "add":
                        if (ids.Length == 0 || ids.Any(i => Album(i) == null))
                            return Json(ctx, new JObject { ["code"] = "P00002" });
                        list.RemoveAll(ids.Contains);
                        list.AddRange(ids);
                        answer["qidanKey"] = "q" + user["uid"] + "_" + ids.Last();
                        break;
                    case "delete":
                        list.RemoveAll(ids.Contains);
                        break;
                    case "clear":
                        list.Clear();
                        break;
                    default:
                        answer["total"] = list.Count;
                        answer["data"] = new JArray(Enumerable.Reverse(list).Select(i =>
                        {
                            JObject o = Public(Album(i));
                            o["qidanKey"] = "q" + user["uid"] + "_" + i;
                            return o;
                        }));
                        break;
                }
            }
            return Json(ctx, answer);
        }
        #endregion app calls (U1-U19)

        #region sign-in and log hosts (F1-F3, D9)
        /// <summary>F1 update_info.action: changes the nickname or self_intro of the authcookie's user; the answer
        /// holds A00000, else a msg.</summary>
        Task UpdateInfo(HttpContext ctx)
        {
            JObject user = UserOf(ctx);
            if (user == null)
                return Json(ctx, new JObject { ["code"] = "P00001", ["msg"] = "登录已失效，请重新登录" });
            string nickname = Q(ctx, "nickname").Trim();
            lock (_users)
            {
                if (nickname != "" && _users.Any(u => u != user && (string)u["nickname"] == nickname))
                    return Json(ctx, new JObject { ["code"] = "P00600", ["msg"] = "昵称已被使用" });
                if (nickname.Length > 20)
                    return Json(ctx, new JObject { ["code"] = "P00601", ["msg"] = "昵称过长" });
                if (nickname != "")
                    user["nickname"] = nickname;
                if (ctx.Request.Query.ContainsKey("self_intro"))
                    user["self_intro"] = Q(ctx, "self_intro");
            }
            return Json(ctx, new JObject { ["code"] = "A00000" });
        }

        /// <summary>D9 update_icon.action: stores the multipart "file" as the user's icon and answers its address.</summary>
        async Task UpdateIcon(HttpContext ctx)
        {
            JObject user = UserOf(ctx);
            IFormFile file = user != null && ctx.Request.HasFormContentType ? (await ctx.Request.ReadFormAsync()).Files.GetFile("file") : null;
            if (file == null || file.Length == 0)
            {
                await Json(ctx, new JObject { ["code"] = user == null ? "P00001" : "P00002" });
                return;
            }
            MemoryStream bytes = new MemoryStream();
            await file.CopyToAsync(bytes);
            string name;
            lock (_icons)
            {
                name = user["uid"] + "_" + (_icons.Count + 1) + ".jpg";
                _icons[name] = bytes.ToArray();
                user["icon"] = PicHost + "icon/" + name;
            }
            await Json(ctx, new JObject { ["code"] = "A00000", ["data"] = new JObject { ["iconurlList"] = new JArray(user["icon"]) } });
        }

        /// <summary>F2 /api/vvlog.jsp (body vv=…) and F3 /api/log_module/kdb (body kdb=…): counted; "OK".</summary>
        async Task VvLog(HttpContext ctx)
        {
            string body = await new StreamReader(ctx.Request.Body).ReadToEndAsync();
            bool ok = body.StartsWith("vv=") || body.StartsWith("kdb=");
            if (ok)
                System.Threading.Interlocked.Increment(ref _logLines);
            await Text(ctx, ok ? "OK" : "ERROR");
        }

        /// <summary>GET /_stats: requests per path, stored feedback, push tokens and accepted log lines.</summary>
        Task Stats(HttpContext ctx)
        {
            lock (_counts)
            {
                return Json(ctx, new JObject
                {
                    ["counts"] = JObject.FromObject(_counts),
                    ["feedback"] = new JArray(_feedback),
                    ["push_tokens"] = _pushTokens.Count,
                    ["log_lines"] = _logLines,
                });
            }
        }
        #endregion sign-in and log hosts (F1-F3, D9)
    }
}
