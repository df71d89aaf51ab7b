/*
 * Carries the attributes shared by the object types here: an identifier, an optional lifetime
 * interval, a model-kind sub-object, an occasion text and two href relations. Scalar values mark
 * "unset" through Undef. The two sub-objects stay null until they are read from XML or touched
 * through their properties. FromXml fills the fields from an object element and records that
 * element in Owner. FillXml writes the defined values back onto a target element. Subclasses call
 * both and then handle their own position child.
 */
using System;
using System.Xml.Linq;
using CydaTo;


namespace Ipa
{
    public class AA_Objekt : IpaBase
    {
        private string oid;
        private AA_Lebenszeitintervall lzi;
        private AA_Modellart mat;
        private string anl;
        private string r_fdv, r_itv;

        /// <summary>
        /// FromXml sets this to the XML element the object was read from.
        /// </summary>
        public object Owner;

        // Konstruktoren
        public AA_Objekt()
        {
            Init();
        }

        public AA_Objekt(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        // Initialisierung
        public virtual void Init()
        {
            Undef.Set(out oid);
            lzi = null;
            mat = null;
            Undef.Set(out anl);
            Undef.Set(out r_fdv);
            Undef.Set(out r_itv);
        }

        /// <summary>
        /// Clears only the two relation references, leaving the identifier, lifetime, model kind
        /// and occasion as they are.
        /// </summary>
        public virtual void InitRel()
        {
            Undef.Set(out r_fdv);
            Undef.Set(out r_itv);
        }

        // Functions
        [System.ComponentModel.Category("AA_Objekt"), System.ComponentModel.ReadOnly(true)]
        public string identifikator { get { return oid; } set { oid = value; } }

        /// <summary>
        /// Reading this property creates an empty interval when none exists. That alone adds no XML
        /// output, because FillXml skips an interval whose IsUndef is true.
        /// </summary>
        [System.ComponentModel.Category("AA_Objekt")]
        public AA_Lebenszeitintervall lebenszeitintervall { get { if (lzi == null) lzi = new AA_Lebenszeitintervall(); return lzi; } set => lzi = value; }

        [System.ComponentModel.Category("AA_Objekt")]
        public AA_Modellart modellart { get { if (mat == null) mat = new AA_Modellart(); return mat; } set => mat = value; }

        [System.ComponentModel.Category("AA_Objekt")]
        public string anlass { get { return anl; } set { anl = value; } }

        [System.ComponentModel.Category("Relationen"), System.ComponentModel.Browsable(false)]
        public string zeigtAufExternes { get { return r_fdv; } set { r_fdv = value; } }

        [System.ComponentModel.Category("Relationen"), System.ComponentModel.Browsable(false)]
        public string istTeilVon { get { return r_itv; } set { r_itv = value; } }

        /// <summary>
        /// A null sub-object counts as undefined, so an object never given a lifetime or model kind
        /// can still report true.
        /// </summary>
        public virtual bool IsUndef()
        {
            return Undef.Is(oid) && (lzi == null || lzi.IsUndef()) && (mat == null || mat.IsUndef()) && Undef.Is(r_fdv) && Undef.Is(r_itv);
        }

        /// <summary>
        /// Sub-objects are cleared in place rather than dropped, so any reference to them held
        /// elsewhere sees the change.
        /// </summary>
        public void SetUndef()
        {
            Undef.Set(out oid);
            if (lzi != null) lzi.SetUndef();
            if (mat != null) mat.SetUndef();
            Undef.Set(out r_fdv);
            Undef.Set(out r_itv);
        }

        /// <summary>
        /// Existing sub-objects are reused and refilled instead of replaced. Relations come from
        /// the href attribute of their child element. Children not named here, such as a subclass's
        /// position, are left for the overriding methods.
        /// </summary>
        public virtual void FromXml(XElement xeParent)
        {
            Owner = xeParent;
            oid = Alkis.Attribute(xeParent, "id");
            foreach (XElement xeChild in xeParent.Elements())
            {
                if (xeChild.Name.LocalName == "lebenszeitintervall")
                {
                    if (lzi == null) lzi = new AA_Lebenszeitintervall(xeChild); else lzi.FromXml(xeChild);
                }
                else if (xeChild.Name.LocalName == "modellart")
                {
                    if (mat == null) mat = new AA_Modellart(xeChild); else mat.FromXml(xeChild);
                }
                else if (xeChild.Name.LocalName == "anlass")
                    anl = xeChild.Value;
                else if (xeChild.Name.LocalName == "zeigtAufExternes")
                    r_fdv = Alkis.Attribute(xeChild, "href");
                else if (xeChild.Name.LocalName == "istTeilVon")
                    r_itv = Alkis.Attribute(xeChild, "href");
            }
        }

        public virtual void FillXml(XElement xeParent)
        {
            // Each part is written only when defined, in a fixed order: id, namespace attribute,
            // lifetime, model kind, occasion, then the two relations. A freshly initialised object
            // therefore yields just the namespace attribute.
            if (!Undef.Is(oid)) xeParent.Add(new XAttribute(Gml.ns + "id", oid));
            xeParent.Add(Gml.NsAttribute);              // Namens-Zuweisung, die Prefix und Namespace-Namen verbindet
            if (lzi != null && !lzi.IsUndef()) xeParent.Add(lzi.ToXml("lebenszeitintervall"));
            if (mat != null && !mat.IsUndef()) xeParent.Add(mat.ToXml("modellart"));
            if (!Undef.Is(anl)) xeParent.Add(Alkis.Element("anlass", anl));
            if (!Undef.Is(r_fdv)) xeParent.Add(Gml.ElementLink("zeigtAufExternes", r_fdv));
            if (!Undef.Is(r_itv)) xeParent.Add(Gml.ElementLink("istTeilVon", r_itv));
        }
    }
}
