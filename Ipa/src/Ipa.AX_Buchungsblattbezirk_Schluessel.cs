// ----------------------------------------------------------------------
// Ipa.AX_Buchungsblattbezirk_Schluessel.cs
// ----------------------------------------------------------------------
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    // ---------------------------
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_Buchungsblattbezirk_Schluessel : IpaBase
    {
        /// <summary>
        /// The land and bezirk codes are held as strings. An unset code holds the marker from
        /// Undef.Set.
        /// </summary>
        private string lan, bbb;

        public AX_Buchungsblattbezirk_Schluessel () { Init(); }
        public AX_Buchungsblattbezirk_Schluessel (XElement xeParent) { Init(); FromXml(xeParent); }

        public void Init ()
        {
            Undef.Set (out lan); Undef.Set (out bbb);
        }

        /// <summary>
        /// The getter returns the field as stored, so an unset code reads back as whatever
        /// Undef.Set wrote, not null. The setter stores any string unchecked.
        /// </summary>
        [Category("AX_Buchungsblattbezirk_Schluessel")]
        public string land { get { return lan; } set { lan = value; } }
        [Category("AX_Buchungsblattbezirk_Schluessel")]
        public string bezirk { get { return bbb; } set { bbb = value; } }

        /// <summary>
        /// Returns true only when both codes are unset; one code alone makes the key defined.
        /// </summary>
        public bool IsUndef ()
        {
            return Undef.Is(lan) && Undef.Is(bbb);
        }

        public void FromXml (XElement xeParent)
        {
            // Values are copied as raw text and unknown children are ignored. A repeated element
            // overwrites the earlier value, and codes absent from the XML keep their current
            // value.
            foreach (XElement xe1 in Alkis.Element(xeParent, "AX_Buchungsblattbezirk_Schluessel").Elements())
            {
                if      (xe1.Name.LocalName == "land")   lan = xe1.Value;
                else if (xe1.Name.LocalName == "bezirk") bbb = xe1.Value;
            } // foreach
        } // FromXml

        public XElement ToXml (string strParent)
        {
            XElement xe1 = Alkis.Element ("AX_Buchungsblattbezirk_Schluessel");
            // Each code is written only if it is defined, always in the order land then bezirk,
            // whatever order the input had.
            if (!Undef.Is(lan)) xe1.Add (Alkis.Element ("land",   lan));
            if (!Undef.Is(bbb)) xe1.Add (Alkis.Element ("bezirk", bbb));
            // The built element is passed with strParent to Alkis.Element, so the caller picks the
            // outer name.
            xe1 = Alkis.Element (strParent, xe1);
            return xe1;
        } // ToXml

    } // class AX_Buchungsblattbezirk_Schluessel
    // ---------------------------
}// ns Ipa
