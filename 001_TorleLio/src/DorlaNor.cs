/*
 * Static entry point over the API request objects: each method creates its request object on first
 * use, keeps it in a static field for later calls, awaits the request and usually turns the result
 * into a model with Entity2ModelHelper. Every method catches exceptions and returns null, so
 * callers must treat null as failure, including a failed request or conversion.
 * GetPersonalityMainPageData and GetRecommendedData share one request object, and all three
 * album-list methods share another. Both AlbumListPageModel methods also write the list total into
 * TotalAlbumCount, so that field holds the count from the last successful conversion.
 */
using TorleLio.API;
using TorleLio.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

namespace TorleLio
{

    public class DorlaNor
    {
        // 总查询个数
        public static int TotalAlbumCount;

        #region 视频请求对象
        // 播放视频
        static GetAlbumRequest _getAlbumRequest;

        /// <summary>
        /// Created on first use by GetRecommendListAsync and reused for each later call.
        /// </summary>
        static GetRecommendAlbumsRequest _getRecommendAlbumsRequest;

        // 获取焦点图 + 排序栏
        static GetMainPageDataRequest _getMainPageDataRequest;

        // 根据分类请求视频
        static GetAlbumListRequest _getAlbumListRequest;

        // 获取分类关键字和标签
        static GetCategoryKeywordsRequest _getCategoryKeywordsRequest;
        #endregion 视频请求对象

        /// <summary>
        /// 获取指定频道的个性化焦点图和排序栏数据
        /// </summary>
        public static async Task<PersonalityMainPageModel> GetPersonalityMainPageData(
            string BaseUrl, string key, string version, string platform, string manyId, int noFocus = 0)
        {
            // Created once and then shared with GetRecommendedData, so both methods send requests
            // through the same instance.
            if (_getMainPageDataRequest == null)
                _getMainPageDataRequest = new GetMainPageDataRequest();

            try
            {
                // Only the connection values, manyId and noFocus come from the caller; the rest
                // are fixed here as "0", two empty strings, a page size of 12 and 0.
                JsonObject mainPageData = await _getMainPageDataRequest.RequestMainPageDataAsync(BaseUrl, key, version, platform, "0", manyId, noFocus, "", "", 12, 0);

                // A null response gives the same null result as an exception, so callers cannot
                // tell the two apart.
                if (mainPageData != null)
                {
                    return Entity2ModelHelper.Conver2MainPageModel(mainPageData);
                }
                return null;
            }
            catch
            {
                // Any exception, whether from the request or from the conversion, is turned into
                // null.
                return null;
            }
        }

        /// <summary>
        /// 获取推荐数据
        /// </summary>
        public static async Task<PrefectureListModel> GetRecommendedData(string baseUrl, string key, string version, string platform, int pageSize, int compat)
        {
            if (_getMainPageDataRequest == null)
                _getMainPageDataRequest = new GetMainPageDataRequest();

            try
            {
                // The response is converted like the home page: focus albums and one prefecture per
                // channel row.
                JsonObject recommendedData = await _getMainPageDataRequest.RequestMainPageDataAsync(baseUrl, 
                key, version, platform, "", "", 0, "", "", pageSize, compat);

                // No null check comes before this conversion, unlike GetPersonalityMainPageData;
                // anything the converter throws is caught below and returned as null.
                return Entity2ModelHelper.ConvertToPrefectureListModel(recommendedData);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 去1.0版接口 获取指定分类下排序栏和视频列表
        /// </summary>
        public static async Task<AlbumListPageModel> GetAlbumListPageModelByCategoryAsync(string baseUrl, 
            string key, string version, string platform, 
            string category_id, SORT_TYPE sort, int pageNum, int pageSize)
        {
            // These three sort orders return null before any request is sent, so only other
            // SORT_TYPE values reach the 1.0 endpoint.
            if (sort == SORT_TYPE.ECREATIONDATE || sort == SORT_TYPE.ESCORE || sort == SORT_TYPE.EUPDATE)
                return null;

            if (_getAlbumListRequest == null)
                _getAlbumListRequest = new GetAlbumListRequest();

            try
            {
                var albumListPage = await _getAlbumListRequest.RequestAlbumListAsync
                    (baseUrl, key, version, platform, category_id, sort, pageNum, pageSize, "", "", "");

                // TotalAlbumCount is set through the out argument only when this conversion runs;
                // if the request throws, the field keeps its earlier value.
                return Entity2ModelHelper.ConvertToAlbumListPageModel(albumListPage, out TotalAlbumCount);
            }
            catch (Exception ex)
            {
                // The error goes only to debug output; the caller sees just null.
                Debug.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 去2.0版接口 获取指定分类下排序栏和视频列表
        /// </summary>
        public static async Task<AlbumListPageModel> GetAlbumListPageModelByCategoryAsync(string key, string version, string platform, string nextPath)
        {
            if (_getAlbumListRequest == null)
                _getAlbumListRequest = new GetAlbumListRequest();

            try
            {
                // The base URL, category, sort and paging numbers are all left empty or zero, so
                // nextPath alone decides which page is fetched.
                var albumListPage = await _getAlbumListRequest.RequestAlbumListAsync("", key, version, platform, "", 
                    SORT_TYPE.ENONE, 0, 0, "", "", nextPath);

                return Entity2ModelHelper.ConvertToAlbumListPageModel(albumListPage, out TotalAlbumCount);
            }
            catch (Exception ex)
            {
                // The message includes nextPath so a failed page can be identified in debug
                // output.
                Debug.WriteLine("获取分类第"+ nextPath + "页错误!\n"+ex.Message);
                return null;
            }
        }

        /// <summary>
        ///  去1.0版接口 根据频道ID获取此频道下的所有Album
        /// </summary>
        public static async Task<List<AlbumInfo>> GetAlbumListByCategoryAsync(string baseUrl, string key, string version, string platform, string category_id, SORT_TYPE sort, int pageNum, int pageSize)
        {
            if (_getAlbumListRequest == null)
                _getAlbumListRequest = new GetAlbumListRequest();

            try
            {
                // Same request as the 1.0 page overload, but no sort value is rejected here, and
                // sort is passed again to ConvertToAlbumList.
                var albumListPage = await _getAlbumListRequest.RequestAlbumListAsync
                    (baseUrl, key, version, platform, category_id, sort, pageNum, pageSize, "", "", "");

                // 获取全部 AlbumInfo视频列表
                return Entity2ModelHelper.ConvertToAlbumList(albumListPage, sort);
            }
            catch (Exception ex)
            {
                // The exception is discarded without logging.
                return null;
            }
        }

        /// <summary>
        /// 获取指定视频信息
        /// </summary>
        /// <param name="many_id">专辑id</param>
        /// <param name="res_type">是否获取全部信息： 头图 介绍 演员 主持人</param>
        public static async Task<AlbumInfo> GetAlbumAsync(string baseUrl,
            string key, string version, string platform, string many_id, int res_type,
            X_PARAM x, string y, string z,
            string tvType = "8,4,128", string block = "", string uid = "", string cookie = "")
        {
            // Created on first use and reused for each later album request.
            if (_getAlbumRequest == null)
                _getAlbumRequest = new GetAlbumRequest();

            try
            {
                // The X_PARAM value is cast to int before it is sent, and tvType is sent as
                // "8,4,128" unless the caller overrides it.
                return await _getAlbumRequest.
                    RequestAlbumAsync(baseUrl, key, version, platform, many_id, res_type, tvType, (int)x, y, z, block, uid, cookie);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取推荐视频列表
        /// </summary>
        /// <param name="albumId">专辑Id</param>
        /// <param name="categoryId">专辑分类ID</param>
        /// <param name="area">地区 </param>
        /// <param name="pageSize">视频数</param>
        /// <param name="pageNum">页码</param>
        /// <param name="self">当与专辑ID有关的，填写为1，或者直接不填写这个参数 其他为0</param>
        public static async Task<List<AlbumInfo>> GetRecommendListAsync(string baseUrl,
            string key, string version, string platform, string albumId, 
            string categoryId, string area, int pageNum = 1, int pageSize = 9, int self = 1)
        {
            if (_getRecommendAlbumsRequest == null)
                _getRecommendAlbumsRequest = new GetRecommendAlbumsRequest();

            try
            {
                // pageSize is passed before pageNum here, the reverse of this method's parameter
                // order, so any edit must keep the positions matched to the request method.
                var recommendData = await _getRecommendAlbumsRequest.RequestRecommendAlbumsAsync(baseUrl, key, version, platform, 
                    albumId, categoryId, area, pageSize, pageNum, self, "", "");

                return Entity2ModelHelper.ConvertToRecommendList(recommendData);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 获取指定下属分类标签
        /// </summary>
        public static async Task<List<CategoryObject>> GetCategoryTagsAndKeyWordsAsync(string baseUrl, string key, string version, string platform)
        {
            if (_getCategoryKeywordsRequest == null)
                _getCategoryKeywordsRequest = new GetCategoryKeywordsRequest();

            try
            {
                // The request's result is returned as it is, with no Entity2ModelHelper
                // conversion.
                return await _getCategoryKeywordsRequest.RequestCategoryKeywordsAsync(baseUrl, key, version, platform);
            }
            catch
            {
                return null;
            }
        }
    }
}
