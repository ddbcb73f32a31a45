/*
 * The app's start page. Each time it appears, it sets the page's reading direction and title,
 * resets App._reset, calls App.GetTextAllaignment, and fills its labels and buttons with text from
 * the localized resources. Each button handler pushes a new page of its own type onto the
 * navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using X_Ugaritic.Resx;

namespace X_Ugaritic
{
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
           
        }


        /// <summary>
        /// Runs on every appearance, not only on construction, so the texts are reread from the
        /// resources each time under the current UI culture.
        /// </summary>
        private void CP_Welcome_Appearing(object sender, EventArgs e)
        {

            // A resource value such as "RightToLeft" contains "ToLeft" and gives right-to-left.
            // Any other value, "LeftToRight" included, falls to left-to-right.
            FlowDirection = Resx.Resources.flowDirection.Contains("ToLeft")
                  ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            App._reset = false;
            App.GetTextAllaignment();
            Title = Resx.Resources.appName;

            Lbl_welcome.Text=Resx.Resources.welcome;
            Lbl_welcomeText.Text=Resx.Resources.welcomeText;

            Btn_alphabet.Text = Resx.Resources.alphabet;
            Btn_about.Text = Resx.Resources.about;
            Btn_quiz.Text = Resx.Resources.quiz;
            Btn_write.Text = Resx.Resources.write;
            Btn_info.Text = Resx.Resources.info;
            Btn_settings.Text = Resx.Resources.settings;
            Btn_ergebnisse.Text = Resx.Resources.ergebnisse;
            Btn_dictionary.Text = Resx.Resources.dictionary;
        }

        private async void Btn_alphabet_Activated(object sender, EventArgs e)
        {
            // Every tap creates a fresh page instance, so repeated taps stack separate copies.
            await Navigation.PushAsync(new Pmd_Alphabet());
        }

        private async void Btn_quiz_Activated(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new P_Quiz());
        }

        private async void Btn_write_Activated(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new P_Schreiben());
        }

        private async void Btn_info_Activated(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Pmd_Info());
        }

        private async void Btn_about_Activated(object sender, EventArgs e) 
        {
            // ClassId must hold integer text. Convert.ToInt32 returns 0 for null and throws
            // FormatException on non-numeric text.
            int num = Convert.ToInt32(((ToolbarItem)sender).ClassId);
            await Navigation.PushAsync(new P_About(num));
        }

        private async void Btn_ergebnisse_Activated(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new P_Qergebnisse());
        }

        private async void Btn_dictionary_Activated(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new P_SmallDictionary());
        }


    }
}
