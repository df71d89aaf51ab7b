/*
 * Extends an AU_Objekt tabular object with eight text values and an optional nested
 * AX_DQMitDatenerhebung quality record, and converts them between fields and XML. Init sets the
 * eight strings to undefined and drops the quality record. FromXml then fills whatever direct
 * children it recognises. FillXml writes back only the defined values, in a fixed order that can
 * differ from the input order. The quality record comes into being lazily, either on the first
 * read of its property or when its XML child is met. It is written only when it reports itself as
 * defined.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// AX_MusterLandesmusterUndVergleichsstueck - Tabular - Objekt-Art der Gruppe 'AU_Objekt'
    /// </summary>
    public class AX_MusterLandesmusterUndVergleichsstueck : AU_Objekt
    {
        private string mdb;
        private string mkn;
        private string kul;
        private string kn1;
        private string kn2;
        private string we1;
        private string we2;
        private string son;
        /// <summary>
        /// Null means there is no quality record. Init resets it to null, not to an empty instance.
        /// </summary>
        private AX_DQMitDatenerhebung daq;

        public AX_MusterLandesmusterUndVergleichsstueck() { Init(); }

        public AX_MusterLandesmusterUndVergleichsstueck(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out mdb);
            Undef.Set(out mkn);
            Undef.Set(out kul);
            Undef.Set(out kn1);
            Undef.Set(out kn2);
            Undef.Set(out we1);
            Undef.Set(out we2);
            Undef.Set(out son);
            // With daq null, IsUndef and FillXml treat the record as absent until something
            // assigns it, reads the property or finds it in the XML.
            daq = null;
        }

        /// <summary>
        /// Merkmal am Vergleichsstück
        /// </summary>
        [Category("AX_MusterLandesmusterUndVergleichsstueck")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string merkmal
        {
            get { return mdb; }
            set { mdb = value; }
        }

        /// <summary>
        /// Nummer
        /// </summary>
        [Category("AX_MusterLandesmusterUndVergleichsstueck")]
        public string nummer
        {
            get { return mkn; }
            set { mkn = value; }
        }

        /// <summary>
        /// Kulturart des Bodens am Vergleichsstück
        /// </summary>
        [Category("AX_MusterLandesmusterUndVergleichsstueck")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string kulturart
        {
            get { return kul; }
            set { kul = value; }
        }

        /// <summary>
        /// Angabe der Bodenart am Vergleichsstück
        /// </summary>
        [Category("AX_MusterLandesmusterUndVergleichsstueck")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string bodenart
        {
            get { return kn1; }
            set { kn1 = value; }
        }

        /// <summary>
        /// Zustandsstufe oder Bodenstufe
        /// </summary>
        [Category("AX_MusterLandesmusterUndVergleichsstueck")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string zustandsstufeOderBodenstufe
        {
            get { return kn2; }
            set { kn2 = value; }
        }

        /// <summary>
        /// Bodenzahl / Nachkommastelle neben dem Bruchstrich
        /// </summary>
        [Category("AX_MusterLandesmusterUndVergleichsstueck")]
        public string bodenzahlOderGruenlandgrundzahl
        {
            // Kept as the raw text of the element, with no numeric parsing on read or write.
            get { return we1; }
            set { we1 = value; }
        }

        /// <summary>
        /// Ackerzahl / Nachkommastelle unter dem Bruchstrich
        /// </summary>
        [Category("AX_MusterLandesmusterUndVergleichsstueck")]
        public string ackerzahlOderGruenlandzahl
        {
            // Also kept as raw text, like bodenzahlOderGruenlandgrundzahl.
            get { return we2; }
            set { we2 = value; }
        }

        /// <summary>
        /// Im gegebenen Zustand vorhandene tatsächliche Kulturart des Bodens am Vergleichsstück als freier Text
        /// </summary>
        [Category("AX_MusterLandesmusterUndVergleichsstueck")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string sonstigeAngaben
        {
            get { return son; }
            set { son = value; }
        }

        [Category("AX_MusterLandesmusterUndVergleichsstueck")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_DQMitDatenerhebung qualitaetsangaben
        {
            // Reading the property stores a new empty record, so a property grid that merely
            // displays it leaves daq non-null. That is why IsUndef and FillXml also ask
            // daq.IsUndef() instead of testing only for null.
            get { if (daq == null) daq = new AX_DQMitDatenerhebung(); return daq; }
            set { daq = value; }
        }

        public override bool IsUndef()
        {
            // True only when the base and all eight strings are undefined and the quality record
            // is either missing or itself undefined. A single defined value makes the whole object
            // defined.
            return base.IsUndef() &&
                Undef.Is(this.mdb) && Undef.Is(this.mkn) && Undef.Is(this.kul) && Undef.Is(this.kn1) && Undef.Is(this.kn2) &&
                Undef.Is(this.we1) && Undef.Is(this.we2) && Undef.Is(this.son) &&
                (this.daq == null || daq.IsUndef());
        }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);

            // Only direct children are inspected, matched by local name. A repeated text child
            // overwrites the earlier value. For qualitaetsangaben, an existing record receives the
            // child through its own FromXml instead of being replaced.
            foreach (XElement xePar in xeParent.Elements())
            {
                if (xePar.Name.LocalName == "merkmal") this.mdb = xePar.Value;
                else if (xePar.Name.LocalName == "nummer") this.mkn = xePar.Value;
                else if (xePar.Name.LocalName == "kulturart") this.kul = xePar.Value;
                else if (xePar.Name.LocalName == "bodenart") this.kn1 = xePar.Value;
                else if (xePar.Name.LocalName == "zustandsstufeOderBodenstufe") this.kn2 = xePar.Value;
                else if (xePar.Name.LocalName == "bodenzahlOderGruenlandgrundzahl") this.we1 = xePar.Value;
                else if (xePar.Name.LocalName == "ackerzahlOderGruenlandzahl") this.we2 = xePar.Value;
                else if (xePar.Name.LocalName == "sonstigeAngaben") this.son = xePar.Value;
                else if (xePar.Name.LocalName == "qualitaetsangaben") if (this.daq == null) this.daq = new AX_DQMitDatenerhebung(xePar); else this.daq.FromXml(xePar);
            }
        }
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);

            // Each string is written only when defined, so an unset value produces no element at
            // all.
            if (!Undef.Is(this.mdb)) xeParent.Add(Alkis.Element("merkmal", this.mdb));
            if (!Undef.Is(this.mkn)) xeParent.Add(Alkis.Element("nummer", this.mkn));
            if (!Undef.Is(this.kul)) xeParent.Add(Alkis.Element("kulturart", this.kul));
            if (!Undef.Is(this.kn1)) xeParent.Add(Alkis.Element("bodenart", this.kn1));
            if (!Undef.Is(this.kn2)) xeParent.Add(Alkis.Element("zustandsstufeOderBodenstufe", this.kn2));
            if (!Undef.Is(this.we1)) xeParent.Add(Alkis.Element("bodenzahlOderGruenlandgrundzahl", this.we1));
            if (!Undef.Is(this.we2)) xeParent.Add(Alkis.Element("ackerzahlOderGruenlandzahl", this.we2));
            if (!Undef.Is(this.son)) xeParent.Add(Alkis.Element("sonstigeAngaben", this.son));
            // The nested record produces its own element through ToXml, which is given the name
            // qualitaetsangaben, and it is appended after the text values.
            if (this.daq != null && !daq.IsUndef()) xeParent.Add(this.daq.ToXml("qualitaetsangaben"));
        }
    }
}
