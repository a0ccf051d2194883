/*
 * Fields that hold deserialised responses: JsonObject carries main-page and recommendation data,
 * AlbumListPageObject carries list pages, and the nested classes group album id lists under
 * channel and focus keys.
 */
using System.Collections.Generic;

namespace TorleLio.Model
{
    // 获取主页封面数据
    public class JsonObject
    {
        //基础属性
        public string code;
        //旧版
        public string data;

        //个性化 & 频道主页
        public AlbumIdListObject albumIdList;

        /// <summary>
        /// Values are typed as object, so each entry must be cast or converted before use.
        /// </summary>
        public Dictionary<string, object> albumArray;

        public string stfile_path;

        public string up_tm;

        public string recommend_attach;
        public string exp_ts;

        // 推荐数据列表
        public List<AlbumInfo> rec_albums;
    }

    public class AlbumIdListObject
    {
        /// <summary>
        /// channel and focus each map a string key to its own id list, while selection holds a
        /// single list.
        /// </summary>
        public Dictionary<string, ChannelIdListObject> channel;
        public Dictionary<string, ChannelIdListObject> focus;
        public ChannelIdListObject selection;
        public string programme;
        public string programmeNum;
    }
    public class ChannelIdListObject
    {
        public string totalidnum;
        /// <summary>
        /// totalidnum is a string and is kept separately from this list, so it can differ from
        /// idlist.Count.
        /// </summary>
        public List<string> idlist;
        public string _event;
        public string from_rec;
    }

    // 获取列表页数据
    public class AlbumListPageObject
    {
        public string code;
        public string data;
        public List<AlbumIdList> albumIdList;
        public Dictionary<string,object> albumArray;
        public string up_tm;
    }
}
