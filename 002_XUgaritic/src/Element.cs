/*
 * Maps one XML element to a flat record whose data all sits in attributes; XmlSerializer reads
 * each attribute by the property's own name.
 */
using System.Xml.Serialization;

namespace X_Ugaritic
{
    public class Element
    {
        /// <summary>
        /// Each property name is also the XML attribute name, so renaming any of them, including
        /// the non-ASCII häufigkeit, stops existing XML data from loading into it.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string de { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string ar { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string w_gender { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string kategorie{ get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string name { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string klein { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string bild { get; set; }
        /// <summary>
        /// Kept as a string like every other field here, so any numeric use has to be parsed by the
        /// caller.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string häufigkeit { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string aussprache { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string hinweis { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string beispiele { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string beispiel_ar { get; set; }
    }
}
