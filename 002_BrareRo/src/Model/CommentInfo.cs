/*
 * Json.NET mapping types for a response that pairs lists of ids with a dictionary of comment
 * entries. CommentInfo is the root: AlbumIdList holds blocks of ids with paging flags, albumArray
 * maps string keys to CommentValues, and Code carries a string. The other classes map nested
 * objects, with JsonProperty attributes binding each wire name to a member. Members typed object
 * accept whatever JSON shape arrives and are not mapped further. Many count-like values are
 * declared as strings, so callers parse them before doing arithmetic.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BrareRo.Helper;
using Windows.UI.Xaml;

namespace BrareRo.Model
{
    /// <summary>
    /// These three fields carry no JsonProperty, so Json.NET matches them by member name, ignoring
    /// case by default.
    /// </summary>
    public class CommentInfo
    {
        public AlbumIdList[] AlbumIdList;

        /// <summary>
        /// Each key is a JSON property name from the response object; each value is deserialized as
        /// a CommentValues.
        /// </summary>
        public Dictionary<string, CommentValues> albumArray;

        public string Code;
    }

    public class AlbumIdList
    {

        [JsonProperty("more_path")]
        public string MorePath { get; set; }

        [JsonProperty("has_banner")]
        public string HasBanner { get; set; }


        [JsonProperty("totalidnum")]
        public string Totalidnum { get; set; }


        [JsonProperty("from_rec")]
        public string FromRec { get; set; }


        /// <summary>
        /// Declared int, unlike the string-typed HasMore, so callers test these two flags
        /// differently.
        /// </summary>
        [JsonProperty("has_next")]
        public int HasNext { get; set; }


        [JsonProperty("next_path")]
        public string NextPath { get; set; }


        [JsonProperty("from_subtype")]
        public string FromSubtype { get; set; }


        [JsonProperty("subshow_type")]
        public string SubshowType { get; set; }


        [JsonProperty("event")]
        public string Event { get; set; }


        [JsonProperty("name")]
        public string Name { get; set; }


        [JsonProperty("from_type")]
        public string FromType { get; set; }


        [JsonProperty("has_more")]
        public string HasMore { get; set; }


        [JsonProperty("lines")]
        public string Lines { get; set; }


        /// <summary>
        /// Ids arrive as strings and are kept that way.
        /// </summary>
        [JsonProperty("idlist")]
        public string[] Idlist { get; set; }


        [JsonProperty("show_type")]
        public string ShowType { get; set; }
    }

    public class ResourceInfo
    {


        /// <summary>
        /// Object-typed members hold Json.NET token objects as received and are not mapped to typed
        /// classes.
        /// </summary>
        [JsonProperty("imageInfo")]
        public object ImageInfo { get; set; }


        [JsonProperty("detailUrl")]
        public string DetailUrl { get; set; }


        [JsonProperty("atUsers")]
        public object AtUsers { get; set; }


        [JsonProperty("qitanId")]
        public string QitanId { get; set; }


        [JsonProperty("roleInfo")]
        public object RoleInfo { get; set; }


        [JsonProperty("tvId")]
        public string TvId { get; set; }


        [JsonProperty("categoryId")]
        public string CategoryId { get; set; }


        [JsonProperty("mark")]
        public object Mark { get; set; }


        [JsonProperty("videoInfo")]
        public object VideoInfo { get; set; }
    }

    public class SourceInfo
    {
        [JsonProperty("icon")]
        public string Icon { get; set; }


        [JsonProperty("text")]
        public string Text { get; set; }


        [JsonProperty("link")]
        public string Link { get; set; }
    }

    /// <summary>
    /// All four counts are strings, so "0" and a missing value (null) must be told apart by the
    /// caller.
    /// </summary>
    public class CounterList
    {

        [JsonProperty("replies")]
        public string Replies { get; set; }


        [JsonProperty("likes")]
        public string Likes { get; set; }


        [JsonProperty("downs")]
        public string Downs { get; set; }


        [JsonProperty("forwards")]
        public string Forwards { get; set; }
    }

    public class CommentUserInfo
    {
        [JsonProperty("uid")]
        public string Uid { get; set; }


        [JsonProperty("icon")]
        public string Icon { get; set; }


        [JsonProperty("profileUrl")]
        public string ProfileUrl { get; set; }


        [JsonProperty("suid")]
        public string Suid { get; set; }


        [JsonProperty("uName")]
        public string UName { get; set; }


        [JsonProperty("gender")]
        public string Gender { get; set; }


        /// <summary>
        /// SubAccount is the only bool among the user fields.
        /// </summary>
        [JsonProperty("subAccount")]
        public bool SubAccount { get; set; }
    }

    public class CommentValues
    {
        [JsonProperty("resourceInfo")]
        public ResourceInfo ResourceInfo { get; set; }


        [JsonProperty("targetInfo")]
        public object TargetInfo { get; set; }


        [JsonProperty("voteInfo")]
        public object VoteInfo { get; set; }


        [JsonProperty("location")]
        public object Location { get; set; }


        [JsonProperty("status")]
        public string Status { get; set; }


        [JsonProperty("voteDetail")]
        public object VoteDetail { get; set; }


        [JsonProperty("atNickNameUids")]
        public object AtNickNameUids { get; set; }


        [JsonProperty("type")]
        public string Type { get; set; }


        [JsonProperty("contentId")]
        public string ContentId { get; set; }


        [JsonProperty("sourceInfo")]
        public SourceInfo SourceInfo { get; set; }


        [JsonProperty("content")]
        public string Content { get; set; }


        [JsonProperty("replyList")]
        public object ReplyList { get; set; }


        [JsonProperty("title")]
        public string Title { get; set; }


        [JsonProperty("playTime")]
        public string PlayTime { get; set; }


        /// <summary>
        /// The wire name "_id" maps to Id.
        /// </summary>
        [JsonProperty("_id")]
        public string Id { get; set; }


        [JsonProperty("customExt")]
        public string CustomExt { get; set; }


        [JsonProperty("voiceUrl")]
        public string VoiceUrl { get; set; }


        [JsonProperty("hot")]
        public string Hot { get; set; }


        [JsonProperty("counterList")]
        public CounterList CounterList { get; set; }


        [JsonProperty("ugcVideoInfo")]
        public object UgcVideoInfo { get; set; }


        [JsonProperty("userInfo")]
        public CommentUserInfo UserInfo { get; set; }


        [JsonProperty("ppsResourceInfo")]
        public object PpsResourceInfo { get; set; }


        /// <summary>
        /// Int32, so a JSON number beyond that range cannot be stored here.
        /// </summary>
        [JsonProperty("addTime")]
        public int AddTime { get; set; }
    }
}
