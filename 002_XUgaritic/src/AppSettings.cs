using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace X_Ugaritic
{
    // Achtund App.OnStart @ Übernahme Lernfortschritt aus Alphabet
    public class AppSettings
    {
        public int aktZitat { get; set; } // Welt der Sprachen Index Bild
        public int aktBild { get; set; } // Welt der Sprachen Index Bild
        public string sprache { get; set; } //{ "en" ; "fr" ; "de" ...}

        public int aktBuchstabe { get; set; } // letzter gelesener Buchstabe im Alphabet
        public int aktRubrik { get; set; } // letzte zugeiffene Parter-Frame

        /// <summary>
        /// Holds the learning progress that is saved as JSON. App.OnStart copies gelernt from here
        /// into the loaded alphabet.
        /// </summary>
        public List<LernElement> lernenAlphabet { get; set; } // ErgebnisListe Keilschrift (!= Alphabet.gelernt) für App.Sleep / App.Start 
        public AppSettings()
        { 
            // The list is created here, so a freshly created instance can be added to straight
            // away.
            lernenAlphabet = new List<LernElement>();
        }
    }
}
