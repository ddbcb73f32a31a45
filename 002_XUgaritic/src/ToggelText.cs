/*
 * Maps the learned switch's bool to Resx.Resources.gelernt for true and gelernt_Nein for false.
 * Non-bool input throws, and ConvertBack is unsupported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace X_Ugaritic
{
    // Text neben dem Schalter gelernt
    public class ToggelText : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Resx.Resources.gelernt : Resx.Resources.gelernt_Nein;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
