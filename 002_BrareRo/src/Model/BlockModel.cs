/*
 * Groups a named block with its TvModel list and the list's display state. The block name and
 * visibility setters notify only on an actual change, while CurSelectIndex notifies on every
 * assignment. TvList starts null and is not created on read.
 */
using BrareRo.Helper;
using System.Collections.ObjectModel;
using Windows.UI.Xaml;

namespace BrareRo.Model
{
    public class BlockModel : PropertyChangeBase
    {
        private string _blockName;
        private ObservableCollection<TvModel> _tvList;
        private Visibility _tvListVisibility = Visibility.Collapsed;
        /// <summary>
        /// Has no initializer, so it starts as Visibility.Visible, the enum's default. The list
        /// visibility above starts Collapsed.
        /// </summary>
        private Visibility _blockTitleVisibility;
        /// <summary>
        /// Starts at -1, which is not a valid index into any list.
        /// </summary>
        private int _curSelectIndex = -1;
        /// <summary>
        /// A plain field that defaults to true and raises no notification.
        /// </summary>
        public bool IsAsc = true;

        /// <summary>
        /// 版块名  如贡献榜
        /// </summary>
        public string Block
        {
            get { return _blockName; }
            set
            {
                if (value != _blockName)
                {
                    _blockName = value;
                    NotifyPropertyChanged("Block");
                }
            }
        }

        /// <summary>
        /// 视频列表
        /// </summary>
        public ObservableCollection<TvModel> TvList
        {
            get
            {
                return _tvList;
            }
            set
            {
                // The comparison is by reference: assigning the same collection instance again is
                // ignored even if its contents changed.
                if (value != _tvList)
                {
                    _tvList = value;
                    NotifyPropertyChanged("TvList");
                }
            }
        }

        /// <summary>
        /// 视频列表是否显示
        /// </summary>
        public Visibility TvListVisibility
        {
            get
            {
                return _tvListVisibility;
            }
            set
            {
                if (value != _tvListVisibility)
                {
                    _tvListVisibility = value;
                    NotifyPropertyChanged("TvListVisibility");
                }
            }
        }

        /// <summary>
        /// 显示版块标题（版块1 无版块标题，其它版块显示该版块标题）
        /// </summary>
        public Visibility BlockTitleVisibility
        {
            get
            {
                return _blockTitleVisibility;
            }
            set
            {
                if (value != _blockTitleVisibility)
                {
                    _blockTitleVisibility = value;
                    NotifyPropertyChanged("BlockTitleVisibility");
                }
            }
        }

        /// <summary>
        /// 当前选中的索引
        /// </summary>
        public int CurSelectIndex
        {
            get { return _curSelectIndex; }
            set
            {
                _curSelectIndex = value;
                NotifyPropertyChanged("CurSelectIndex");
            }
        }
    }
}
