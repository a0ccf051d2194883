/*
 * Returns an arrow image path for every channel id except "-3", which gives null and so no image.
 * The test uses the value's text, so an int -3 and a string "-3" both match.
 */
using System;
using Windows.UI.Xaml.Data;

namespace VelveNix.View.Behavior
{
    public class ChannelIdConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // A null value throws NullReferenceException here.
            if (value.ToString().CompareTo("-3") == 0)
            {
                return null;
            }
            else
            {
                return "/Resources/arrow.png";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return Windows.UI.Xaml.DependencyProperty.UnsetValue;
        }
    }
}
