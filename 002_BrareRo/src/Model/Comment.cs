/*
 * A bindable comment row holding the author's icon, name, publish time and text, all as strings.
 * Each setter raises a change notification unconditionally, so bound views refresh even when the
 * same value is assigned again.
 */
using BrareRo.Helper;

namespace BrareRo.Model
{
    public class Comment : PropertyChangeBase
    {
        private string userIcon;
        private string userName;
        /// <summary>
        /// Kept as a display string; no date parsing or formatting happens here.
        /// </summary>
        private string publishTime;
        private string content;

        public string UserIcon
        {
            get { return userIcon; }
            set
            {
                userIcon = value;
                NotifyPropertyChanged("UserIcon");
            }
        }

        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                NotifyPropertyChanged("UserName");
            }
        }

        public string PublishTime
        {
            get { return publishTime; }
            set
            {
                publishTime = value;
                NotifyPropertyChanged("PublishTime");
            }
        }

        public string Content
        {
            get { return content; }
            set
            {
                content = value;
                NotifyPropertyChanged("Content");
            }
        }
    }
}
