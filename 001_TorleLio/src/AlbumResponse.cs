/*
 * Wraps an album under the "_a" key next to feature fields; Entity2ModelHelper reads an album
 * entry into this shape when its JSON carries "_a".
 */
using Newtonsoft.Json;

namespace TorleLio
{
    public class AlbumResponse
    {
        [JsonProperty("_a")]
        public AlbumInfo Album;
        [JsonProperty("ad")]
        public string Advertisement;
        [JsonProperty("f_p")]
        public string FeaturePage;
        [JsonProperty("f_t")]
        public string FeatureTitle;
        [JsonProperty("f_d")]
        public string FeatureDescription;
        public int f_pos;
    }
}
