/*
 * Turns deserialized page objects into the view models that the pages bind to. Each section of a
 * page lists album ids, and each id is looked up in the page's albumArray. That entry is turned
 * back into JSON text and deserialized either as an AlbumResponse, which wraps the album under
 * "_a", or as a bare AlbumInfo. Conver2MainPageModel builds the focus, selection and channel
 * sections of the main page, and ConvertToPrefectureListModel flattens its result.
 * ConvertToAlbumListPageModel and ConvertToAlbumList read the album-list page and pick sections by
 * their show_type. In every method that looks ids up, an id missing from albumArray is skipped.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using TorleLio.Model;
using Newtonsoft.Json;

namespace TorleLio
{
    class Entity2ModelHelper
    {
        #region private method
        /// <summary>
        /// Reads the bare shape, whose top-level keys such as "_t" map straight onto AlbumInfo.
        /// </summary>
        private static AlbumInfo ConvertJsonObject2AlbumInfo(string jsonData)
        {
            return JsonConvert.DeserializeObject<AlbumInfo>(jsonData);
        }

        /// <summary>
        /// Reads the wrapper shape, where the album sits under "_a" beside the feature fields.
        /// </summary>
        private static AlbumResponse ConvertJsonObject2AlbumResponse(string jsonData)
        {
            return JsonConvert.DeserializeObject<AlbumResponse>(jsonData);
        }
        #endregion private method

        #region internal method
        /// <summary>
        /// Builds the main page model from jo.albumIdList and returns null when that list is null.
        /// Each of the three sections is filled only when it is present and non-empty; a missing
        /// section is simply not assigned here.
        /// </summary>
        internal static PersonalityMainPageModel Conver2MainPageModel(TorleLio.Model.JsonObject jo)
        {
            if (jo.albumIdList != null)
            {
                PersonalityMainPageModel model = new PersonalityMainPageModel();
                #region 焦点图

                if (jo.albumIdList.focus != null && jo.albumIdList.focus.Count > 0)
                {
                    model.FocusList = new List<FocusModel>();
                    foreach (var pair in jo.albumIdList.focus)
                    {
                        // A focus entry with a null or empty idlist is dropped. An entry whose ids
                        // all fail to resolve is still added, with an empty AlbumList.
                        if (pair.Value.idlist != null && pair.Value.idlist.Count > 0)
                        {
                            FocusModel item = new FocusModel();
                            item.CategoryId = pair.Key;
                            item.EventId = pair.Value._event;
                            item.From_rec = pair.Value.from_rec;
                            item.AlbumList = new List<AlbumResponse>();
                            foreach (string albumId in pair.Value.idlist)
                            {
                                // Null ids are tested first because albumId.Contains would throw
                                // on them; ids containing "-" are skipped.
                                if(albumId != null && !albumId.Contains("-"))
                                {
                                    if (jo.albumArray.ContainsKey(albumId) && jo.albumArray[albumId] != null)
                                    {
                                        string jsonAlbum = jo.albumArray[albumId].ToString();
                                        // Focus albums are taken only in the wrapper shape. The
                                        // match is on the raw text, so the entry's JSON must
                                        // contain "_a": exactly. Unlike the other two sections, an
                                        // entry without it is dropped rather than read as a bare
                                        // AlbumInfo.
                                        if (!string.IsNullOrEmpty(jsonAlbum) && jsonAlbum.Contains("\"_a\":"))
                                        {
                                            var temp = ConvertJsonObject2AlbumResponse(jsonAlbum);
                                            if (temp != null)
                                            {
                                                item.AlbumList.Add(temp);
                                            }
                                        }
                                    }
                                }
                            }
                            model.FocusList.Add(item);
                        }
                    }
                }
                #endregion 焦点图
                #region 精选
                // The selection is read only when its idlist is non-empty and its first id is
                // non-null; later null ids are skipped one at a time below.
                if (jo.albumIdList.selection != null && jo.albumIdList.selection.idlist != null  && jo.albumIdList.selection.idlist.Count > 0 && jo.albumIdList.selection.idlist[0] != null)
                {
                    model.PrefectureList = new List<AlbumInfo>();
                    foreach (var albumId in jo.albumIdList.selection.idlist)
                    {
                        if (albumId != null && !albumId.Contains("-"))
                        {
                            if (jo.albumArray.ContainsKey(albumId) && jo.albumArray[albumId] != null)
                            {
                                string jsonAlbum = jo.albumArray[albumId].ToString();
                                if (jsonAlbum != null)
                                {
                                    // Both shapes are accepted here: a wrapper contributes its
                                    // inner Album, and a bare entry is deserialized directly as
                                    // AlbumInfo.
                                    if (jsonAlbum.Contains("\"_a\":"))
                                    {
                                        var temp = ConvertJsonObject2AlbumResponse(jsonAlbum);
                                        if (temp != null)
                                        {
                                            model.PrefectureList.Add(temp.Album);
                                        }
                                    }
                                    else
                                    {
                                        var temp = ConvertJsonObject2AlbumInfo(jsonAlbum);
                                        if (temp != null)
                                        {
                                            model.PrefectureList.Add(temp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion 精选

                #region 频道
                // Channels are grouped like the focus section, with one ChannelModel per key whose
                // idlist is non-empty, but they accept both album shapes like the selection.
                if (jo.albumIdList.channel != null && jo.albumIdList.channel.Count > 0)
                {
                    model.ChannelsModel = new List<ChannelModel>();
                    foreach (var pair in jo.albumIdList.channel)
                    {
                        if (pair.Value.idlist != null && pair.Value.idlist.Count > 0)
                        {
                            ChannelModel item = new ChannelModel();
                            item.CategoryId = pair.Key;
                            item.EventId = pair.Value._event;
                            item.From_rec = pair.Value.from_rec;
                            item.AlbumList = new List<AlbumInfo>();
                            foreach (var albumId in pair.Value.idlist)
                            {
                                if (albumId != null && !albumId.Contains("-"))
                                {
                                    if (jo.albumArray.ContainsKey(albumId) && jo.albumArray[albumId] != null)
                                    {
                                        string jsonAlbum = jo.albumArray[albumId].ToString();
                                        if (jsonAlbum != null)
                                        {
                                            if (jsonAlbum.Contains("\"_a\":"))
                                            {
                                                var temp = ConvertJsonObject2AlbumResponse(jsonAlbum);
                                                if (temp != null)
                                                {
                                                    item.AlbumList.Add(temp.Album);
                                                }
                                            }
                                            else
                                            {
                                                var temp = ConvertJsonObject2AlbumInfo(jsonAlbum);
                                                if (temp != null)
                                                {
                                                    item.AlbumList.Add(temp);
                                                }
                                            }
                                            
                                        }
                                    }
                                }
                            }
                            model.ChannelsModel.Add(item);
                        }
                    }
                }
                #endregion 频道
                return model;
            }
            return null;
        }

        /// <summary>
        /// Builds the bindable home page model: every focus album, and one prefecture per channel
        /// row. Returns null when the page has no albumIdList.
        /// </summary>
        internal static PrefectureListModel ConvertToPrefectureListModel(TorleLio.Model.JsonObject jo)
        {
            // A null jo stops here because Conver2MainPageModel reads jo.albumIdList without
            // testing jo itself.
            PersonalityMainPageModel page = jo == null ? null : Conver2MainPageModel(jo);
            if (page == null)
                return null;
            PrefectureListModel model = new PrefectureListModel();
            if (page.FocusList != null)
            {
                foreach (FocusModel focus in page.FocusList)
                {
                    // Focus groups are merged into one flat FocusList in group order, so each
                    // group's CategoryId and EventId are not carried over.
                    foreach (AlbumResponse album in focus.AlbumList)
                        model.FocusList.Add(album);
                }
            }
            if (page.ChannelsModel != null)
            {
                foreach (ChannelModel channel in page.ChannelsModel)
                {
                    Prefecture prefecture = new Prefecture();
                    prefecture.Prefecture_id = channel.CategoryId;
                    prefecture.Name = channel.CategoryName;
                    foreach (AlbumInfo album in channel.AlbumList)
                        prefecture.AlbumCollection.Add(album);
                    model.PrefectureList.Add(prefecture);
                }
            }
            return model;
        }

        /// <summary>
        /// Copies jo.rec_albums into a new list in the same order. A null jo or a null rec_albums
        /// gives null; an empty rec_albums gives an empty list.
        /// </summary>
        internal static List<AlbumInfo> ConvertToRecommendList(TorleLio.Model.JsonObject jo)
        {
            if (jo == null || jo.rec_albums == null)
                return null;
            List<AlbumInfo> list = new List<AlbumInfo>();
            foreach (var item in jo.rec_albums)
            {
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Reads the album-list page. totalCount is set to 0 before anything else, so it is
        /// assigned even when the method returns null because ao, albumArray or albumIdList is
        /// missing.
        /// </summary>
        internal static AlbumListPageModel ConvertToAlbumListPageModel(AlbumListPageObject ao, out int totalCount)
        {
            totalCount = 0;
            if (ao == null || ao.albumArray == null || ao.albumIdList == null)
                return null;
            AlbumListPageModel model = new AlbumListPageModel();
            foreach (AlbumIdList item in ao.albumIdList)
            {
                // An entry with no show_type is taken as the focus section, and its albums are
                // read straight as AlbumResponse with no shape check. Each such entry replaces
                // FocusAlbumList, so if there are several, the last one wins.
                if (item.show_type == null)
                {
                    model.FocusAlbumList = new List<AlbumResponse>();
                    foreach (string str in item.idlist)
                    {
                        if (ao.albumArray.ContainsKey(str))
                        {
                            model.FocusAlbumList.Add(JsonConvert.DeserializeObject<AlbumResponse>(ao.albumArray[str].ToString()));
                        }
                    }
                    continue;
                }
                // show_type "2" is the album list; any other show_type is ignored. A later "2"
                // entry replaces both AlbumList and totalCount.
                if (item.show_type.CompareTo("2") == 0)
                {
                    // totalCount comes from this entry's totalidnum, not from the ids counted
                    // here, so it need not equal the number of albums on this page.
                    totalCount = Convert.ToInt32(item.totalidnum);
                    model.AlbumList = new List<AlbumInfo>();
                    foreach (string str in item.idlist)
                    {
                        AlbumInfo temp = null;
                        if (ao.albumArray.ContainsKey(str))
                        {
                            // Each entry is first read as a bare AlbumInfo. A wrapper such as
                            // {"_a":{"_t":"X"}} has no top-level "_t", so it comes back with a
                            // null Title; it is then re-read as AlbumResponse and its Album is
                            // taken.
                            temp = JsonConvert.DeserializeObject<AlbumInfo>(ao.albumArray[str].ToString());
                            if (temp == null || string.IsNullOrEmpty(temp.Title))
                            {
                                temp = JsonConvert.DeserializeObject<AlbumResponse>(ao.albumArray[str].ToString()).Album;
                            }
                            model.AlbumList.Add(temp);
                        }
                    }
                    // Next_Url is set only when has_next is exactly the string "1"; otherwise it
                    // keeps its default.
                    if (item.has_next == "1")
                    {
                        model.Next_Url = item.next_path;
                    }
                    continue;
                }
            }
            return model;
        }
        #endregion internal method

        #region internal method
        /// <summary>
        /// Returns the albums of the first albumIdList entry whose show_type matches the sort. It
        /// returns null when no entry matches or an input is missing, and an empty list when the
        /// matching entry has no resolvable ids.
        /// </summary>
        internal static List<AlbumInfo> ConvertToAlbumList(AlbumListPageObject ao, SORT_TYPE sort)
        {
            if (ao == null || ao.albumArray == null || ao.albumIdList == null)
                return null;
            List<AlbumInfo> list = null;
            string show_type = "2";
            // The range test depends on the declared order of SORT_TYPE: a sort from ORDER to
            // DAY_PLAY inclusive picks section "4", and any other sort picks "2".
            if (sort >= SORT_TYPE.ORDER && sort <=SORT_TYPE.DAY_PLAY)
            {
                show_type = "4"; //计数分类时显示专辑
            }
            foreach (AlbumIdList item in ao.albumIdList)
            {
                if (item.show_type != null && item.show_type.CompareTo(show_type) == 0)
                {
                    list = new List<AlbumInfo>();
                    foreach (string str in item.idlist)
                    {
                        // An id missing from albumArray is skipped, as in the page model above.
                        if (!ao.albumArray.ContainsKey(str))
                            continue;
                        // This is the same two-step read as in ConvertToAlbumListPageModel: bare
                        // AlbumInfo first, then the wrapper when Title comes back empty.
                        AlbumInfo temp = JsonConvert.DeserializeObject<AlbumInfo>(ao.albumArray[str].ToString());
                        if (temp == null || string.IsNullOrEmpty(temp.Title))
                        {
                            temp = JsonConvert.DeserializeObject<AlbumResponse>(ao.albumArray[str].ToString()).Album;
                        }
                        list.Add(temp);
                    }
                    // break stops at the first match, so later entries with the same show_type are
                    // never read.
                    break;
                }
            }
            return list;
        }
        #endregion internal method

        
    }
}
