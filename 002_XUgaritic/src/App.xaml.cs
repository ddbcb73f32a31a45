using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

using Xamarin.Essentials;
using Xamarin.Forms;

namespace X_Ugaritic
{
    public partial class App : Application
    {
        // persisted and editable datalists from embedded ressources
        public static List<Keilschrift> _alphabet;
        public static List<Info> _info;
        // signal for resetting data
        public static bool _reset = false;

        // global app settings as Properties of the app
        public static AppSettings _mySettings;

        /// <summary>
        /// Settings must be loaded and the resource culture set before InitializeComponent, because
        /// the XAML markup extensions read the chosen language while the page is being built.
        /// </summary>
        public App()
        {
            // load application properties
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("appSettings"))
            {
                // Stored settings are a JSON string under "appSettings". A null result falls back
                // to English defaults, so _mySettings is never null after this block.
                _mySettings = JsonConvert.DeserializeObject<AppSettings>(Xamarin.Forms.Application.Current.Properties["appSettings"] as string);
                if (_mySettings == null)
                    _mySettings = new AppSettings { sprache = "en" };
            }
            else
                _mySettings = new AppSettings { sprache = "en" };
            // The language code also feeds the CultureInfo constructor below, so an empty value is
            // replaced with "en".
            if (string.IsNullOrEmpty(_mySettings.sprache))
                _mySettings.sprache = "en";

            //display ressources in chooosen language
            X_Ugaritic.Resx.Resources.Culture = new System.Globalization.CultureInfo(_mySettings.sprache);

            // Normal start
            InitializeComponent();
            // The main page is wrapped in a NavigationPage so that later pages can be pushed onto
            // a stack.
            MainPage = new NavigationPage(new MainPage());
        }

        //liefert den Text aus einem RESX im aktiven Sprachkontext
        public static string GetResxText(string text)
        {
            // Looks up the text in the language saved in the settings, not in the current UI
            // culture. Returns null when the key is unknown.
            System.Resources.ResourceManager rm = new ResourceManager(typeof(X_Ugaritic.Resx.Resources));
            return rm.GetString(text, new System.Globalization.CultureInfo(_mySettings.sprache));
        }
        //liefert die direction der Schrift im aktiven Sprachkontext
        internal static TextAlignment GetTextAllaignment()
        {
            // A resource value for flowDirection containing "ToLeft" marks a right-to-left
            // language. Such text is aligned to the End.
            if (X_Ugaritic.Resx.Resources.flowDirection.Contains("ToLeft"))
                return TextAlignment.End;
            else
                return TextAlignment.Start;
        }

        /// <summary>
        /// Uses the same "ToLeft" test as GetTextAllaignment, so the flow direction and the
        /// alignment always agree.
        /// </summary>
        internal static FlowDirection GetFlowDirection()
        {
            if (X_Ugaritic.Resx.Resources.flowDirection.Contains("ToLeft"))
                return FlowDirection.RightToLeft;
            else
                return FlowDirection.LeftToRight;
        }

        /// <summary>
        /// The alphabet is reloaded from the embedded XML for the current language on every start.
        /// The file name depends on sprache, so a null value is replaced first.
        /// </summary>
        protected override async void OnStart()
        {
            if (_mySettings.sprache == null) _mySettings.sprache = "en";
            // lade Alphabet für jeden Start
            _alphabet = await XStorage.GetEmbeddedXML<List<Keilschrift>>("Keilschrift_Ugarit_" + _mySettings.sprache + ".xml");

            // LERN Vokabeln
            // wenn nicht im App geladen, Liste aus bestehendem Alphabet checken und fertigen
            if (_mySettings.lernenAlphabet.Count == 0)
            {
                // fertige Lernliste aus Alphabet entwickeln
                foreach (var item in _alphabet)
                {
                    // On first run, one learning entry is built per letter, keyed by code_hex, and
                    // stored at once.
                    _mySettings.lernenAlphabet.Add(new LernElement(item.code_hex, item.arabisch, item.latein));
                }
                // neu schreiben der globalen Daten
                Xamarin.Forms.Application.Current.Properties["appSettings"] = JsonConvert.SerializeObject(_mySettings);
            }
            else
            {
                //aktuellen gelernt Status aus myGlobal in Keilschrift aktualisieren
                foreach (var item in _mySettings.lernenAlphabet)
                {
                    // Progress is matched to letters by latein, not by id. Letters with no match
                    // keep their default gelernt value.
                    var x = _alphabet.Where(b => item.latein == b.latein).FirstOrDefault();
                    if (x != null) x.gelernt = item.gelernt;
                }
            }
        }

        /// <summary>
        /// Settings are saved on sleep because a mobile app may be ended without further notice.
        /// </summary>
        protected override void OnSleep()
        {
            // aktuelle Einstellungen in Resources speichern
            Xamarin.Forms.Application.Current.Properties["appSettings"] = JsonConvert.SerializeObject(_mySettings);
            // The save call is not awaited, so OnSleep returns before the write has finished.
            Xamarin.Forms.Application.Current.SavePropertiesAsync();

        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
