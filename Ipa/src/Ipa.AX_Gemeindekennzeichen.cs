// ----------------------------------------------------------------------
// Ipa.AX_Gemeindekennzeichen.cs
// ----------------------------------------------------------------------
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    // ---------------------------
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_Gemeindekennzeichen : IpaBase
    {
        /// <summary>
        /// Five string codes of the key. Each starts as the Undef marker, and each may be set
        /// independently of the others.
        /// </summary>
        private string lan, rbz, krs, gem, gmt;

        public AX_Gemeindekennzeichen () { Init(); }
        public AX_Gemeindekennzeichen (XElement xeParent) { Init(); FromXml(xeParent); }

        /// <summary>
        /// The XElement constructor calls Init before FromXml, so codes absent from the XML stay
        /// unset.
        /// </summary>
        public void Init ()
        {
            Undef.Set (out lan); Undef.Set (out rbz); Undef.Set (out krs); Undef.Set (out gem); Undef.Set (out gmt);
        }

        /// <summary>
        /// All five properties pass the raw field through unchanged. An unset code reads back as
        /// the marker, not null, and the setters store any string as given, including one that
        /// skips a level such as kreis without regierungsbezirk.
        /// </summary>
        [Category("AX_Gemeindekennzeichen")]
        public string land { get { return lan; } set { lan = value; } }
        [Category("AX_Gemeindekennzeichen")]
        public string regierungsbezirk { get { return rbz; } set { rbz = value; } }
        [Category("AX_Gemeindekennzeichen")]
        public string kreis { get { return krs; } set { krs = value; } }
        [Category("AX_Gemeindekennzeichen")]
        public string gemeinde { get { return gem; } set { gem = value; } }
        [Category("AX_Gemeindekennzeichen")]
        public string gemeindeteil { get { return gmt; } set { gmt = value; } }

        /// <summary>
        /// Returns true only when all five codes are unset. For example, a key with only gemeinde
        /// set is defined.
        /// </summary>
        public bool IsUndef ()
        {
            return Undef.Is(lan) && Undef.Is(rbz) && Undef.Is(krs) && Undef.Is(gem) && Undef.Is(gmt);
        }

        public void FromXml (XElement xeParent)
        {
            // Each recognized child overwrites its field with raw text, so a repeated element
            // keeps the last value. Unknown children are ignored, and codes not present keep their
            // current value.
            foreach (XElement xe1 in Alkis.Element(xeParent, "AX_Gemeindekennzeichen").Elements())
            {
                if      (xe1.Name.LocalName == "land") lan = xe1.Value;
                else if (xe1.Name.LocalName == "regierungsbezirk") rbz = xe1.Value;
                else if (xe1.Name.LocalName == "kreis") krs = xe1.Value;
                else if (xe1.Name.LocalName == "gemeinde") gem = xe1.Value;
                else if (xe1.Name.LocalName == "gemeindeteil") gmt = xe1.Value;
            } // foreach
        } // FromXml

        public XElement ToXml (string strParent)
        {
            XElement xe1 = Alkis.Element ("AX_Gemeindekennzeichen");
            // Each defined code becomes one child, always in the order land, regierungsbezirk,
            // kreis, gemeinde, gemeindeteil, regardless of input order. With only gemeinde set,
            // the output holds that single child.
            if (!Undef.Is(lan)) xe1.Add (Alkis.Element ("land", lan));
            if (!Undef.Is(rbz)) xe1.Add (Alkis.Element ("regierungsbezirk", rbz));
            if (!Undef.Is(krs)) xe1.Add (Alkis.Element ("kreis", krs));
            if (!Undef.Is(gem)) xe1.Add (Alkis.Element ("gemeinde", gem));
            if (!Undef.Is(gmt)) xe1.Add (Alkis.Element ("gemeindeteil", gmt));
            // The result goes under the element named strParent through Alkis.Element.
            xe1 = Alkis.Element (strParent, xe1);
            return xe1;
        } // ToXml

    } // class AX_Gemeindekennzeichen
    // ---------------------------
}// ns Ipa
