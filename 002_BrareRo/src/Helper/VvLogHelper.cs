/*
 * Builds tab-separated play-log lines from the shared App.VvData record and App.history, and sends
 * them to remote services along with watch history and up/down votes. MakeVvPostData returns the
 * vv line, while GetKdbPostData stores the kdb line in KdbData. The two post methods read the
 * static LogData and KdbData fields, so a caller must fill them before posting. Both builders
 * reset some counters on App.VvData after reading them, so each call uses those values up. When
 * the network is down, the reply is not "OK", or reading the reply throws, the vv line is saved
 * locally without its first three characters.
 */
using BrareRo.DataService;
using BrareRo.Model;
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Windows.Storage;
using System.IO;


namespace BrareRo.Helper
{
    public class VvLogHelper
    {
        /// <summary>
        /// Holds the vv line that PostVvlogAsync sends. It is expected to start with the
        /// three-character "vv=" prefix, because every saving path cuts the first three characters.
        /// </summary>
        public static string LogData;

        /// <summary>
        /// Set by GetKdbPostData to the kdb line, or to null when App.VvData is null.
        /// PostKdbLogAsync sends nothing while it is null.
        /// </summary>
        public static string KdbData;

        /// <summary>
        /// Subtracted from DateTime.Now in PostHistoryAsync, so the seconds count is measured
        /// against the local clock, not UTC.
        /// </summary>
        static internal DateTime StandardTime = new DateTime(1970, 1, 1, 0, 0, 0);//1970-1-1零点零分零秒

        /// <summary>
        ///  重置VV数据
        /// </summary>
        public static void InitVVData()
        {
            // Starts a new play with a report counter of 0 and all three flags at "0". With
            // PlayLog_IsVideo2 at "0", MakeVvPostData sends a zero play duration until that flag
            // is set to "1".
            App.VvData.PlayLog_Rpt = 0;
            App.VvData.PlayLog_IsVV1 = "0";
            App.VvData.PlayLog_IsVV2 = "0";
            App.VvData.PlayLog_IsVideo2 = "0";

        }

        /// <summary>
        /// 生成vv日志
        /// </summary>
        public static string MakeVvPostData()
        {
            // Works on the shared App.VvData object itself, so every field set below stays changed
            // for later calls. The method returns null when the object is missing.
            VvLog vvlog = App.VvData;
            if (vvlog != null)
            {
                //是否是VIP用户
                if (string.IsNullOrEmpty(IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.deadline)))
                {
                    // An empty or missing deadline setting counts as non-VIP ("0"). Any stored
                    // value, whatever it says, marks the user as VIP ("1").
                    vvlog.PlayLog_IsVIP = "0";
                }
                else
                {
                    vvlog.PlayLog_IsVIP = "1";
                }
                vvlog.PlayLog_UserType = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.LogType);
                if (string.IsNullOrEmpty(vvlog.PlayLog_UserType))
                {
                    // "-1" is sent when no user type is stored.
                    vvlog.PlayLog_UserType = "-1";
                }
                vvlog.PlayLog_PassportID = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.uid);
                if (string.IsNullOrEmpty(vvlog.PlayLog_PassportID))
                {
                    vvlog.PlayLog_PassportID = "";
                }

                //播放视频vv类型
                //单集播放
                if (vvlog.PlayLog_Type == "1" && vvlog.PlayLog_From_Type == "13")
                {
                    // For type 1 from source 13, the source becomes 6 only when the album has more
                    // than one episode and the current one is first in order. For example, AllSet
                    // 10 with Order 1 gives 6, while Order 2 keeps 13.
                    if (App.history.AllSet > 1)
                    {
                        if (App.history.Order == 1)    //连播第一集算猜你喜欢
                        {
                            vvlog.PlayLog_From_Type = "6";
                        }
                    }

                }

                //加载时间
                if (vvlog.PlayLog_Load_Time == "0" || Utility.ToInt32(vvlog.PlayLog_Load_Time) > 20000)
                {
                    // A load time of "0" or above 20000 is replaced with a value built from the
                    // clock: the first digit of the current second, then the milliseconds. For
                    // example, second 37 and millisecond 512 give "3512".
                    vvlog.PlayLog_Load_Time = DateTime.Now.Second.ToString().Substring(0, 1) + DateTime.Now.Millisecond.ToString();
                }
                //播放时间
                if (string.IsNullOrEmpty(vvlog.PlayLog_Play_Duration) || vvlog.PlayLog_Play_Duration == "0")
                {
                    if (vvlog.PlayLog_IsVideo2 == "1")
                    {
                        // With no recorded duration and the second-video flag at "1", the duration
                        // becomes the milliseconds followed by the seconds, and the counter
                        // becomes 1000 plus the milliseconds. For example, millisecond 250 and
                        // second 7 give "2507" and 1250.
                        vvlog.PlayLog_Play_Duration = DateTime.Now.Millisecond.ToString() + DateTime.Now.Second.ToString();
                        vvlog.PlayLog_Rpt = 1000 + DateTime.Now.Millisecond;
                    }
                }
                // This runs after the block above, so a "0" second-video flag always sends
                // duration "0" and counter 0, replacing any recorded duration.
                if (vvlog.PlayLog_IsVideo2 == "0")
                {
                    vvlog.PlayLog_Play_Duration = "0";
                    vvlog.PlayLog_Rpt = 0;
                }

                //如果来自4首页/9-我的活动页 发送eventid
                if (vvlog.PlayLog_From_Type == "4" || vvlog.PlayLog_From_Type == "9")
                {
                    // Sources 4 and 9 carry the global event id as the sub type, but only when an
                    // event id is set. Otherwise the existing sub type stays.
                    if (!string.IsNullOrEmpty(App.eventID))
                    {
                        vvlog.PlayLog_From_Sub_Type = App.eventID;
                    }
                }
                //如果非分类页面，发送叶子分类ID为“0”
                if (vvlog.PlayLog_From_Type != "3")
                {
                    // Any source other than 3 clears the leaf category to "0".
                    vvlog.PlayLog_Leaf_Category_Id = "0";
                }
                //如果是专辑领banner，发送来源子类型和中心id填为“0”
                if (vvlog.PlayLog_From_Type == "19")
                {
                    // Source 19 forces both the sub type and the category to "0".
                    vvlog.PlayLog_From_Sub_Type = "0";
                    vvlog.PlayLog_Category_ID = "0";
                }

                // The record is stamped with the local time just before building, so the line and
                // the stored record carry the same creation time.
                vvlog.PlayLog_Create_Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                StringBuilder LogString = new StringBuilder("");
                //title
                LogString.Append("vv=");
                // The Append order below is the wire format. Values are tab-separated with no tab
                // after the last one, so adding or moving an Append shifts every later column. A
                // null value becomes an empty column, because string concatenation treats null as
                // empty.
                LogString.Append(vvlog.PlayLog_Type + "\t");
                LogString.Append(vvlog.PlayLog_Create_Time + "\t");
                LogString.Append(Utility.ToUTF8(DeviceInfo.GetDeviceUniqueId()) + "\t");
                LogString.Append(TorleLio.ConstValue.Platform_Phone + "\t");
                LogString.Append(DeviceInfo.GetOSVersion() + "\t");
                LogString.Append(App.ScreenResolution + "\t");
                LogString.Append(DeviceInfo.GetUserAgent() + "\t");
                LogString.Append(App.NetWorkTypeNumber + "\t");
                LogString.Append(vvlog.PlayLog_PassportID + "\t");
                LogString.Append(UrlHelper.KEY + "\t");
                LogString.Append(UrlHelper.VersionInit + "\t");
                // TvId and, later, AlbumId come from App.history rather than the vv record, so
                // they reflect whatever is current there at build time.
                LogString.Append(App.history.TvId + "\t");
                LogString.Append(vvlog.PlayLog_From_Type + "\t");
                LogString.Append(vvlog.PlayLog_From_Sub_Type + "\t");
                LogString.Append(vvlog.PlayLog_Category_ID + "\t");
                LogString.Append(vvlog.PlayLog_Leaf_Category_Id + "\t");
                LogString.Append(vvlog.PlayLog_IsVideo1 + "\t");
                LogString.Append(vvlog.PlayLog_AD_Req_Time + "\t");
                LogString.Append(vvlog.PlayLog_IsVV2 + "\t");
                LogString.Append(vvlog.PlayLog_IsVideo2 + "\t");
                LogString.Append(vvlog.PlayLog_Load_Time + "\t");
                LogString.Append(vvlog.PlayLog_IsVideo3 + "\t");
                LogString.Append(vvlog.PlayLog_Play_Duration + "\t");
                LogString.Append(vvlog.PlayLog_ResType + "\t");
                LogString.Append(vvlog.PlayLog_Buffer_Cnt + "\t");
                LogString.Append(vvlog.PlayLog_IsVV1 + "\t");
                LogString.Append(vvlog.PlayLog_Api_LoadTime + "\t");
                LogString.Append(vvlog.PlayLog_Addr_LoadTime + "\t");
                LogString.Append(vvlog.PlayLog_GPS + "\t");
                LogString.Append(vvlog.PlayLog_Api_Response_Code + "\t");
                LogString.Append(App.history.AlbumId + "\t");
                LogString.Append(vvlog.PlayLog_PayType + "\t");
                LogString.Append(vvlog.PlayLog_Player + "\t");
                LogString.Append(vvlog.PlayLog_CodeType + "\t");
                LogString.Append(vvlog.PlayLog_Uniqid + "\t");
                LogString.Append(vvlog.PlayLog_OpenUdid + "\t");
                LogString.Append(vvlog.PlayLog_PhoneNumber + "\t");
                LogString.Append(vvlog.PlayLog_IsVIP + "\t");
                LogString.Append(vvlog.PlayLog_UserType + "\t");
                LogString.Append(vvlog.PlayLog_IsFee + "\t");
                LogString.Append(vvlog.PlayLog_Rpt + "\t");
                LogString.Append(vvlog.PlayLog_PlayType + "\t");
                LogString.Append(vvlog.PlayLog_Client_Type + "\t");
                LogString.Append(vvlog.idfv + "\t");
                // The last field is converted with Utility.ToUTF8, like the device id, and has no
                // tab after it.
                LogString.Append(Utility.ToUTF8(vvlog.YS));

                // These resets happen after the line is built, so the counter, YS and category are
                // sent once. The next line sends counter 0 and category "0" unless they are set
                // again.
                App.VvData.PlayLog_Rpt = 0;
                App.VvData.YS = string.Empty;
                App.VvData.PlayLog_Category_ID = "0";
                return LogString.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 生成kdb日志
        /// </summary>
        public static void GetKdbPostData()
        {
            // Unlike the vv builder, this one writes its result to KdbData instead of returning
            // it. It applies none of the duration or source rules, so the duration goes out
            // exactly as the record holds it.
            VvLog vvlog = App.VvData;
            if (vvlog != null)
            {

                vvlog.PlayLog_PassportID = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.uid);
                if (string.IsNullOrEmpty(vvlog.PlayLog_PassportID))
                {
                    vvlog.PlayLog_PassportID = "";
                }
                StringBuilder LogString = new StringBuilder("");
                //title
                LogString.Append("kdb=");
                // The kdb line has no type column and starts with the current time.
                LogString.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t");
                LogString.Append(Utility.ToUTF8(DeviceInfo.GetDeviceUniqueId()) + "\t");
                LogString.Append(TorleLio.ConstValue.Platform_Phone + "\t");
                LogString.Append(DeviceInfo.GetOSVersion() + "\t");
                LogString.Append(DeviceInfo.GetUserAgent() + "\t");
                LogString.Append(App.NetWorkTypeNumber + "\t");
                LogString.Append(vvlog.PlayLog_PassportID + "\t");
                LogString.Append(UrlHelper.VersionInit + "\t");
                LogString.Append(App.history.AlbumId + "\t");
                LogString.Append(App.history.TvId + "\t");
                LogString.Append(vvlog.PlayLog_Play_Duration + "\t");
                LogString.Append(vvlog.PlayLog_ResType + "\t");
                LogString.Append(vvlog.PlayLog_Buffer_Cnt + "\t");
                LogString.Append(vvlog.PlayLog_BufferTime + "\t");
                LogString.Append(UrlHelper.KEY + "\t");
                // The converted device id is appended in these two further columns as well, so it
                // appears three times in the line.
                LogString.Append(Utility.ToUTF8(DeviceInfo.GetDeviceUniqueId()) + "\t");
                LogString.Append(Utility.ToUTF8(DeviceInfo.GetDeviceUniqueId()) + "\t");
                LogString.Append(App.ClickVideoTime + "\t");
                // An empty column sits between the click time and the player. The line ends with a
                // fixed "0" and no trailing tab.
                LogString.Append("\t");
                LogString.Append(vvlog.PlayLog_Player + "\t");
                LogString.Append("0");
                // The buffer count and buffer time are cleared after use, so the next kdb line
                // counts only new buffering.
                App.VvData.PlayLog_Buffer_Cnt = 0;
                App.VvData.PlayLog_BufferTime= "";
                KdbData = LogString.ToString();
            }
            else
            {
                KdbData = null;
            }
        }

        #region 观看历史处理方法
        /// <summary>
        /// 拼装历史记录上传内容
        /// </summary>
        static string GetImportString(string tvId, string playTime, string addTime)
        {
            // The JSON object is built by concatenation, so tvId and the times go in as they are
            // and must not contain quotes or backslashes. terminalId is fixed at "32".
            string action = "{\"terminalId\":\"32\"" + ",\"tvId\":\"" + tvId + "\",\"videoPlayTime\":\"" + playTime + "\",\"addtime\":\"" + addTime + "\"}";
            // A record saved earlier in save-only mode is joined after a comma, so both go up in
            // one array, unless it contains "handleRc". Either way the setting is removed, so a
            // saved record is used at most once.
            string historyData = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.SaveHistoryData);
            if (historyData != null)
            {
                if (!historyData.Contains("handleRc"))
                {
                    action += "," + historyData;
                }
                IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.SaveHistoryData);
            }
            return action;
        }

        /// <summary>
        /// 上传历史记录
        /// </summary>
        /// <param name="OnlySaveData">只保存到本地，不上传</param>
        public static async Task PostHistoryAsync(bool OnlySaveData = false)
        {
            // Nothing happens, not even local saving, unless the network is up and a qencry cookie
            // is stored.
            string Cookie_qencry = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);
            if (NetworkHelper.CheckNetworkIsAvailable() && !string.IsNullOrEmpty(Cookie_qencry))
            {
                string url = null;
                // Whole seconds since 1970-01-01 on the local clock, with the decimal part cut
                // off. For example, 1400000000.75 becomes "1400000000". The number is written with
                // a '.' whatever the phone's locale, so the split finds it.
                App.history.Addtime = (DateTime.Now - StandardTime).TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.').ElementAt(0);
                // GetImportString removes any saved record even in save-only mode. The returned
                // text already holds that record, so saving VideoData below keeps it.
                string VideoData = GetImportString(App.history.TvId, App.history.VideoPlayTime.ToString(), App.history.Addtime);
                // Brackets turn the comma-joined objects into a JSON array for the history URL.
                string action = "[" + VideoData + "]";
                url = UrlHelper.MakeCloudHistoryUrl(Cookie_qencry, "0", "0", null, action);
                if (OnlySaveData)
                {
                    // In save-only mode the text is stored without brackets, because
                    // GetImportString later joins it after a comma inside a new array.
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.SaveHistoryData, VideoData);
                    return;
                }
                if (url != null)
                    await CommonDataService.GetJsonData(url);
            }
        }
        #endregion


        /// <summary>
        /// 打kdb视频日志
        /// </summary>
        public static void PostKdbLogAsync()
        {
            // Sends KdbData as the POST body and returns at once. The response is requested but
            // never read, and any error while writing the body is ignored. With no network, the
            // kdb line is neither sent nor saved.
            if (NetworkHelper.CheckNetworkIsAvailable() && KdbData != null)
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(new Uri("http://log.example/api/log_module/kdb"));
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";
                // The body is written inside the request-stream callback, and the stream is
                // disposed before the response is requested.
                request.BeginGetRequestStream(asyncResult =>
                {
                    try
                    {
                        var requestStream = request.EndGetRequestStream(asyncResult);
                        byte[] dataBytes = Encoding.UTF8.GetBytes(KdbData);
                        requestStream.Write(dataBytes, 0, dataBytes.Length);
                        requestStream.Dispose();
                        request.BeginGetResponse(result =>
                        {
                        }, request);
                    }
                    catch
                    {

                    }

                }, request);
            }
        }

        /// <summary>
        /// 打视频vv日志
        /// </summary>
        public static void PostVvlogAsync()
        {
            // Posts LogData the same way as the kdb post, but reads the reply. Any text other than
            // exactly "OK", or an error while reading it, saves the line under FailedVvLog with
            // the first three characters removed. Errors while writing the body save nothing.
            if (NetworkHelper.CheckNetworkIsAvailable() && LogData != null)
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(new Uri("http://log.example/api/vvlog.jsp"));
                request.ContentType = "application/x-www-form-urlencoded";
                request.Method = "POST";
                request.BeginGetRequestStream(asyncResult =>
                {
                    try
                    {
                        var requestStream = request.EndGetRequestStream(asyncResult);
                        // LogData is read when the callback runs, not when the method was called,
                        // so a value assigned in between is what gets sent.
                        byte[] dataBytes = Encoding.UTF8.GetBytes(LogData);
                        requestStream.Write(dataBytes, 0, dataBytes.Length);
                        requestStream.Dispose();
                        request.BeginGetResponse(result =>
                        {
                            try
                            {
                                using (Stream responseStream = request.EndGetResponse(result).GetResponseStream())
                                {
                                    using (StreamReader reader = new StreamReader(responseStream))
                                    {
                                        if (reader.ReadToEnd() != "OK" && LogData != null)
                                        {
                                            //保存失败日志
                                            LogData = LogData.Substring(3);    //日志去掉开头的“vv=”，保存到本地
                                            // LogData itself is replaced with the trimmed text, so
                                            // afterwards the static field no longer starts with
                                            // "vv=".
                                            IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.FailedVvLog, LogData);
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                if (LogData != null)
                                {
                                    //保存失败日志
                                    LogData = LogData.Substring(3);    //日志去掉开头的“vv=”，保存到本地
                                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.FailedVvLog, LogData);
                                }
                            }
                        }, request);
                    }
                    catch
                    {

                    }

                }, request);
            }
            else
            {
                //保存失败日志
                if (LogData != null)
                {
                    // With no network, the line is not sent and is saved straight away, trimmed in
                    // the same way.
                    LogData = LogData.Substring(3);    //日志去掉开头的“vv=”，保存到本地
                    IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.FailedVvLog, LogData);
                }
            }
        }

        /// <summary>
        /// 上传节目顶赞情况
        /// </summary>
        public static async Task UploadUpOrDownInfo(string tvId, string albumId, string updown)
        {
            // The vote is sent only when the network is up. Nothing is kept for later when it is
            // down, and the reply is not inspected.
            if (NetworkHelper.CheckNetworkIsAvailable())
            {
                await CommonDataService.GetJsonData(UrlHelper.MakeUploadUpOrDownInfoUrl(tvId, albumId, updown));
            }
        }
    }
}
