using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// einheitliches Gebiet, dessen Geometrie durch eine Fläche repräsentiert wird
    /// </summary>
    public class AX_Gebiet : TA_MultiSurfaceComponent
    {
        /// <summary>
        /// Key of the area; starts with the undefined marker set by Init.
        /// </summary>
        private string sch;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public AX_Gebiet() { Init(); }
        /// <summary>
        /// Konstruktor mit XML
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public AX_Gebiet(XElement xeParent)
        {
            // Init before FromXml, so a missing schluesselGesamt stays undefined.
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
        }

        #region Eigenschaften
        /// <summary>
        /// Identifikator des Gebiets
        /// </summary>
        [Category("AX_Gebiet")]
        public string schluesselGesamt
        {
            get { return sch; }
            set { sch = value; }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// ermittelt ob die Objektart Undefiniert ist
        /// </summary>
        public override bool IsUndef()
        {
            // The area counts as undefined only when the base geometry part and the key are both
            // empty.
            return base.IsUndef()
                && Undef.Is(sch);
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
                // If the key appears more than once, the last value wins.
                if (xe.Name.LocalName == "schluesselGesamt") sch = xe.Value;
            }
        }
        /// <summary>
        /// In XML-Format of XElement abspichern
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // The key is written only when it is defined, so a round trip does not create an empty
            // element.
            if (!Undef.Is(sch)) xeParent.Add(Alkis.Element("schluesselGesamt", sch));
        }
        #endregion
    }
}
