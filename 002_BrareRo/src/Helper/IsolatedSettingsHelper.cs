/*
 * Wraps the app's local settings store with string-only save, read and remove helpers, and defines
 * the key names used across the app. Saves skip null or empty values and ignore store errors,
 * while reads turn any stored object into text. ClearUserInfo signs a user out locally by removing
 * a fixed set of account keys through RemoveKey.
 */
using System.Collections.Generic;

namespace BrareRo.Helper
{
    public class IsolatedSettingsHelper
    {
        /// <summary>
        /// A null or empty value is not written, so it never overwrites or clears an existing
        /// entry. Any exception from the store is swallowed, so a failed save is silent and the old
        /// value remains.
        /// </summary>
        public static void SaveSetting(string key, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    Windows.Storage.ApplicationData.Current.LocalSettings.Values[key] = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// A null lookup result gives null; any other stored object is returned through ToString,
        /// so non-string values come back as their text form.
        /// </summary>
        public static string GetSetting(string key)
        {
            object obj = Windows.Storage.ApplicationData.Current.LocalSettings.Values[key];
            return obj == null ? null : obj.ToString();
        }

        /// <summary>
        /// A null key is ignored and nothing is removed.
        /// </summary>
        public static void RemoveKey(string key)
        {
            if (key != null)
            {
                Windows.Storage.ApplicationData.Current.LocalSettings.Values.Remove(key);
            }
        }

        /// <summary>
        /// Removes eleven account keys, including both the lower-case uid and upper-case UID names.
        /// username, Did and IsScore are not in this list, so they survive a clear.
        /// </summary>
        public static void ClearUserInfo()
        {
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.cookie_qencry);
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.nickname);
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.uid);
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.deadline);
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.AccessToken);
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.LogType);
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.usericon);
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.Uname);
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.UID);
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.usercredit);
            IsolatedSettingsHelper.RemoveKey(IsolatedSettingsHelper.usersignature);
        }

        /// <summary>
        /// These three are compile-time constants. Every name below is a mutable static field, so
        /// assigning one changes the key that every caller reads and writes.
        /// </summary>
        public const string Key_NeedRefreshFavorit = "refreshFav";
        public const string Key_MultiPlaySetting = "IsOpenMultiPlay";
        public const string Key_ConnectedQimoName = "ConnectedQimoName";


        public static string Did = "Did";
        public static string LogType = "LogType";

        public static string cookie_qencry = "cookie_qencry";
        public static string AccessToken = "AccessToken";
        public static string nickname = "nickname";
        public static string username = "username";
        public static string Uname = "Uname";
        public static string uid = "uid";
        public static string UID = "UID";
        public static string usericon = "usericon";
        public static string deadline = "deadline";
        public static string IsScore = "IsScore";
        public static string usercredit = "usercredit";
        public static string usersignature = "usersignature";

        public static string IsFirstStart = "IsFirstStart";
        public static string PlayItems = "PlayItems";
        public static string Key_TypeMenu_Cid = "TypeMenu_Cid";
        public static string Key_AlbumPageId = "AlbumId_TvId";
        public static string Key_TvType = "tvResType";
        public static string Key_Volunm = "volunm";
        public static string Key_Guide = "playerGuide";
        public static string Key_Exit = "isAlertExit";
        public static string DownloadTimes = "DownloadTimes";
        public static string DownLoadSetting = "DownLoadSetting";
        public static string UserAgent = "UserAgent";
        public static string RemindType = "RemindType";
        public static string CanShakeSetting = "CanShakeSetting";
        public static string IsSkip = "IsSkip";
        public static string CanReceiveMessage = "CanReceiveMessage";
        public static string CanDownloadNoWLan = "CanDownloadNoWLan";
        public static string CanLockScreen = "CanLockScreen";
        public static string RemindIgnoreTimes = "RemindIgnoreTimes";
        public static string IsShowLockScreenMsg = "IsShowLockScreenMsg";
        public static string UpdateVersion = "UpdateVersion";
        public static string UpdateRemindTimes3G = "UpdateRemindTimes3G";
        public static string UpdateRemindTimesWiFi = "UpdateRemindTimesWiFi";
        public static string SaveHistoryData = "SaveHistoryData";
        public static string PushChannel = "PushChannel";
        public static string ShowFriendlyReminder = "ShowFriendlyReminder";
        public static string FailedVvLog = "FailedVvLog";
        public static string SearchHistory = "SearchHistory";


    }
}
