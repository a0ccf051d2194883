/*
 * Formats the total byte count of a transfer for display. Zero gives an empty string, sizes below
 * 1024×1024 bytes show as whole kilobytes, and larger sizes show as megabytes cut to at most two
 * decimals. The value must be a boxed int, or the cast throws, and ConvertBack throws
 * NotSupportedException.
 */
using System;
using System.Linq;
using Windows.UI.Xaml.Data;

namespace VelveNix.View.Behavior
{
    public class TransferTotalBytesToReceiveConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            int count = (int)value;
            string totalToReceive = "";
            if (count == 0)
            {
                totalToReceive = "";
            }
            else
            {
                // Integer division floors, so 5000 bytes shows as "4KB" and 1048575 bytes as
                // "1023KB".
                int kilobytes =  count / 1024;
                // Sizes under 1024 bytes give kilobytes 0 and show as "0KB".
                if (kilobytes < 1024)
                {
                    totalToReceive = kilobytes.ToString() + "KB";
                }
                else
                {
                    // For example, 3145728 bytes is exactly 3.0, and its text "3" has no decimal
                    // point.
                    Double megabytes = count / 1024.0 / 1024.0;//取商
                    int pointIndex = megabytes.ToString().IndexOf('.');//获取小数点出现的位置

                    string megabytesText = megabytes.ToString();
                    // Truncation, not rounding: 2202009 bytes is about 2.0999994, which shows as
                    // "2.09MB". A value with no '.' in its text, such as "3", prints whole as
                    // "3MB".
                    totalToReceive = (pointIndex < 0 ? megabytesText : megabytesText.Substring(0, Math.Min(pointIndex + 3, megabytesText.Length))) + "MB";
                }
            }

            return totalToReceive;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
