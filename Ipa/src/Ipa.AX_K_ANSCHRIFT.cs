// ----------------------------------------------------------------------
// Ipa.AX_K_ANSCHRIFT.cs
// ----------------------------------------------------------------------
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    // ---------------------------
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_K_ANSCHRIFT : IpaBase
    {
        /// <summary>
        /// The three text parts of the address; each holds the Undef marker until it is assigned.
        /// </summary>
        private string sth, plz, tel;

        public AX_K_ANSCHRIFT () { Init(); }
        public AX_K_ANSCHRIFT (XElement xeParent) { Init(); FromXml(xeParent); }

        public void Init ()
        {
            Undef.Set (out sth); Undef.Set (out plz); Undef.Set (out tel);
        }
        /// <summary>
        /// The properties return and store the raw fields, so an unset part reads as the marker
        /// rather than null, and any text is accepted.
        /// </summary>
        [Category("AX_K_ANSCHRIFT")]
        public string strasseHausnummer { get { return sth; } set { sth = value; } }
        [Category("AX_K_ANSCHRIFT")]
        public string plzOrt { get { return plz; } set { plz = value; } }
        [Category("AX_K_ANSCHRIFT")]
        public string telefon { get { return tel; } set { tel = value; } }

        /// <summary>
        /// The early returns mean the first defined part decides the result. True comes out only
        /// when all three parts are unset.
        /// </summary>
        public bool IsUndef ()
        {
            if (!Undef.Is(sth)) return false;
            if (!Undef.Is(plz)) return false;
            if (!Undef.Is(tel)) return false;
            return true;
        }
        public void FromXml (XElement xeParent)
        {
            // Values are copied as raw text. Children with other names are skipped, and a later
            // duplicate overwrites an earlier one.
            foreach (XElement xe1 in Alkis.Element(xeParent,"AX_K_ANSCHRIFT").Elements())
            {
                if (xe1.Name.LocalName == "strasseHausnummer") sth = xe1.Value;
                else if (xe1.Name.LocalName == "plzOrt") plz = xe1.Value;
                else if (xe1.Name.LocalName == "telefon") tel = xe1.Value;
            } // foreach
        } // FromXml

        public XElement ToXml (string strParent)
        {
            XElement xe1 = Alkis.Element ("AX_K_ANSCHRIFT");
            // Each defined part is written in the fixed order strasseHausnummer, plzOrt, telefon.
            // Undefined parts leave no element behind.
            if (!Undef.Is(sth)) xe1.Add (Alkis.Element ("strasseHausnummer",sth));
            if (!Undef.Is(plz)) xe1.Add (Alkis.Element ("plzOrt",plz));
            if (!Undef.Is(tel)) xe1.Add (Alkis.Element ("telefon",tel));
            // The address element is wrapped under the caller's strParent, so the same class can
            // be written under different outer names.
            xe1 = Alkis.Element (strParent, xe1);
            return xe1;
        } // ToXml

    } // class AX_K_ANSCHRIFT
    // ---------------------------
}// ns Ipa
