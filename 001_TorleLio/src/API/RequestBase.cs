/*
 * Shared helpers for the request classes. CreateHttpHead derives the t and sign headers from the
 * clock, platform, key and version, and FormatUrl joins query parameters onto a base URL.
 */
using System;
using System.Text;
using System.Linq;
using System.Globalization;

namespace TorleLio.API
{
    public class RequestBase
    {
        /// <summary>
        /// Subtracted from DateTime.Now, which is local time, so the count is offset from Unix time
        /// by the machine's UTC offset.
        /// </summary>
        protected DateTime _standardTime = new DateTime(1970,1,1,0,0,0);

        protected void CreateHttpHead(string key, string version, string platform, out string t, out string sign)
        {
            // Whole seconds since 1970-01-01 from DateTime.Now, written with the invariant "." and
            // the fraction cut there. For example 1000.75 gives 1000.
            long timeStamp = Convert.ToInt64((DateTime.Now - _standardTime).TotalSeconds.ToString(CultureInfo.InvariantCulture).Split('.').ElementAt(0));

            // The phone platform gets one XOR constant and salt, and every other platform gets the
            // other pair. The caller hashes sign before sending it.
            if (platform.CompareTo(ConstValue.Platform_Phone) == 0)
            {
                t = (timeStamp ^ 1717117717).ToString();
                sign = timeStamp + "PHONE_SIGN_SALT_PLACEHOLDER" + key + version;
            }
            else
            {
                t = (timeStamp ^ 1771171717).ToString();
                sign = timeStamp + "SIGN_SALT_PLACEHOLDER" + key + version;
            }
        }

        /// <summary>
        /// A '&amp;' goes before every argument except the first, unless baseUrl already contains
        /// '&amp;'. For example, "h/galaxy.php?" with ["key=k", "ps=12"] gives
        /// "h/galaxy.php?key=k&amp;ps=12".
        /// </summary>
        protected static string FormatUrl(string baseUrl, string[] args)
        {
            if (args == null)
            {
                return baseUrl;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(baseUrl);
            for (int i = 0; i < args.Length; i++)
            {
                if (i == 0 && !baseUrl.Contains("&"))    //第一项前面不加&
                {
                    sb.Append(args[i]);
                }
                else
                {
                    sb.Append("&" + args[i]);
                }
            }
            return sb.ToString();
        }
            
    }
}
