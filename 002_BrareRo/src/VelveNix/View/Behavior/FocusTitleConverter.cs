/*
 * Cuts any title longer than 19 characters to its first 18 plus "...", so a result is at most 21
 * characters long. Null, empty and shorter titles pass through.
 */
using System;
using Windows.UI.Xaml.Data;

namespace VelveNix.View.Behavior
{
    public class FocusTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string title = (string)value;
            // A 19-character title is kept whole, while a 20-character one becomes 18 characters
            // plus "...".
            if (!string.IsNullOrEmpty(title) && title.Length > 19)
            {
                title = title.Substring(0, 18) + "...";
            }
            return title;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return Windows.UI.Xaml.DependencyProperty.UnsetValue;
        }
    }
}
