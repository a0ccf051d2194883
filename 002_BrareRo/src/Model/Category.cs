/*
 * Describes one category by id and name, with its keyword and subtype collections. Every setter
 * stores the value and calls NotifyPropertyChanged unconditionally.
 */
using BrareRo.Helper;
using System.Collections.ObjectModel;

namespace BrareRo.Model
{
    public class Category : PropertyChangeBase
    {
        private string _categoryId;
        /// <summary>
        /// 专辑类型ID
        /// </summary>
        public string CategoryId
        {
            get
            {
                return _categoryId;
            }
            set
            {
                _categoryId = value;
                NotifyPropertyChanged("CategoryId");
            }
        }

        private string _categoryName;
        /// <summary>
        /// 专辑类型
        /// </summary>
        public string CategoryName
        {
            get
            {
                return _categoryName;
            }
            set
            {
                _categoryName = value;
                NotifyPropertyChanged("CategoryName");
            }
        }

        /// <summary>
        /// CategoryKeywords and Subtypes both start null and are never created on read, so
        /// consumers must assign them or handle null.
        /// </summary>
        private ObservableCollection<CategoryKeyword> _categoryKeywords;
        /// <summary>
        /// 专辑专题
        /// </summary>
        public ObservableCollection<CategoryKeyword> CategoryKeywords
        {
            get { return _categoryKeywords; }
            set
            {
                _categoryKeywords = value;
                NotifyPropertyChanged("CategoryKeywords");
            }
        }

        private ObservableCollection<Subtype> _subtypes;
        /// <summary>
        /// 专辑标签
        /// </summary>
        public ObservableCollection<Subtype> Subtypes
        {
            get { return _subtypes; }
            set
            {
                _subtypes = value;
                NotifyPropertyChanged("Subtypes");
            }
        }
    }
}
