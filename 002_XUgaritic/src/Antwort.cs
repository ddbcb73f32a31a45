/*
 * Holds one quiz answer as plain strings; in Frage.StelleFrage only the correct answer ends with
 * aStatus true.
 */
namespace X_Ugaritic
{
    public class Antwort
    {
        public string id { get; set; }
        public bool aStatus { get; set; }
        public string aText { get; set; }
        public string aDeutsch { get; set; }
        public string aArabisch { get; set; }
        public string aAktion { get; set; }
        public string aGender { get; set; }
    }
}
