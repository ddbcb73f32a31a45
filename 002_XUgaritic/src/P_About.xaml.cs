/*
 * Shows a tabbed settings and about page that opens on a chosen tab, lets the user switch the app
 * language and clears learning statistics. On appearing it sets the layout direction and selects
 * the picker entry for the stored language. The first picker change event is ignored, because it
 * comes from that setup and not from the user. A later change sets App._reset, switches the
 * resource culture and closes the page, and OnDisappearing then reloads the alphabet for the new
 * language. Both delete buttons ask for confirmation first, then save App._mySettings as JSON in
 * the application properties.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;

using System.Globalization;

using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Newtonsoft.Json;

namespace X_Ugaritic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_About : TabbedPage
    {
        /// <summary>
        /// Index into Children of the tab shown on appearing; it must lie within the number of
        /// tabs.
        /// </summary>
        private int ziel;

        /// <summary>
        /// Stays true until the first SelectedIndexChanged, which is raised when Page_Appearing
        /// sets the index.
        /// </summary>
        private bool gestartet = true;

        public P_About(int pZiel)
        {
            InitializeComponent();

            this.ziel = pZiel;
        }

        private void Page_Appearing(object sender, EventArgs e)
        {
            // Any resource value containing "ToLeft" gives a right-to-left layout.
            this.FlowDirection = (Resx.Resources.flowDirection.Contains("ToLeft")) ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;

            // Must match the index order in Pkr_Sprache_SelectedIndexChanged (0 ar, 1 en, 2 de);
            // any other stored language shows index 0.
            switch (App._mySettings.sprache)
            {
                case "de":
                    pkr_sprache.SelectedIndex = 2;
                    break;
                case "en":
                    pkr_sprache.SelectedIndex = 1;
                    break;
                default:
                    pkr_sprache.SelectedIndex = 0;
                    break;
            }

            this.CurrentPage = this.Children[ziel];

        }

        protected async override void OnDisappearing()
        {
            base.OnDisappearing();

            // Set only by a language change; the reload uses the embedded file named for the
            // language, for example "de" gives Keilschrift_Ugarit_de.xml.
            if (App._reset)
            {
                App._alphabet = await XStorage.GetEmbeddedXML<List<Keilschrift>>($"Keilschrift_Ugarit_{App._mySettings.sprache}.xml");
                App._info = null;
            }
        }

        private async Task<bool> Bestätigung(string msg)
        {
            return await DisplayAlert(Resx.Resources.alert, msg, Resx.Resources.alertAntwort_ja, Resx.Resources.alertAntwort_nein);
        }

        /// <summary>
        /// Resets the counters and the last-answer flag but keeps each entry's learned flag.
        /// </summary>
        private async void Btn_ABC_delStat_Clicked(object sender, EventArgs e)
        {
            if (await Bestätigung(Resx.Resources.obStatistikTeilLöschen))
            {
                foreach (LernElement lernElement in App._mySettings.lernenAlphabet)
                {
                    lernElement.anzFalsch = 0;
                    lernElement.anzRichtig = 0;
                    lernElement.zuLetzt = false;
                }
                Application.Current.Properties["appSettings"] = JsonConvert.SerializeObject(App._mySettings);
                await Application.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// Clears learned in both the settings entries and the loaded alphabet, so the in-memory
        /// list matches what is saved.
        /// </summary>
        private async void Btn_ABC_delAll_Clicked(object sender, EventArgs e)
        {
            if (await Bestätigung(Resx.Resources.obStatistikAlleLöschen))
            {
                foreach (LernElement lernElement in App._mySettings.lernenAlphabet)
                {
                    lernElement.anzFalsch = 0;
                    lernElement.anzRichtig = 0;
                    lernElement.zuLetzt = false;
                    lernElement.gelernt = false;
                }
                foreach (Keilschrift keilschrift in App._alphabet)
                {
                    keilschrift.gelernt = false;
                }
                Application.Current.Properties["appSettings"] = JsonConvert.SerializeObject(App._mySettings);
                await Application.Current.SavePropertiesAsync();
            }
        }

        private async void Img_Clicked(object sender, EventArgs e)
        {
            Image my = sender as Image;

            // Only the image with ClassId "torleTix" opens a link; a tap on any other image does
            // nothing.
            if (my.ClassId == "torleTix")
            {
                await Launcher.OpenAsync(new Uri("https://apps-page.example/"));
            }
        }

        private async void Pkr_Sprache_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (gestartet)
            {
                gestartet = false;
            }
            else
            {
                App._reset = true;

                switch (pkr_sprache.SelectedIndex)
                {
                    case 0:
                        App._mySettings.sprache = "ar";
                        break;
                    case 1:
                        App._mySettings.sprache = "en";
                        break;
                    case 2:
                        App._mySettings.sprache = "de";
                        break;
                    default:
                        App._mySettings.sprache = "en";
                        break;

                }
                // Later resource lookups, such as the texts of the next pages, use this culture.
                Resx.Resources.Culture = new CultureInfo(App._mySettings.sprache);

                // Closing the page runs OnDisappearing, which reloads the data in the new
                // language.
                await Navigation.PopAsync();
            }
        }
    }
}
