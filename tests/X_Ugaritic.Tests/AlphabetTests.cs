using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace X_Ugaritic.Tests
{
    public class AlphabetTests
    {
        static Pmd_Alphabet Open(App app)
        {
            Phone.Tap(Phone.Top(app), "Alphabet");
            return (Pmd_Alphabet)Phone.Top(app);
        }

        static Pmd_AlphabetDetail Detail(Pmd_Alphabet alphabet) =>
            (Pmd_AlphabetDetail)((NavigationPage)alphabet.Detail).CurrentPage;

        static Keilschrift Shown(Pmd_Alphabet alphabet) => (Keilschrift)Detail(alphabet).BindingContext;

        [Fact]
        public void TilesDetailsExamplesAndBrowsing()
        {
            var app = Phone.StartFresh();
            Pmd_AlphabetDetail._wipeKomment = true;
            var alphabet = Open(app);
            // The flyout starts open, so the tiles are visible before any letter is chosen.
            Assert.True(alphabet.IsPresented);

            var tiles = alphabet.Flyout.FindByName<Grid>("Grd_alphabet").Children.Cast<StackLayout>().ToList();
            Assert.Equal(30, tiles.Count);
            // Each tile holds three labels in order: the sign, its Latin letter and its Arabic
            // letter; tile 1 is b.
            Assert.Equal(new[] { "𐎁", "b", "ب" }, Phone.All<Label>(tiles[1]).Select(l => l.Text));

            Phone.Touch(tiles[1]);
            // Choosing a tile closes the flyout and shows that letter's detail.
            Assert.False(alphabet.IsPresented);
            var detail = Detail(alphabet);
            Assert.Equal("Beta", detail.Title);
            var texts = Phone.All<Label>(detail).Select(l => l.Text).ToList();
            foreach (var text in new[] { "Beta", "UGARITIC LETTER BETA", "𐎁", "b", "ب", "consonant", "Voiced b, as in English.", "Not Learned" })
                Assert.Contains(text, texts);
            // Example words come as rows of two labels: the signs, then a text starting with a
            // space.
            Assert.Equal(new[] { new[] { "𐎁𐎚", " bt house" }, new[] { "𐎁𐎐", " bn son" } }, Phone.Rows(Phone.All<ListView>(detail).Single()));

            // next, previous: the swipe hint on the first press only
            Phone.Tap(detail, "اللاحق");
            // Next from b moves one letter on and shows the swipe hint as the only dialog so far.
            Assert.Equal("𐎂", Shown(alphabet).code_hex);
            Assert.Single(AndroidHost.AndroidHost.Dialogs);
            Phone.Tap(detail, "السابق");
            Phone.Tap(detail, "السابق");
            Assert.Equal("𐎀", Shown(alphabet).code_hex);
            // Previous on the first letter stays there, and no second hint appears.
            Phone.Tap(detail, "السابق");
            Assert.Equal("𐎀", Shown(alphabet).code_hex);
            Assert.Single(AndroidHost.AndroidHost.Dialogs);

            // a swipe of more than 40 units: left is next, right is previous; shorter ones do nothing
            var pan = (PanGestureRecognizer)detail.FindByName<StackLayout>("SLy_details").GestureRecognizers.Single();
            // The pan is started, moved x units sideways and completed, all with gesture id 1.
            void Swipe(double x)
            {
                pan.SendPanStarted(detail, 1);
                pan.SendPan(detail, x, 0, 1);
                pan.SendPanCompleted(detail, 1);
            }
            Swipe(-55);
            Assert.Equal("𐎁", Shown(alphabet).code_hex);
            // A pan of 30 units stays under the 40-unit threshold, so the letter is unchanged.
            Swipe(30);
            Assert.Equal("𐎁", Shown(alphabet).code_hex);
            Swipe(55);
            Assert.Equal("𐎀", Shown(alphabet).code_hex);

            // Tile 29 is the last of the 30; next from it must show 𐎝, which checks the end of the
            // alphabet as the previous presses checked its start.
            Phone.Touch(tiles[29]);
            Phone.Tap(Detail(alphabet), "اللاحق");
            Assert.Equal("𐎝", Shown(alphabet).code_hex);
        }

        [Fact]
        public void LearnedSwitchStaysThroughSleepAndNewStart()
        {
            var app = Phone.StartFresh();
            var alphabet = Open(app);
            var tiles = alphabet.Flyout.FindByName<Grid>("Grd_alphabet").Children;
            Phone.Touch((View)tiles[4]);
            var detail = Detail(alphabet);
            // Toggling the switch for tile 4 must mark entry 4 both in App._alphabet and in the
            // settings list lernenAlphabet.
            detail.FindByName<Switch>("Swch_gelernt").IsToggled = true;
            Assert.Equal("Learned", detail.FindByName<Label>("lbl_gelernt").Text);
            Assert.True(App._alphabet[4].gelernt);
            Assert.True(App._mySettings.lernenAlphabet[4].gelernt);

            // Sleep saves the settings. Restart then builds a new App over the same private
            // folder, so the flag can only come back from storage.
            app.SendSleep();
            app = Phone.Restart();
            Assert.True(App._alphabet[4].gelernt);
            // The folder was fresh, so exactly one letter is learned.
            Assert.Equal(1, App._alphabet.Count(k => k.gelernt));
            Phone.Touch(Open(app).Flyout.FindByName<Grid>("Grd_alphabet").Children[4]);
            // The reopened detail shows the switch already on.
            Assert.True(Detail((Pmd_Alphabet)Phone.Top(app)).FindByName<Switch>("Swch_gelernt").IsToggled);
        }
    }
}
