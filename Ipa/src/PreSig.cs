/*
 * Chooses and runs the presentation rule for the current object. Init looks up a Pre0 subclass by
 * object-type number, creating and caching it on first use, and reinitialises it with the object's
 * element; the other members then forward to that selection. Because one instance per type number
 * is reused for every object of that type, callers must call Init for each object before GetSn,
 * SetPre or the Get methods. An unknown number leaves no selection, and every forwarding member
 * then returns an empty sign or false.
 */
using System.Collections.Generic;

using System.Xml.Linq;

namespace Ipa
{
    public class PreSig
    {
        /// <summary>
        /// Cache of rule instances by type number; only numbers that produced a rule are stored.
        /// </summary>
        private Dictionary<int, Pre0> m_pres;
        /// <summary>
        /// Rule chosen by the last Init; null when that number has no rule.
        /// </summary>
        private Pre0 m_sel;

        /// <summary>
        /// Passed only to the Pre12001 rule when it is created.
        /// </summary>
        private Dictionary<string, string> m_lageKat;

        public PreSig(Dictionary<string, string> lageKat)
        {
            m_pres = new Dictionary<int, Pre0>();
            m_sel = null;

            // The caller's dictionary is stored by reference, not copied.
            m_lageKat = lageKat;
        }

        public void Init(int axNo, XElement xeAx)
        {
            // Cleared first so a failed lookup never leaves the previous object's rule selected.
            m_sel = null;
            // On a miss TryGetValue sets m_sel to null, and AddPre then tries to create the rule.
            if (!m_pres.TryGetValue(axNo, out m_sel))
                AddPre(axNo);
            // Init runs on cached instances too, so fields left from the previous object of the
            // same type are replaced.
            if (m_sel != null)
                m_sel.Init(axNo, xeAx);
        }

        /// <summary>
        /// Null when the last Init had an unknown number.
        /// </summary>
        public Pre0 SelPre
        { get { return m_sel; } }

        /// <summary>
        /// Maps a type number to a new rule instance; a number not in the chain leaves m_sel null.
        /// </summary>
        private void AddPre(int objNo)
        {
            m_sel = null;
            if (objNo == 11001)//Markierung
                m_sel = new Pre11001();
            else if (objNo == 11002)
                m_sel = new Pre11002();
            else if (objNo == 12001)//Laengen- / Richtungsangabe
                m_sel = new Pre12001(m_lageKat);
            else if (objNo == 12002)
                m_sel = new Pre12002();
            else if (objNo == 12003)
                m_sel = new Pre12003();
            else if (objNo == 31001) //Gebäude
                m_sel = new Pre31001();
            else if (objNo == 31002) //Bauwerkeine_Gebäude
                m_sel = new Pre31002();
            else if (objNo == 31003) //Bauteil_Mauer_Wall
                m_sel = new Pre31003();
            else if (objNo == 31004) //Bauteil_Turm
                m_sel = new Pre31004();
            else if (objNo == 41001) //Naturschutzgebiet_Landschaftsschutzgebiet
                m_sel = new Pre41001();
            else if (objNo == 41002) //Nationalpark_Natura2000-Gebiet
                m_sel = new Pre41002();
            else if (objNo == 41003) //Naturdenkmal_Gesetzlich geschütztes Biotop
                m_sel = new Pre41003();
            else if (objNo == 41004) //Heide_Moor
                m_sel = new Pre41004();
            else if (objNo == 41005) //Vegetationsmerkmal
                m_sel = new Pre41005();
            else if (objNo == 41006) //WasserflächeFliessgewässer
                m_sel = new Pre41006();
            else if (objNo == 41007) //Heilquelle
                m_sel = new Pre41007();
            else if (objNo == 41008) //Sport Freizeit Erholungsfläche
                m_sel = new Pre41008();
            else if (objNo == 41009) //Friedhof
                m_sel = new Pre41009();
            else if (objNo == 42001) //Verkehrsanlage
                m_sel = new Pre42001();
            else if (objNo == 42006) //Rohrleitung
                m_sel = new Pre42006();
            else if (objNo == 42009) //Weg
                m_sel = new Pre42009();
            else if (objNo == 42010) //StraßenachseBahnachse
                m_sel = new Pre42010();
            else if (objNo == 42015) //GleisBahnverkehrsanlage
                m_sel = new Pre42015();
            else if (objNo == 43001) //Historisches Objekt
                m_sel = new Pre43001();
            else if (objNo == 43002) //Besonderer topographischer Punkt
                m_sel = new Pre43002();
            else if (objNo == 43003) //Besondere Linie
                m_sel = new Pre43003();
            else if (objNo == 43004) //Besondere Linie
                m_sel = new Pre43004();
            else if (objNo == 43005) //Besondere Gebäudelinie
                m_sel = new Pre43005();
            else if (objNo == 43006) //Besondere Gelandekante
                m_sel = new Pre43006();
            else if (objNo == 43007) //Besonderer Geländepunkt
                m_sel = new Pre43007();
            else if (objNo == 44001) //Historisches Objekt
                m_sel = new Pre44001();
            else if (objNo == 44005) //Vegetation
                m_sel = new Pre44005();
            else if (objNo == 44006) //TopographischeLinie
                m_sel = new Pre44006();
            else if (objNo == 44007) //ToponachischerPunkt
                m_sel = new Pre44007();
            else if (objNo == 51001) //Anlage öffentliches Recht
                m_sel = new Pre51001();
            else if (objNo == 51002) //Zone
                m_sel = new Pre51002();
            else if (objNo == 51003) //Schutzgebiet nach Wasserrecht
                m_sel = new Pre51003();
            else if (objNo == 51004) //Gebietsarztliche Verordnung
                m_sel = new Pre51004();
            else if (objNo == 51005) //AbgrabungsgebietBodenschätze
                m_sel = new Pre51005();
            else if (objNo == 51006) //Standort erneuerbare Energie
                m_sel = new Pre51006();
            else if (objNo == 51007) //Militärisches Gebiet
                m_sel = new Pre51007();
            else if (objNo == 51008) //Militärische Anlage
                m_sel = new Pre51008();
            else if (objNo == 51009) //Sonstiges Schutzgebiet
                m_sel = new Pre51009();
            else if (objNo == 51010) //Historisches Bauwerk oder historische Stätte
                m_sel = new Pre51010();
            else if (objNo == 53001) //Ver- oder Entsorgung
                m_sel = new Pre53001();
            else if (objNo == 53002) //Ver- und Entsorgungsleitung
                m_sel = new Pre53002();
            else if (objNo == 53003) //Produktenleitung
                m_sel = new Pre53003();
            else if (objNo == 53004) //Sonstige Leitung
                m_sel = new Pre53004();
            else if (objNo == 53005) //Einrichtung in öffentlichem Bereich
                m_sel = new Pre53005();
            else if (objNo == 53006) //Mast
                m_sel = new Pre53006();
            else if (objNo == 53007) //Leitungsknoten
                m_sel = new Pre53007();
            else if (objNo == 53008) //Bauwerk oder Anlage für Industrie und Gewerbe
                m_sel = new Pre53008();
            else if (objNo == 53009) //Sonstiges Bauwerk oder sonstige Einrichtung
                m_sel = new Pre53009();
            else if (objNo == 54001) //Organisatorische Einheit
                m_sel = new Pre54001();
            else if (objNo == 55001) //Gemarkungsteil Flur
                m_sel = new Pre55001();
            else if (objNo == 55002) //Schätzungsgrenze
                m_sel = new Pre55002();
            else if (objNo == 61001) //Geländekante_Böschung_Damm
                m_sel = new Pre61001();
            else if (objNo == 61003) //Aussichtspunkt
                m_sel = new Pre61003();
            else if (objNo == 61005) //Bodenschatz
                m_sel = new Pre61005();
            else if (objNo == 61006) //Höhe
                m_sel = new Pre61006();
            else if (objNo == 61007) //Fixpunktlinie
                m_sel = new Pre61007();
            else if (objNo == 62040) //AbschlusslinieBedeckung_Boeschungsschraffe
                m_sel = new Pre62040();
            else if (objNo == 71001) //Klassifiziertung nach Straßenrecht
                m_sel = new Pre71001();
            else if (objNo == 71006) //Klassifizierung nach Wasserrecht
                m_sel = new Pre71006();
            else if (objNo == 71007) //Klassifizierung nach Wasserrecht
                m_sel = new Pre71007();
            else if (objNo == 71008) //Klassifizierung nach Wasserrecht
                m_sel = new Pre71008();
            else if (objNo == 71011) //Eisenbahnrecht
                m_sel = new Pre71011();
            else if (objNo == 74005) //Besonderer Gebäudepunkt
                m_sel = new Pre74005();
            else if (objNo == 72001) //Höhenfestpunkt
                m_sel = new Pre72001();
            else if (objNo == 72002) //Referenzstation
                m_sel = new Pre72002();
            else if (objNo == 72003) //SonstigerundSchutzun
                m_sel = new Pre72003();
            else if (objNo == 73008) //GemarkungsteilFlur
                m_sel = new Pre73008();

            // Only successful creations are cached, so an unknown number runs through the whole
            // chain again on every Init; Add cannot collide because AddPre is reached only after a
            // cache miss.
            if (m_sel != null)
                m_pres.Add(objNo, m_sel);
        }

        /// <summary>
        /// Empty when no rule is selected or the rule has no signature for this object.
        /// </summary>
        public string GetSn()
        {
            string sigsNo = "";
            if (m_sel != null)
                sigsNo = m_sel.GetSn();
            return sigsNo;
        }

        /// <summary>
        /// Does nothing without a selection; otherwise records the rule's point and text
        /// presentations.
        /// </summary>
        public void SetPre()
        {
            if (m_sel != null)
                m_sel.SetPre();
        }

        /// <summary>
        /// Forwards to the selected rule's PreRes lookup; "" without a selection.
        /// </summary>
        public string GetPPO(string art)
        {
            string sigNo = "";
            if (m_sel != null)
                sigNo = m_sel.GetPPO(art);
            return sigNo;
        }

        /// <summary>
        /// text stays "" unless a rule is selected and supplies one.
        /// </summary>
        public string GetTPO(string art, out string text)
        {
            string sigNo = "";
            text = "";
            if (m_sel != null)
                sigNo = m_sel.GetTPO(art, out text);
            return sigNo;
        }

        /// <summary>
        /// Only surface rules (IsSurface set in their Init) are asked. The result is true only for
        /// a non-empty sign at a midpoint with both coordinates strictly positive, so x = 0 or a
        /// negative coordinate reports false even when a sign exists.
        /// </summary>
        public bool GetRestPPO(out string sigNo, out double x, out double y)
        {
            sigNo = "";
            x= y= 0;
            if (m_sel != null && m_sel.IsSurface)
                sigNo = m_sel.GetRestPPO(out x, out y);
            // Example: sign "3300" at midpoint (3500000.5, 5800000.2) gives true; the same sign
            // with y = 0 gives false.
            return (sigNo != "" && x > 0 && y > 0);
        }

        /// <summary>
        /// Same surface gate and positivity test as GetRestPPO, for the remaining text sign.
        /// </summary>
        public bool GetRestTPO(out string sigNo, out double x, out double y)
        {
            sigNo = "";
            x = y = 0;
            // For a non-surface rule x and y stay 0 and no sign is fetched.
            if (m_sel != null && m_sel.IsSurface)
                sigNo = m_sel.GetRestTPO(out x, out y);
            return (sigNo != "" && x > 0 && y > 0);
        }
    }
}
