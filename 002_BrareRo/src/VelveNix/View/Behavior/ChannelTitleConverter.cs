/*
 * Builds a display title by putting a fixed prefix and a hyphen before the bound channel name;
 * there is no reverse conversion.
 */
using System;
using Windows.UI.Xaml.Data;

namespace VelveNix.View.Behavior
{
    public class ChannelTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // A null name concatenates as empty, leaving only the prefix. A non-string value
            // throws InvalidCastException.
            string channelName = (string)value;
            return "星河视频-" + channelName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return Windows.UI.Xaml.DependencyProperty.UnsetValue;
        }
    }
}
