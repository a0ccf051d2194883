/*
 * Downloads the category tree from magus.php and returns it as a list of CategoryObject.
 * RequestCategoryKeywords builds and signs a POST that carries only key, version, platform and
 * compat=1. RequestCategoryKeywordsAsync completes a Task from the response callback and
 * decompresses gzip bodies. Any request the instance still holds in _request is aborted when a new
 * one starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TorleLio.Model;

namespace TorleLio.API
{
    public class GetCategoryKeywordsRequest : RequestBase
    {
        private HttpWebRequest _request;

        private const string REQUEST_URL = "magus.php";

        private void RequestCategoryKeywords(AsyncCallback result, string baseUrl, string key, string version, string platform)
        {
            if (_request != null)
            {
                _request.Abort();
            }
            // The endpoint name goes before the '?'. A URL without '?' throws before any request
            // is made, and the exception leaves RequestCategoryKeywordsAsync directly.
            baseUrl = baseUrl.Insert(baseUrl.IndexOf("?"), REQUEST_URL);
            string urlRequest = FormatUrl(baseUrl, new string[]{
                    "key=" + key,
                    "version=" + version, 
                    "platform=" + platform, 
                    "compat=1",    
                });


            _request = (HttpWebRequest)WebRequest.Create(urlRequest); 
            _request.Method = "POST";

            string t, orignalSign;
            CreateHttpHead(key, version, platform, out t, out orignalSign);
            _request.Headers["t"] = t;
            _request.Headers["sign"] = MD5.GetMd5String(orignalSign);
            _request.Headers["Accept-Encoding"] = "gzip";
            // The callback given by RequestCategoryKeywordsAsync runs once the response arrives,
            // fails or is aborted.
            _request.BeginGetResponse(result, _request);

        }

        /// <summary>
        /// The result is the parsed list, or null for an empty or "0" body. Network, status or JSON
        /// errors fault the task.
        /// </summary>
        internal Task<List<CategoryObject>> RequestCategoryKeywordsAsync(string baseUrl, string key, string version, string platform)
        {
            var tcs = new TaskCompletionSource<List<CategoryObject>>();
            RequestCategoryKeywords(ret =>
            {
                Stream stream = null;
                StreamReader reader = null;
                try
                {
                    using (WebResponse response = _request.EndGetResponse(ret))
                    {
                        string contentEncoding = response.Headers["Content-Encoding"];
                        stream = response.GetResponseStream();
                        // Only a gzip Content-Encoding, in any letter case, is decompressed.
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
                            // The body must be a JSON array. An object at the root makes
                            // DeserializeObject throw, which faults the task.
                            var returnObject = JsonConvert.DeserializeObject<List<CategoryObject>>(res); //设置value的类型
                            if (returnObject != null)
                            {
                                // Cleared so the next call has no finished request to abort.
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
            }, baseUrl, key, version, platform);
            return tcs.Task;
        } 
    }
}
