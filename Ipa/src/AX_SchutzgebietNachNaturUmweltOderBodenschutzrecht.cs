/*
 * Extends an AA_Objekt area object with three text values (artDerFestlegung, name,
 * nummerDesSchutzgebietes) and two optional nested objects (ausfuehrendeStelle,
 * qualitaetsangaben), and converts them between fields and XML. Init marks the texts undefined and
 * sets both nested fields to null. The property getters create empty nested objects on demand.
 * FromXml reads recognised direct children, building nested objects or passing the child to
 * existing ones. FillXml writes the defined values after the base content, in field order.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// AX_SchutzgebietNachNaturUmweltOderBodenschutzrecht - Area - Objekt-Art der Gruppe 'AA_Objekt'
    /// </summary>
    public class AX_SchutzgebietNachNaturUmweltOderBodenschutzrecht : AA_Objekt
    {
        private string adf;
        /// <summary>
        /// Null until it is assigned, read through ausfuehrendeStelle, or found in the XML.
        /// </summary>
        private AX_Dienststelle_Schluessel afs;
        private string nam;
        private string sgn;
        private AX_DQMitDatenerhebung daq;

        public AX_SchutzgebietNachNaturUmweltOderBodenschutzrecht() { Init(); }

        public AX_SchutzgebietNachNaturUmweltOderBodenschutzrecht(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out adf);
            afs = null;
            Undef.Set(out nam);
            Undef.Set(out sgn);
            daq = null;
        }

        /// <summary>
        /// Art der Festlegung des Schutzgebietes
        /// </summary>
        [Category("AX_SchutzgebietNachNaturUmweltOderBodenschutzrecht")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string artDerFestlegung
        {
            get { return adf; }
            set { adf = value; }
        }

        /// <summary>
        /// Eindeutige Kennzeichnung der Fachdienststelle
        /// </summary>
        [Category("AX_SchutzgebietNachNaturUmweltOderBodenschutzrecht")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Dienststelle_Schluessel ausfuehrendeStelle
        {
            // A read stores an empty key object, so afs can be non-null yet hold nothing. IsUndef
            // and FillXml therefore also call afs.IsUndef().
            get { if (afs == null) afs = new AX_Dienststelle_Schluessel(); return afs; }
            set { afs = value; }
        }

        /// <summary>
        /// Bezeichnung des Schutzgebietes
        /// </summary>
        [Category("AX_SchutzgebietNachNaturUmweltOderBodenschutzrecht")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        /// <summary>
        /// Nummer des Schutzgebietes
        /// </summary>
        [Category("AX_SchutzgebietNachNaturUmweltOderBodenschutzrecht")]
        public string nummerDesSchutzgebietes
        {
            get { return sgn; }
            set { sgn = value; }
        }

        [Category("AX_SchutzgebietNachNaturUmweltOderBodenschutzrecht")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_DQMitDatenerhebung qualitaetsangaben
        {
            // The same lazy creation applies to the quality record, with the same consequence for
            // the checks below.
            get { if (daq == null) daq = new AX_DQMitDatenerhebung(); return daq; }
            set { daq = value; }
        }

        public override bool IsUndef()
        {
            // Example: with only nummerDesSchutzgebietes read from XML, sgn is defined and the
            // result is false, so the whole object counts as defined. Null nested objects count as
            // undefined.
            return base.IsUndef() && Undef.Is(this.adf) &&
                (this.afs == null || this.afs.IsUndef()) &&
                Undef.Is(this.nam) && Undef.Is(this.sgn) &&
                (this.daq == null || this.daq.IsUndef());
        }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);

            foreach (XElement xePar in xeParent.Elements())
            {
                // A repeated text child overwrites the earlier one. A repeated nested child goes
                // to the existing object's FromXml. Each inner if/else is complete, so the next
                // else belongs to the name test.
                if (xePar.Name.LocalName == "artDerFestlegung") this.adf = xePar.Value;
                else if (xePar.Name.LocalName == "ausfuehrendeStelle") if (this.afs == null) this.afs = new AX_Dienststelle_Schluessel(xePar); else this.afs.FromXml(xePar);
                else if (xePar.Name.LocalName == "name") this.nam = xePar.Value;
                else if (xePar.Name.LocalName == "nummerDesSchutzgebietes") this.sgn = xePar.Value;
                else if (xePar.Name.LocalName == "qualitaetsangaben") if (this.daq == null) this.daq = new AX_DQMitDatenerhebung(xePar); else this.daq.FromXml(xePar);
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);

            // Text values are written only when defined. Nested objects are written only when
            // non-null and reporting themselves as defined, each through ToXml with the same child
            // name used when reading.
            if (!Undef.Is(this.adf)) xeParent.Add(Alkis.Element("artDerFestlegung", this.adf));
            if (this.afs != null && !this.afs.IsUndef()) xeParent.Add(this.afs.ToXml("ausfuehrendeStelle"));
            if (!Undef.Is(this.nam)) xeParent.Add(Alkis.Element("name", this.nam));
            if (!Undef.Is(this.sgn)) xeParent.Add(Alkis.Element("nummerDesSchutzgebietes", this.sgn));
            if (this.daq != null && !this.daq.IsUndef()) xeParent.Add(this.daq.ToXml("qualitaetsangaben"));
        }
    }
}
