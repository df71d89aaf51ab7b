/*
 * Describes another kind of legal designation on top of the base object: a designation type, a
 * name and a label as strings, plus two nested objects, the executing office key and the quality
 * block. The nested objects stay null until they are read through their property or found in the
 * XML. IsUndef and FillXml accept null or an empty instance alike, so a lazily created but
 * unfilled object neither makes the record defined nor produces an element.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_SonstigesRecht : AG_Objekt
    {
        private string adf;
        private AX_Dienststelle_Schluessel afs;
        private string nam;
        private string bez;
        private AX_DQMitDatenerhebung daq;

        public AX_SonstigesRecht()
        {
            Init();
        }

        public AX_SonstigesRecht(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out adf);
            // Null here, not an undefined marker, because the nested objects carry their own
            // undefined state, which is checked through IsUndef.
            afs = null;
            Undef.Set(out nam);
            Undef.Set(out bez);
            daq = null;
        }

        [Category("AX_SonstigesRecht")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string artDerFestlegung
        {
            get { return adf; }
            set { adf = value; }
        }

        [Category("AX_SonstigesRecht")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Dienststelle_Schluessel ausfuehrendeStelle
        {
            // The first read creates an empty AX_Dienststelle_Schluessel, so browsing the property
            // changes afs from null to an instance without defining anything.
            get { if (afs == null) afs = new AX_Dienststelle_Schluessel(); return afs; }
            set { afs = value; }
        }

        [Category("AX_SonstigesRecht")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        [Category("AX_SonstigesRecht")]
        public string bezeichnung
        {
            get { return bez; }
            set { bez = value; }
        }

        [Category("AX_SonstigesRecht")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_DQMitDatenerhebung qualitaetsangaben
        {
            get { if (daq == null) daq = new AX_DQMitDatenerhebung(); return daq; }
            set { daq = value; }
        }

        // unkomplettes Objekt, wenn nur AA_Objekt realisert ist
        public override bool IsUndef()
        {
            // Requires every own field, nested objects included, to be undefined or absent; a
            // filled office key alone makes the result false.
            return
                base.IsUndef() &&
                Undef.Is(adf) &&
                (afs == null || afs.IsUndef()) &&
                Undef.Is(nam) &&
                Undef.Is(bez) &&
                (daq == null || daq.IsUndef());
        }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                if (xeAttr.Name.LocalName == "artDerFestlegung") adf = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "ausfuehrendeStelle")
                {
                    // A second ausfuehrendeStelle element is read into the same instance through
                    // FromXml instead of creating a new one.
                    if (afs == null) afs = new AX_Dienststelle_Schluessel(xeAttr);
                    else afs.FromXml(xeAttr);
                }
                else if (xeAttr.Name.LocalName == "name") nam = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "bezeichnung") bez = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "qualitaetsangaben")
                {
                    if (daq == null) daq = new AX_DQMitDatenerhebung(xeAttr);
                    else daq.FromXml(xeAttr);
                }
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (!Undef.Is(adf)) xeParent.Add(Alkis.Element("artDerFestlegung", adf));
            // The nested object builds its own element, named by the string passed to ToXml, and
            // is skipped when it is empty.
            if (afs != null && !afs.IsUndef()) xeParent.Add(afs.ToXml("ausfuehrendeStelle"));
            if (!Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
            if (!Undef.Is(bez)) xeParent.Add(Alkis.Element("bezeichnung", bez));
            if (daq != null && !daq.IsUndef()) xeParent.Add(daq.ToXml("qualitaetsangaben"));
        }
    }
}
