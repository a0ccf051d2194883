/*
 * Shortens a duration text by dropping a leading "00" hours field, so "00:03:25" shows as "03:25".
 * When the text contains "时长", the hours field is looked for three characters in. Null or empty
 * input gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Xaml.Data;

namespace VelveNix.View.Behavior
{
    public class DurationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string duration = (string)value;
            if(string.IsNullOrEmpty(duration))
            {
                return string.Empty;
            }
            int length = 6;
            int index = 0;
            if (duration.Contains("时长"))
            {
                // Example with the marker: "时长:00:03:25" is 11 characters, which is more than 10.
                // Substring(3,2) is "00", and Remove(3,3) deletes "00:", leaving "时长:03:25".
                length = 10;
                index = 3;
            }
            if (duration != null && duration.Length > length && duration.Substring(index, 2) == "00")
            {
                duration = duration.Remove(index, 3);
            }
            return duration;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return Windows.UI.Xaml.DependencyProperty.UnsetValue;
        }
    }
}
