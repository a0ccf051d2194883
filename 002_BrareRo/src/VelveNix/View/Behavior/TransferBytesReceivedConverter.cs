/*
 * Formats a received byte count for display. Zero gives an empty string, counts below 1024×1024
 * bytes show as whole kilobytes, and larger counts show as megabytes cut to at most two decimals.
 * The value must be a boxed int, or the cast throws.
 */
using System;
using System.Linq;
using Windows.UI.Xaml.Data;

namespace VelveNix.View.Behavior
{
    public class TransferBytesReceivedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            int count = (int)value;
            string transferReceived = "";
            if (count == 0)
            {
                transferReceived = "";
            }
            else
            {
                // Integer division floors, so 1536 bytes shows as "1KB" and 1048575 bytes as
                // "1023KB".
                int kilobytes =  count / 1024;
                // Counts under 1024 bytes give kilobytes 0 and show as "0KB".
                if (kilobytes < 1024)
                {
                    transferReceived = kilobytes.ToString() + "KB";
                }
                else
                {
                    // Floating division keeps the fraction; for example, 1572864 bytes gives 1.5.
                    Double megabytes = count / 1024.0 / 1024.0;//取商
                    int pointIndex = megabytes.ToString().IndexOf('.');//获取小数点出现的位置

                    string megabytesText = megabytes.ToString();
                    // The text is cut two characters past the point, not rounded, so 1.23456
                    // becomes "1.23MB". A whole value such as 2 has no point and prints "2MB".
                    // Under a culture that writes a comma as the decimal mark, no '.' is found and
                    // every digit is shown.
                    transferReceived = (pointIndex < 0 ? megabytesText : megabytesText.Substring(0, Math.Min(pointIndex + 3, megabytesText.Length))) + "MB";
                }
            }
            return transferReceived;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
