/*
 * Holds one dictionary word as seven strings; none carry XmlAttribute, so XmlSerializer would map
 * them to elements.
 */
using System.Xml.Serialization;

namespace X_Ugaritic
{
    public class Word
    {
        public string ugaritic { get; set; }
        public string prons { get; set; }
        public string arabic { get; set; }
        public string english { get; set; }
        public string german { get; set; }
        public string hint { get; set; }
        public string grmr { get; set; }
    }
}
