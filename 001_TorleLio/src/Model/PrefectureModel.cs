/*
 * Models that group albums into prefectures and focus items, using ObservableCollection so that
 * additions and removals are signalled. Each collection getter creates an empty collection on its
 * first read, so callers never get null and can add items at once. Assigning null only means the
 * next read creates a fresh empty collection. Neither class raises property-change events, so a
 * replaced collection is not signalled; only item changes inside a collection are.
 */
using System.Collections.ObjectModel;

namespace TorleLio.Model
{  
    public class PrefectureListModel
    {
        private ObservableCollection<AlbumResponse> focusList;
        public ObservableCollection<AlbumResponse> FocusList
        {
            get
            {
                if (focusList == null)
                {
                    focusList = new ObservableCollection<AlbumResponse>();
                }
                return focusList;
            }
            set
            {
                // Assigns only a different reference; setting the same collection again does
                // nothing.
                if (value != focusList)
                {
                    focusList = value;
                }
            }
        }

        private ObservableCollection<Prefecture> prefectureList;
        public ObservableCollection<Prefecture> PrefectureList
        {
            get
            {
                if (prefectureList == null)
                {
                    prefectureList = new ObservableCollection<Prefecture>();
                }
                return prefectureList;
            }
            set
            {
                if (value != prefectureList)
                {
                    prefectureList = value;
                }
            }
        }      
    }

    public class Prefecture
    {        
        private string _name;
        private string _imgUrl;
        private string _prefecture_id;

        private ObservableCollection<AlbumInfo> albumCollection;
        public ObservableCollection<AlbumInfo> AlbumCollection
        {
            get
            {
                if (albumCollection == null)
                {
                    albumCollection = new ObservableCollection<AlbumInfo>();
                }
                return albumCollection;
            }
            set
            {
                // Unlike the setters in PrefectureListModel, this one assigns unconditionally, and
                // null is replaced by a new empty collection on the next read.
                albumCollection = value;
            }
        }

        public string ImgUrl
        {
            get { return _imgUrl; }
            set { _imgUrl = value; }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        public string Prefecture_id
        {
            get { return _prefecture_id; }
            set {
                _prefecture_id = value;
            }
        }
    }
}
