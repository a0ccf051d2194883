/*
 * Loads album lists for a channel into four bound row collections, one each for the hot, favorite,
 * new and total-rank sorts, and fills them page by page. RequestChannelList calls
 * SetOperatedCollection to pick the target collection and that sort's stored next-page URL. It
 * then either asks for the first page by category, putting focus albums in front, or follows the
 * stored URL. It records the returned next URL through SetNextPath and appends rows through
 * AddDataBySort and AddData. _operatedCollection and _curRequestNextUrl are shared state that
 * SetOperatedCollection must set before anything reads them. ResetData discards the collections
 * and URLs, while ClearData empties them in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TorleLio;
using TorleLio.Model;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.UserControls;
using Windows.UI.Xaml;
using System.Collections.ObjectModel;
using VelveNix.Helper;

namespace BrareRo.ViewModel
{
    public class AlbumCollectionViewModel : DORDATORViewModelBase
    {
        /// <summary>
        /// Number of albums asked for on a first-page request; later pages come only from the
        /// server's next URL.
        /// </summary>
        public int PageSize = 18;
        /// <summary>
        /// Points at whichever of the four backing collections belongs to the current sort; it is
        /// null when that backing field is null.
        /// </summary>
        private ObservableCollection<DualAlbumModel> _operatedCollection;
        /// <summary>
        /// When IsDataInvalid is true, RequestChannelList takes the first-page path even if a next
        /// URL is stored.
        /// </summary>
        public bool FetchMore, IsDataInvalid;
        /// <summary>
        /// Per-sort next-page URLs; a null or empty value means no further page is known for that
        /// sort.
        /// </summary>
        private string _nextUrl_hot;
        private string _nextUrl_new;
        private string _nextUrl_favor;
        /// <summary>
        /// Copy of the current sort's next URL, taken by SetOperatedCollection; it is empty for
        /// ERANK_TOTAL.
        /// </summary>
        private string _curRequestNextUrl;
        /// <summary>
        /// Always page one, because every later page is fetched through a stored next URL.
        /// </summary>
        public const int PageNumber = 1;
        public int AlbumCount, SortType;
        public int FocusAlbumCount;
        /// <summary>
        /// When non-empty, this is added to the channel id in the request and skips the channel
        /// check against the stored next URL.
        /// </summary>
        public String leaf_category_id = "";

        public bool isFromMenu;
        /// <summary>
        /// Set to Visible only when a request returns no albums for an empty collection that is not
        /// the rank list.
        /// </summary>
        private Visibility isShow = Visibility.Collapsed;
        public Visibility IsShow
        {
            get { return isShow; }
            set
            {
                isShow = value;
                this.NotifyPropertyChanged("IsShow");
            }
        }

        private ObservableCollection<DualAlbumModel> albumCollectionNew;
        public ObservableCollection<DualAlbumModel> AlbumCollectionNew
        {
            get
            {
                // Created on first read, so after ResetData sets the field to null, the next read
                // by a bound list gets a fresh empty collection.
                if (albumCollectionNew == null)
                {
                    albumCollectionNew = new ObservableCollection<DualAlbumModel>();
                }
                return albumCollectionNew;
            }
            set
            {
                albumCollectionNew = value;
                this.NotifyPropertyChanged("AlbumCollectionNew");
            }
        }
        private ObservableCollection<DualAlbumModel> albumCollectionHot;
        public ObservableCollection<DualAlbumModel> AlbumCollectionHot
        {
            get
            {
                if (albumCollectionHot == null)
                {
                    albumCollectionHot = new ObservableCollection<DualAlbumModel>();
                }
                return albumCollectionHot;
            }
            set
            {

                albumCollectionHot = value;
                this.NotifyPropertyChanged("AlbumCollectionHot");
            }
        }

        private ObservableCollection<DualAlbumModel> albumCollectionFavor;
        public ObservableCollection<DualAlbumModel> AlbumCollectionFavor
        {
            get
            {
                if (albumCollectionFavor == null)
                {
                    albumCollectionFavor = new ObservableCollection<DualAlbumModel>();
                }
                return albumCollectionFavor;
            }
            set
            {
                albumCollectionFavor = value;
                this.NotifyPropertyChanged("AlbumCollectionFavor");
            }
        }

        private ObservableCollection<DualAlbumModel> albumCollectionRank;
        public ObservableCollection<DualAlbumModel> AlbumCollectionRank
        {
            get
            {
                if (albumCollectionRank == null)
                {
                    albumCollectionRank = new ObservableCollection<DualAlbumModel>();
                }
                return albumCollectionRank;
            }
            set
            {
                albumCollectionRank = value;
                this.NotifyPropertyChanged("AlbumCollectionRank");
            }
        }

        public AlbumCollectionViewModel()
        {
        }
        private string _searchResultMessage;
        public string SearchResultMessage
        {
            get { return _searchResultMessage; }
            set
            {
                _searchResultMessage = value;
                this.NotifyPropertyChanged("SearchResultMessage");
            }
        }
        /// <summary>
        /// Fetches one page for the given sort and appends it as rows. On the first call, or after
        /// invalidation, it asks by category; after that it follows the stored next URL. Loading,
        /// IsShow and NoData are updated along the way, and the final NoData depends only on
        /// whether the target collection holds rows.
        /// </summary>
        public async Task RequestChannelList(SORT_TYPE sort)
        {
            SetOperatedCollection(sort);
            // Sets NoData before the request: true only when the target collection is empty or
            // missing and leaf categories are listed; otherwise false.
            if (this._operatedCollection == null || this._operatedCollection.Count == 0)
            {
                if (this.ListLeafCategory != null && this.ListLeafCategory.Count > 0)
                {
                    this.NoData = true;
                }
                else
                {
                    this.NoData = false;
                }
            }
            else
            {
                this.NoData = false;
            }

            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                // No request is made when no collection is selected, for example after ResetData
                // before any getter has recreated the fields, or when no channel is set.
                if (_operatedCollection != null && CurrentChannelCategory != null)
                {
                    // The loading state is shown only for the first fill, not when appending later
                    // pages.
                    if (_operatedCollection.Count == 0)
                        this.Loading = true;

                    List<AlbumInfo> albums = null;
                    // Example: channel id 2 with leaf_category_id "a,b" gives categoryId "2,a~b".
                    var categoryId = CurrentChannelCategory.Id.ToString();
                    if (!string.IsNullOrEmpty(leaf_category_id))
                    {
                        App.VvData.PlayLog_Leaf_Category_Id = leaf_category_id;
                        categoryId += "," + leaf_category_id.Replace(',', '~');   //~符号替代群分隔符
                    }
                    else
                    {
                        //不为空的时候，url包含主频道
                        if (_curRequestNextUrl != null && _curRequestNextUrl.IndexOf("category_id=") > 0)
                        {
                            //获取下一页url的频道id和当前频道进行对比发现不同，重新请求
                            var categoryIndex = _curRequestNextUrl.IndexOf("category_id=");
                            //下一页url的频道id
                            String nextUrlCategoryId = _curRequestNextUrl.Substring(categoryIndex + 12).Split('&')[0];
                            // The whole value after "category_id=" (up to the next '&') is
                            // compared. A different channel in the stored next URL marks the data
                            // invalid and forces the first-page path.
                            if (nextUrlCategoryId != categoryId)
                            {
                                IsDataInvalid = true;
                            }
                        }
                    }

                    if (string.IsNullOrEmpty(_curRequestNextUrl) || IsDataInvalid)
                    {
                        // When rows already exist but no next URL is stored, nothing is requested,
                        // albums stays null, and IsShow ends Collapsed because the collection is
                        // not empty.
                        if (_operatedCollection.Count == 0)
                        {
                            // ERANK_TOTAL uses the plain list call, so no next URL is stored.
                            // SetOperatedCollection also gives it an empty URL, so it always takes
                            // this path.
                            if (sort != SORT_TYPE.ERANK_TOTAL)
                            {
                                var data = await DorlaNor.GetAlbumListPageModelByCategoryAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, ConstValue.Platform_Phone, categoryId, sort, PageNumber, PageSize);  //阿拉丁频道搜索
                                if (data != null)
                                {
                                    albums = data.AlbumList;
                                    // Stores the next URL under this sort so the next call follows
                                    // it instead of page one.
                                    SetNextPath(sort, data.Next_Url);

                                    //加载焦点图数据 全部频道（频道_id=6）取全部焦点图，且为2的倍数
                                    if (data.FocusAlbumList != null)
                                    {
                                        // Six focus albums by default. For categoryId "6", every
                                        // focus album is used, rounded down to an even number: 7
                                        // gives 6 and 5 gives 4. categoryId can equal "6" only
                                        // when no leaf category was added to it.
                                        int focusAlbumCount = 6;
                                        if (categoryId == "6")
                                        {
                                            focusAlbumCount = data.FocusAlbumList.Count;
                                            if (focusAlbumCount % 2 != 0) focusAlbumCount -= 1;
                                        }

                                        // If fewer focus albums came back than required, none are
                                        // added.
                                        if (data.FocusAlbumList.Count >= focusAlbumCount)
                                        {
                                            for (int i = 0; i < focusAlbumCount; i++)
                                            {
                                                // Each focus album goes in at index i, so they lead
                                                // the list in their original order ahead of the
                                                // regular albums.
                                                albums.Insert(i, data.FocusAlbumList[i].Album);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                albums = await DorlaNor.GetAlbumListByCategoryAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, ConstValue.Platform_Phone, categoryId, sort, PageNumber, PageSize);  //阿拉丁频道搜索
                            }
                        }

                        if ((albums != null) && (albums.Count > 0))
                        {
                            // Movie, TV and cartoon channels get three albums per row; every other
                            // channel gets two.
                            if (CurrentChannelCategory != null && (CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_MOVIE || CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_TV || CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_CARTOON))
                            {
                                AddDataBySort(sort, albums, true);
                            }
                            else
                            {
                                AddDataBySort(sort, albums);
                            }

                            this.IsShow = Visibility.Collapsed;
                            
                        }
                        else
                        {
                            // The empty-result notice shows only when nothing has been loaded for
                            // this sort and the sort is not ERANK_TOTAL.
                            if (_operatedCollection != null && _operatedCollection.Count == 0 && sort != SORT_TYPE.ERANK_TOTAL)
                            {
                                this.IsShow = Visibility.Visible;
                            }
                            else
                            {
                                this.IsShow = Visibility.Collapsed;
                            }
                        }

                        this.Loading = false;


                        albums = null;
                        categoryId = null;
                    }
                    else
                    {
                        // Only the stored URL is passed here, so it alone chooses the page that
                        // comes back.
                        var data = await DorlaNor.GetAlbumListPageModelByCategoryAsync(UrlHelper.KEY, UrlHelper.VersionInit, ConstValue.Platform_Phone, _curRequestNextUrl);
                        if (data != null)
                        {
                            albums = data.AlbumList;
                            // If data is null, the old next URL stays in place and the next call
                            // asks for the same page again.
                            SetNextPath(sort, data.Next_Url);

                        }
                        if (albums != null && albums.Count > 0)
                        {
                            if (CurrentChannelCategory != null && (CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_MOVIE || CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_TV || CurrentChannelCategory.Id == (int)ChannelType.CHANNEL_CARTOON))
                            {
                                AddDataBySort(sort, albums, true);
                            }
                            else
                            {
                                AddDataBySort(sort, albums);
                            }
                            this.IsShow = Visibility.Collapsed;
                            
                        }
                        else
                        {
                            if (_operatedCollection != null && _operatedCollection.Count == 0 && sort != SORT_TYPE.ERANK_TOTAL)
                            {
                                this.IsShow = Visibility.Visible;
                            }
                            else
                            {
                                this.IsShow = Visibility.Collapsed;
                            }
                        }

                        this.Loading = false;

                        albums = null;
                    }
                }
            }
            else
            {
                // When offline, no request is made; the toast appears only if rows are already on
                // screen.
                if (_operatedCollection != null && _operatedCollection.Count != 0)
                {
                    Toast.ShowNoNetworkTip(2.0f);
                }
            }


            // NoData is set again after the request from the current row count alone.
            if (_operatedCollection == null || _operatedCollection.Count == 0)
            {
                this.NoData = true;
            }
            else
            {
                this.NoData = false;
            }
        }

        /// <summary>
        /// EHOT_NEW shares the hot slot with EHOT. Next URLs for ERANK_TOTAL and any other sort are discarded.
        /// </summary>
        private void SetNextPath(SORT_TYPE sort, string nextPath)
        {
            switch (sort)
            {
                case SORT_TYPE.EHOT:
                case SORT_TYPE.EHOT_NEW:
                    // A null Next_Url sends this sort back to the first-page path. Its collection
                    // already holds rows by then, so no further request is made and paging stops.
                    _nextUrl_hot = nextPath;
                    break;
                case SORT_TYPE.EFAVOR:
                    _nextUrl_favor = nextPath;
                    break;
                case SORT_TYPE.ENEW:
                    _nextUrl_new = nextPath;
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Picks the collection again after the await, so rows go into whichever backing collection
        /// exists now. If ResetData ran in the meantime and no getter has recreated the field, the
        /// page is dropped.
        /// </summary>
        private void AddDataBySort(SORT_TYPE sort, List<AlbumInfo> albums, bool isTrisChannel = false)
        {
            SetOperatedCollection(sort);
            if (_operatedCollection != null)
            {
                AddData(albums, isTrisChannel);
            }
        }

        /// <summary>
        /// The switch reads the backing fields, not the properties. After ResetData the fields stay
        /// null until a property getter recreates them (the bound lists read them again), and until
        /// then _operatedCollection is null and RequestChannelList sends no request. An unlisted
        /// sort leaves the previous selection and URL in place.
        /// </summary>
        private void SetOperatedCollection(SORT_TYPE sort)
        {
            switch (sort)
            {
                case SORT_TYPE.EHOT:
                case SORT_TYPE.EHOT_NEW:
                    _operatedCollection = albumCollectionHot;
                    _curRequestNextUrl = _nextUrl_hot;
                    break;
                case SORT_TYPE.EFAVOR:
                    _operatedCollection = albumCollectionFavor;
                    _curRequestNextUrl = _nextUrl_favor;
                    break;
                case SORT_TYPE.ENEW:
                    _operatedCollection = albumCollectionNew;
                    _curRequestNextUrl = _nextUrl_new;
                    break;
                case SORT_TYPE.ERANK_TOTAL:
                    _operatedCollection = albumCollectionRank;
                    // The empty URL means ERANK_TOTAL never pages.
                    _curRequestNextUrl = string.Empty;
                    break;
                default:
                    break;
            }
           
        }

        /// <summary>
        /// Appends the albums as rows of two, or of three for the three-column channels. albums
        /// must be non-empty, which both callers check first. If the first row's left album already
        /// has the same id as the first incoming album, the whole page is skipped, so a repeated
        /// page is not appended twice.
        /// </summary>
        private void AddData(List<AlbumInfo> albums, bool isTrisChannel)
        {
            if (_operatedCollection.Count > 0)
            {
                if (_operatedCollection[0].Left.AlbumId == albums[0].AlbumId)
                {
                    return;
                }
            }
            if (isTrisChannel)
            {
                // Example with 7 albums: i=0 adds (0,1,2) and i=3 adds (3,4,5). At i=6, 8>=7 and
                // 7%3==1, so (6,null,null) is added. With 8 albums the last step adds (6,7,null).
                // With 6 albums the loop ends after two full rows.
                for (int i = 0; i < albums.Count; i += 3)
                {
                    if (i + 2 >= albums.Count)
                    {
                        if (albums.Count % 3 == 1)
                        {
                            _operatedCollection.Add(PackageAlbum(DataConvertHelper.Convert2AlbumModel4List(albums[i]), null, null)); //  1
                        }
                        else if (albums.Count % 3 == 2)
                        {
                            _operatedCollection.Add(PackageAlbum(DataConvertHelper.Convert2AlbumModel4List(albums[i]), DataConvertHelper.Convert2AlbumModel4List(albums[i + 1]), null));  // 2
                        }
                        break;
                    }
                    _operatedCollection.Add(PackageAlbum(DataConvertHelper.Convert2AlbumModel4List(albums[i]), DataConvertHelper.Convert2AlbumModel4List(albums[i + 1]), DataConvertHelper.Convert2AlbumModel4List(albums[i + 2])));

                }
                return;
            }
            // Example with 5 albums: rows (0,1), (2,3) and then (4,null). At that last step
            // albums[Count-1] is the same item as albums[i].
            for (int i = 0; i < albums.Count; i += 2)
            {
                if (i + 1 >= albums.Count)
                {
                    _operatedCollection.Add(PackageAlbum(DataConvertHelper.Convert2AlbumModel4List(albums[albums.Count - 1]), null));
                    break;
                }
                _operatedCollection.Add(PackageAlbum(DataConvertHelper.Convert2AlbumModel4List(albums[i]), DataConvertHelper.Convert2AlbumModel4List(albums[i + 1])));

            }
        }

        /// <summary>
        /// Runs every non-null item through ConvertItem with the current channel id. The model is
        /// passed by ref, so the helper may replace it. Left is always converted, and
        /// CurrentChannelCategory must be non-null; RequestChannelList checks that before making a
        /// request.
        /// </summary>
        private DualAlbumModel PackageAlbum(AlbumModel left, AlbumModel right)
        {
            DualAlbumModel row = new DualAlbumModel();
            DataConvertHelper.ConvertItem(CurrentChannelCategory.Id, ref left);
            row.Left = left;
            if (right != null)
            {
                DataConvertHelper.ConvertItem(CurrentChannelCategory.Id, ref right);
            }
            row.Right = right;
            return row;
        }

        /// <summary>
        /// Same as the two-item form, with a middle slot that is null for the short last row of a
        /// three-column list.
        /// </summary>
        private DualAlbumModel PackageAlbum(AlbumModel left, AlbumModel middle, AlbumModel right)
        {
            DualAlbumModel row = new DualAlbumModel();
            DataConvertHelper.ConvertItem(CurrentChannelCategory.Id, ref left);
            row.Left = left;
            if (middle != null)
            {
                DataConvertHelper.ConvertItem(CurrentChannelCategory.Id, ref middle);
            }
            row.Middle = middle;
            if (right != null)
            {
                DataConvertHelper.ConvertItem(CurrentChannelCategory.Id, ref right);
            }
            row.Right = right;
            return row;
        }

        /// <summary>
        /// This drops the collection instances and every next URL. IsDataInvalid forces the next
        /// request onto the first-page path. The properties tell the bound lists, whose getters
        /// then create the new collections.
        /// </summary>
        public override void ResetData()
        {
            IsDataInvalid = true;

            #region clear data
            // Each collection is cleared before its field is set to null, so any other holder of
            // the old instance, such as _operatedCollection, sees it empty.
            if (albumCollectionFavor != null)
                albumCollectionFavor.Clear();
            AlbumCollectionFavor = null;
            if (albumCollectionHot != null)
                albumCollectionHot.Clear();
            AlbumCollectionHot = null;
            if (albumCollectionNew != null)
                albumCollectionNew.Clear();
            AlbumCollectionNew = null;
            if (albumCollectionRank != null)
                albumCollectionRank.Clear();
            AlbumCollectionRank = null;

            // With every URL null, each sort's next request has to go through the first-page path.
            _nextUrl_favor = null;
            _nextUrl_hot = null;
            _nextUrl_new = null;
            _curRequestNextUrl = null;

            if (_operatedCollection != null)
                _operatedCollection.Clear();
            _operatedCollection = null;
            #endregion
        }

        /// <summary>
        /// Empties the four collections but keeps the same instances, which stay bound. It sets the
        /// URLs to empty strings, which IsNullOrEmpty treats like null, so the next request asks
        /// for page one. IsDataInvalid and the _operatedCollection reference are left as they are;
        /// that reference points at one of the collections just cleared.
        /// </summary>
        public void ClearData()
        {
            #region clear data
            if (albumCollectionFavor != null)
                albumCollectionFavor.Clear();
            if (albumCollectionHot != null)
                albumCollectionHot.Clear();
            if (albumCollectionNew != null)
                albumCollectionNew.Clear();
            if (albumCollectionRank != null)
                albumCollectionRank.Clear();

            _nextUrl_favor = string.Empty;
            _nextUrl_hot = string.Empty;
            _nextUrl_new = string.Empty;
            _curRequestNextUrl = string.Empty;
            #endregion
        }

        private SearchModel _searchModel;
        public SearchModel SearchModel
        {
            get
            {
                return _searchModel;
            }
            set
            {
                _searchModel = value;
                this.NotifyPropertyChanged("SearchModel");
            }
        }

        private Channel _currentChannelCategory;

        /// <summary>
        /// Its Id is used for the request category, for the two- or three-column choice, and for
        /// ConvertItem. It must be set before RequestChannelList makes any request.
        /// </summary>
        public Channel CurrentChannelCategory
        {
            get { return _currentChannelCategory; }
            set { _currentChannelCategory = value; this.NotifyPropertyChanged("CurrentChannelCategory"); }
        }

        private Windows.UI.Xaml.Visibility _isVisibility = Windows.UI.Xaml.Visibility.Collapsed;

        public Windows.UI.Xaml.Visibility IsVisibility
        {
            get { return _isVisibility; }
            set { _isVisibility = value; this.NotifyPropertyChanged("IsVisibility"); }
        }

        private ObservableCollection<Category> _AllKeyWords;

        public ObservableCollection<Category> AllKeyWords
        {
            get
            {
                return _AllKeyWords;
            }
            set { _AllKeyWords = value; this.NotifyPropertyChanged("AllKeyWords"); }
        }

        private ObservableCollection<CategoryKeyword> _listLeafCategory;

        /// <summary>
        /// In this view model it is read only when RequestChannelList sets NoData before a request.
        /// </summary>
        public ObservableCollection<CategoryKeyword> ListLeafCategory
        {
            get { return _listLeafCategory; }
            set { _listLeafCategory = value; this.NotifyPropertyChanged("ListLeafCategory"); }
        }
    }
}
