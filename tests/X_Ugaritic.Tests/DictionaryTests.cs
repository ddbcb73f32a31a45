using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace X_Ugaritic.Tests
{
    public class DictionaryTests
    {
        static P_SmallDictionary Open(App app)
        {
            P_SmallDictionary.sortUgaritic = true;
            Phone.Tap(Phone.Top(app), "Btn_dictionary");
            return (P_SmallDictionary)Phone.Top(app);
        }

        static List<Word> Shown(P_SmallDictionary page) =>
            page.FindByName<ListView>("LV_words").ItemsSource.Cast<Word>().ToList();

        static string Count(P_SmallDictionary page) => page.FindByName<Label>("Lbl_anzTreffer").Text;

        static void Search(P_SmallDictionary page, string text) => page.FindByName<SearchBar>("SBr_filter").Text = text;

        [Fact]
        public void ListsSortedWordsAndFiltersByMeaningAndArabic()
        {
            var page = Open(Phone.StartFresh());
            var words = Shown(page);
            // With no filter, all 22 words are listed, and the hit label agrees.
            Assert.Equal(22, words.Count);
            Assert.Equal("22", Count(page));
            Assert.Equal(words.OrderBy(w => w.prons).Select(w => w.prons), words.Select(w => w.prons));
            int bt = words.FindIndex(w => w.prons == "bt");
            // A row's labels in order: signs, meaning, Arabic, prons, grammar, note.
            Assert.Equal(new[] { "𐎁𐎚", "house", "بَيْت", "bt", "n. m.", "also daughter" }, Phone.Rows(page.FindByName<ListView>("LV_words"))[bt]);

            // The search matches a part of a meaning regardless of case: "Hous" finds house, while
            // "haus" finds nothing in English.
            Search(page, "Hous");
            Assert.Equal(new[] { "bt" }, Shown(page).Select(w => w.prons));
            Assert.Equal("1", Count(page));
            // Arabic typed without vowel marks still finds bt, whose Arabic is shown with them.
            Search(page, "بيت");
            Assert.Equal(new[] { "bt" }, Shown(page).Select(w => w.prons));
            Search(page, "haus");
            Assert.Empty(Shown(page));
            Assert.Equal("0", Count(page));
            // Clearing the search brings back all 22 words.
            Search(page, "");
            Assert.Equal("22", Count(page));

            // German: the meaning in German, filtered by it
            page = Open(Phone.StartWith(s => s.sprache = "de"));
            // In German the meaning column shows the German word, and the filter searches it.
            Assert.Equal("Haus", Phone.Rows(page.FindByName<ListView>("LV_words"))[bt][1]);
            Search(page, "haus");
            Assert.Equal(new[] { "bt" }, Shown(page).Select(w => w.prons));

            // Arabic: filtered by the Arabic alone
            page = Open(Phone.StartWith(s => s.sprache = "ar"));
            // An English meaning finds nothing here, though it did with English set.
            Search(page, "house");
            Assert.Empty(Shown(page));
            Search(page, "سلام");
            Assert.Equal(new[] { "šlm" }, Shown(page).Select(w => w.prons));
        }

        [Fact]
        public void SortItemTogglesBetweenPronsAndTheLanguagesColumn()
        {
            var page = Open(Phone.StartWith(s => s.sprache = "de"));
            Phone.Tap(page, "ugaritisch sortieren");
            var words = Shown(page);
            Assert.Equal(words.OrderBy(w => w.german).Select(w => w.german), words.Select(w => w.german));
            // Guards that the two orders differ, so the check above really shows a new sort.
            Assert.NotEqual(words.OrderBy(w => w.prons).Select(w => w.prons), words.Select(w => w.prons));
            // A second tap goes back to prons order.
            Phone.Tap(page, "ugaritisch sortieren");
            words = Shown(page);
            Assert.Equal(words.OrderBy(w => w.prons).Select(w => w.prons), words.Select(w => w.prons));
        }
    }
}
