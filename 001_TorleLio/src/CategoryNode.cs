/*
 * A category tree node: Children holds nodes of the same type under "_c", so a whole category tree
 * deserializes recursively in one call.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorleLio
{
    public class CategoryNode
    {
        [JsonProperty("_id")]
        public string CategoryId;
        [JsonProperty("_n")]
        public string Name;
        [JsonProperty("_c")]
        public List<CategoryNode> Children;
        public string w81_select;
        public string w81_un_select;
        public string w82_select;
        public string w82_un_select;
    }
}
