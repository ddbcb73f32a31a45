/*
 * One-way converter for Word items. It reads App._mySettings.sprache at each conversion and picks
 * the german field for "de", otherwise the english one. Any value that is not a Word, null
 * included, is passed back unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace X_Ugaritic
{
    // Bedeutung eines Wortes in der App-Sprache: deutsch für "de", sonst englisch
    public class GetWord : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Word word))
                return value;
            return App._mySettings.sprache == "de" ? word.german : word.english;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
