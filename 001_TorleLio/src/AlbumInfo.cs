/*
 * Holds one album as it arrives in the service's JSON. JsonProperty maps the short wire keys onto
 * readable field names, and fields without the attribute bind by their own names. Every value is
 * kept as a string, including counts, flags and dates, so callers parse it when they need a
 * number.
 */
using Newtonsoft.Json;

namespace TorleLio
{
    public class AlbumInfo
    {
        [JsonProperty("_id")]
        public string AlbumId;
        [JsonProperty("_cid")]
        public string ChannelId;
        [JsonProperty("_vt")]
        public string VideoType;
        [JsonProperty("up")]
        public string UpVotes;
        /// <summary>
        /// down has no JsonProperty, unlike UpVotes above it, so Json.NET matches it to a key named
        /// after the field itself.
        /// </summary>
        public string down;
        [JsonProperty("_ip")]
        public string IpRestricted;
        [JsonProperty("_tvs")]
        public string EpisodeCount;
        [JsonProperty("_pc")]
        public string PlayCount;
        [JsonProperty("_dl")]
        public string DownloadCount;
        [JsonProperty("t_pc")]
        public string TotalPlayCount;
        [JsonProperty("is_h")]
        public string IsHd;
        [JsonProperty("is_n")]
        public string IsNew;
        [JsonProperty("p_av")]
        public string PrevAlbumId;
        [JsonProperty("m_av")]
        public string NextAlbumId;
        /// <summary>
        /// Title, read from "_t", is what Entity2ModelHelper tests to tell a bare album from one
        /// wrapped in AlbumResponse, so changing this key changes how the album-list pages are
        /// read.
        /// </summary>
        [JsonProperty("_t")]
        public string Title;
        public string _img;
        public string v2_img;
        public string v3_img;
        public string h1_img;
        [JsonProperty("_sc")]
        public string Score;
        public string tag;
        [JsonProperty("_dn")]
        public string DisplayName;
        [JsonProperty("_da")]
        public string AddedDate;
        [JsonProperty("_ma")]
        public string MaxAge;
        [JsonProperty("_as")]
        public string Actors;
        [JsonProperty("_ct")]
        public string ContentType;
        public string year;
        public string desc;
        [JsonProperty("clm")]
        public string Column;
        /// <summary>
        /// Episodes is the only nested object here: the "tv" key deserializes into a Tv holding the
        /// current and next episodes.
        /// </summary>
        [JsonProperty("tv")]
        public Tv Episodes;
        [JsonProperty("p_s")]
        public string PlayStatus;
        [JsonProperty("tvfcs")]
        public string TvFocus;
        [JsonProperty("a_pro")]
        public string AlbumProperties;
        [JsonProperty("tv_pro")]
        public string TvProperties;
        [JsonProperty("tv_ss")]
        public string TvSeriesStatus;
        [JsonProperty("tv_pha")]
        public string TvPhase;
        public string k_word;
        [JsonProperty("s_TT")]
        public string ShortTitle;
        [JsonProperty("dordator_year")]
        public string DordatorYear;
        public string cn_year;
        public string upcl;
        [JsonProperty("vv")]
        public string ViewCount;
        public string focusImg;
        public string rec_cid;
        [JsonProperty("is_zb")]
        public string IsLive;
    }
}
