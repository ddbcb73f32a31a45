namespace X_Ugaritic
{
    //
    // Element zu Leitner Kartei Methode für ein Vokabel....
    //
    public class LernElement
    {
        /// <summary>
        /// This links to Keilschrift.code_hex, although App.OnStart matches saved progress by
        /// latein.
        /// </summary>
        public string id { get; set; } // code_hex korrespondiert mit Klasse Keilschrift
        public string latein { get; set; }
        public string arabisch { get; set; }
        public string imageath { get; set; } // repräsentatives Path-Image (optional)
        public bool gelernt { get; set; } // `1=true` oder `0` = false
        public int anzRichtig { get; set; }
        public int anzFalsch { get; set; }
        public bool zuLetzt { get; set; } // letzte Frage

        /// <summary>
        /// A new entry starts as not learned, with both counters at zero.
        /// </summary>
        public LernElement(string eID, string eArabisch, string eLatein)
        {
            id = eID;
            arabisch = eArabisch;
            latein = eLatein;
            gelernt = false;
            anzRichtig = 0;
            anzFalsch = 0;
            zuLetzt = false;
        }
    }
}
