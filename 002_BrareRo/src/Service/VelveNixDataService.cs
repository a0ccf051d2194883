/*
 * Fetches a video's JSON info document, picks the stream whose "vid" matches a segment of the
 * request URL, and builds a VelveNixInfo with start and end times, header metadata and a list of
 * segment URLs. GetVideoUrlAsync then turns one of those segment URLs into a playable address: it
 * rewrites the path, gets a token from syleVoKey (starting it first if it has no key), puts the
 * token before "/videos" and reads the "l" field of the reply. Both methods store any exception in
 * the Error property of the returned HttpResponseArgs instead of throwing it. The service instance
 * and a shared VrsDecodeUrl are created on first use and kept in static fields.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using VelveNix.Model;
using BrareRo.Helper;
using Newtonsoft.Json.Linq;
using System.Text;
using Windows.Storage;
using Windows.UI.Xaml.Media.Imaging;
using Windows.Storage.Streams;

#pragma warning disable CS4014
#pragma warning disable 1591

namespace BrareRo.Service
{
    /// <summary>
    ///     视频数据服务，负责返回视频信息及分段视频播放地址。
    /// </summary>
    internal sealed class VelveNixDataService
    {
        /// <summary>
        ///     Get the singleton instance of this service.
        /// </summary>
        public static VelveNixDataService Instance
        {
            // Created on first access; the private constructor leaves this as the only way to get
            // an instance.
            get { return _instance ?? (_instance = new VelveNixDataService()); }
        }
        private static VrsDecodeUrl Decoder
        {
            // One decoder is created on first use and shared by every segment URL that needs
            // decoding.
            get { return _decoder ?? (_decoder = new VrsDecodeUrl()); }
        }


        /// <summary>
        ///  异步获取视频信息
        /// </summary>
        /// <param name="dordatorCdn">视频地址</param>
        public Task<HttpResponseArgs<VelveNixInfo>> GetVideoInfoAsync(string dordatorCdn)
        {
            return GetVideoInfoAsync(dordatorCdn, CancellationToken.None);
        }

        /// <summary>
        ///  异步获取视频信息
        /// </summary>
        /// <param name="dordatorCdn">视频地址</param>
        /// <param name="cancellationToken">取消</param>
        public async Task<HttpResponseArgs<VelveNixInfo>> GetVideoInfoAsync(string dordatorCdn, CancellationToken cancellationToken)
        {
            // Every exception below, including the argument check, is caught and stored in Error,
            // so callers must check Error rather than wrap the call in try/catch.
            var result = new HttpResponseArgs<VelveNixInfo>();
            try
            {
                if (String.IsNullOrEmpty(dordatorCdn))
                {
                    throw new ArgumentNullException("dordatorCdn");
                }

                string jsonText;
                using (var http = new HttpClient())
                {
                    //查信息表
                    jsonText = await http.GetStringAsync(dordatorCdn);
                }
                var json = JObject.Parse(jsonText);
                // A status of 200 or less is accepted; anything higher is treated as a server
                // error.
                if ((int)json["st"] > 200)
                {//返回错误
                    throw new Exception("Json数据异常");
                }
                var info = new VelveNixInfo();
                int sec;
                // A value of zero or less leaves StartTime at its default; "et" below is handled
                // the same way.
                if ((sec = (int)json["bt"]) > 0)
                {
                    info.StartTime = TimeSpan.FromSeconds(sec);
                }

                if ((sec = (int)json["et"]) > 0)
                {
                    info.EndTime = TimeSpan.FromSeconds(sec);
                }
                
                string videoId = string.Empty;//用于获取对应视频分段信息
                string[] urlParts = dordatorCdn.Split('/');
                if (urlParts.Count() > 5)
                {
                    videoId = urlParts[5];
                }
                // Only the first entry of "tkl" is searched, and the first stream with a matching
                // vid wins.
                var node = json["tkl"][0]["vs"].Children().FirstOrDefault(v => (string)v["vid"] == videoId);
                if (node == null)
                {
                    throw new Exception("码流不存在");
                }
                int type = (int)json["t"];
                info.PfvMetaUrl = (string)node["bmeta"];
                info.PfvMetaSize = (long)node["bmetasz"];
                info.Mp4HeaderUrl = (string)node["mp4hd"];
                info.Mp4HeaderSize = (long)node["mp4hdsz"];
                JToken segmentList;
                string prefix;
                //flv
                if (type == 2)
                {
                    prefix = (string)json["du"];
                    segmentList = node["flvs"];
                }
                else
                {
                    prefix = (string)json["dd"];
                    segmentList = node["fs"];
                }
                // A segment path starting with "/" is used as it is, and any other path is first
                // passed through vrs_decode; the prefix is then put in front. "b" becomes
                // TotalSize and "msz" becomes MetaSize.
                info.SegmentList = segmentList.Children()
                    .Select(f => new {f, l = (string)f["l"]})
                    .Select(
                        o =>
                            new VelveNixSegment
                            {
                                Url =
                                    prefix +
                                    (o.l.StartsWith("/") ? o.l : Decoder.vrs_decode(o.l)),
                                TotalSize = (long) o.f["b"],
                                MetaSize = (long) o.f["msz"]
                            }).ToList();
                result.Result = info;
            }
            catch (Exception ex)
            {
                result.Error = ex;
            }
            return result;
        }

        /// <summary>
        ///  异步获取视频播放地址
        /// </summary>
        /// <param name="originalUrl">分段视频原始地址</param>
        public Task<HttpResponseArgs<string>> GetVideoUrlAsync(string originalUrl)
        {
            return GetVideoUrlAsync(originalUrl,CancellationToken.None);
        }

        /// <summary>
        ///  异步获取视频播放地址
        /// </summary>
        /// <param name="originalUrl">分段视频原始地址</param>
        /// <param name="cancellationToken">取消</param>
        public async Task<HttpResponseArgs<string>> GetVideoUrlAsync(string originalUrl, CancellationToken cancellationToken)
        {
            var result = new HttpResponseArgs<string>();
            try
            {
                //查完整视频地址表
                if (string.IsNullOrEmpty(originalUrl))
                {
                    throw new ArgumentNullException("originalUrl");
                }
                //由于路径会被服务器重定向到备用地址，这边直接换成备用地址。注意之后url拼接不能直接拼接到data
                int index = originalUrl.IndexOf("data");
                if (index > -1)
                {
                    // Only the first "data" is changed. For example, ".../data/videos/abc.f4v"
                    // becomes ".../pdata/videos/abc.f4v".
                    originalUrl = originalUrl.Insert(index, "p");
                }
                int indexStart = originalUrl.LastIndexOf('/') + 1;//吧最后的视频文件名称提出来
                // Takes the file name without its extension, so "abc.f4v" gives "abc". If there is
                // no '.' after the last '/', the length is negative and Substring throws, which
                // ends up in Error.
                string fid = originalUrl.Substring(indexStart, originalUrl.LastIndexOf('.') - indexStart);
                if (!syleVoKey.Instance.HasKey)
                {
                    // The key is started only when it is missing. Because of
                    // ConfigureAwait(false), the rest of the method may continue off the calling
                    // thread.
                    await syleVoKey.Instance.StartKey().ConfigureAwait(false);
                }
                string token = null;
                // A nonzero return means authorisation failed. On success token receives the token.
                if (syleVoKey.Instance.GetKey(ref token, fid) != 0)
                {
                    throw new Exception("libKey鉴权失败");
                }
                // ".../pdata/videos/abc.f4v" becomes ".../pdata/TOKEN/videos/abc.f4v". If
                // "/videos" is absent, IndexOf returns -1 and Insert throws.
                originalUrl = originalUrl.Insert(originalUrl.IndexOf("/videos"), "/" + token); 
                string jsonText;
                using (var http = new HttpClient())
                {
                    jsonText = await http.GetStringAsync(originalUrl);
                }
                var json = JObject.Parse(jsonText);
                // If the reply has no "l" field, Result is null and Error stays unset.
                result.Result = (string)json["l"];
            }
            catch (Exception ex)
            {
                result.Error = ex;
            }
            return result;
        }

        #region private

        private VelveNixDataService()
        {

        }
        private static VrsDecodeUrl _decoder;
        private static VelveNixDataService _instance;

        #endregion
    }

    #pragma warning restore CS4014
    #pragma warning restore 1591
}
