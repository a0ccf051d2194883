/*
 * A bindable row for a video being downloaded offline, built on DORDATORViewModelBase. It carries
 * identifying text, numeric sizes, preformatted percent and size strings, a progress bar width, a
 * status icon path and visibility for its check box and progress. The status icon is one of three
 * static resource paths and starts as the waiting icon. DownloadPercent and DownloadedSize notify
 * only when the value changes; the other setters notify on every assignment. Nothing here derives
 * the strings or ProgressWidth from the sizes, so callers must set each one.
 */
using BrareRo.ViewModel;
using Windows.UI.Xaml;

namespace BrareRo.Model
{
    public class DownloadingVideoModel : DORDATORViewModelBase
    {
        private string _tvid;
        private string _fullname;
        private string _title;
        private string _imgUrl;
        /// <summary>
        /// Static and writable: a new path here applies to every row that reads it afterwards.
        /// </summary>
        public static string PauseStatus = "/Resources/Offline_pause.png";
        public static string DownloadingStatus = "/Resources/Offline_download.png";
        public static string WaitingStatus = "/Resources/Offline_waiting.png";
        /// <summary>
        /// Copies the waiting path at construction, so a new row shows the waiting icon until a
        /// status is assigned; later changes to WaitingStatus don't reach existing rows.
        /// </summary>
        private string _downloadStatusImg = WaitingStatus;
        private string _downloadPercent;
        private long _downloadedSize;
        private long _totalSize;
        private string _downloadTotalSize;
        private double _progressWidth;
        private string _downloadStatus;
        private bool _isChecked;
        /// <summary>
        /// Left at the enum default, Visible, while the check box starts Collapsed.
        /// </summary>
        private Visibility _isProgressVisibility;
        private Visibility _isCheckVisible = Visibility.Collapsed;
        /// <summary>
        /// Holds 245 only until the first read, which replaces it with the base class value.
        /// </summary>
        private double _value245 = 245;

        /// <summary>
        /// Does nothing, so row state stays as it is when the base class asks for a reset.
        /// </summary>
        public override void ResetData()
        {
        }

        public string TvID
        {
            get { return _tvid; }
            set
            {
                _tvid = value;
                NotifyPropertyChanged("TvID");
            }
        }
        /// <summary>
        /// 视频的片名，不是单集标题
        /// </summary>
        public string Fullname
        {
            get { return _fullname; }
            set { _fullname = value;
                NotifyPropertyChanged("Fullname");
            }
        }
        /// <summary>
        /// 视频的单集标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value;
                NotifyPropertyChanged("Title");
            }
        }

        public string ImgUrl
        {
            get { return _imgUrl; }
            set { _imgUrl = value;
                NotifyPropertyChanged("ImgUrl");
            }
        }

        public string DownloadStatusImg
        {
            get { return _downloadStatusImg; }
            set { _downloadStatusImg = value;
                NotifyPropertyChanged("DownloadStatusImg");
            }
        }

        public string DownloadPercent
        {
            get { return _downloadPercent; }
            set
            {
                // Strings compare by value, so repeated updates with the same percent text raise
                // no event.
                if (value != _downloadPercent)
                {
                    _downloadPercent = value;
                    NotifyPropertyChanged("DownloadPercent");
                }
            }
        }

        public long DownloadedSize
        {
            get { return _downloadedSize; }
            set
            {
                // An unchanged size raises no event, unlike TotalSize, which notifies on every
                // assignment.
                if (value != _downloadedSize)
                {
                    _downloadedSize = value;
                    NotifyPropertyChanged("DownloadedSize");
                }
            }
        }

        public long TotalSize
        {
            get { return _totalSize; }
            set { _totalSize = value;
                NotifyPropertyChanged("TotalSize");
            }
        }

        public string DownloadTotalSize
        {
            get { return _downloadTotalSize; }
            set { _downloadTotalSize = value;
                NotifyPropertyChanged("DownloadTotalSize");
            }
        }

        public double ProgressWidth
        {
            get { return _progressWidth; }
            set { _progressWidth = value;
                NotifyPropertyChanged("ProgressWidth");
            }
        }

        public string DownloadStatus
        {
            get { return _downloadStatus; }
            set { _downloadStatus = value;
                NotifyPropertyChanged("DownloadStatus");
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value;
                NotifyPropertyChanged("IsChecked");
            }
        }

        public Visibility IsCheckVisible
        {
            get { return _isCheckVisible; }
            set { _isCheckVisible = value;
                NotifyPropertyChanged("IsCheckVisible");
            }
        }

        public Visibility IsProgressVisibility
        {
            get { return _isProgressVisibility; }
            set { _isProgressVisibility = value;
                NotifyPropertyChanged("IsProgressVisibility");
            }
        }

        public double Value245
        {
            // Each read stores GetValue(245) from the base class into the field without notifying.
            // The setter then compares against whatever was last read or set.
            get { return _value245 = GetValue(245); }
            set
            {
                if (value != _value245)
                {
                    _value245 = value;
                    NotifyPropertyChanged("Value245");
                }
            }
        }
    }
}
