/*
 * Truncates a bound title for display, and the converter parameter gives the maximum length. A
 * title that contains a newline has only its first line shortened, and the rest is kept. With no
 * parameter, a fixed limit applies. ConvertBack throws NotSupportedException, so bindings must be
 * one-way.
 */
using System;
using System.Linq;
using Windows.UI.Xaml.Data;

namespace VelveNix.View.Behavior
{
    public class SubStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string title = (string)value;
            if (parameter != null)
            {
                int max = 0;
                // This branch ignores the parameter. A first line longer than 7 characters is cut
                // to 6 plus "...", and the newline and the rest follow, so "ABCDEFGH\nx" becomes
                // "ABCDEF...\nx". A 7-character first line stays whole.
                if (title.Contains("\n"))
                {
                    string firstLine = title.Substring(0, title.IndexOf("\n"));
                    if (firstLine.Length > 7)
                        return firstLine.Substring(0, 6) + "..." + title.Substring(title.IndexOf("\n"));
                    else
                        return firstLine + title.Substring(title.IndexOf("\n"));
                }
                // A parameter that fails to parse leaves max at 0, so any non-empty title becomes
                // just "...". With "10", a 12-character title yields its first 10 characters plus
                // "...".
                int.TryParse(parameter.ToString(), out max);
                if (title.Length <= max)
                {
                    return title;
                }
                else
                {
                    return title.Substring(0, max) + "...";
                }
            }
            else
            {
                // Up to 6 characters are kept, and anything longer is cut to 5 plus "...". For
                // example, a 7-character title gives 5 characters followed by "...".
                if (title.Length <= 6)
                {
                    return title;
                }
                else
                {
                    return title.Substring(0, 5) + "...";
                }
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
