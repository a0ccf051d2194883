/*
 * Fetches one page of an album list from galaxy.php and turns the JSON reply into an
 * AlbumListPageObject. RequestAlbumList builds the query string, or takes a ready next-page URL,
 * then signs the request through RequestBase.CreateHttpHead and starts an asynchronous POST.
 * RequestAlbumListAsync wraps that callback in a Task. Both methods share the _request field, so
 * starting a second call on the same instance aborts the request the instance still holds.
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
    public class GetAlbumListRequest : RequestBase
    {
        /// <summary>
        /// Holds the request in flight, or null once a reply has been parsed into a result. The
        /// response callback reads it to finish the call.
        /// </summary>
        private HttpWebRequest _request;

        private const string REQUEST_URL = "galaxy.php";

        /// <summary>
        /// Anything thrown here, such as the Insert error for a baseUrl without '?', escapes
        /// synchronously from RequestAlbumListAsync instead of faulting its task.
        /// </summary>
        private void RequestAlbumList(AsyncCallback result, string baseUrl, string key, string version, string platform, string categoryId, SORT_TYPE sort, int pageNum, int pageSize, string resolution, string view_size, string nextPath)
        {
            if (_request != null)
            {
                _request.Abort();
            }

            string urlRequest = string.Empty;

            // A non-empty nextPath is used as the whole URL, so key, category, sort and paging
            // arguments play no part in that call's query.
            if (!string.IsNullOrEmpty(nextPath))
            {
                urlRequest = nextPath;
            }
            else
            {
                baseUrl = baseUrl.Insert(baseUrl.IndexOf("?"), REQUEST_URL);
                int topAlbums = -1;
                int date_type = -1;
                // Ranking sorts send topAlbums=1, set date_type to the sort's own number (1, 2 or
                // 3) and send s=-1. For example, ERANK_WEEK sends topAlbums=1&date_type=2&s=-1,
                // while any other sort sends topAlbums=-1&date_type=-1 and its own value as s.
                if (sort == SORT_TYPE.ERANK_DAY || sort == SORT_TYPE.ERANK_WEEK || sort == SORT_TYPE.ERANK_TOTAL)
                {
                    topAlbums = 1;
                    date_type = (int)sort;
                    sort = SORT_TYPE.ENONE;
                    //排行榜默认一次取50条数据
                    pageNum = 1;
                    pageSize = 50;
                }
                // Values are appended as given, with no URL escaping.
                urlRequest = FormatUrl(baseUrl, new string[]{
                    "api=1.0",
                    "key=" + key,
                    "version=" + version, 
                    "platform=" + platform, 
                    "category_id=" + categoryId, 
                    "compat=1",
                    "v5=1",
                    "topAlbums=" + topAlbums,
                    "date_type=" + date_type,
                    "s=" +  (int)sort,
                    "pn="+ pageNum,
                    "ps=" + pageSize,
                    "resolution=" + resolution,
                    "view_size=" + view_size,
                    "pcat=2"
                });
            }

            _request = (HttpWebRequest)WebRequest.Create(urlRequest);
            _request.Method = "POST";

            string t, orignalSign;
            // t and the unhashed sign string come from one timestamp read, so both headers
            // describe the same moment.
            CreateHttpHead(key, version, platform, out t, out orignalSign);
            _request.Headers["t"] = t;
            _request.Headers["sign"] = MD5.GetMd5String(orignalSign);
            _request.Headers["Accept-Encoding"] = "gzip";
            // The request is passed as the async state. The callback runs when the response
            // arrives or the request fails, which includes being aborted by a later call.
            _request.BeginGetResponse(result, _request);
        }

        /// <summary>
        /// The task completes with the parsed page, or with null for an empty or "0" body. It
        /// faults with the exception raised while reading or parsing.
        /// </summary>
        internal Task<AlbumListPageObject> RequestAlbumListAsync(string baseUrl, string key, string version, string platform, string categoryId, SORT_TYPE sort, int pageNum, int pageSize, string resolution = "", string view_size = "", string nextPath = "")
        {
            var tcs = new TaskCompletionSource<AlbumListPageObject>();
            RequestAlbumList(ret =>
            {
                Stream stream = null;
                StreamReader reader = null;
                try
                {
                    // EndGetResponse throws for network errors, non-success status codes and
                    // aborted requests. Each of these lands in the catch below and faults the
                    // task.
                    using (WebResponse response = _request.EndGetResponse(ret))
                    {
                        string contentEncoding = response.Headers["Content-Encoding"];
                        stream = response.GetResponseStream();
                        // The body is decompressed only when the server reports gzip, compared
                        // case-insensitively. Any other encoding is read as plain text.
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
                            var returnObject = JsonConvert.DeserializeObject<AlbumListPageObject>(res);
                            if (returnObject != null)
                            {                                                  
                                // Clearing the field before completing means the next call finds
                                // no request to abort.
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
            }, baseUrl, key, version, platform, categoryId, sort, pageNum, pageSize, resolution, view_size, nextPath);
            return tcs.Task;
        } 
    }
}
