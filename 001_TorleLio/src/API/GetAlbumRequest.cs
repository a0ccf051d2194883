/*
 * Fetches one album's details from nebula.php and returns them as an AlbumInfo with its current
 * episode and, when present, its next episode filled in. RequestAlbum builds and signs the POST.
 * RequestAlbumAsync turns the callback into a Task and adds the episode data from the raw JSON. A
 * new call aborts any request the instance still holds in _request.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorleLio.Model;

namespace TorleLio.API
{
    public class GetAlbumRequest : RequestBase
    {
        private HttpWebRequest _request;

        private const string REQUEST_URL = "nebula.php";

        /// <summary>
        /// The optional block, uid and cookie default to empty strings, which are still sent as
        /// empty parameters: block=, ppid= and cookie=.
        /// </summary>
        private void RequestAlbum(AsyncCallback result, string baseUrl, string key, string version, string platform, string _id, int user_res, string tvType, int x, string y, string z,
            string block = "", string uid = "", string cookie = "")
        {
            if (_request != null)
            {
                _request.Abort();
            }

            // Inserts nebula.php before the '?'. A baseUrl without '?' throws here, and that
            // exception reaches the caller of RequestAlbumAsync directly rather than through the
            // task.
            baseUrl = baseUrl.Insert(baseUrl.IndexOf("?"), REQUEST_URL);
            // The album id goes out as many_id and uid as ppid. x is an int while y and z are
            // strings, and all values are appended unescaped.
            string urlRequest = FormatUrl(baseUrl, new string[]{
                    "api=2.1",
                    "key=" + key,
                    "version=" + version, 
                    "platform=" + platform, 
                    "many_id=" + _id,                     
                    "user_res=" + user_res,       
                    "ts=" + tvType,
                    "compat=1",  
                    "other=1",  
                    "block=" + block,       
                    "x=" + x,       
                    "y=" + y,       
                    "z=" + z,   
                    "support_db=1",
                    "ppid=" + uid,  
                    "cookie=" + cookie,  
                });


            _request = (HttpWebRequest)WebRequest.Create(urlRequest);
            _request.Method = "POST";

            string t, orignalSign;
            CreateHttpHead(key, version, platform, out t, out orignalSign);       
            _request.Headers["t"] = t;
            _request.Headers["sign"] = MD5.GetMd5String(orignalSign);
            _request.Headers["Accept-Encoding"] = "gzip";         
            _request.BeginGetResponse(result, _request);

        }

        /// <summary>
        /// The task result is an AlbumInfo, or null for an empty or "0" body. Network, HTTP or JSON
        /// errors fault the task, and so do errors in the episode step below.
        /// </summary>
        internal Task<AlbumInfo> RequestAlbumAsync(string baseUrl, string key, string version, string platform,  string many_id, int user_res, string tvType, int x, string y, string z,
            string block = "", string uid = "", string cookie = "")
        {
            var tcs = new TaskCompletionSource<AlbumInfo>();
            RequestAlbum(ret =>
            {
                Stream stream = null;
                StreamReader reader = null;
                try
                {
                    using (WebResponse response = _request.EndGetResponse(ret))
                    {
                        string contentEncoding = response.Headers["Content-Encoding"];
                        stream = response.GetResponseStream();
                        if (!string.IsNullOrEmpty(contentEncoding) && contentEncoding.ToLower() == "gzip")
                        {
                            reader = new StreamReader(new GZipStream(stream, CompressionMode.Decompress));
                        }
                        else
                        {
                            reader = new StreamReader(stream);
                        }

                        string res = reader.ReadToEnd();
                        if (!string.IsNullOrEmpty(res) && res != "0")
                        {
                            // The body is parsed twice: once into AlbumInfo, then again as a
                            // JObject so the "tv" object can be reached by its numbered keys.
                            var returnObject = JsonConvert.DeserializeObject<AlbumInfo>(res);
                            if (returnObject != null)
                            {
                               // A reply without "tv" or without its key "0" throws here, and
                               // Episodes must already be non-null after deserialization. Either
                               // failure faults the task through the catch.
                               var tv = JObject.Parse(res)["tv"];
                               var current = JsonConvert.DeserializeObject<EpisodeInfo>(tv["0"].ToString());
                               returnObject.Episodes.current = current;
                               // Count() counts the children of "tv". Only when there are more
                               // than five is key "1" read as the next episode; otherwise next
                               // keeps whatever deserialization gave it.
                               if (tv.Count() > 5)
                               {
                                   var next = JsonConvert.DeserializeObject<EpisodeInfo>(tv["1"].ToString());
                                   returnObject.Episodes.next = next;
                               }  
                               

                                // Cleared before the result is set, so a later call has nothing to
                                // abort.
                                _request = null;
                               tcs.SetResult(returnObject);
                            }
                        }
                        // An empty body, "0" or a null object completes the task with null, which the facade
                        // hands on as a failed request.
                        tcs.TrySetResult(null);
                    }
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                    if (reader != null)
                    {
                        reader.Dispose();
                    }
                }
            }, baseUrl, key, version, platform, many_id, user_res, tvType, x, y, z, block, uid, cookie);
            return tcs.Task;
        } 
    }
}
