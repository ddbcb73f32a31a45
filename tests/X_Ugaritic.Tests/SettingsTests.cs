/*
 * Drives the settings and about pages, which Open reaches by tapping a main-page toolbar item and
 * treats as the same tabbed P_About type showing a different child. The tests check that a
 * language change retranslates the main page, the alphabet's categories and the info topics and
 * survives a restart. They also check that deleting statistics or everything first asks for
 * confirmation, and that touching an image on the about page prints a browser line.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace X_Ugaritic.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// The cast throws if the tapped item did not make a P_About the top page.
        /// </summary>
        static P_About Open(App app, string item)
        {
            Phone.Tap(Phone.Top(app), item);
            return (P_About)Phone.Top(app);
        }

        [Fact]
        public void LanguageChangeReachesMainPageAlphabetTopicsAndNextStart()
        {
            var app = Phone.StartFresh();
            var settings = Open(app, "Btn_settings");
            // Settings open on the second tab.
            Assert.Same(settings.Children[1], settings.CurrentPage);
            var picker = settings.FindByName<Picker>("pkr_sprache");
            Assert.Equal("English", picker.SelectedItem);

            picker.SelectedIndex = 2;
            var main = Phone.Top(app);
            Assert.IsType<MainPage>(main);
            Assert.Equal("Willkommen", main.FindByName<Label>("Lbl_welcome").Text);
            Assert.Equal("Einstellungen", main.FindByName<ToolbarItem>("Btn_settings").Text);
            Assert.Equal(FlowDirection.LeftToRight, main.FlowDirection);
            // Alphabet category texts switch language along with the page texts.
            Assert.Equal("Konsonant", App._alphabet[1].kategorie);
            Phone.Tap(main, "Btn_info");
            // The info page's detail is a navigation page whose current title is already
            // translated.
            Assert.Equal("Die Stadt Ugarit", ((NavigationPage)((Pmd_Info)Phone.Top(app)).Detail).CurrentPage.Title);
            ((NavigationPage)app.MainPage).PopAsync().Wait();

            settings = Open(app, "Btn_settings");
            Assert.Equal("Deutsch", settings.FindByName<Picker>("pkr_sprache").SelectedItem);
            // Index 0 is Arabic, which also switches the main page to right-to-left flow.
            settings.FindByName<Picker>("pkr_sprache").SelectedIndex = 0;
            main = Phone.Top(app);
            Assert.Equal("أهلاً وسهلاً", main.FindByName<Label>("Lbl_welcome").Text);
            Assert.Equal(FlowDirection.RightToLeft, main.FlowDirection);
            Assert.Equal("حرف صامت", App._alphabet[1].kategorie);

            // Sleep comes before Restart so that the restarted app loads the chosen language "ar".
            app.SendSleep();
            app = Phone.Restart();
            Assert.Equal("ar", App._mySettings.sprache);
            Assert.Equal("أهلاً وسهلاً", Phone.Top(app).FindByName<Label>("Lbl_welcome").Text);
        }

        [Fact]
        public void DeletingStatisticsAsksFirstAndStaysDeleted()
        {
            var app = Phone.StartWith(s =>
            {
                foreach (var l in s.lernenAlphabet.Take(3))
                {
                    l.gelernt = true;
                    l.anzRichtig = 2;
                    l.anzFalsch = 1;
                    l.zuLetzt = true;
                }
            });
            var settings = Open(app, "Btn_settings");
            void Press(string button) => ((IButtonController)settings.FindByName<Button>(button)).SendClicked();

            // A queued "break operation" reply declines the next confirmation, so the counts stay
            // at 9; with no reply queued, the second press clears them.
            AndroidHost.AndroidHost.Answers.Enqueue("break operation");
            Press("Btn_Vok_delStat");
            Assert.StartsWith("Alert | New expressions will create!", AndroidHost.AndroidHost.Dialogs.Single());
            Assert.Equal(9, App._mySettings.lernenAlphabet.Sum(l => l.anzRichtig + l.anzFalsch));

            Press("Btn_Vok_delStat");
            // Deleting statistics clears counts and last-result flags but keeps learned flags in
            // both the settings and the alphabet.
            Assert.Equal(0, App._mySettings.lernenAlphabet.Sum(l => l.anzRichtig + l.anzFalsch));
            Assert.DoesNotContain(App._mySettings.lernenAlphabet, l => l.zuLetzt);
            Assert.Equal(3, App._mySettings.lernenAlphabet.Count(l => l.gelernt));
            Assert.Equal(3, App._alphabet.Count(k => k.gelernt));

            // Delete-all also does nothing when declined and clears every learned flag when
            // confirmed.
            AndroidHost.AndroidHost.Answers.Enqueue("break operation");
            Press("Btn_Vok_delAll");
            Assert.Equal(3, App._alphabet.Count(k => k.gelernt));
            Press("Btn_Vok_delAll");
            Assert.DoesNotContain(App._mySettings.lernenAlphabet, l => l.gelernt);
            Assert.DoesNotContain(App._alphabet, k => k.gelernt);

            // After sleep and restart, none of the deleted progress comes back.
            app.SendSleep();
            Phone.Restart();
            Assert.DoesNotContain(App._mySettings.lernenAlphabet, l => l.gelernt || l.anzRichtig + l.anzFalsch > 0);
            Assert.DoesNotContain(App._alphabet, k => k.gelernt);
        }

        [Fact]
        public void AboutsImageOpensItsAddressInTheBrowser()
        {
            var about = Open(Phone.StartFresh(), "Btn_about");
            Assert.Same(about.Children[0], about.CurrentPage);
            // Phone.Printed captures console output while the image with that ClassId is touched,
            // and the only output is one browser line.
            string printed = Phone.Printed(() => Phone.Touch(Phone.All<Image>(about.CurrentPage).Single(i => i.ClassId == "torleTix")));
            Assert.Equal("[browser] https://apps-page.example/", printed.Trim());
        }
    }
}
