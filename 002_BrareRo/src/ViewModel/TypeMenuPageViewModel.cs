/*
 * Fetches the category, sub-category and leaf keyword tree once through
 * DorlaNor.GetCategoryTagsAndKeyWordsAsync and caches it by category id. GetKeywordsByCategory
 * triggers that fetch only while the cache is empty, and then looks up the requested category.
 * Four public sub-type index fields sit alongside the cache and are reset together by ResetIndex.
 */
using TorleLio;
using TorleLio.Model;
using BrareRo.Helper;
using BrareRo.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace BrareRo.ViewModel
{
    public class TypeMenuPageViewModel
    {
        public int subTypeIndex1;
        public int subTypeIndex2;
        public int subTypeIndex3;
        public int subTypeIndex4;
        /// <summary>
        /// Keys are the catId strings from the response; GetKeywordsByCategory looks them up with
        /// cid.ToString(), so the ids must match in that text form.
        /// </summary>
        private Dictionary<string, ObservableCollection<CategoryKeyword>> _allKeywords;

        public TypeMenuPageViewModel()
        {
            if (_allKeywords == null)
            {
                _allKeywords = new Dictionary<string, ObservableCollection<CategoryKeyword>>();
            }
        }

        /// <summary>
        /// Walks categories, then cate objects, then sub objects, then leaves. Each sub object
        /// becomes a CategoryKeyword whose SubCategory holds its leaves. Null category lists and
        /// null cate objects are skipped. Dictionary.Add throws if the response repeats a catId.
        /// </summary>
        private async Task RequestKeywords()
        {
            List<CategoryObject> categoryObjectList = await DorlaNor.GetCategoryTagsAndKeyWordsAsync(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit, ConstValue.Platform_Phone);
            if (categoryObjectList != null)
            {
                foreach (CategoryObject categoryObject in categoryObjectList)
                {
                    if (categoryObject.cateList != null)
                    {
                        foreach (CateObject cateobj in categoryObject.cateList)
                        {
                            if (cateobj != null)
                            {
                                //记录keyword数据
                                ObservableCollection<CategoryKeyword> keywords = new ObservableCollection<CategoryKeyword>();
                                foreach (SubObject subObj in cateobj.sublist)
                                {
                                    CategoryKeyword keyword = new CategoryKeyword();
                                    keyword.Title = subObj.subName;
                                    keyword.Id = subObj.subId;
                                    keyword.SubCategory = new ObservableCollection<CategoryKeyword>();
                                    for (int i = 0; i < subObj.leafList.Count; i++)
                                    {
                                        CategoryKeyword subKeyword = new CategoryKeyword()
                                        {
                                             Id = subObj.leafList[i].leafId,
                                             Title = subObj.leafList[i].leafName
                                        };
                                        // Only the first leaf of each sub object gets this
                                        // FgColor; the other leaves keep CategoryKeyword's
                                        // default.
                                        if (i == 0)
                                        {
                                            subKeyword.FgColor = "#78a524";
                                        }
                                        keyword.SubCategory.Add(subKeyword);
                                    }
                                    keywords.Add(keyword);
                                }
                                _allKeywords.Add(cateobj.catId, keywords);
                            }
                        }
                    }
                }
            }
        }

        public async Task<ObservableCollection<CategoryKeyword>> GetKeywordsByCategory(int cid)
        {
            if (_allKeywords == null)
            {
                _allKeywords = new Dictionary<string, ObservableCollection<CategoryKeyword>>();
                
            }
            // An empty cache triggers the fetch, so an empty or null response leads to another
            // fetch on the next call. A cid that is not in the cache returns null.
            if (_allKeywords.Count == 0)
            {
                await RequestKeywords();
            }

            if (_allKeywords.ContainsKey(cid.ToString()))
            {
                return _allKeywords[cid.ToString()];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sets all four sub-type indexes back to 0.
        /// </summary>
        public void ResetIndex()
        {
            subTypeIndex1 = 0;
            subTypeIndex2 = 0;
            subTypeIndex3 = 0;
            subTypeIndex4 = 0;
        }
    }
}
