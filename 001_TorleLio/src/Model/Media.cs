/*
 * Plain containers for page data. AlbumListPageModel holds a page of albums plus focus items, an
 * error message and a next-page URL. PersonalityMainPageModel gathers prefecture albums, channels
 * and focus groups, and each channel or focus group carries its category, event and source fields
 * along with an album list.
 */
using System.Collections.Generic;

namespace TorleLio.Model
{
    public class AlbumListPageModel
    {
        public List<AlbumInfo> AlbumList;
        public List<AlbumResponse> FocusAlbumList;
        public string ErroMsg;
        public string Next_Url;
    }

    public class PersonalityMainPageModel
    {
        public List<AlbumInfo> PrefectureList { get; set; }
        public List<ChannelModel> ChannelsModel { get; set; }
        public List<FocusModel> FocusList { get; set; }
    }

    public class ChannelModel
    {
        public string CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string EventId { get; set; }
        public string From_rec { get; set; }
        public List<AlbumInfo> AlbumList { get; set; }
    }

    public class FocusModel
    {
        public string CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string EventId { get; set; }
        public string From_rec { get; set; }
        public List<AlbumResponse> AlbumList { get; set; }
    }
}
