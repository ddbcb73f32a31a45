/*
 * Binding converter that picks text alignment from the resource flowDirection value. It applies
 * only off Android, and there is no reverse conversion.
 */
using System;
using System.Globalization;
using System.Linq;
using X_Ugaritic.Resx;
using Xamarin.Forms;

namespace X_Ugaritic
{
    public class TextAllaignment : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // On other platforms a flowDirection containing "ToLeft" right-aligns the text (End);
            // on Android the bound value is returned unchanged.
            if (Device.RuntimePlatform != Device.Android)
                return Resources.flowDirection.Contains("ToLeft") ? TextAlignment.End : TextAlignment.Start;
            else
                return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
