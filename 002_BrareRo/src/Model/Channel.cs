/*
 * A bindable channel tile holding id, display names, result count, pin permission, tile size and
 * its album list. Each of those properties raises a change notification on every assignment
 * through PropertyChangeBase. EventId, From_rec, Bkt and StartHeight are plain auto-properties
 * that raise none, so a bound view won't refresh when they change. The three-argument constructor
 * goes through the setters, while the empty one leaves Id at 0 and names and AlbumList null for
 * the caller to fill.
 */
using BrareRo.Helper;
using System.Collections.ObjectModel;

namespace BrareRo.Model
{
    public class Channel : PropertyChangeBase
    {
        private int _id;
        private int _resultCount;
        private string _name;
        /// <summary>
        /// Pinning is allowed unless a caller turns it off.
        /// </summary>
        private bool canPin = true;
        /// <summary>
        /// The tile defaults to a 108 by 108 square.
        /// </summary>
        private double width = 108;
        private double height = 108;
        private string nameEn;
        /// <summary>
        /// Null until assigned, so readers must handle a channel with no album list yet.
        /// </summary>
        private ObservableCollection<AlbumModel> albumList;

        public Channel(int id, string name, string nameEn)
        {
            Id = id;
            Name = name;
            this.NameEn = nameEn;
        }

        public Channel()
        { }

        public string EventId { get; set; }

        public string From_rec { get; set; }

        public string Bkt { get; set; }

        public double StartHeight { get; set; }

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                NotifyPropertyChanged("Id");
            }
        }

        public int ResultCount
        {
            get { return _resultCount; }
            set
            {
                _resultCount = value;
                NotifyPropertyChanged("ResultCount");
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }


        public bool CanPin
        {
            get { return canPin; }
            set
            {
                canPin = value;
                NotifyPropertyChanged("CanPin");
            }
        }

        public double Width
        {
            get { return width; }
            set
            {
                width = value;
                NotifyPropertyChanged("Width");
            }
        }

        public double Height
        {
            get { return height; }
            set
            {
                height = value;
                NotifyPropertyChanged("Height");
            }
        }
        public string NameEn
        {
            get { return nameEn; }
            set
            {
                nameEn = value;
                NotifyPropertyChanged("NameEn");
            }
        }

        public ObservableCollection<AlbumModel> AlbumList
        {
            get
            {
                return albumList;
            }
            set
            {
                albumList = value;
                NotifyPropertyChanged("AlbumList");
            }
        }
    }
}
