// ----------------------------------------------------------------------
// Ipa.AX_Anteil.cs
// ----------------------------------------------------------------------
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    // ---------------------------
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_Anteil : IpaBase
    {
        /// <summary>
        /// Numerator and denominator of the share as raw doubles. An unset part holds the marker
        /// written by Undef.Set rather than a separate flag.
        /// </summary>
        private double zae, nen;

        public AX_Anteil () { Init(); }
        /// <summary>
        /// Init runs before FromXml so that parts missing from the XML stay undefined instead of
        /// keeping a default double.
        /// </summary>
        public AX_Anteil (XElement xeParent) { Init(); FromXml(xeParent); }

        public void Init ()
        {
            Undef.Set (out zae); Undef.Set (out nen);
        }

        /// <summary>
        /// The nullable property turns the undefined marker into null for callers, and it turns an
        /// assigned null back into the marker, so null and undefined stay interchangeable.
        /// </summary>
        [Category("AX_Anteil")]
        public double? zaehler { get { if (Undef.Is(zae)) return null; return zae; } set { if (value.HasValue) zae = value.Value; else Undef.Set(out zae); } }
        [Category("AX_Anteil")]
        public double? nenner { get { if (Undef.Is(nen)) return null; return nen; } set { if (value.HasValue) nen = value.Value; else Undef.Set(out nen); } }

        /// <summary>
        /// A share with only one part set still counts as defined. Both parts must be undefined for
        /// this to return true.
        /// </summary>
        public bool IsUndef ()
        {
            return Undef.Is(zae) && Undef.Is(nen);
        }

        public void FromXml (XElement xeParent)
        {
            // Unknown child elements are skipped and a repeated element overwrites the earlier
            // value. Parts absent from the XML keep whatever value they already had.
            foreach (XElement xe1 in Alkis.Element(xeParent, "AX_Anteil").Elements())
            {
                if      (xe1.Name.LocalName == "zaehler") zae = Alkis.StrToDouble (xe1.Value);
                else if (xe1.Name.LocalName == "nenner")  nen = Alkis.StrToDouble (xe1.Value);
            }
        }

        public XElement ToXml (string strParent)
        {
            XElement xe1 = Alkis.Element ("AX_Anteil");
            // Undefined parts are left out, so an empty share yields an AX_Anteil element with no
            // children.
            if (!Undef.Is(zae)) xe1.Add (Alkis.Element ("zaehler", Alkis.DoubleToStr (zae)));
            if (!Undef.Is(nen)) xe1.Add (Alkis.Element ("nenner",  Alkis.DoubleToStr (nen)));
            // The built element goes to Alkis.Element together with strParent, and that result is
            // returned, so the caller chooses the outer element name.
            xe1 = Alkis.Element (strParent, xe1);
            return xe1;
        }

    } // class AX_Anteil
    // ---------------------------
}
