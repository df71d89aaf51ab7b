using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// Katalogeintrag
    /// </summary>
    public class AX_Katalogeintrag : AA_Objekt
    {
        /// <summary>
        /// All three fields start with the undefined marker; FillXml writes only the fields that
        /// are set.
        /// </summary>
        private string sch;
        private string bez;
        private string adm;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public AX_Katalogeintrag() { Init(); }
        /// <summary>
        /// Konstruktor mit XML
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public AX_Katalogeintrag(XElement xeParent)
        {
            // Init before FromXml, so fields missing from the XML stay undefined.
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Instanz mit Default-Werten initialisieren
        /// </summary>
        public override void Init()
        {
            base.Init();
            Undef.Set(out sch);
            Undef.Set(out bez);
            Undef.Set(out adm);
        }

        #region Eigenschaften
        /// <summary>
        /// Identifikator des Kataloges
        /// </summary>
        [Category("AX_Katalogeintrag")]
        public string schluesselGesamt
        {
            get { return sch; }
            set { sch = value; }
        }
        /// <summary>
        /// Bezeichnung des Kataloges
        /// </summary>
        [Category("AX_Katalogeintrag")]
        public string bezeichnung
        {
            get { return bez; }
            set { bez = value; }
        }
        /// <summary>
        /// administrative Funktion
        /// </summary>
        [Category("AX_Katalogeintrag")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string administrativeFunktion
        {
            // The value is edited through SelectEditor but stored as plain text.
            get { return adm; }
            set { adm = value; }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// ermittelt ob die Objektart Undefiniert ist
        /// </summary>
        public override bool IsUndef()
        {
            // The entry counts as undefined only when the base part and all three fields are
            // empty.
            return base.IsUndef()
                && Undef.Is(sch)
                && Undef.Is(bez)
                && Undef.Is(adm);
        }
        /// <summary>
        /// Von XML-Element in die Instanz einlesen
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements())
            {
                // Only the local name is matched; for duplicate elements the last value wins.
                if (xe.Name.LocalName == "schluesselGesamt") sch = xe.Value;
                else if (xe.Name.LocalName == "bezeichnung") bez = xe.Value;
                else if (xe.Name.LocalName == "administrativeFunktion") adm = xe.Value;
            }
        }
        /// <summary>
        /// In XML-Format of XElement abspichern
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // The element order is fixed here as key, description, function, no matter what order
            // was read.
            if (!Undef.Is(sch)) xeParent.Add(Alkis.Element("schluesselGesamt", sch));
            if (!Undef.Is(bez)) xeParent.Add(Alkis.Element("bezeichnung", bez));
            if (!Undef.Is(adm)) xeParent.Add(Alkis.Element("administrativeFunktion", adm));
        }
        #endregion
    }
}
