/*
 * Turns a semicolon-separated example string into pairs for list binding, splitting each segment
 * at its first space into a leading word and the rest. The binding is one-way only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace X_Ugaritic
{
    public class Bsp2Lst : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null binding value passes straight through. Otherwise the result is a lazy
            // sequence of anonymous objects: "abc def;x y" gives ugWrd "abc" and wrds " def" with
            // the space kept, while "x y" is dropped because its space sits at index 1.
            if (value == null)
                return value;

            //groups  Phonetik / Schriftphonetm.Bsp2Lst
            return new List<string>(value.ToString().Split(';')).Select(s => new { s = s, pos = s.IndexOf(' ') })
            .Where(a => a.pos > 1)
            .Select(a => new { ugWrd = a.s.Substring(0, a.pos), wrds = a.s.Substring(a.pos) });
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
