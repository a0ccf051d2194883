/*
 * Describes one episode as deserialized from JSON. JsonProperty maps the short keys, and its
 * playable streams are grouped into three StreamInfo lists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorleLio
{
    public class EpisodeInfo
    {
        [JsonProperty("_id")]
        public string Id;
        [JsonProperty("_n")]
        public string Name;
        public string desc;
        [JsonProperty("_od")]
        public string OnlineDate;
        [JsonProperty("_dn")]
        public string DisplayName;
        [JsonProperty("s_t")]
        public string StartTime;
        [JsonProperty("e_t")]
        public string EndTime;
        /// <summary>
        /// res, ts_res and db_res each hold a separate list of streams. Each StreamInfo in them
        /// carries its own type, definition and url.
        /// </summary>
        public List<StreamInfo> res;
        public List<StreamInfo> ts_res;
        public List<StreamInfo> db_res;
        public string len;
        [JsonProperty("vid")]
        public string VideoId;
        public string url;
        public string _durl;
        public string subtitle;
        public string albumid;
        public string _res;
        public string _dlen;
        public string web_url;
        [JsonProperty("_dv")]
        public string DownloadVersion;
        public string auth;
        public string msg;
    }
}
