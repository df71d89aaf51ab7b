using System;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /**
     * @brief Listenelement: AP_LPO
     *
     * @version 6.0  Stand: 30.09.2014
     * @version 7.1  Stand: 30.09.2016
     */
    public class AP_LPO : AU_Linienobjekt
    {
        //- Attribute -
        public string snr;              ///< Signaturnummer, verschl√ºsselt, zweiteilig, unterteilt in Verschl√ºsselungskatalog (bestimmt durch Gesetz (Landesrecht) und diesem entsprechenden Datenaustauschkatalog) und Werteliste (z.B. 3211/123456 bei 3211)
        public int dpr;                 ///< Gibt die Reihenfolge der Signaturen bei deren √úberlagerung an (0 < DPR < 10000). Je gr√∂√üer der Wert, umso h√∂her die Priorit√§t und umso weiter vorne liegt die Signatur in der Darstellung. Bei gleichem Wert ist die Reihenfolge beliebig.
        public string m_art;            ///< Erg√§nzende fachliche Information
        //- Relationen -
        public string r_dzd;            ///< dient zur Darstellung von ‚Äì Rollenname einer n:m Relation (0 ‚Ä¶ *)

        /**
         * @brief Konstruktor
         */
        public AP_LPO()
        {
            // All fields start undefined rather than at the language defaults, so a 0 priority is
            // not mistaken for a value read from the XML.
            Init();
        }

        /**
         * @brief Konstruktor
         *
         * @param xeParent  <AP_LPO> XML-Tag
         */
        public AP_LPO(XElement xeParent)
        {
            // Reset every field to undefined first, so any element missing from the XML stays
            // undefined and is left out again when written.
            Init();
            // Reads the base part first, then the elements this class knows.
            FromXml(xeParent);
        }


        /**
         * @brief Inhalt der Attribute und Relationen verwerfen
         */
        public override void Init()
        {
            // The base fields are reset before this class's own fields, so one call returns the
            // whole object to undefined.
            base.Init();

            //- Attribute -
            Undef.Set(out snr);
            // dpr is an int, so undefined is kept as a marker value rather than as null.
            Undef.Set(out dpr);
            Undef.Set(out m_art);
            //- Relationen -
            Undef.Set(out r_dzd);
        }


        /**
         * @brief Ein- und Ausgangsrelationen verwerfen
         */
        public override void InitRel()
        {
            // Only the outgoing relation is cleared here; the attributes keep their values.
            base.InitRel();

            //- Ausgangsrelationen -
            Undef.Set(out r_dzd);
        }


#region Properties

        //- Attribute -

        [System.ComponentModel.Category("AP_GPO")]        
        public string signaturnummer
        {
            get { return snr; }
            set { snr = value; }
        }

        [System.ComponentModel.Category("AP_GPO")]        
        public int? darstellungsprioritaet
        {
            // Shows the undefined marker as null, so an empty cell in the editor means "not set"
            // and not a number.
            get { if (Undef.Is(dpr)) return null; else return dpr; }
            // Setting null stores the undefined marker again, so the value is dropped when the
            // object is written.
            set { if (value == null) Undef.Set(out dpr); else dpr = (int)value; }
        }

        /// <summary>
        /// Hides the base member of the same name; the value lives in m_art, which Init, FromXml
        /// and FillXml use.
        /// </summary>
        [System.ComponentModel.Category("AP_GPO")]        
        new public string art
        {
            get { return m_art; }
            set { m_art = value; }
        }

        //- Relationen -

        [System.ComponentModel.Category("Relationen")]
        [System.ComponentModel.Browsable(false)]
        public string dientZurDarstellungVon
        {
            get { return r_dzd; }
            set { r_dzd = value; }
        }

#endregion

#region Methods

        /// <summary>
        /// True only when the base part and every field here are undefined; one value that is set
        /// makes it false.
        /// </summary>
        public override bool IsUndef()
        {
            return base.IsUndef()
            && Undef.Is(snr)
            && Undef.Is(dpr)
            && Undef.Is(m_art)

            && Undef.Is(r_dzd);
        }


        /**
         * @brief Inhalt der Attribute und Relationen aus XML-Tag lesen
         *
         * @param xeParent  <AP_LPO> XML-Tag
         */
        public override void FromXml(XElement xeParent)
        {
            // The base reads its own elements from the same tag; this loop ignores names it does
            // not list.
            base.FromXml(xeParent);

            // Plain values are overwritten, so if an element appears twice the last one wins.
            // Relations go through AddRel, which builds on what r_dzd already holds, so repeated
            // links are collected rather than replaced.
            foreach (XElement xe in xeParent.Elements())
            {
                //- Attribute -
                if (xe.Name.LocalName == "signaturnummer")
                    snr = xe.Value;
                else
                if (xe.Name.LocalName == "darstellungsprioritaet")
                    dpr = Alkis.StrToInt(xe.Value);
                else
                if (xe.Name.LocalName == "art")
                    m_art = xe.Value;
                else

                //- Relationen -
                if (xe.Name.LocalName == "dientZurDarstellungVon")
                    Alkis.AddRel(ref r_dzd, Alkis.Attribute(xe, "href"));
            }
        }


        /**
         * @brief Inhalt der Attribute und Relationen in XML-Tag schreiben
         *
         * @param xeParent  <AP_LPO> XML-Tag
         */
        public override void FillXml(XElement xeParent)
        {
            // The base elements are written first, then the elements of this class, in a fixed
            // order.
            base.FillXml(xeParent);

            //- Attribute -
            if (!Undef.Is(snr))
                xeParent.Add(Alkis.Element("signaturnummer", snr));
            // An undefined value writes no element at all, so an unset priority does not come out
            // as 0.
            if (!Undef.Is(dpr))
                xeParent.Add(Alkis.Element("darstellungsprioritaet", dpr));
            if (!Undef.Is(m_art))
                xeParent.Add(Alkis.Element("art", m_art));

            //- Relationen -
            if (!Undef.Is(r_dzd))
                Gml.ElementLinks(xeParent, "dientZurDarstellungVon", r_dzd);
        }

#endregion
    }
}
