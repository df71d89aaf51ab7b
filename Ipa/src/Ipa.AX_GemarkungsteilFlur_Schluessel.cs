// ----------------------------------------------------------------------
// Ipa.AX_GemarkungsteilFlur_Schluessel.cs
// ----------------------------------------------------------------------
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    // ---------------------------
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_GemarkungsteilFlur_Schluessel : IpaBase
    {
        /// <summary>
        /// The land, gemarkung and gemarkungsteilFlur codes are held as strings, each set to the
        /// Undef marker by Init.
        /// </summary>
        private string lan, gmn, flr;

        public AX_GemarkungsteilFlur_Schluessel () { Init(); }
        public AX_GemarkungsteilFlur_Schluessel (XElement xeParent) { Init(); FromXml(xeParent); }

        public void Init ()
        {
            Undef.Set (out lan); Undef.Set (out gmn); Undef.Set (out flr);
        }

        /// <summary>
        /// The getters return the stored fields directly, so an unset code comes back as the marker
        /// rather than null. The setters keep any string unchecked.
        /// </summary>
        [Category("AX_GemarkungsteilFlur_Schluessel")]
        public string land { get { return lan; } set { lan = value; } }
        [Category("AX_GemarkungsteilFlur_Schluessel")]
        public string gemarkung { get { return gmn; } set { gmn = value; } }
        [Category("AX_GemarkungsteilFlur_Schluessel")]
        public string gemarkungsteilFlur { get { return flr; } set { flr = value; } }

        /// <summary>
        /// Returns true only when all three codes are unset; a single defined code makes the key
        /// defined.
        /// </summary>
        public bool IsUndef ()
        {
            return Undef.Is(lan) && Undef.Is(gmn) && Undef.Is(flr);
        }

        /// <summary>
        /// Values are copied as raw text. Children with other names are skipped, a repeated element
        /// overwrites the earlier one, and codes absent from the XML keep their current value.
        /// </summary>
        public void FromXml (XElement xeParent)
        {
            foreach (XElement xe1 in Alkis.Element(xeParent, "AX_GemarkungsteilFlur_Schluessel").Elements())
            {
                if      (xe1.Name.LocalName == "land") lan = xe1.Value;
                else if (xe1.Name.LocalName == "gemarkung") gmn = xe1.Value;
                else if (xe1.Name.LocalName == "gemarkungsteilFlur") flr = xe1.Value;
            } // foreach
        } // FromXml

        public XElement ToXml (string strParent)
        {
            XElement xe1 = Alkis.Element ("AX_GemarkungsteilFlur_Schluessel");
            // Defined codes are written in the fixed order land, gemarkung, gemarkungsteilFlur.
            // With only gemarkung set, the output holds just that one child.
            if (!Undef.Is(lan)) xe1.Add (Alkis.Element ("land", lan));
            if (!Undef.Is(gmn)) xe1.Add (Alkis.Element ("gemarkung", gmn));
            if (!Undef.Is(flr)) xe1.Add (Alkis.Element ("gemarkungsteilFlur", flr));
            // Alkis.Element wraps the key under the name the caller passes as strParent.
            xe1 = Alkis.Element (strParent, xe1);
            return xe1;
        } // ToXml

    } // class AX_GemarkungsteilFlur_Schluessel
    // ---------------------------
}// ns Ipa
