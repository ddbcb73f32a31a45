/*
 * One-way converter from a bool to the localised yes or no string in Resx.Resources. A null or
 * non-bool value makes the cast throw, and ConvertBack is unsupported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace X_Ugaritic
{
    // zuLetzt als ja / nein Text
    public class Bool2Text : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Resx.Resources.yes : Resx.Resources.no;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
