/*
 * Shows a searchable, sortable word list. Each time the page appears, it loads the embedded word
 * list, sorts it and binds it to the list view, with a label showing the count. The search bar
 * filters the loaded list by its Arabic field with diacritics removed, plus the German or English
 * field when that is the setting language. The sort button flips a static flag and re-sorts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_Ugaritic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_SmallDictionary : ContentPage
    {
        List<Word> words;
        /// <summary>
        /// Static, so the chosen order persists across page instances and is reapplied when
        /// OnAppearing reloads the list.
        /// </summary>
        public static bool sortUgaritic = true;
        string filter;

        public P_SmallDictionary()
        {
            InitializeComponent();
        }

        async protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so the list is reloaded from the embedded file and
            // re-sorted each time.
            words = await XStorage.GetEmbeddedXML<List<Word>>("UgariticWords.xml");
            words = Sorting(words);

            LV_words.ItemsSource = words;
            Lbl_anzTreffer.Text = words.Count.ToString();
        }

        /// <summary>
        /// If sortUgaritic is set, sorts by prons whatever the language; otherwise by the setting
        /// language's field, and any language other than "de" or "ar" falls back to English.
        /// </summary>
        List<Word> Sorting( List<Word> theWords)
        {
            if (sortUgaritic)
                return theWords.OrderBy(X => X.prons).ToList();

            switch (App._mySettings.sprache)
            {
                case "de":
                    return theWords.OrderBy(X => X.german).ToList();

                case "ar":
                    return theWords.OrderBy(X => X.arabic).ToList();

                default:
                    return theWords.OrderBy(X => X.english).ToList();
            }
        }

        /// <summary>
        /// this is for the search bar
        /// </summary>
        void SBr_filter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The German and English fields are lowercased too, so those matches ignore case.
            filter = SBr_filter.Text.ToLower();

            IEnumerable<Word> filteredlist;

            if (App._mySettings.sprache == "de")
            {
                filteredlist = from w in words
                               where XMethoden.RemoveDiacritics(w.arabic).Contains(filter) || w.german.ToLower().Contains(filter)
                                  select w;
            }
            else if (App._mySettings.sprache == "en")
            {
                filteredlist = from w in words
                               where XMethoden.RemoveDiacritics(w.arabic).Contains(filter) || w.english.ToLower().Contains(filter)
                               select w;
            }
            else
            {
                // For "ar" or any other setting, only the Arabic field is searched.
                filteredlist = from w in words
                               where XMethoden.RemoveDiacritics(w.arabic).Contains(filter)
                               select w;
            }

            // filteredlist is a deferred query, so both the list view and Count() run the filter
            // again when they enumerate it.
            LV_words.ItemsSource = filteredlist;
            // for counter
            Lbl_anzTreffer.Text = filteredlist.Count().ToString();
        }

        /// <summary>
        /// btn_sort toggles the sortin condition. It it's Ugaritic or arabic, english de or...
        /// </summary>
        void Btn_sort(System.Object sender, System.EventArgs e)
        {
            sortUgaritic = !sortUgaritic;
            
            words = Sorting(words);
            // The sort button resets the list and its counter to all words without reapplying the
            // search text, while the search bar keeps it.
            LV_words.ItemsSource = words;
            Lbl_anzTreffer.Text = words.Count.ToString();
        }
    }
}
