using SQLite;

namespace BrareRo.Model
{
    /// <summary>
    /// SQLite-net table for favourites; every column is stored as text, including times, counts and
    /// years.
    /// </summary>
    public class FavoritDataBase
    {
        /// <summary>
        /// tvId
        /// </summary>
        private string _tvId;

        /// <summary>
        /// videoName
        /// </summary>
        private string _videoName;

        /// <summary>
        /// albumName
        /// </summary>
        private string _albumName;

        /// <summary>
        /// albumId
        /// </summary>
        private string _albumId;

        /// <summary>
        /// channelId
        /// </summary>
        private string _channelId;
        //添加时间
        private string _addtime = "0";
        /// <summary>
        /// videoImageUrlVertical
        /// </summary>
        private string _videoImageUrlVertical;

        /// <summary>
        /// img
        /// </summary>
        private string _img;

        /// <summary>
        /// videoImageUrl
        /// </summary>
        private string _videoImageUrl;

        /// <summary>
        /// subKey
        /// </summary>
        private string _subKey;

        /// <summary>
        /// subType
        /// </summary>
        private string _subType;

        /// <summary>
        /// videoDuration
        /// </summary>
        private string _videoDuration;

        /// <summary>
        /// allSet
        /// </summary>
        private string _allSet;

        /// <summary>
        /// videoPlayTime
        /// </summary>
        private string _videoPlayTime;

        /// <summary>
        /// tvYear
        /// </summary>
        private string _tvYear;

        /// <summary>
        /// sourceId
        /// </summary>
        private string _sourceId;

        /// <summary>
        /// tvFocus
        /// </summary>
        private string _tvFocus;

        /// <summary>
        /// albumIdQiPu
        /// </summary>
        private string _albumIdQiPu;

        /// <summary>
        /// tvIdQiPu
        /// </summary>
        private string _tvIdQiPu;

        /// <summary>
        /// terminalId
        /// </summary>
        private string _terminalId;

        /// <summary>
        /// subTitle
        /// </summary>
        private string _subTitle;

        /// <summary>
        /// userId
        /// </summary>
        private string _userId;

        /// <summary>
        /// cookieUid
        /// </summary>
        private string _cookieUid;

        /// <summary>
        /// event
        /// </summary>
        private string _event;

        /// <summary>
        /// status
        /// </summary>
        private string _status;

        /// <summary>
        /// vv
        /// </summary>
        private string _vv;

        /// <summary>
        /// qidanCnt
        /// </summary>
        private string _qidanCnt;

        /// <summary>
        /// remindWords
        /// </summary>
        private string _remindWords;

        /// <summary>
        /// Sets and gets the TvId
        /// </summary>
        [PrimaryKey, Indexed]
        public string TvId
        {
            get { return _tvId; }
            set { _tvId = value; }
        }

        /// <summary>
        /// Sets and gets the VideoName
        /// </summary>
        public string VideoName
        {
            get { return _videoName; }
            set { _videoName = value; }
        }

        /// <summary>
        /// Sets and gets the VideoPlayTime
        /// </summary>
        public string VideoPlayTime
        {
            get { return _videoPlayTime; }
            set { _videoPlayTime = value; }
        }

        /// <summary>
        /// Sets and gets the VideoDuration
        /// </summary>
        public string VideoDuration
        {
            get { return _videoDuration; }
            set { _videoDuration = value; }
        }

        /// <summary>
        /// Sets and gets the AlbumId
        /// </summary>
        public string AlbumId
        {
            get { return _albumId; }
            set { _albumId = value; }
        }

        /// <summary>
        /// Sets and gets the AlbumName
        /// </summary>
        public string AlbumName
        {
            get { return _albumName; }
            set { _albumName = value; }
        }

        /// <summary>
        /// 加入时间
        /// </summary>
        public string Addtime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }

        /// <summary>
        /// Sets and gets the ChannelId
        /// </summary>
        public string ChannelId
        {
            get { return _channelId; }
            set { _channelId = value; }
        }

        /// <summary>
        /// Sets and gets the AllSet
        /// </summary>
        public string AllSet
        {
            get { return _allSet; }
            set { _allSet = value; }
        }

        /// <summary>
        /// Sets and gets the Img
        /// </summary>
        public string Img
        {
            get { return _img; }
            set { _img = value; }
        }

        /// <summary>
        /// Sets and gets the TvFocus
        /// </summary>
        public string TvFocus
        {
            get { return _tvFocus; }
            set { _tvFocus = value; }
        }

        /// <summary>
        /// Sets and gets the AlbumIdQiPu
        /// </summary>
        public string AlbumIdQiPu
        {
            get { return _albumIdQiPu; }
            set { _albumIdQiPu = value; }
        }

        /// <summary>
        /// Sets and gets the TvIdQiPu
        /// </summary>
        public string TvIdQiPu
        {
            get { return _tvIdQiPu; }
            set { _tvIdQiPu = value; }
        }

        /// <summary>
        /// Sets and gets the TerminalId
        /// </summary>
        public string TerminalId
        {
            get { return _terminalId; }
            set { _terminalId = value; }
        }

        /// <summary>
        /// Sets and gets the SubTitle
        /// </summary>
        public string SubTitle
        {
            get { return _subTitle; }
            set { _subTitle = value; }
        }

        /// <summary>
        /// Sets and gets the TvYear
        /// </summary>
        public string TvYear
        {
            get { return _tvYear; }
            set { _tvYear = value; }
        }

        /// <summary>
        /// Sets and gets the SourceId
        /// </summary>
        public string SourceId
        {
            get { return _sourceId; }
            set { _sourceId = value; }
        }

        /// <summary>
        /// Sets and gets the UserId
        /// </summary>
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// Sets and gets the CookieUid
        /// </summary>
        public string CookieUid
        {
            get { return _cookieUid; }
            set { _cookieUid = value; }
        }

        /// <summary>
        /// Sets and gets the VideoImageUrlVertical
        /// </summary>
        public string VideoImageUrlVertical
        {
            get { return _videoImageUrlVertical; }
            set { _videoImageUrlVertical = value; }
        }

        /// <summary>
        /// Sets and gets the VideoImageUrl
        /// </summary>
        public string VideoImageUrl
        {
            get { return _videoImageUrl; }
            set { _videoImageUrl = value; }
        }

        /// <summary>
        /// Sets and gets the SubKey
        /// </summary>
        public string SubKey
        {
            get { return _subKey; }
            set { _subKey = value; }
        }

        /// <summary>
        /// Sets and gets the SubType
        /// </summary>
        public string SubType
        {
            get { return _subType; }
            set { _subType = value; }
        }

        /// <summary>
        /// Sets and gets the Event
        /// </summary>
        public string Event
        {
            get { return _event; }
            set { _event = value; }
        }

        /// <summary>
        /// Sets and gets the Status
        /// </summary>
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Sets and gets the Vv
        /// </summary>
        public string Vv
        {
            get { return _vv; }
            set { _vv = value; }
        }

        /// <summary>
        /// Sets and gets the QidanCnt
        /// </summary>
        public string QidanCnt
        {
            get { return _qidanCnt; }
            set { _qidanCnt = value; }
        }

        /// <summary>
        /// Sets and gets the RemindWords
        /// </summary>
        public string RemindWords
        {
            get { return _remindWords; }
            set { _remindWords = value; }
        }
    }
}
