/*
 * Shows one entry of App._alphabet at the index stored in App._mySettings.aktBuchstabe and lets
 * the user move through the list. The toolbar buttons and horizontal swipes both go through
 * Blättern, which updates the binding and the stored index together. The learned switch writes its
 * value both into the matching settings entry and into the bound item. Static fields hold state
 * shared by every instance of the page.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_Ugaritic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Pmd_AlphabetDetail : ContentPage
    {
        /// <summary>
        /// Static, so the swipe hint appears only once for all instances of the page.
        /// </summary>
        public static bool _wipeKomment = true;
        /// <summary>
        /// Static; each new page overwrites it with its own switch.
        /// </summary>
        public static Switch _switchGelernt;

        public Pmd_AlphabetDetail()
        {
            InitializeComponent();

            _switchGelernt = Swch_gelernt;
            if (BindingContext == null)
            {
                BindingContext = App._alphabet[App._mySettings.aktBuchstabe];
            }
        }

        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {

        }

        private void Swch_gelernt_Toggled(object sender, ToggledEventArgs e)
        {
            // Looks up the settings entry whose id equals the bound item's code_hex.
            App._mySettings.lernenAlphabet.Where(b => b.id == (BindingContext as X_Ugaritic.Keilschrift).code_hex).FirstOrDefault().gelernt = e.Value;
            (BindingContext as X_Ugaritic.Keilschrift).gelernt = e.Value;
        }

        double xAmount;

        private async void Btn_next_Activated(object sender, EventArgs e)
        {
            Blättern(1);
            if (_wipeKomment)
            {
                await DisplayAlert(":-)", Resx.Resources.wipe, Resx.Resources.answOK);
                _wipeKomment = false;
            }
        }

        private async void Btn_prev_Activated(object sender, EventArgs e)
        {
            Blättern(-1);
            if (_wipeKomment)
            {
                await DisplayAlert(":-)", Resx.Resources.wipe, Resx.Resources.answOK);
                _wipeKomment = false;
            }
        }

        void Blättern(int ink)
        {
            var nu = App._mySettings.aktBuchstabe + ink;

            // Out-of-range moves are ignored; for example, at index 0 with ink -1, nu is -1 and
            // nothing changes.
            if (nu >= 0 & nu < App._alphabet.Count)
            {
                BindingContext = App._alphabet[nu];
                App._mySettings.aktBuchstabe = nu;
            }
        }

        private void PanGest_PanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Started:
                    // Resetting here keeps a gesture with no Running update from reusing the
                    // previous swipe's distance.
                    xAmount = 0;
                    break;
                case GestureStatus.Running:
                    xAmount = e.TotalX;
                    break;
                case GestureStatus.Completed:
                    // A swipe further than 40 units to the left goes forward, and one further than
                    // 40 to the right goes back; shorter moves do nothing.
                    if (xAmount < -40)
                    {
                        Blättern(1);
                    }
                    if (xAmount > 40)
                    {
                        Blättern(-1);
                    }
                    break;
            }
        }
    }
}
