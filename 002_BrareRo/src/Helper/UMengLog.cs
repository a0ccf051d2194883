/*
 * Wraps the Umeng analytics library so the app can open and close a tracking session and record
 * named events. The session is started with the key and channel held in the private fields, and
 * SendLog forwards an event name only when the app-level setting App.IsUseUMengLog is "1".
 */
using System;
using System.Threading.Tasks;
using UmengSDK;

namespace BrareRo.Helper
{
    public class UMengLog
    {
        private static string appkey = "YOUR_UMENG_APP_KEY";
        private static string channel = "Ms_embedded";

        /// <summary>
        /// Event names meant to be passed to SendLog as its logType argument.
        /// </summary>
        public static string AppBar_Search = "AppBarSearch";
        public static string AppBar_History = "AppBarHistory";
        public static string My_History = "MyHistory";
        public static string AppBar_Offline = "AppBarOffline";
        public static string My_Offline = "MyOffline";
        public static string My_Message = "MyMessage";
        public static string My_Favorit = "MyFavorit";
        public static string LogBefore_QrCode = "LogBeforeQrCode";
        public static string LogAfter_QrCode = "LogAfterQrCode";
        public static string UserInfo_Cridet = "UserInfoCridet";
        public static string UserInfo_UserIcon = "UserInfoUserIcon";
        public static string UserInfo_NickName = "UserInfoNickName";
        public static string UserInfo_SelfInfo = "UserInfoSelfInfo";
        public static string PlayPage_Order = "PlayPageOrder";

        public async static Task StartTrack()
        {
            // Debug mode is switched on each time a session starts.
            UmengAnalytics.IsDebug = true;
            await UmengAnalytics.StartTrackAsync(appkey, channel);
        }

        public async static Task EndTrack()
        {
            await UmengAnalytics.EndTrackAsync();
        }

        public static void SendLog(string logType)
        {
            // Any setting other than exactly "1", including null or empty, sends nothing.
            if (!string.IsNullOrEmpty(App.IsUseUMengLog) && App.IsUseUMengLog == "1")
            {
                UmengAnalytics.TrackEvent(logType);
            }
        }
    }
}
