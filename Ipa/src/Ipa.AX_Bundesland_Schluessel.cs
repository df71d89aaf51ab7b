// ----------------------------------------------------------------------
// Ipa.AX_Bundesland_Schluessel.cs
// ----------------------------------------------------------------------
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    // ---------------------------
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_Bundesland_Schluessel : IpaBase
    {
        /// <summary>
        /// Holds the single land code. While unset it contains the marker written by Undef.Set.
        /// </summary>
        private string lan;

        public AX_Bundesland_Schluessel () { Init(); }
        public AX_Bundesland_Schluessel (XElement xeParent) { Init(); FromXml(xeParent); }

        public void Init ()
        {
            Undef.Set (out lan);
        }

        /// <summary>
        /// Returns the raw field, so an unset code reads as the marker, not null. Any assigned
        /// string is kept without checks.
        /// </summary>
        [Category("AX_Bundesland_Schluessel")]
        public string land { get { return lan; } set { lan = value; } }

        public bool IsUndef ()
        {
            // With one field, the key is empty exactly when land is unset.
            return Undef.Is(lan);
        }

        public void FromXml (XElement xeParent)
        {
            // Only children named land are taken, as raw text. Other children are skipped, and a
            // later land overwrites an earlier one.
            foreach (XElement xe1 in Alkis.Element(xeParent, "AX_Bundesland_Schluessel").Elements())
            {
                if      (xe1.Name.LocalName == "land") lan = xe1.Value;
            } // foreach
        } // FromXml

        public XElement ToXml (string strParent)
        {
            XElement xe1 = Alkis.Element ("AX_Bundesland_Schluessel");
            // An unset land still produces an AX_Bundesland_Schluessel element, just without
            // children, wrapped under strParent.
            if (!Undef.Is(lan)) xe1.Add (Alkis.Element ("land", lan));
            xe1 = Alkis.Element (strParent, xe1);
            return xe1;
        } // ToXml

    } // class AX_Bundesland_Schluessel
    // ---------------------------
}// ns Ipa
