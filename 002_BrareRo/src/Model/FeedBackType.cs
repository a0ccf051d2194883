/*
 * A selectable feedback category with an id, a name and a check flag, whose setters notify on
 * every assignment.
 */
using BrareRo.Helper;

namespace BrareRo.Model
{
    public class FeedBackType : PropertyChangeBase
    {
       private int _id;

        public int Id
        {
            get { return _id; }
            set { _id = value; 
                NotifyPropertyChanged("Id");
            }
        }

       private string  _name;

        public string Name
        {
            get { return _name; }
            set { _name = value;
                NotifyPropertyChanged("Name");
            }
        }

       /// <summary>
       /// Starts false; nothing here unchecks other types when one is checked, so callers keep any
       /// single-choice rule.
       /// </summary>
       private bool _isChecked;

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value;
                NotifyPropertyChanged("IsChecked");
            }
        }
    }
}
