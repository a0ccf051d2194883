/*
 * Holds one page of album ids, with every paging field kept as a string.
 */
using System.Collections.Generic;

namespace TorleLio.Model
{
    public class AlbumIdList
    {
        public string totalidnum;
        public List<string> idlist;
        public string show_type;
        public string has_next;
        public string next_path;
    }
}
