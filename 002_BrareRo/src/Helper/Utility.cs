using System.Globalization;
using System.Net;

namespace BrareRo.Helper
{
    /// <summary>
    /// Text conversions used across the app. A value that does not parse gives 0.
    /// </summary>
    public static class Utility
    {
        public static int ToInt32(string value)
        {
            int result;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static long ToLong(string value)
        {
            long result;
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public static double ToDouble(string value)
        {
            double result;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>
        /// URL-encodes the text as UTF-8.
        /// </summary>
        public static string ToUTF8(string value)
        {
            return WebUtility.UrlEncode(value);
        }
    }
}
