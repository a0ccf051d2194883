/*
 * The category tree that GetCategoryKeywordsRequest deserializes: each CategoryObject lists
 * CateObject entries, each CateObject lists SubObject entries, and each SubObject lists LeafObject
 * entries, with string ids throughout.
 */
using System.Collections.Generic;

namespace TorleLio.Model
{
    public class CategoryObject
    {
        public string id;
        public string name;
        public string numOfRow;
        public List<CateObject> cateList;
    }

    public class CateObject
    {
        public string catId;
        public string catName;
        public string catIcon;
        public List<string> preset_keys;
        public List<SubObject> sublist;
    }

    public class SubObject
    {
        public string subId;
        public string subName;
        public List<LeafObject> leafList;
    }

    public class LeafObject
    {
        public string leafId;
        public string leafName;
        public string leafGroup;
    }
}
