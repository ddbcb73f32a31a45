/*
 * Checks app start: a fresh start builds the main page, the 30-letter alphabet and a matching
 * learning list, and a restart after sleep restores the saved language and learned flags. It also
 * checks that stored settings with an empty learning list get the list rebuilt.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace X_Ugaritic.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsWelcomeAndSecondStartFindsSavedSettings()
        {
            var app = Phone.StartFresh();
            var main = Phone.Top(app);
            Assert.Equal("Ug-Trainer", main.Title);
            Assert.Equal(8, main.ToolbarItems.Count);
            Assert.Equal("Welcome", main.FindByName<Label>("Lbl_welcome").Text);
            Assert.Equal(30, App._alphabet.Count);
            // The learning list holds one element per letter, with ids equal to the alphabet's hex
            // codes in the same order.
            Assert.Equal(App._alphabet.Select(k => k.code_hex), App._mySettings.lernenAlphabet.Select(l => l.id));

            App._mySettings.lernenAlphabet[3].gelernt = true;
            App._mySettings.sprache = "de";
            // Changes made straight to the settings persist only through this sleep.
            app.SendSleep();

            app = Phone.Restart();
            Assert.Equal("de", App._mySettings.sprache);
            Assert.Equal("Willkommen", Phone.Top(app).FindByName<Label>("Lbl_welcome").Text);
            Assert.Equal(30, App._mySettings.lernenAlphabet.Count);
            // A learned flag from the saved settings is copied onto the matching alphabet entry at
            // load.
            Assert.True(App._alphabet[3].gelernt);
        }

        [Fact]
        public void StoredSettingsWithAnEmptyLearningListGetTheListMade()
        {
            // Saved progress with an empty learning list is refilled to all 30 letters on start.
            Phone.StartWith(s => s.lernenAlphabet.Clear());
            Assert.Equal(30, App._mySettings.lernenAlphabet.Count);
        }
    }
}
