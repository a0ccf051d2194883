using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.ViewModel;
using Newtonsoft.Json.Linq;
using TorleLio;

namespace BrareRo.DataService
{
    /// <summary>
    /// HTTP access of the app's own calls (UrlHelper addresses): body text, success flag, version
    /// info, search results and the avatar upload.
    /// </summary>
    public static class CommonDataService
    {
        private static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate });

        /// <summary>
        /// GETs the address; the body text, or null on any failure or error status.
        /// </summary>
        public static async Task<string> GetJsonData(string url)
        {
            try
            {
                using (HttpResponseMessage response = await Http.GetAsync(url))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        return null;
                    }
                    return await response.Content.ReadAsStringAsync();
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// GETs the address; true when the server answered with a success status.
        /// </summary>
        public static async Task<bool> SendRequst(string url)
        {
            try
            {
                using (HttpResponseMessage response = await Http.GetAsync(url))
                {
                    return response.IsSuccessStatusCode;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Version and session info (JSON with the AppVersion fields); also sets App.p_info,
        /// App.IsUseUMengLog and the UpdateVersion setting (VersionInit while a newer version is
        /// known). Null on failure.
        /// </summary>
        public static async Task<AppVersion> GetApplicationVersionInfo(string url)
        {
            string data = await GetJsonData(url);
            if (data == null)
            {
                return null;
            }
            try
            {
                JObject jo = JObject.Parse(data);
                AppVersion version = jo.ToObject<AppVersion>();
                App.p_info = (string)jo["p_info"];
                App.IsUseUMengLog = (string)jo["umeng"];
                // 检查更新读到VersionInit即认为有新版本，已是最新则不留此项
                if (version.Version != UrlHelper.VersionInit)
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.UpdateVersion, UrlHelper.VersionInit);
                else
                    IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.UpdateVersion);
                return version;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Search: {code, result: [{category_id, name, total, albums: [album]}]}. Each channel's
        /// albums are added to the page's channel of the same id; code 121/122 gives the message.
        /// </summary>
        public static async Task GetSearchResult(string url, SearchResultPageViewModel viewModel)
        {
            JObject jo = await GetSearch(url);
            if (jo == null)
            {
                viewModel.SearchResultMessage = ResponseCode.RequestError;
                return;
            }
            string code = (string)jo["code"];
            if (code == ResponseCode.IllegalKeyWord)
            {
                viewModel.SearchResultMessage = "关键词不合法，请重新输入";
                return;
            }
            if (code != ResponseCode.Success || jo["result"] == null || !jo["result"].Any())
            {
                viewModel.SearchResultMessage = "没有找到相关视频";
                return;
            }
            viewModel.SearchResultMessage = string.Empty;
            foreach (JToken item in jo["result"])
            {
                int id = Utility.ToInt32((string)item["category_id"]);
                Channel channel = viewModel.SearchResultChannelList.FirstOrDefault(c => c.Id == id);
                if (channel == null)
                {
                    channel = new Channel { Id = id, Name = (string)item["name"], AlbumList = new System.Collections.ObjectModel.ObservableCollection<AlbumModel>() };
                    viewModel.SearchResultChannelList.Add(channel);
                }
                channel.ResultCount = (int)item["total"];
                foreach (AlbumModel album in Albums(item))
                {
                    channel.AlbumList.Add(album);
                }
            }
        }

        /// <summary>
        /// Voice search: the albums of every channel of the answer.
        /// </summary>
        public static async Task GetSearchResult4VCD(string url, List<AlbumModel> albumList)
        {
            JObject jo = await GetSearch(url);
            if (jo != null && (string)jo["code"] == ResponseCode.Success && jo["result"] != null)
            {
                foreach (JToken item in jo["result"])
                {
                    albumList.AddRange(Albums(item));
                }
            }
        }

        private static async Task<JObject> GetSearch(string url)
        {
            string data = await GetJsonData(url);
            try
            {
                return data == null ? null : JObject.Parse(data);
            }
            catch
            {
                return null;
            }
        }

        private static IEnumerable<AlbumModel> Albums(JToken item)
        {
            return item["albums"].Select(a => DataConvertHelper.Convert2AlbumModel4List(a.ToObject<AlbumInfo>()));
        }

        /// <summary>
        /// Uploads the avatar image (multipart, field "file") for the signed-in user; the callback
        /// gets the answer text, or the error.
        /// </summary>
        public static async void UpdateUserIcon(Stream stream, Action<string, Exception> callback)
        {
            string url = "http://passport.sylevo.com/apis/user/update_icon.action?agenttype=22&authcookie="
                + IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);
            try
            {
                using (MultipartFormDataContent content = new MultipartFormDataContent())
                {
                    content.Add(new StreamContent(stream), "file", "icon.jpg");
                    using (HttpResponseMessage response = await Http.PostAsync(url, content))
                    {
                        callback(await response.Content.ReadAsStringAsync(), null);
                    }
                }
            }
            catch (Exception ex)
            {
                callback(null, ex);
            }
        }
    }
}
