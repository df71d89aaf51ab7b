using System;
using System.Windows.Media;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /**
     * @brief Listenelement: AP_PTO
     *
     * @version 6.0  Stand: 30.09.2014
     * @version 7.1  Stand: 30.09.2016
     */
    public class AP_PTO : AU_Punktobjekt
    {
        //- Attribute -
        public string snr;              ///< Signaturnummer, verschl√ºsselt, zweiteilig, unterteilt in Verschl√ºsselungskatalog (bestimmt durch Gesetz (Landesrecht) und diesem entsprechenden Datenaustauschkatalog) und Werteliste (z.B. 3211/123456 bei 3211)
        public int dpr;                 ///< Gibt die Reihenfolge der Signaturen bei deren √úberlagerung an (0 < DPR < 10000). Je gr√∂√üer der Wert, umso h√∂her die Priorit√§t und umso weiter vorne liegt die Signatur in der Darstellung. Bei gleichem Wert ist die Reihenfolge beliebig.
        public string m_art;            ///< Erg√§nzende fachliche Information
        //- Relationen -
        public string r_dzd;            ///< dient zur Darstellung von ‚Äì Rollenname einer n:m Relation (0 ‚Ä¶ *)
        public string sit;              ///< Schriftinhalt
        public double fsp;              ///< Gibt f√ºr die AX_Buchungsstelle den Sperrungsfaktor bezogen auf den Normalzustand (1.0) an. Der Sperrungsfaktor gibt an, wieviel mal gr√∂√üer der Abstand zwischen den Buchstaben zum Normalzustand ist.
        public double ska;              ///< Skalierung
        public string fha;              ///< Horizontale Ausrichtung
        public string fva;              ///< Vertikale Ausrichtung
        public string r_hat;            ///< hat
        public double dwi;              ///< Drehwinkel in Grad (Vorzeichen beachten!)

        /**
         * @brief Konstruktor
         */
        public AP_PTO()
        {
            // All fields start undefined, so absent values stay absent when saved again.
            Init();
        }

        /**
         * @brief Konstruktor
         *
         * @param xeParent  <AP_PTO> XML-Tag
         */
        public AP_PTO(XElement xeParent)
        {
            // Reset every field before reading, so any element missing from the tag remains
            // undefined.
            Init();
            // Reads the base part first, then the display, text and rotation elements below.
            FromXml(xeParent);
        }


        /**
         * @brief Inhalt der Attribute und Relationen verwerfen
         */
        public override void Init()
        {
            // The base fields are reset first, then the display, text and rotation fields of this
            // class.
            base.Init();
            
            //- Attribute -
            Undef.Set(out snr);
            // The int and double fields take their undefined markers, since they cannot hold
            // null.
            Undef.Set(out dpr);
            Undef.Set(out m_art);
            //- Relationen -
            Undef.Set(out r_dzd);
            // Text content, alignment and the hat relation start undefined as well.
            Undef.Set(out sit);
            Undef.Set(out fsp);
            Undef.Set(out ska);
            Undef.Set(out fha);
            Undef.Set(out fva);
            Undef.Set(out r_hat);
            // Undefined rotation is a marker value, not 0 degrees.
            Undef.Set(out dwi);
        }


        /**
         * @brief Ein- und Ausgangsrelationen verwerfen
         */
        public override void InitRel()
        {
            //- Ausgangsrelationen -
            Undef.Set(out r_dzd);
            // Clears both outgoing relations; the attributes keep their values.
            Undef.Set(out r_hat);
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
            // Undefined priority is shown as null in the editor.
            get { if (Undef.Is(dpr)) return null; else return dpr; }
            // Clearing the cell stores the undefined marker, so the element is left out on save.
            set { if (value == null) Undef.Set(out dpr); else dpr = (int)value; }
        }

        /// <summary>
        /// Hides the base member of the same name; the value is kept in m_art.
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

        [System.ComponentModel.Category("AP_TPO")]        
        [System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))] 
        public string schriftinhalt
        {
            // The text is edited through SelectEditor and stored as the plain string.
            get { return sit; }
            set { sit = value; }
        }

        [System.ComponentModel.Category("AP_TPO")]        
        public double? fontSperrung
        {
            // Undefined spacing is shown as null, so it stays apart from a factor of 1.0 that was
            // read.
            get { if (Undef.Is(fsp)) return null; else return fsp; }
            // A null value stores the undefined marker; any number, 0 included, is written out.
            set { if (value == null) Undef.Set(out fsp); else fsp = (double)value; }
        }

        [System.ComponentModel.Category("AP_TPO")]        
        public double? skalierung
        {
            // Same mapping as for the spacing: the undefined marker becomes null.
            get { if (Undef.Is(ska)) return null; else return ska; }
            set { if (value == null) Undef.Set(out ska); else ska = (double)value; }
        }

        [System.ComponentModel.Category("AP_TPO")]        
        [System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))] 
        public string horizontaleAusrichtung
        {
            // Alignments are kept as the raw strings from the XML.
            get { return fha; }
            set { fha = value; }
        }

        [System.ComponentModel.Category("AP_TPO")]        
        [System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))] 
        public string vertikaleAusrichtung
        {
            get { return fva; }
            set { fva = value; }
        }

        [System.ComponentModel.Category("Relationen")]
        [System.ComponentModel.Browsable(false)]
        public string hat
        {
            // hat may hold more than one link, collected by AddRel while reading.
            get { return r_hat; }
            set { r_hat = value; }
        }

        [System.ComponentModel.Category("AP_PTO")]        
        public double? drehwinkel
        {
            // Rotation in degrees, kept with its sign; undefined is shown as null.
            get { if (Undef.Is(dwi)) return null; else return dwi; }
            set { if (value == null) Undef.Set(out dwi); else dwi = (double)value; }
        }

#endregion

#region Methods

        /// <summary>
        /// True only when the base part and all twelve fields here are undefined.
        /// </summary>
        public override bool IsUndef()
        {
            return base.IsUndef()
            && Undef.Is(snr)
            && Undef.Is(dpr)
            && Undef.Is(m_art)

            && Undef.Is(r_dzd)
            && Undef.Is(sit)
            && Undef.Is(fsp)
            && Undef.Is(ska)
            && Undef.Is(fha)
            && Undef.Is(fva)
            && Undef.Is(r_hat)
            && Undef.Is(dwi);
        }


        /**
         * @brief Inhalt der Attribute und Relationen aus XML-Tag lesen
         *
         * @param xeParent  <AP_PTO> XML-Tag
         */
        public override void FromXml(XElement xeParent)
        {
            // The base reads its own elements from the same tag; names not listed here are
            // skipped.
            base.FromXml(xeParent);

            // Plain values are overwritten, so the last duplicate element wins. Relations are
            // built up with AddRel from each href.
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
                if (xe.Name.LocalName == "dientZurDarstellungVon")
                    Alkis.AddRel(ref r_dzd, Alkis.Attribute(xe, "href"));
                else

                //- AP_TPO -
                if (xe.Name.LocalName == "schriftinhalt")
                    sit = xe.Value;
                else
                if (xe.Name.LocalName == "fontSperrung")
                    fsp = Alkis.StrToDouble(xe.Value);
                else
                if (xe.Name.LocalName == "skalierung")
                    ska = Alkis.StrToDouble(xe.Value);
                else
                if (xe.Name.LocalName == "horizontaleAusrichtung")
                    fha = xe.Value;
                else
                if (xe.Name.LocalName == "vertikaleAusrichtung")
                    fva = xe.Value;
                else

                //- Relationen -
                if (xe.Name.LocalName == "hat")
                    Alkis.AddRel(ref r_hat, Alkis.Attribute(xe, "href"));
                else

                //- AP_PTO -
                if (xe.Name.LocalName == "drehwinkel")
                    dwi = Alkis.StrToDouble(xe.Value);
            }
        }


        /**
         * @brief Inhalt der Attribute und Relationen in XML-Tag schreiben
         *
         * @param xeParent  <AP_PTO> XML-Tag
         */
        public override void FillXml(XElement xeParent)
        {
            // The base elements come first, then the display, text, hat and rotation groups in
            // that order.
            base.FillXml(xeParent);

            //- Attribute -
            if (!Undef.Is(snr))
                xeParent.Add(Alkis.Element("signaturnummer", snr));
            if (!Undef.Is(dpr))
                xeParent.Add(Alkis.Element("darstellungsprioritaet", dpr));
            if (!Undef.Is(m_art))
                xeParent.Add(Alkis.Element("art", m_art));

            //- Relationen -
            if (!Undef.Is(r_dzd))
                Gml.ElementLinks(xeParent, "dientZurDarstellungVon", r_dzd);

            //- AP_TPO -
            if (!Undef.Is(sit))
                xeParent.Add(Alkis.Element("schriftinhalt", sit));
            // Doubles go through DoubleToStr, so the number format does not follow the machine's
            // culture settings.
            if (!Undef.Is(fsp))
                xeParent.Add(Alkis.Element("fontSperrung", Alkis.DoubleToStr(fsp)));
            if (!Undef.Is(ska))
                xeParent.Add(Alkis.Element("skalierung", Alkis.DoubleToStr(ska)));
            if (!Undef.Is(fha))
                xeParent.Add(Alkis.Element("horizontaleAusrichtung", fha));
            if (!Undef.Is(fva))
                xeParent.Add(Alkis.Element("vertikaleAusrichtung", fva));

            //- Relationen -
            if (!Undef.Is(r_hat))
                Gml.ElementLinks(xeParent, "hat", r_hat);
        
            //- AP_PTO -
            if (!Undef.Is(dwi))
                xeParent.Add(Alkis.Element("drehwinkel", Alkis.DoubleToStr(dwi)));
        }

#endregion
    }
}
