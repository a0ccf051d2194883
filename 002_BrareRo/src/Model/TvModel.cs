/*
 * One episode of an album. History.InitHistory copies TvId, Order and Year from it and parses
 * StartTime into a number. Its title replaces the album title only when it is not empty. The
 * colour and visibility properties raise PropertyChanged on each set so a bound episode list
 * redraws. The remaining members are plain auto-properties that the view does not watch.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BrareRo.Helper;
using Windows.UI.Xaml;

namespace BrareRo.Model
{
    /// <summary>
    /// One episode of an album, filled from TorleLio.EpisodeInfo by DataConvertHelper.
    /// </summary>
    public class TvModel : PropertyChangeBase
    {
        public int Order { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int Length { get; set; }
        public int DownloadLength { get; set; }
        public string Url { get; set; }
        public string DownloadUrl { get; set; }
        public string Vid { get; set; }
        /// <summary>
        /// Streams shown for selection; DbResources is a plain list that raises no collection
        /// change events.
        /// </summary>
        public ObservableCollection<Resource> TvResources { get; set; }
        public List<Resource> DbResources { get; set; }
        /// <summary>
        /// Becomes History.TvId. History.SaveHistory writes nothing while the record's TvId is null
        /// or empty.
        /// </summary>
        public string TvId { get; set; }
        public string AlbumId { get; set; }
        public string Block_now { get; set; }
        public string SubTitle { get; set; }
        public string ResType { get; set; }
        public string WebUrl { get; set; }
        public string DefaultVid { get; set; }
        public string Auth { get; set; }
        public string Msg { get; set; }
        public string Description { get; set; }
        public string Year { get; set; }
        public string Duration { get; set; }
        /// <summary>
        /// When not empty, this replaces the album title as the history record's VideoName.
        /// </summary>
        public string TvTitle { get; set; }
        public string ImgUrl { get; set; }

        private string _tvBgColor;
        public string TvBgColor
        {
            get { return _tvBgColor; }
            set
            {
                _tvBgColor = value;
                NotifyPropertyChanged("TvBgColor");
            }
        }

        private string _myBackColor;
        public string MyBackColor
        {
            get { return _myBackColor; }
            set
            {
                _myBackColor = value;
                NotifyPropertyChanged("MyBackColor");
            }
        }

        /// <summary>
        /// Hidden until set; both visibility flags start Collapsed.
        /// </summary>
        private Visibility _isPrevue = Visibility.Collapsed;
        public Visibility IsPrevue
        {
            get { return _isPrevue; }
            set
            {
                _isPrevue = value;
                NotifyPropertyChanged("IsPrevue");
            }
        }

        private Visibility _isOffline = Visibility.Collapsed;
        public Visibility IsOffline
        {
            get { return _isOffline; }
            set
            {
                _isOffline = value;
                NotifyPropertyChanged("IsOffline");
            }
        }
    }
}
