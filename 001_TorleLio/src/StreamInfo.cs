/*
 * Describes one playable stream of an episode. JsonProperty maps "t", "_v", "r_t" and "vid", while
 * url, len and the rest bind by their own names.
 */
using System;
using Newtonsoft.Json;

namespace TorleLio
{
    public class StreamInfo
    {
        [JsonProperty("t")]
        public string Type;
        [JsonProperty("_v")]
        public string Definition;
        [JsonProperty("r_t")]
        public string ResponseType;
        public string url;
        public string len;
        [JsonProperty("vid")]
        public string VideoId;
        public string auth;
        public string msg;
        public string f4v_url;
    }
}
