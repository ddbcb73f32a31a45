/*
 * Builds one multiple-choice question about the alphabet. It takes a random learning entry, finds
 * the matching letter by code_hex, and adds three other distinct letters as wrong answers. It then
 * rotates the correct answer into a random one of four slots. It returns the chosen learning entry
 * so the caller can update its progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;


namespace X_Ugaritic
{
    //Eine Frage des Quizzes
    public class Frage
    {
        /// <summary>
        /// fID, fTyp and fLevel are serialized as XML attributes; the remaining properties are not
        /// marked.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public String fID { get; set; } //aus Element.id gesetzt
        [System.Xml.Serialization.XmlAttribute]
        public String fTyp { get; set; } //aus Element.Typ gesetzt
        [System.Xml.Serialization.XmlAttribute]
        public String fLevel { get; set; } // "5"...
        public String fObjekt { get; set; } //  --> das abgefragte Objekt
        public String fThema { get; set; } // "Alphabet",...
        public String fText { get; set; } // Fragetext
        public String f_de { get; set; } // deutsch zur Kategorie
        public String f_en { get; set; } // english
        public String f_farbe { get; set; } // für den Satz der 4 angebotenen Antworten reserviert
        public List<Antwort> fAntworten { get; set; }//enthält 1 richtige und 3 falsche Antworten

        public Frage()
        {
            // StelleFrage appends to this list and marks index 0 as correct, so it expects a fresh
            // instance whose list is still empty.
            fAntworten = new List<Antwort>(); //temp, im Quiz spater je Instanz zufällig befüllen
        }

        //Frage für das alphabet Quiz stellen -->Eine richtig und drei falsche in 4 Antwortausprachen
        public LernElement StelleFrage(int fArt, List<LernElement> lernDaten, List<Keilschrift> lernMenge)
        {
            // Seeding from a new Guid's hash gives a different sequence even when several
            // questions are built in quick succession.
            Random r = new Random(Guid.NewGuid().GetHashCode());

            LernElement thisLE = lernDaten[r.Next(lernDaten.Count)];

            // The letter is matched by comparing Keilschrift.code_hex with LernElement.id.
            int istFrage = lernMenge.FindIndex(a => a.code_hex == thisLE.id);

            // The correct index goes in first, so its answer is added first; the loop then draws
            // until there are four distinct indices, which requires lernMenge to hold at least
            // four letters.
            List<int> Frageindex = new List<int>() { istFrage };
            do
            {
                int thisIndex = r.Next(lernMenge.Count);
                if (Frageindex.FindIndex(a => a == thisIndex) < 0) Frageindex.Add(thisIndex);
            }
            while (Frageindex.Count < 4);

            this.fText = X_Ugaritic.Resx.Resources.frageText_1;
            // fArt must be 0, 1 or 2, since only these cases fill fAntworten.
            switch (fArt)
            {
                case 0: //Ugaritic -> Arabisch, Latein
                    this.fObjekt = lernMenge[istFrage].code_hex;
                    for (int i = 0; i < Frageindex.Count; i++)
                    {
                        this.fAntworten.Add(new Antwort { aText = lernMenge[Frageindex[i]].arabisch + " ... " + lernMenge[Frageindex[i]].latein, aStatus = false });
                    }
                    break;
                case 1: // Arab +Lat->Ugaritic
                    this.fObjekt = lernMenge[istFrage].arabisch + " ... " + lernMenge[istFrage].latein;
                    for (int i = 0; i < Frageindex.Count; i++)
                    {
                        this.fAntworten.Add(new Antwort { aText = lernMenge[Frageindex[i]].code_hex, aStatus = false });
                    }
                    break;
                case 2: // ugaritic -> code name
                    this.fObjekt = lernMenge[istFrage].code_hex;
                    for (int i = 0; i < Frageindex.Count; i++)
                    {
                        this.fAntworten.Add(new Antwort { aText = lernMenge[Frageindex[i]].name, aStatus = false });
                    }
                    break;
            }
            // Suppose Frageindex is {7, 2, 11, 0} and swap is 3. Then the correct answer for 7
            // moves to slot 3 and the answer for 0 moves to slot 0. If swap is 0, the order stays
            // as it was.
            this.fAntworten[0].aStatus = true;
            int swap = r.Next(4);
            Antwort swapItem = this.fAntworten[0];
            this.fAntworten[0] = this.fAntworten[swap];
            this.fAntworten[swap] = swapItem;

            return thisLE;
        }
    }
}
