/*
 * Formats a bound DateTime as "yyyy-MM-dd", dropping the time of day. Any other value, null
 * included, is returned unchanged.
 */
using System;
using Windows.UI.Xaml.Data;

namespace VelveNix.View.Behavior
{
    public class CreateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value != null && value is DateTime)
            {
                // The date is written out as current-culture text and parsed back with that same
                // culture before it is formatted.
                DateTime createTime = DateTime.Parse(value.ToString());
                return string.Format("{0:yyyy-MM-dd}", createTime);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return Windows.UI.Xaml.DependencyProperty.UnsetValue;
        }
    }
}
