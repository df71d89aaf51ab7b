// ----------------------------------------------------------------------
// Ipa.AX_KennzifferGrabloch.cs
// ----------------------------------------------------------------------
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    // ---------------------------
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_KennzifferGrabloch : IpaBase
    {
        /// <summary>
        /// Four string codes make up the identifier; each starts as the Undef marker.
        /// </summary>
        private string lan, nbz, gem, num;

        public AX_KennzifferGrabloch () { Init(); }
        public AX_KennzifferGrabloch (XElement xeParent) { Init(); FromXml(xeParent); }

        /// <summary>
        /// The XElement constructor runs this before FromXml, so codes the XML omits stay unset
        /// instead of holding null.
        /// </summary>
        public void Init ()
        {
            Undef.Set (out lan); Undef.Set (out nbz); Undef.Set (out gem); Undef.Set (out num);
        }

        /// <summary>
        /// The getters hand back the stored field unchanged, so an unset code appears as the
        /// marker, not null. The setters store any string without checking it.
        /// </summary>
        [Category("AX_KennzifferGrabloch")]
        public string land { get { return lan; } set { lan = value; } }
        [Category("AX_KennzifferGrabloch")]
        public string nummerierungsbezirk { get { return nbz; } set { nbz = value; } }
        [Category("AX_KennzifferGrabloch")]
        public string gemarkungsnummer { get { return gem; } set { gem = value; } }
        [Category("AX_KennzifferGrabloch")]
        public string nummerDesGrablochs { get { return num; } set { num = value; } }

        /// <summary>
        /// The identifier is empty only when all four codes are unset; any single code makes it
        /// defined.
        /// </summary>
        public bool IsUndef ()
        {
            return Undef.Is(lan) && Undef.Is(nbz) && Undef.Is(gem) && Undef.Is(num);
        }

        public void FromXml (XElement xeParent)
        {
            // Raw text is copied into the matching field, and a repeated element overwrites the
            // earlier one. Unknown children are ignored, and codes missing from the XML keep their
            // current value.
            foreach (XElement xe1 in Alkis.Element(xeParent, "AX_KennzifferGrabloch").Elements())
            {
                if      (xe1.Name.LocalName == "land") lan = xe1.Value;
                else if (xe1.Name.LocalName == "nummerierungsbezirk") nbz = xe1.Value;
                else if (xe1.Name.LocalName == "gemarkungsnummer") gem = xe1.Value;
                else if (xe1.Name.LocalName == "nummerDesGrablochs") num = xe1.Value;
            } // foreach
        } // FromXml

        public XElement ToXml (string strParent)
        {
            XElement xe1 = Alkis.Element ("AX_KennzifferGrabloch");
            // Defined codes are written in the fixed order land, nummerierungsbezirk,
            // gemarkungsnummer, nummerDesGrablochs. With only land set, the element has one child.
            if (!Undef.Is(lan)) xe1.Add (Alkis.Element ("land", lan));
            if (!Undef.Is(nbz)) xe1.Add (Alkis.Element ("nummerierungsbezirk", nbz));
            if (!Undef.Is(gem)) xe1.Add (Alkis.Element ("gemarkungsnummer", gem));
            if (!Undef.Is(num)) xe1.Add (Alkis.Element ("nummerDesGrablochs", num));
            // Alkis.Element places the identifier under the element name the caller passes in
            // strParent.
            xe1 = Alkis.Element (strParent, xe1);
            return xe1;
        } // ToXml

    } // class AX_KennzifferGrabloch
    // ---------------------------
}// ns Ipa
