/*
 * One-way binding converter. The value is cast to bool, so null or any other type throws, and
 * ConvertBack always throws NotSupportedException.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace X_Ugaritic
{
    // zuLetzt als Farbe: richtig grün, falsch rot
    public class Bool2Farbe : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Color.Green : Color.Red;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
