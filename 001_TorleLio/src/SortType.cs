//enum 的目的没有充分发挥出来，因为有些只是参数类型

namespace TorleLio
{
    public enum DATA_TYPE
    {
        ENONE = -1,
        EDAY = 1,
        EWEEK = 2,
        ETOTAL = 3,
    }

    public enum SORT_TYPE
    {
        ENONE = -1,
        EHOT = 0,
        ENEW = 5,
        EFAVOR = 4,
        EHOT_NEW = 6,
        /// <summary>
        /// ERANK_WEEK and ERANK_TOTAL follow as 2 and 3. GetAlbumListRequest sends these three
        /// values as date_type, matching DATA_TYPE's EDAY, EWEEK and ETOTAL.
        /// </summary>
        ERANK_DAY = 1,
        ERANK_WEEK,
        ERANK_TOTAL,
        ECREATIONDATE = 7,
        ESCORE = 8,
        EUPDATE = 9,
        ORDER = 10,
        DAY_PLAY = 11
    }
}
