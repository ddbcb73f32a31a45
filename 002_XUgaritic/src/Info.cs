namespace X_Ugaritic
{
    // Ein Informationsthema aus Info_{sprache}.xml
    public class Info
    {
        public string hinweis { get; set; } // Titel des Themas
        public string datum { get; set; }
        public string text { get; set; }
    }
}
