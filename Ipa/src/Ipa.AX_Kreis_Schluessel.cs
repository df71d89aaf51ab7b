// ----------------------------------------------------------------------
// Ipa.AX_Kreis_Schluessel.cs
// ----------------------------------------------------------------------
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    // ---------------------------
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_Kreis_Schluessel : IpaBase
    {
        /// <summary>
        /// The land, regierungsbezirk and kreis codes, each marked unset by Init until assigned.
        /// </summary>
        private string lan, rbz, krs;

        public AX_Kreis_Schluessel () { Init(); }
        public AX_Kreis_Schluessel (XElement xeParent) { Init(); FromXml(xeParent); }

        public void Init ()
        {
            Undef.Set (out lan); Undef.Set (out rbz); Undef.Set (out krs);
        }

        /// <summary>
        /// Each property passes the raw field through, so an unset code reads back as the marker
        /// rather than null. Any string is stored unchecked.
        /// </summary>
        [Category("AX_Kreis_Schluessel")]
        public string land { get { return lan; } set { lan = value; } }
        [Category("AX_Kreis_Schluessel")]
        public string regierungsbezirk { get { return rbz; } set { rbz = value; } }
        [Category("AX_Kreis_Schluessel")]
        public string kreis { get { return krs; } set { krs = value; } }

        public bool IsUndef ()
        {
            // Returns true only when all three codes are unset. A key with only kreis set counts
            // as defined.
            return Undef.Is(lan) && Undef.Is(rbz) && Undef.Is(krs);
        }

        public void FromXml (XElement xeParent)
        {
            // The text of each recognized child replaces its field, with the last duplicate
            // winning. Unknown children are skipped, and missing codes keep their value.
            foreach (XElement xe1 in Alkis.Element(xeParent, "AX_Kreis_Schluessel").Elements())
            {
                if      (xe1.Name.LocalName == "land") lan = xe1.Value;
                else if (xe1.Name.LocalName == "regierungsbezirk") rbz = xe1.Value;
                else if (xe1.Name.LocalName == "kreis") krs = xe1.Value;
            } // foreach
        } // FromXml

        public XElement ToXml (string strParent)
        {
            XElement xe1 = Alkis.Element ("AX_Kreis_Schluessel");
            // Only defined codes are written, in the fixed order land, regierungsbezirk, kreis, so
            // an empty key serializes to a childless AX_Kreis_Schluessel element.
            if (!Undef.Is(lan)) xe1.Add (Alkis.Element ("land", lan));
            if (!Undef.Is(rbz)) xe1.Add (Alkis.Element ("regierungsbezirk", rbz));
            if (!Undef.Is(krs)) xe1.Add (Alkis.Element ("kreis", krs));
            // The result is wrapped under strParent by Alkis.Element, letting each caller choose
            // the outer element name.
            xe1 = Alkis.Element (strParent, xe1);
            return xe1;
        } // ToXml

    } // class AX_Kreis_Schluessel
    // ---------------------------
}// ns Ipa
