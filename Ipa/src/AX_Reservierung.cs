/*
 * Extends an AA_Objekt point object with five text values, an expiry date and two nested key
 * objects (vermessungsstelle, gebietskennung), and converts them to and from XML. Init marks the
 * texts and the date undefined and nulls both nested objects, whose getters create empty instances
 * on demand. FromXml takes values from recognised direct children and parses the date with
 * Alkis.StrToDateTime. FillXml writes the defined values back in field order, formats the date
 * with Alkis.DateToStr and leaves the nested objects to their own ToXml.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// AX_Reservierung - Point - Objekt-Art der Gruppe 'AA_Objekt'
    /// </summary>
    public class AX_Reservierung : AA_Objekt
    {
        private string m_art;
        private string onr;
        private AX_Dienststelle_Schluessel vst;
        /// <summary>
        /// DateTime is a value type and cannot be null, so absence is held by the undefined marker
        /// and exposed as DateTime? through ablaufDerReservierung.
        /// </summary>
        private System.DateTime adr;
        private string anr;
        private string aun;
        private string nbz;
        private AX_Reservierungsauftrag_Gebietskennung gbk;

        public AX_Reservierung() { Init(); }

        public AX_Reservierung(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out m_art);
            Undef.Set(out onr);
            vst = null;
            Undef.Set(out adr);
            Undef.Set(out anr);
            Undef.Set(out aun);
            Undef.Set(out nbz);
            gbk = null;
        }

        /// <summary>
        /// Art der Reservierung
        /// </summary>
        [Category("AX_Reservierung")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string art
        {
            get { return m_art; }
            set { m_art = value; }
        }

        /// <summary>
        /// Nummer des Reservierungsauftrags
        /// </summary>
        [Category("AX_Reservierung")]
        public string nummer
        {
            get { return onr; }
            set { onr = value; }
        }

        /// <summary>
        /// Eindeutige Kennzeichnung der amtlichen Vermessungsstelle
        /// </summary>
        [Category("AX_Reservierung")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Dienststelle_Schluessel vermessungsstelle
        {
            // Reading the property stores an empty key object, so after a read vst is non-null.
            // IsUndef and FillXml therefore also check vst.IsUndef().
            get { if (vst == null) vst = new AX_Dienststelle_Schluessel(); return vst; }
            set { vst = value; }
        }

        /// <summary>
        /// Ablauf der Reservierung
        /// </summary>
        [Category("AX_Reservierung")]
        [Editor(typeof(DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public System.DateTime? ablaufDerReservierung
        {
            // Assigning a DateTime stores it as is. Assigning null resets adr to the undefined
            // marker, after which the getter returns null instead of the marker value.
            get { return Undef.Is(adr) ? (System.DateTime?)null : adr; }
            set { if (value != null) adr = (System.DateTime)value; else Undef.Set(out adr); }
        }

        /// <summary>
        /// Nummer des ursprünglichen Vermessungsauftrags, dem die Qualitätssicherung angehört
        /// </summary>
        [Category("AX_Reservierung")]
        public string antragsnummer
        {
            get { return anr; }
            set { anr = value; }
        }

        /// <summary>
        /// Nummer die bei Eingang eines Auftrags mit dem Auftragsumfang fortlaufend vergeben wird
        /// </summary>
        [Category("AX_Reservierung")]
        public string auftragsnummer
        {
            get { return aun; }
            set { aun = value; }
        }

        /// <summary>
        /// Nummerierungsbezirk, für den eine Nummernreservierung vorliegt
        /// </summary>
        [Category("AX_Reservierung")]
        public string nummerierungsbezirk
        {
            get { return nbz; }
            set { nbz = value; }
        }

        /// <summary>
        /// Gebietskennung, für den ein Nummernreservierung vorliegt
        /// </summary>
        [Category("AX_Reservierung")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Reservierungsauftrag_Gebietskennung gebietskennung
        {
            // Same lazy creation as vermessungsstelle: a read leaves gbk non-null, and the checks
            // below fall back on gbk.IsUndef().
            get { if (gbk == null) gbk = new AX_Reservierungsauftrag_Gebietskennung(); return gbk; }
            set { gbk = value; }
        }


        public override bool IsUndef()
        {
            // True only when the base, all five texts, the date and both nested objects are
            // undefined, where a null nested object counts as undefined. For example, a parsed
            // nummerierungsbezirk alone makes the result false.
            return base.IsUndef() &&
                Undef.Is(this.m_art) && Undef.Is(this.onr) &&
                (this.vst == null || this.vst.IsUndef()) &&
                Undef.Is(this.adr) && Undef.Is(this.anr) && Undef.Is(this.aun) && Undef.Is(this.nbz) &&
                (this.gbk == null || this.gbk.IsUndef());
        }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);

            foreach (XElement xePar in xeParent.Elements())
            {
                // This branch assigns through the art property instead of m_art, and since the
                // setter is a plain store the effect is the same. In the nested-object branches
                // the inner if/else is a complete statement, so the following else still belongs
                // to the name test. Dropping an inner else would attach the next else to the null
                // check instead.
                if (xePar.Name.LocalName == "art") this.art = xePar.Value;
                else if (xePar.Name.LocalName == "nummer") this.onr = xePar.Value;
                else if (xePar.Name.LocalName == "vermessungsstelle") if (this.vst == null) this.vst = new AX_Dienststelle_Schluessel(xePar); else this.vst.FromXml(xePar);
                else if (xePar.Name.LocalName == "ablaufDerReservierung") this.adr = Alkis.StrToDateTime(xePar.Value);
                else if (xePar.Name.LocalName == "antragsnummer") this.anr = xePar.Value;
                else if (xePar.Name.LocalName == "auftragsnummer") this.aun = xePar.Value;
                else if (xePar.Name.LocalName == "nummerierungsbezirk") this.nbz = xePar.Value;
                else if (xePar.Name.LocalName == "gebietskennung") if (this.gbk == null) this.gbk = new AX_Reservierungsauftrag_Gebietskennung(xePar); else this.gbk.FromXml(xePar);
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);

            if (!Undef.Is(this.m_art)) xeParent.Add(Alkis.Element("art", this.m_art));
            if (!Undef.Is(this.onr)) xeParent.Add(Alkis.Element("nummer", this.onr));
            // Nested objects are written only when present and defined, each through its own ToXml
            // under the same child name used when reading.
            if (this.vst != null && !vst.IsUndef()) xeParent.Add(this.vst.ToXml("vermessungsstelle"));
            // Alkis.DateToStr is the counterpart of the Alkis.StrToDateTime call used in FromXml.
            if (!Undef.Is(this.adr)) xeParent.Add(Alkis.Element("ablaufDerReservierung", Alkis.DateToStr(this.adr)));
            if (!Undef.Is(this.anr)) xeParent.Add(Alkis.Element("antragsnummer", this.anr));
            if (!Undef.Is(this.aun)) xeParent.Add(Alkis.Element("auftragsnummer", this.aun));
            if (!Undef.Is(this.nbz)) xeParent.Add(Alkis.Element("nummerierungsbezirk", this.nbz));
            if (this.gbk != null && !gbk.IsUndef()) xeParent.Add(this.gbk.ToXml("gebietskennung"));
        }
    }
}
