/*
 * A bindable node in a keyword category tree: each CategoryKeyword carries an id, a title and a
 * foreground color, and may hold child keywords in SubCategory, so the tree can nest to any depth.
 * Setters raise change notifications through PropertyChangeBase so bound views refresh.
 */
using System.Collections.ObjectModel;
using BrareRo.Helper;

namespace BrareRo.Model
{
    public class CategoryKeyword : PropertyChangeBase
    {
       private string _id;

        public string Id
        {
            get { return _id; }
            set { _id = value; 
               NotifyPropertyChanged("Id");
            }
        }
       private string _title;

        public string Title
        {
            get { return _title; }
            set { _title = value;
                NotifyPropertyChanged("Title");
            }
        }

       /// <summary>
       /// Defaults to white as a hex color string until a caller assigns another.
       /// </summary>
       private string _fgColor = "#ffffff";

        public string FgColor
        {
            get { return _fgColor; }
            set
            {
                // Assigning the same color string raises no event, while Id and Title notify on
                // every assignment.
                if (value != _fgColor)
                {
                    _fgColor = value;
                    NotifyPropertyChanged("FgColor");
                }
            }
        }

       /// <summary>
       /// Starts null, so a keyword has no children until a collection is assigned.
       /// </summary>
       private ObservableCollection<CategoryKeyword> subCategory;

        public ObservableCollection<CategoryKeyword> SubCategory
        {
            get { return subCategory; }
            set {
                subCategory = value;
                NotifyPropertyChanged("SubCategory");
            }
        }
       
    }
}
