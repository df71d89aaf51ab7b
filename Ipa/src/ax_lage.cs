using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// Lage
    /// </summary>
    public class AX_Lage : AA_Objekt
    {
        /// <summary>
        /// Null means no location description was read or created; it is treated like an empty one.
        /// </summary>
        private AX_Lagebezeichnung lbz;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public AX_Lage() { Init(); }
        /// <summary>
        /// Konstruktor mit XML
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public AX_Lage(XElement xeParent)
        {
            // Init before FromXml, so a missing lagebezeichnung stays null.
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Instanz mit Default-Werten initialisieren
        /// </summary>
        public override void Init()
        {
            base.Init();
            lbz = null;
        }

        #region Eigenschaften
        /// <summary>
        /// Bezeichnung der Lage
        /// </summary>
        [Category("AX_Lage")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Lagebezeichnung lagebezeichnung
        {
            // Created lazily for the property grid; an empty instance still counts as undefined.
            get { if (lbz == null) lbz = new AX_Lagebezeichnung(); return lbz; }
            set { lbz = value; }
        }

        #endregion
        #region Methoden
        /// <summary>
        /// ermittelt ob die Objektart Undefiniert ist
        /// </summary>
        public override bool IsUndef()
        {
            // The location counts as undefined only when the base part and the description are
            // both empty.
            return base.IsUndef()
                && (lbz == null || lbz.IsUndef());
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
                if (xe.Name.LocalName == "lagebezeichnung")
                {
                    // A repeated lagebezeichnung element is read into the same instance.
                    if (lbz == null) lbz = new AX_Lagebezeichnung(xe);
                    else lbz.FromXml(xe);
                }
            }
        }
        /// <summary>
        /// In XML-Format of XElement abspichern
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Written only when the description holds values.
            if (lbz != null && !lbz.IsUndef()) xeParent.Add(lbz.ToXml("lagebezeichnung"));
        }
        #endregion
    }
}
