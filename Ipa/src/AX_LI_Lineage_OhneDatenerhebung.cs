/*
 * Maps a LI_Lineage element that holds only a processStep, parsed into
 * AX_LI_ProcessStep_OhneDatenerhebung, to and from XML. The step starts null, is created lazily by
 * the getter or by FromXml, and ToXml emits it only when it holds a defined value.
 */
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_LI_Lineage_OhneDatenerhebung : IpaBase
    {
        private AX_LI_ProcessStep_OhneDatenerhebung prs;

        public AX_LI_Lineage_OhneDatenerhebung()
        {
            Init();
        }

        public AX_LI_Lineage_OhneDatenerhebung(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            prs = null;
        }

        [Category("AX_LI_Lineage_OhneDatenerhebung")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_LI_ProcessStep_OhneDatenerhebung processStep
        {
            get { if (prs == null) { prs = new AX_LI_ProcessStep_OhneDatenerhebung(); } return prs; }
            set { prs = value; }
        }

        public bool IsUndef()
        {
            // Undefined when the step was never created or when all of its fields are still
            // undefined.
            return (prs == null || prs.IsUndef());
        }

        public void FromXml(XElement xeParent)
        {
            foreach (XElement x in Alkis.Element(xeParent, "LI_Lineage").Elements())
            {
                // A source child, if present, is ignored because this lineage has no field for it.
                if (x.Name.LocalName == "processStep")
                {
                    if (prs == null) { prs = new AX_LI_ProcessStep_OhneDatenerhebung(x); } else { prs.FromXml(x); }
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            // The LI_Lineage element is still produced, empty, when the step is undefined.
            XElement xe = new XElement(Gmd.ns + "LI_Lineage", Gmd.NsAttribute);

            if (prs != null && !prs.IsUndef())
            {
                xe.Add(prs.ToXml("processStep"));
            }

            xe = Alkis.Element(strParent, xe);
            return xe;
        }
    }
}
