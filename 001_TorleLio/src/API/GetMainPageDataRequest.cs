/*
 * Loads main-page data from galaxy.php and returns the reply as a JsonObject for the caller to
 * take apart. RequestMainPageData builds the query from the category, many_id, the nf flag, page
 * size and compat, signs it and starts a POST. RequestMainPageDataAsync is the public Task
 * wrapper: it reads the body, decompressing gzip when reported, and parses it. The _request field
 * holds the live request, so a new call aborts the previous one.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TorleLio.Model;

namespace TorleLio.API
{
    public class GetMainPageDataRequest : RequestBase
    {
        private HttpWebRequest _request;

        private const string Key_MainPageDate_step1 = "mainPageDate1";

        private const string Key_MainPageDate_step2 = "mainPageDate2";


        private const string REQUEST_URL = "galaxy.php";

        /// <summary>
        /// pageSize defaults to 12 and compat to 0, while the album-list request always sends
        /// compat=1. No api parameter is sent.
        /// </summary>
        private void RequestMainPageData(AsyncCallback result, string baseUrl, string key, string version, string platform, string categoryId,  string manyId, int noFocus,
            string resolution, string view_size, int pageSize = 12, int compat = 0)
        {
            if (_request != null)
            {
                _request.Abort();
            }

            // galaxy.php is inserted before the '?', so baseUrl must contain one or Insert throws
            // before the task exists.
            baseUrl = baseUrl.Insert(baseUrl.IndexOf("?"), REQUEST_URL);
            // Every value is concatenated as given. Empty resolution and view_size are still sent
            // as resolution= and view_size=.
            string urlRequest = FormatUrl(baseUrl, new string[]{
                    "key=" + key,
                    "version=" + version, 
                    "platform=" + platform, 
                    "ps=" + pageSize,
                    "compat=" + compat, 
                    "category_id=" + categoryId,
                    "many_id=" + manyId,
                    "nf=" + noFocus,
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
        /// This wrapper is public, unlike the other wrappers here. The task ends with the parsed
        /// object, or with null for an empty or "0" body, or with the exception raised while
        /// reading or parsing.
        /// </summary>
        public Task<JsonObject> RequestMainPageDataAsync(string baseUrl, string key, string version, string platform, string categoryId, string manyId, int noFocus,
            string resolution = "", string view_size = "", int pageSize = 12, int compat = 0)
        {
            var tcs = new TaskCompletionSource<JsonObject>();
            RequestMainPageData(ret =>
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
                        // A body of exactly "0" is treated like an empty one and is never parsed.
                        if (!string.IsNullOrEmpty(res) && res != "0")
                        {
                            var returnObject = JsonConvert.DeserializeObject<JsonObject>(res);
                            if (returnObject != null)
                            {
                                // Cleared before the task completes, so later calls do not abort a
                                // finished request.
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
            }, baseUrl, key, version, platform, categoryId, manyId, noFocus, resolution, view_size, pageSize, compat);
            return tcs.Task;
        } 
    }
}
