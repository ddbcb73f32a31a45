/*
 * Runs a quiz over the learned Ugaritic alphabet entries. The constructor shows how many entries
 * are learned out of all of them. On appearing, the page loads the shared alphabet from embedded
 * XML if it is not loaded yet and keeps only the learned entries. Each next-question click builds
 * a Frage with a random mode, which picks the current element. Tapping an answer updates that
 * element's right or wrong count and locks the list until the next question. With fewer than five
 * learned entries, the question and results buttons are disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using X_Ugaritic.Resx;

namespace X_Ugaritic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class P_Quiz : ContentPage
    {
        Frage frage;
        /// <summary>
        /// Seeded from a new Guid's hash, so each page instance gets its own sequence.
        /// </summary>
        Random rnd = new Random(Guid.NewGuid().GetHashCode());
        List<Keilschrift> lernMenge;
        List<LernElement> lernDaten;
        /// <summary>
        /// Set by StelleFrage on each next-question click and null before the first one.
        /// </summary>
        LernElement aktLernelement = null;
        public P_Quiz()
        {
            InitializeComponent();
            
            // At this point this is the full settings list, so the title counts learned entries
            // against all entries, e.g. 3 of 20.
            lernDaten = App._mySettings.lernenAlphabet;
            BindingContext = new Frage()
            {
                fText = string.Format(Resx.Resources.übenTitelIntro, lernDaten.Where(p=>p.gelernt==true).Count(), lernDaten.Count)
            };
            lbl_frageteilAllg.IsVisible = false;
            
            FlowDirection = Resx.Resources.flowDirection.Contains("ToLeft") ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
        }

        private async void ContentPage_Appearing(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android) { ToolbarItems.Remove(Btn_goBack); }

            if (App._alphabet == null)
            {
                App._alphabet = await XStorage.GetEmbeddedXML<List<Keilschrift>>($"Keilschrift_Ugarit_{App._mySettings.sprache}.xml");
            }

            lernMenge = App._alphabet;


            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            // Narrows the list to learned entries, which are the only ones StelleFrage draws from.
            lernDaten = lernDaten.Where(el => el.gelernt).ToList();

            // With 3 learned entries, stand is 3 and the mind5 message shows that count.
            if (lernDaten == null || lernDaten.Count < 5)
            {
                int? stand = 0;
                if (lernDaten != null) { stand = lernDaten.Count; }
                await DisplayAlert(Resx.Resources.hinweis, string.Format(Resx.Resources.mind5, stand), Resx.Resources.ok);
                btn_nxtQuestion.IsEnabled = false;
                btn_results.IsEnabled = false;
            }
        }

        private async void LV_antworten_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Returns early when the tap leaves no selected item.
            if (LV_antworten.SelectedItem == null) { return; }
            if ((LV_antworten.SelectedItem as Antwort).aStatus)
            {
                await DisplayAlert(Resx.Resources.hinweisRichtig, string.Format(Resx.Resources.antRichtig, frage.fObjekt, (LV_antworten.SelectedItem as Antwort).aText), Resx.Resources.ok);
                aktLernelement.anzRichtig++;
                aktLernelement.zuLetzt = true;
            }
            else
            {
                // Finds the answer marked correct so the message can show it.
                Int32 nIndex = frage.fAntworten.FindIndex(a => a.aStatus == true);

                await DisplayAlert(Resx.Resources.hinweisFalsch, string.Format(Resx.Resources.antFalsch, frage.fObjekt, frage.fAntworten[nIndex].aText), Resx.Resources.ok);
                aktLernelement.anzFalsch++;
                aktLernelement.zuLetzt = false;
            }
            (sender as ListView).IsEnabled = false;
        }

        private async void Btn_goBack_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        private async void Btn_results_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new P_Qergebnisse());
        }

        private void Btn_nxtQuestion_Clicked(object sender, EventArgs e)
        {
            frage = new Frage();
            // Yields 0, 1 or 2, passed to StelleFrage as the question mode.
            int trialMode = rnd.Next(3);

            lbl_frageteilAllg.IsVisible = true;
            aktLernelement = frage.StelleFrage(trialMode, lernDaten, lernMenge);
            BindingContext = frage;
            LV_antworten.ItemsSource = frage.fAntworten;
            // Re-enables the list, which the tap handler disables after each answer.
            LV_antworten.IsEnabled = true;
        }
    }
}
