/*
 * Holds one cuneiform letter for display and quiz use. Only gelernt raises change notifications,
 * so bound list views refresh when the learned flag flips; the other string properties do not
 * notify.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace X_Ugaritic
{
    public class Keilschrift: INotifyPropertyChanged
    {
        public string name { get; set; }
        public string code_hex { get; set; }
        public string charName { get; set; }
        public string latein { get; set; }
        public string arabisch { get; set; }
        public string hinweis { get; set; }
        public string beispiele { get; set; }
        public string kategorie { get; set; }
        public string codepoint { get; set; }

        
        /// <summary>
        /// new bool() is false, so every letter starts as not learned.
        /// </summary>
        private bool p_gelernt=new bool();
        //
        // Eigenschaftswert (für die Berücksichtigung im Quiz nach der Reverenz= true setzen
        //
        public bool gelernt
        {
            // Notification fires on every set, even when the value does not change.
            set 
            {
                p_gelernt=value;
                OnPropertyChanged("gelernt");
            }
            get
            {
                return p_gelernt;
            }
        }

        #region INotifyPropertyChanged Members
        // Für die Aktualisierung der Listview bei änderung übergebener Werta
        //
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
