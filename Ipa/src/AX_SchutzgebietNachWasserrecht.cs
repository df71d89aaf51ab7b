/*
 * Extends an AA_Objekt area object with four text values (artDerFestlegung, funktion, name,
 * nummerDesSchutzgebietes) and two optional nested objects (ausfuehrendeStelle,
 * qualitaetsangaben), and maps them to and from XML. Init marks the texts undefined and nulls both
 * nested fields, and their property getters create empty instances when first read. FromXml fills
 * fields from recognised direct children, handing nested children to new or existing objects.
 * FillXml appends the defined values after the base content, in field order.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// AX_SchutzgebietNachWasserrecht - Area - Objekt-Art der Gruppe 'AA_Objekt'
    /// </summary>
    public class AX_SchutzgebietNachWasserrecht : AA_Objekt
    {
        private string adf;
        /// <summary>
        /// Null means no executing office. It becomes non-null by assignment, by reading
        /// ausfuehrendeStelle, or by an ausfuehrendeStelle child in the XML.
        /// </summary>
        private AX_Dienststelle_Schluessel afs;
        private string fkt;
        private string nam;
        private string sgn;
        /// <summary>
        /// Null means no quality record, under the same rules as afs.
        /// </summary>
        private AX_DQMitDatenerhebung daq;

        public AX_SchutzgebietNachWasserrecht() { Init(); }

        public AX_SchutzgebietNachWasserrecht(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out adf);
            afs = null;
            Undef.Set(out fkt);
            Undef.Set(out nam);
            Undef.Set(out sgn);
            // Both nested fields go back to null rather than to empty instances, so a reset object
            // reports them as absent.
            daq = null;
        }

        /// <summary>
        /// Festlegung des Schutzgebietes
        /// </summary>
        [Category("AX_SchutzgebietNachWasserrecht")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string artDerFestlegung
        {
            get { return adf; }
            set { adf = value; }
        }

        /// <summary>
        /// Eindeutige Kennzeichnung der Fachdienststelle
        /// </summary>
        [Category("AX_SchutzgebietNachWasserrecht")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Dienststelle_Schluessel ausfuehrendeStelle
        {
            // A read stores an empty key object, so afs alone being non-null does not mean it
            // holds values. The later checks use afs.IsUndef() for that.
            get { if (afs == null) afs = new AX_Dienststelle_Schluessel(); return afs; }
            set { afs = value; }
        }

        /// <summary>
        /// Funktion des Gewässers
        /// </summary>
        [Category("AX_SchutzgebietNachWasserrecht")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string funktion
        {
            get { return fkt; }
            set { fkt = value; }
        }

        /// <summary>
        /// Name des Gewässers
        /// </summary>
        [Category("AX_SchutzgebietNachWasserrecht")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        /// <summary>
        /// Nummer des Schutzgebietes
        /// </summary>
        [Category("AX_SchutzgebietNachWasserrecht")]
        public string nummerDesSchutzgebietes
        {
            get { return sgn; }
            set { sgn = value; }
        }

        [Category("AX_SchutzgebietNachWasserrecht")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_DQMitDatenerhebung qualitaetsangaben
        {
            // Lazy creation as for ausfuehrendeStelle, so daq may be non-null but empty.
            get { if (daq == null) daq = new AX_DQMitDatenerhebung(); return daq; }
            set { daq = value; }
        }

        public override bool IsUndef()
        {
            // True only when the base and all four texts are undefined and each nested object is
            // null or undefined. For example, a parsed funktion alone makes the result false.
            return base.IsUndef() && Undef.Is(this.adf) &&
                (this.afs == null || this.afs.IsUndef()) &&
                Undef.Is(this.fkt) && Undef.Is(this.nam) && Undef.Is(this.sgn) &&
                (this.daq == null || this.daq.IsUndef());
        }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);

            foreach (XElement xePar in xeParent.Elements())
            {
                // Matching is by local name on direct children. A later duplicate text child
                // overwrites an earlier one, and a nested child is passed to an existing object's
                // FromXml instead of replacing it. The inner if/else statements are complete, so
                // each following else belongs to the name test.
                if (xePar.Name.LocalName == "artDerFestlegung") this.adf = xePar.Value;
                else if (xePar.Name.LocalName == "ausfuehrendeStelle") if (this.afs == null) this.afs = new AX_Dienststelle_Schluessel(xePar); else this.afs.FromXml(xePar);
                else if (xePar.Name.LocalName == "funktion") this.fkt = xePar.Value;
                else if (xePar.Name.LocalName == "name") this.nam = xePar.Value;
                else if (xePar.Name.LocalName == "nummerDesSchutzgebietes") this.sgn = xePar.Value;
                else if (xePar.Name.LocalName == "qualitaetsangaben") if (this.daq == null) this.daq = new AX_DQMitDatenerhebung(xePar); else this.daq.FromXml(xePar);
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);

            // Unset text values produce no element.
            if (!Undef.Is(this.adf)) xeParent.Add(Alkis.Element("artDerFestlegung", this.adf));
            // Nested objects are written only when present and defined, through their own ToXml
            // under the child name used when reading.
            if (this.afs != null && !this.afs.IsUndef()) xeParent.Add(this.afs.ToXml("ausfuehrendeStelle"));
            if (!Undef.Is(this.fkt)) xeParent.Add(Alkis.Element("funktion", this.fkt));
            if (!Undef.Is(this.nam)) xeParent.Add(Alkis.Element("name", this.nam));
            if (!Undef.Is(this.sgn)) xeParent.Add(Alkis.Element("nummerDesSchutzgebietes", this.sgn));
            if (this.daq != null && !this.daq.IsUndef()) xeParent.Add(this.daq.ToXml("qualitaetsangaben"));
        }
    }
}
