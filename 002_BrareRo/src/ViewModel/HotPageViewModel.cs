/*
 * Keeps a growing, bindable list of recommended albums, filled one page at a time, and formats
 * each album's up and down vote labels. GetData works out the next page from how many albums are
 * held, fetches it through DorlaNor, converts each result and appends it. loadingPage and
 * IsDataEnd persist between calls to stop repeat and past-the-end requests. ResetItem rewrites one
 * album's labels.
 */
using TorleLio;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.UserControls;

namespace BrareRo.ViewModel
{
    public class HotPageViewModel : PropertyChangeBase
    {
        /// <summary>
        /// Starts empty rather than null, so GetData can read Count on its first call; the setter
        /// replaces the whole collection and raises the change.
        /// </summary>
        private ObservableCollection<AlbumModel> hotPointVideo = new ObservableCollection<AlbumModel>();

        public ObservableCollection<AlbumModel> HotPointVideo
        {
            get { return hotPointVideo; }
            set
            {
                hotPointVideo = value;
                NotifyPropertyChanged("HotPointVideo");
            }
        }

        /// <summary>
        /// Only sent as the request's page size; the page number and end checks in GetData use a
        /// fixed 10.
        /// </summary>
        public int PageSize = 10;
        /// <summary>
        /// 数据是否完成
        /// </summary>
        public bool IsDataEnd;
        /// <summary>
        /// 正在请求的页（0 为没有）
        /// </summary>
        private int loadingPage;
        /// <summary>
        /// 获取数据
        /// </summary>
        public async void GetData()
        {
            // Page index is derived from the loaded count with a fixed 10, not PageSize; 20 loaded
            // items gives page 3. Changing PageSize without this keeps requesting the wrong pages.
            // While a page is on its way the count has not grown yet, so a call for that same page
            // is dropped.
            var pageindex = HotPointVideo.Count / 10 + 1;
            if (pageindex == loadingPage)
            {
                return;
            }
            if (!IsDataEnd)
            {
                // Marked before awaiting, so a call arriving during the request computes the same
                // page and returns early.
                loadingPage = pageindex;
                List<AlbumInfo> list = await DorlaNor.GetRecommendListAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, ConstValue.Platform_Phone, "", "", "rec_s", pageindex, PageSize);
                // Cleared whatever the result, so a null reply leaves IsDataEnd false and the next
                // call asks for that page again.
                loadingPage = 0;
                if (list != null)
                {
                    // A page without exactly 10 items ends paging: 7 items are still appended
                    // below, and later calls only show the toast.
                    if (list.Count != 10)
                    {
                        IsDataEnd = true; //数据加载完成
                    }
                    if (HotPointVideo.Count > 0)
                    {
                        // Once albums exist, an empty or oversized page is dropped with a toast;
                        // on the first load every item is kept.
                        if (list.Count > 10 || list.Count == 0)
                        {
                            Toast.ShowMessage("亲，没有更多热点视频了！", 3);
                            return;
                        }
                    }
                    foreach (var item in list)
                    {
                        AlbumModel model = new AlbumModel();
                        DataConvertHelper.Convert2AlbumModel(item, ref model);
                        HotPointVideo.Add(model);
                    }
                }
            }
            else
            {
                Toast.ShowMessage("亲，没有更多热点视频了！", 3);
            }
        }


        /// <summary>
        /// Index must lie within HotPointVideo or the indexer throws. With UpCount 700 and
        /// DownCount 400 the total 1100 passes 999, giving 63% and 37% because the cast truncates
        /// 63.6.
        /// </summary>
        public void ResetItem(int index)
        {
            // A zero on one side shows the other side's count, or 100% above 999; both zero gives
            // 0 and 0.
            if (HotPointVideo[index].DownCount == 0)
            {
                if (hotPointVideo[index].UpCount > 999)
                {
                    HotPointVideo[index].Up = "100%";
                }
                else
                {
                    HotPointVideo[index].Up = HotPointVideo[index].UpCount.ToString();
                }
                HotPointVideo[index].Down = "0";
            }
            else if (HotPointVideo[index].UpCount == 0)
            {
                HotPointVideo[index].Up = "0";
                if (HotPointVideo[index].DownCount>999)
                {
                    HotPointVideo[index].Down = "100%";
                }
                else
                {
                    HotPointVideo[index].Down = HotPointVideo[index].DownCount.ToString();
                }
            }
            else if (((double)hotPointVideo[index].UpCount + (double)HotPointVideo[index].DownCount) > 999)
            {
                int upPercent = (int)(hotPointVideo[index].UpCount / ((double)hotPointVideo[index].UpCount + (double)HotPointVideo[index].DownCount) * 100);
                HotPointVideo[index].Up = upPercent.ToString() + "%";
                HotPointVideo[index].Down = (100 - upPercent).ToString() + "%";
            }
            else
            {
                HotPointVideo[index].Up = hotPointVideo[index].UpCount.ToString();
                HotPointVideo[index].Down = HotPointVideo[index].DownCount.ToString();
            }
            HotPointVideo[index].CanTap = false;
        }
    }
}
