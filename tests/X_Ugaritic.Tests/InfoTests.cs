/*
 * Opens the information flyout page from the main toolbar and reads its menu and its detail. The
 * menu lists four topics, each as a title label and a date label. Choosing a topic replaces the
 * detail page and closes the menu.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace X_Ugaritic.Tests
{
    public class InfoTests
    {
        [Fact]
        public void MenuListsTopicsAndShowsTheChosenOnesDateAndText()
        {
            var app = Phone.StartFresh();
            Phone.Tap(Phone.Top(app), "Information");
            var info = (Pmd_Info)Phone.Top(app);
            var menu = info.Flyout.FindByName<ListView>("LV_menuItems");
            var rows = Phone.Rows(menu);
            Assert.Equal(4, rows.Count);
            // Row 1 is the second topic; its labels are the title and then the date.
            Assert.Equal(new[] { "Discovery", "1928–1929" }, rows[1]);

            // on opening: the first topic, and the menu open
            Assert.True(info.IsPresented);
            var detail = ((NavigationPage)info.Detail).CurrentPage;
            // The detail page takes the topic's title as its page title, beside date and text
            // labels.
            Assert.Equal("The city of Ugarit", detail.Title);
            Assert.Equal("ca. 1450–1185 BC", detail.FindByName<Label>("Lbl_datum").Text);
            Assert.StartsWith("Ugarit, today Ras Shamra", detail.FindByName<Label>("Lbl_text").Text);

            // Tapping the fourth row closes the menu and shows that topic.
            menu.NotifyRowTapped(3);
            Assert.False(info.IsPresented);
            detail = ((NavigationPage)info.Detail).CurrentPage;
            Assert.Equal("Decipherment", detail.Title);
            Assert.Equal("1930", detail.FindByName<Label>("Lbl_datum").Text);
            Assert.Contains("Virolleaud", detail.FindByName<Label>("Lbl_text").Text);
        }
    }
}
