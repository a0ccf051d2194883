/*
 * Asks jupiter.php for albums related to a given album, category and area, one page at a time, and
 * returns the reply as a JsonObject. RequestRecommendAlbums builds and signs the POST.
 * RequestRecommendAlbumsAsync wraps its callback in a Task and handles gzip bodies. The shared
 * _request field lets a new call abort the previous one.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TorleLio.Model;

namespace TorleLio.API
{
    public class GetRecommendAlbumsRequest : RequestBase
    {
        private HttpWebRequest _request;

        private const string REQUEST_URL = "jupiter.php";

        /// <summary>
        /// Takes pageNum before size, the reverse of RequestRecommendAlbumsAsync. The wrapper's
        /// call passes its arguments by position in this order.
        /// </summary>
        private void RequestRecommendAlbums(AsyncCallback result, string baseUrl, string key, string version, string platform, string albumId, string categoryId, string area, int pageNum,
            int size, int self, string resolution, string view_size)
        {
            if (_request != null)
            {
                _request.Abort();
            }

            baseUrl = baseUrl.Insert(baseUrl.IndexOf("?"), REQUEST_URL);
            // pageNum goes out as page, and self and size as ints. Nothing is escaped.
            string urlRequest = FormatUrl(baseUrl, new string[]{
                    "key=" + key,
                    "version=" + version, 
                    "platform=" + platform, 
                    "album_id=" + albumId,                  
                    "category_id=" + categoryId, 
                    "area=" + area,      
                    "page=" + pageNum,   
                    "size=" + size,
                    "self="  +self,
                    "resolution="+resolution,
                    "view_size="+view_size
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
        /// The order here is size, then pageNum. Swapping them at a call site still compiles
        /// because both are int. The task gives the parsed object, or null for an empty or "0"
        /// body, or the exception from the network or the parser.
        /// </summary>
        internal Task<JsonObject> RequestRecommendAlbumsAsync(string baseUrl, string key, string version, string platform, string albumId, string categoryId, string area, int size,
            int pageNum, int self, string resolution = "", string view_size = "")
        {
            var tcs = new TaskCompletionSource<JsonObject>();
            RequestRecommendAlbums(ret =>
            {
                Stream stream = null;
                StreamReader reader = null;
                try
                {
                    // An aborted, failed or non-success request throws here and faults the task
                    // through the catch.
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
                            var returnObject = JsonConvert.DeserializeObject<JsonObject>(res);
                            if (returnObject != null)
                            {
                                // Cleared before the result is set, so the next call finds nothing
                                // to abort.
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
            }, baseUrl, key, version, platform, albumId, categoryId, area, pageNum, size, self, resolution, view_size);
            return tcs.Task;
        }
    }
}
