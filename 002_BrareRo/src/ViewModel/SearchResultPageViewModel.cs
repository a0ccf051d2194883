/*
 * A search page view model that builds query strings, calls CommonDataService to fetch results,
 * and keeps a short search history. GetSearchResult passes itself to the service, so the results
 * land in this view model's properties. Before each request it checks IsRequestCompleted, then
 * IsSearchable, which also picks the next PageNumber from how many albums the current channel
 * already holds. ResetData empties the results and sets PageNumber back to 1 for a fresh search.
 * The static history methods store up to four keywords, newest first, as one underscore-joined
 * setting.
 */
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;

namespace BrareRo.ViewModel
{
    /// <summary>
    ///  搜索页面视图模型类
    /// </summary>
    public class SearchResultPageViewModel : DORDATORViewModelBase
    {
        private ObservableCollection<Channel> _searchResultChannelList;       //搜索页面主目录集合
        /// <summary>
        /// Not read by any method here; both the query and IsSearchable use App.ChannelID instead.
        /// </summary>
        public string ChannelID = "0";                                        //频道ID
        public readonly int PageSize = 10;                                    //每页多少条记录
        /// <summary>
        /// Rewritten by IsSearchable before each follow-up request and set back to 1 by ResetData.
        /// </summary>
        public int PageNumber = 1;                                            //当前请求的页码
        /// <summary>
        /// Guard flag: GetSearchResult clears it before awaiting the service and sets it again
        /// afterwards, so overlapping calls return at once.
        /// </summary>
        public bool IsRequestCompleted = true;                                //判断异步请求是否完成
        /// <summary>
        /// 无参数的构造函数
        /// </summary>
        public SearchResultPageViewModel()
        {
            
        }
        /// <summary>
        /// 搜索列表
        /// </summary>
        public ObservableCollection<Channel> SearchResultChannelList
        {
            // Creates an empty collection on first read, so callers always receive a collection,
            // even after ResetData assigns null.
            get
            {
                if (_searchResultChannelList == null)
                {
                    _searchResultChannelList = new ObservableCollection<Channel>();
                }
                return _searchResultChannelList;
            }
            set
            {
                _searchResultChannelList = value;
                NotifyPropertyChanged("SearchResultChannelList");
            }
        }
        private bool busy;
        /// <summary>
        /// Busy忙碌状态
        /// </summary>
        public bool Busy
        {
            get
            {
                return busy;
            }
            set
            {
                busy = value;
                NotifyPropertyChanged("Busy");
            }
        }
        private string _searchResultMessage;
        /// <summary>
        /// 搜索页面显示的消息
        /// </summary>
        public string SearchResultMessage
        {
            get
            {
                return _searchResultMessage;
            }
            set
            {
                _searchResultMessage = value;
                NotifyPropertyChanged("SearchResultMessage");
            }
        }

        public SearchModel SearchModel { get; set; } 
        /// <summary>
        /// 从服务获取搜索结果
        /// </summary>
        public async Task GetSearchResult()
        {
            //如果上次搜索请求尚未完成，则跳过此次请求
            if (!this.IsRequestCompleted)
            {
                return;
            }
            // IsSearchable returns false when the current channel already holds all of its results
            // or no channel matches. As a side effect, it sets PageNumber for the request built
            // below.
            if (IsSearchable() == false)
            {
                //没有了
                return;
            }
            //设置此次搜索结果为未完成
            this.IsRequestCompleted = false;
            //设置为忙碌状态
            this.Busy = true;
            //获取搜索关键词
            if (SearchModel.SearchKey != null)
            {
                //添加到搜索历史
                SearchHistoryAdd(SearchModel.SearchKey);
            }

            // Builds "keyword=...&category_id=...&page_number=...&page_size=..." with the key
            // passed through Utility.ToUTF8. UrlHelper.MakeSearchUrl then combines this with
            // App.Did into the request URL.
            StringBuilder query = new StringBuilder();
            query.Append("keyword=");
            query.Append(Utility.ToUTF8(SearchModel.SearchKey));
            query.Append("&category_id=" + App.ChannelID);
            query.Append("&page_number=");
            query.Append(PageNumber);
            query.Append("&page_size=");
            query.Append(PageSize);
            await CommonDataService.GetSearchResult(UrlHelper.MakeSearchUrl(App.Did, query.ToString()),this);
            // Busy and IsRequestCompleted are reset only after the awaited service call returns.
            Busy = false;
            //设置此次搜索请求为已完成，可以提交下个请求
            this.IsRequestCompleted = true;
        }


        /// <summary>
        /// Clears each channel's AlbumList before clearing the collection itself. It then assigns
        /// null, which raises a change notification; the next read of the getter yields a new empty
        /// collection. SearchResultMessage is emptied on either path.
        /// </summary>
        public override void ResetData()
        {
            if (this.SearchResultChannelList != null)
            {
                foreach (Channel channel in this.SearchResultChannelList)
                {
                    if (channel.AlbumList != null)
                    {
                        channel.AlbumList.Clear();
                    }
                }
                this.SearchResultChannelList.Clear();
                this.SearchResultChannelList = null;
                this.SearchResultMessage = string.Empty;
                this.PageNumber = 1;
            }
            this.SearchResultMessage = string.Empty;
        }

        //判断是否还需要发送请求，如果有，需要将pagenumber加1
        //1.如果集合为null，继续请求，page为1
        private bool IsSearchable()
        {
            // An empty result set means nothing has been fetched yet, so a request is allowed and
            // PageNumber is left as it stands.
            if (this.SearchResultChannelList == null ||
                this.SearchResultChannelList.Count == 0)
            {
                return true;
            }

            foreach (Channel channel in this.SearchResultChannelList)
            {
                // Only the channel whose Id equals App.ChannelID is checked; a result set without
                // that channel stops further requests.
                if (channel.Id == Utility.ToInt32(App.ChannelID))
                {
                    if (channel.AlbumList == null)
                    {
                        PageNumber = 1;
                        return true;
                    }

                    if (channel.AlbumList.Count < channel.ResultCount)
                    {
                        // Integer division gives the number of full pages already held, plus one.
                        // For example, 25 albums with PageSize 10 gives 25/10 = 2, so page 3 is
                        // requested; 20 albums also gives page 3.
                        PageNumber = channel.AlbumList.Count / PageSize;
                        PageNumber++;
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }


        /// <summary>
        /// 获取VCD的搜索结果
        /// </summary>
        /// <returns></returns>
        public async Task<List<AlbumModel>> GetSearchResult4VCD(string searchKey, int resultCount = 10)
        {
            //如果为空，直接断掉
            if (string.IsNullOrEmpty(searchKey))
            {
                return null;
            }
            List<AlbumModel> albumList = new List<AlbumModel>();
            StringBuilder query = new StringBuilder();
            query.Append("keyword=");
            query.Append(Utility.ToUTF8(searchKey));
            query.Append("&category_id=");
            // Always searches category 0, page 1, with the key encoded as in GetSearchResult.
            query.Append("0");
            query.Append("&page_number=");
            query.Append("1");
            query.Append("&page_size=");
            query.Append(resultCount);
            await CommonDataService.GetSearchResult4VCD(UrlHelper.MakeSearchUrl(App.Did, query.ToString()), albumList);
            return albumList;
        }

        /// <summary>
        /// 清空搜索历史
        /// </summary>
        public static void SearchHistoryClear()
        {
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.SearchHistory);
        }

        /// <summary>
        /// 获取搜索历史
        /// </summary>
        /// <returns></returns>
        public static string[] GetSearchHistory()
        {
            string[] searchHistoryList = null;
            string searchHistory = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.SearchHistory);
            if (searchHistory != null)
            {
                if (searchHistory.Contains("_"))
                {
                    searchHistoryList = searchHistory.Split('_');
                }
                else
                {
                    searchHistoryList = new string[1];
                    searchHistoryList[0] = searchHistory;
                }
            }
            return searchHistoryList;
        }

        /// <summary>
        /// 添加搜索历史
        /// </summary>
        /// <param name="keyword">搜索关键词</param>
        public static void SearchHistoryAdd(string keyword)
        {
            if (keyword != null)
            {
                string[] searchHistoryList = GetSearchHistory();
                if (searchHistoryList == null)
                {
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.SearchHistory, keyword);
                    return;
                }
                else
                {
                    if (searchHistoryList.Contains(keyword))
                    {
                        // The keyword is already the only entry, so the stored setting is left
                        // unchanged.
                        if (searchHistoryList.Count() == 1)
                        {
                            return;
                        }
                        // Copies every entry except the first match of keyword, skipping over it
                        // with sourceIndex. For ["a","b","c"] with keyword "b" the result is ["a","c"].
                        string[] newSearchHistoryList = new string[searchHistoryList.Count()-1];
                        int sourceIndex = 0;
                        for (int i = 0; i < newSearchHistoryList.Count(); i++)
                        {
                            if (searchHistoryList[sourceIndex] != keyword)
                            {
                                newSearchHistoryList[i] = searchHistoryList[sourceIndex];
                            }
                            else
                            {
                                sourceIndex++;
                                newSearchHistoryList[i] = searchHistoryList[sourceIndex];
                            }
                            sourceIndex++;
                        }
                        searchHistoryList = newSearchHistoryList;
                    }
                }
                // After removal, the list holds at least one entry, so these branches pick how
                // many old entries (one, two or three) follow the new keyword.
                if (searchHistoryList.Count() == 1)
                {
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.SearchHistory, keyword + "_" + searchHistoryList[0]);
                }
                else
                {
                    if (searchHistoryList.Count() == 2)
                    {
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.SearchHistory, keyword + "_" + searchHistoryList[0] + "_" + searchHistoryList[1]);
                    }
                    else
                    {
                        IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.SearchHistory, keyword + "_" + searchHistoryList[0] + "_" + searchHistoryList[1] + "_" + searchHistoryList[2]);
                    }
                }
                searchHistoryList = null;
            }
        }
    }
}
