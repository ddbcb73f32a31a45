/*
 * Shows the Ugaritic alphabet as a master-detail page: the master is a grid of tappable letter
 * tiles, and the detail shows the selected letter. On each appearance, the page loads the alphabet
 * list once from an embedded XML file for the current language and builds the tiles. It then
 * restores the last selected letter from App._mySettings.aktBuchstabe. A tap puts that letter into
 * the static _rubrik, opens a fresh detail page and writes the letter's position back to the
 * settings.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_Ugaritic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Pmd_Alphabet : MasterDetailPage
    {
        /// <summary>
        /// Static, so other pages can read the current letter without holding a reference to this
        /// page.
        /// </summary>
        public static Keilschrift _rubrik;

        public Pmd_Alphabet()
        {
            InitializeComponent();
        }


        async private void ContentPage_Appearing(object sender, EventArgs e)
        {
            if(Device.RuntimePlatform == Device.Android)
            {
                ToolbarItems.Remove(Btn_goBack);
            }

            IsPresented = true;
            // Right-to-left is used whenever the localized flowDirection resource contains
            // "ToLeft".
            FlowDirection = Resx.Resources.flowDirection.Contains("ToLeft") ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            // Loaded only when App._alphabet is null, so the list is parsed once and reused on
            // later appearances.
            if (App._alphabet == null)
                App._alphabet = await XStorage.GetEmbeddedXML<System.Collections.Generic.List<Keilschrift>>($"Keilschrift_Ugarit_{App._mySettings.sprache}.xml");
            // Skips rebuilding once the grid already has at least 28 children, so repeated
            // Appearing events do not stack duplicate tiles.
            if (this.MasterPage.alphabetGrid.Children.Count < 28)
                CreateAlphabet();
            // For a value of 0, both branches pick element 0.
            if (App._mySettings.aktBuchstabe != 0)
                _rubrik = App._alphabet[App._mySettings.aktBuchstabe];
            else
                _rubrik = App._alphabet[0];
            Detail.Title = _rubrik.name;
        }

        private void CreateAlphabet()
        {
            for (int zeile = 0; zeile < 8; zeile++)
            {
                for (int spalte = 0; spalte < 4; spalte++)
                {
                    // Tiles fill row by row in four columns; row 2, column 3 gives index 2*4+3 =
                    // 11.
                    int index = zeile * 4 + spalte;
                    // The break only leaves the inner loop, but every later row breaks at once
                    // too, so no tile is made past the list's end.
                    if (index >= App._alphabet.Count) break;
                    
                    var unicode = new Label { FontSize = 35, FontAttributes = FontAttributes.Bold, TextColor = Color.White, VerticalTextAlignment = TextAlignment.Start, HorizontalTextAlignment = TextAlignment.Center };
                    unicode.SetBinding(Label.TextProperty, "code_hex");
                    if(Device.RuntimePlatform == Device.Android)
                    {
                        unicode.FontFamily = "NotoSansUgaritic-Regular.ttf#Noto Sans Ugaritic";
                    }
                    var arabisch = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.End, TextColor = Color.White};
                    arabisch.SetBinding(Label.TextProperty, "arabisch");
                    var lateinisch = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Start, TextColor = Color.White };
                    lateinisch.SetBinding(Label.TextProperty, "latein");
                    var arabischstack = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.CenterAndExpand };
                    arabischstack.Children.Add(lateinisch);
                    arabischstack.Children.Add(arabisch);


                    // The letter is set as BindingContext, which feeds the three label bindings
                    // and is read back in Tgr_Tapped.
                    var stack = new StackLayout { HeightRequest=69, BackgroundColor = Color.FromHex("#03A9F4"), Padding = 3, BindingContext = App._alphabet[index] };
                    
                    var tgr = new TapGestureRecognizer();
                    tgr.Tapped += Tgr_Tapped;
                    stack.GestureRecognizers.Add(tgr);
                    stack.Children.Add(unicode);
                    stack.Children.Add(arabischstack);
                    stack.SetValue(Grid.RowProperty, zeile);
                    stack.SetValue(Grid.ColumnProperty, spalte);
                    this.MasterPage.alphabetGrid.Children.Add(stack);
                }
            }
        }

        private void Tgr_Tapped(object sender, EventArgs e)
        {
            // Ignores taps whose tile is not bound to a Keilschrift.
            if (!(((sender as StackLayout).BindingContext) is Keilschrift zeichen))
                return;

            Page detailPage = new Pmd_AlphabetDetail();
            detailPage.Title = zeichen.name;
            // setze den Wert, der an Detail übergeben wird
            _rubrik = zeichen;
            detailPage.BindingContext = zeichen;
            Detail = new NavigationPage(detailPage);

            //Aktuellen Buchstaben auf App._mySettings.aktBuchstabe setzen
            LernElement neuesElement = App._mySettings.lernenAlphabet.Where(x => x.id == zeichen.code_hex).FirstOrDefault();
            Pmd_AlphabetDetail._switchGelernt.IsToggled = neuesElement.gelernt;
            // Stores the position within lernenAlphabet, which Appearing later uses to index
            // App._alphabet.
            App._mySettings.aktBuchstabe = App._mySettings.lernenAlphabet.IndexOf(neuesElement);

            // Closes the master pane so the new detail page is visible.
            IsPresented = false;

        }

        private void Btn_hamburger_Activated(object sender, EventArgs e)
        {
            IsPresented = !IsPresented;
        }

        async private void btn_goBack_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
