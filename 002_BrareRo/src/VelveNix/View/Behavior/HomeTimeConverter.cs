/*
 * Removes the first four characters of any non-empty bound string that contains "[", wherever the
 * bracket sits. Strings without it, null and empty pass through.
 */
using System;
using System.Linq;
using Windows.UI.Xaml.Data;

namespace VelveNix.View.Behavior
{
    public class HomeTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string title = (string)value;
            if (!string.IsNullOrEmpty(title) )
            {
                if (title.Contains("["))
                {
                    // This throws ArgumentOutOfRangeException for a string shorter than four
                    // characters, such as "[ab". An exactly four-character string becomes empty.
                    title = title.Substring(4);
                }
            }
            return title;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return Windows.UI.Xaml.DependencyProperty.UnsetValue;
        }
    }
}
