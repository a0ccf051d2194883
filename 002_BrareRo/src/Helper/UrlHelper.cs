using System;

namespace BrareRo.Helper
{
    /// <summary>
    /// App key, version and the addresses of the app's own API calls, all on one API host.
    /// </summary>
    public static class UrlHelper
    {
        /// <summary>
        /// API host of every call built here and of the TorleLio scripts.
        /// </summary>
        public const string ApiHost = "http://api.videoservice.example/";

        public static string KEY = "YOUR_DEFAULT_APP_KEY";

        public static string VersionInit = "1.0.0";

        /// <summary>
        /// Sets App.BaseUrl_Json for TorleLio, which puts its script name before the '?'.
        /// </summary>
        public static void InitBaseUrl()
        {
            App.BaseUrl_Json = ApiHost + "?";
        }

        /// <summary>
        /// Sets App.ScreenResolution to the window size in pixels at the given scale (percent).
        /// </summary>
        public static void SetScreenResolution(int scale)
        {
            Windows.Foundation.Rect bounds = Windows.UI.Core.CoreWindow.GetForCurrentThread().Bounds;
            App.ScreenResolution = (int)(bounds.Width * scale / 100) + "*" + (int)(bounds.Height * scale / 100);
        }

        private static string Make(string path, string query)
        {
            return ApiHost + path + "?key=" + KEY + "&version=" + VersionInit + "&platform=windowsphone" + (string.IsNullOrEmpty(query) ? "" : "&" + query);
        }

        private static string Cookie()
        {
            return IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry);
        }

        public static string MakeInitLoginUrl(string resolution)
        {
            return Make("init.php", "did=" + App.Did + "&resolution=" + resolution + "&authcookie=" + Cookie());
        }

        public static string MakeGetUserInfoUrl(string uid)
        {
            return Make("user/info.php", "uid=" + uid);
        }

        /// <summary>
        /// Cloud play history: dl "1" downloads, else uploads the records in action or, with
        /// cleanup, deletes the ids in tvidlist ("1" = all).
        /// </summary>
        public static string MakeCloudHistoryUrl(string cookie, string dl, string cleanup, string tvidlist, string action)
        {
            return Make("history.php", "authcookie=" + cookie + "&dl=" + dl + "&cleanup=" + cleanup
                + "&tvidlist=" + Utility.ToUTF8(tvidlist) + "&action=" + Utility.ToUTF8(action));
        }

        public static string MakePingBackUrl(string query)
        {
            return Make("pingback.php", query);
        }

        public static string MakeExitAppUrl()
        {
            return Make("exit.php", "did=" + App.Did);
        }

        public static string MakeCollectDeviceTokenUrl(string channelUri)
        {
            return Make("push/token.php", "did=" + App.Did + "&token=" + channelUri);
        }

        public static string MakeAccountUrl(string did, string user, string password)
        {
            return Make("passport/login.php", "did=" + did + "&email=" + Utility.ToUTF8(user) + "&passwd=" + Utility.ToUTF8(password));
        }

        public static string MakeGetVipInfoUrl(string did, string authcookie)
        {
            return Make("passport/vip.php", "did=" + did + "&authcookie=" + authcookie);
        }

        public static string MakeGetBindeInfoUrl(string authcookie)
        {
            return Make("passport/bind.php", "authcookie=" + authcookie);
        }

        /// <summary>
        /// Sign-in page of another account: 1 Baidu, 2 Sina, 4 QQ, 6 Kaixin.
        /// </summary>
        public static string MakeOtherLogUrl(string type)
        {
            return Make("passport/other.php", "type=" + type);
        }

        public static string MakeRegistUrl(string did, string email, string password)
        {
            return Make("passport/register.php", "did=" + did + "&email=" + Utility.ToUTF8(email) + "&passwd=" + Utility.ToUTF8(password));
        }

        public static string MakeSharemsgUrl(string did, string token, string tvId, string query, string text)
        {
            return Make("share.php", "did=" + did + "&access_token=" + token + "&tvid=" + tvId + "&" + query + "&text=" + Utility.ToUTF8(text));
        }

        public static string MakeSimpleRequestUrl(string iface, string did)
        {
            return ApiHost + "iface.php?type=" + iface + "&key=" + KEY + "&did=" + did;
        }

        public static string MakeSendFeedBackInfoUrl(string query, string did)
        {
            return Make("feedback.php", query + "&did=" + did);
        }

        public static string MakeGetMessageUrl()
        {
            return Make("message.php", "authcookie=" + Cookie());
        }

        public static string MakeSearchUrl(string did, string query)
        {
            return Make("search.php", "did=" + did + "&" + query);
        }

        public static string MakeGetCommentsUrl(string tvId, string categoryId)
        {
            return Make("comment/list.php", "tvid=" + tvId + "&category_id=" + categoryId);
        }

        public static string MakePublishCommentsUrl(string tvId, string categoryId, string text)
        {
            return Make("comment/publish.php", "tvid=" + tvId + "&category_id=" + categoryId + "&authcookie=" + Cookie() + "&content=" + Utility.ToUTF8(text));
        }

        /// <summary>
        /// The signed-in user's favourites on the server: action list, add, delete (album ids joined by ',') or clear.
        /// </summary>
        public static string MakeFavoritUrl(string action, string albumIds)
        {
            return Make("favorite.php", "action=" + action + "&authcookie=" + Cookie() + "&albumid=" + albumIds);
        }

        public static string MakeUploadUpOrDownInfoUrl(string tvId, string albumId, string updown)
        {
            return Make("updown.php", "tvid=" + tvId + "&albumid=" + albumId + "&updown=" + updown + "&authcookie=" + Cookie());
        }
    }
}
