/*
 * Static text helpers: one strips accent marks, the other turns Arabic-Indic digits into ASCII
 * digits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace X_Ugaritic
{
    public class XMethoden
    {
        internal static string RemoveDiacritics(string text)
        {
            // FormD splits "é" into "e" plus a combining mark; the mark is dropped as
            // NonSpacingMark, and FormC recomposes the rest, giving "e".
            return string.Concat(
                text.Normalize(System.Text.NormalizationForm.FormD)
                    .Where(ch => System.Globalization.CharUnicodeInfo.GetUnicodeCategory(ch) != System.Globalization.UnicodeCategory.NonSpacingMark)
            ).Normalize(System.Text.NormalizationForm.FormC);
        }

        // Vorgabe Ziffern als arabische Ziffern = + 10
        internal static string GetArabicNummbers(string text)
        {
            // Index i holds an Arabic-Indic digit and i+10 its ASCII counterpart, so "٣٤" becomes
            // "34".
            List<char> cChanger = new List<char>() { '٠', '١', '٢', '٣', '٤', '٥', '٦', '٧', '٨', '٩', '0','1','2','3','4','5','6','7','8','9' };
            for (int i= 0; i<10; i++)
            { 
                text = text.Replace(cChanger[i],cChanger[i+10]);
            }
            return text;
        }
    }
}
