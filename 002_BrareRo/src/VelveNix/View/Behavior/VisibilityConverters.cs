/*
 * XAML binding converters: three map a bool or a null or empty value to Visibility, one picks the
 * brush of the selected episode block, and one turns a width into a 16:9 height. Each Convert
 * looks only at the bound value (and, for the brush, the parameter); ConvertBack either reverses
 * the mapping or returns DependencyProperty.UnsetValue where there is no way back.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace VelveNix.View.Behavior
{
    /// <summary>
    /// true shows the element, anything else collapses it.
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // A value that is not a bool, null included, counts as false and collapses the
            // element.
            return value is bool && (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // Only Visible gives true; Collapsed or a value that is not a Visibility gives false.
            return value is Visibility && (Visibility)value == Visibility.Visible;
        }
    }

    /// <summary>
    /// The reverse of BoolToVisibilityConverter: true collapses the element.
    /// </summary>
    public class BoolToNoVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // A value that is not a bool, null included, leaves the element visible.
            return value is bool && (bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return value is Visibility && (Visibility)value == Visibility.Collapsed;
        }
    }

    /// <summary>
    /// A null or empty value collapses the element.
    /// </summary>
    public class NullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // The empty test applies only to strings, so other non-null values such as 0 or false
            // stay visible.
            return value == null || value as string == "" ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // UnsetValue tells the binding that nothing goes back to the source.
            return DependencyProperty.UnsetValue;
        }
    }

    /// <summary>
    /// The selected episode block (its index equals the parameter) is drawn in the accent colour.
    /// </summary>
    public class SelectedIndexToBlockFgConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Both sides are compared as text, so an int index 3 matches a parameter "3"; a null
            // on either side is never selected.
            bool selected = value != null && parameter != null && value.ToString() == parameter.ToString();
            // Unselected blocks are white and the selected one is opaque green (0, 153, 0).
            return new SolidColorBrush(selected ? Windows.UI.Color.FromArgb(255, 0, 153, 0) : Windows.UI.Colors.White);
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return DependencyProperty.UnsetValue;
        }
    }

    /// <summary>
    /// A 16:9 height for the given width.
    /// </summary>
    public class Width2HeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // For example, a width of 320 gives 320 * 9 / 16 = 180; a null value converts to 0.
            return System.Convert.ToDouble(value) * 9 / 16;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            // The inverse of Convert: a height of 180 gives 320.
            return System.Convert.ToDouble(value) * 16 / 9;
        }
    }
}
