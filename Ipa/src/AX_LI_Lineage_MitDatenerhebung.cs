/*
 * Maps a LI_Lineage element with an optional source and an optional processStep, each held by its
 * own class, to and from XML. Both parts start null and are created either lazily by the property
 * getters or by FromXml when the matching child appears. ToXml builds LI_Lineage in the Gmd
 * namespace with its namespace attribute, adds only the defined parts with source first, and nests
 * the result under the caller's element name.
 */
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_LI_Lineage_MitDatenerhebung : IpaBase
    {
        private AX_LI_Source_MitDatenerhebung src;
        private AX_LI_ProcessStep_MitDatenerhebung prs;

        public AX_LI_Lineage_MitDatenerhebung()
        {
            Init();
        }

        public AX_LI_Lineage_MitDatenerhebung(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            src = null;
            prs = null;
        }

        [Category("AX_LI_Lineage_MitDatenerhebung")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_LI_Source_MitDatenerhebung source
        {
            get { if (src == null) { src = new AX_LI_Source_MitDatenerhebung(); } return src; }
            set { src = value; }
        }

        [Category("AX_LI_Lineage_MitDatenerhebung")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_LI_ProcessStep_MitDatenerhebung processStep
        {
            get { if (prs == null) { prs = new AX_LI_ProcessStep_MitDatenerhebung(); } return prs; }
            set { prs = value; }
        }

        public bool IsUndef()
        {
            // Absent parts and present-but-empty parts count the same, so a lineage whose getters
            // were only read is still undefined.
            return (src == null || src.IsUndef()) && (prs == null || prs.IsUndef());
        }

        public void FromXml(XElement xeParent)
        {
            // Looks for an element named LI_Lineage rather than one named after this class, as the
            // other lineage classes here do too.
            foreach (XElement x in Alkis.Element(xeParent, "LI_Lineage").Elements())
            {
                if (x.Name.LocalName == "source")
                {
                    if (src == null) { src = new AX_LI_Source_MitDatenerhebung(x); } else { src.FromXml(x); }
                }
                else if (x.Name.LocalName == "processStep")
                {
                    if (prs == null) { prs = new AX_LI_ProcessStep_MitDatenerhebung(x); } else { prs.FromXml(x); }
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            // Built directly with XElement and Gmd.NsAttribute, so the namespace declaration is
            // added explicitly at this level.
            XElement xe = new XElement(Gmd.ns + "LI_Lineage", Gmd.NsAttribute);

            if (src != null && !src.IsUndef())
            {
                xe.Add(src.ToXml("source"));
            }

            if (prs != null && !prs.IsUndef())
            {
                xe.Add(prs.ToXml("processStep"));
            }

            xe = Alkis.Element(strParent, xe);
            return xe;
        }
    }
}
