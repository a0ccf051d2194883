/*
 * A bindable feedback form holding message text, phone number, email and an integer feedback type.
 * Each setter raises a change notification unconditionally, so bound fields refresh on every
 * assignment.
 */
using BrareRo.Helper;

namespace BrareRo.Model
{
    public class FeedBackModel : PropertyChangeBase
    {
        private string _feedBackMessage;

        private string _cellPhone;

        private string _email;

        /// <summary>
        /// Starts at 0 until assigned; the meaning of each number is not defined in this class.
        /// </summary>
        private int _feedType;

        public int FeedType
        {
            get { return _feedType; }
            set
            {
                _feedType = value;
                NotifyPropertyChanged("FeedType");
            }
        }

        public string FeedBackMessage
        {
            get { return _feedBackMessage; }
            set { _feedBackMessage = value;
                NotifyPropertyChanged("FeedBackMessage");
            }
        }

        public string CellPhone
        {
            get { return _cellPhone; }
            set { _cellPhone = value;
                NotifyPropertyChanged("CellPhone");
            }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value;
                NotifyPropertyChanged("Email");
            }
        }
    }
}
