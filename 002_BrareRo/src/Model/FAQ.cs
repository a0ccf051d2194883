/*
 * A bindable question-and-answer pair whose setters both notify on every assignment, including
 * reassigning the same text.
 */
using BrareRo.Helper;

namespace BrareRo.Model
{
    public class FAQ : PropertyChangeBase
    {
       private string _question;

        public string Question
        {
            get { return _question; }
            set { _question = value;
                NotifyPropertyChanged("Question");
            }
        }

       private string _answer;

        public string Answer
        {
            get { return _answer; }
            set { _answer = value;
                NotifyPropertyChanged("Answer");
            }
        }
    }
}
