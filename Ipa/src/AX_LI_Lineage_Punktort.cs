/*
 * Maps a LI_Lineage element with an optional source and processStep of the Punktort kinds to and
 * from XML. Both parts come into being through the lazy getters or through FromXml. ToXml writes
 * each part only when it is defined, source before processStep, inside a Gmd LI_Lineage element
 * that carries its namespace attribute and is then nested under the caller's element name.
 */
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_LI_Lineage_Punktort : IpaBase
    {
        private AX_LI_Source_Punktort src;
        private AX_LI_ProcessStep_Punktort prs;

        public AX_LI_Lineage_Punktort()
        {
            Init();
        }

        public AX_LI_Lineage_Punktort(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            src = null;
            prs = null;
        }

        [Category("AX_LI_Lineage_Punktort")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_LI_Source_Punktort source
        {
            get { if (src == null) { src = new AX_LI_Source_Punktort(); } return src; }
            set { src = value; }
        }

        [Category("AX_LI_Lineage_Punktort")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_LI_ProcessStep_Punktort processStep
        {
            get { if (prs == null) { prs = new AX_LI_ProcessStep_Punktort(); } return prs; }
            set { prs = value; }
        }

        public bool IsUndef()
        {
            // Either part being defined is enough to make the lineage defined; for example, a
            // source with a description and no step gives false.
            return (src == null || src.IsUndef()) && (prs == null || prs.IsUndef());
        }

        public void FromXml(XElement xeParent)
        {
            foreach (XElement x in Alkis.Element(xeParent, "LI_Lineage").Elements())
            {
                // Input order does not matter, because each child name is matched on its own; a
                // repeated element updates the same object.
                if (x.Name.LocalName == "source")
                {
                    if (src == null) { src = new AX_LI_Source_Punktort(x); } else { src.FromXml(x); }
                }
                else if (x.Name.LocalName == "processStep")
                {
                    if (prs == null) { prs = new AX_LI_ProcessStep_Punktort(x); } else { prs.FromXml(x); }
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            XElement xe = new XElement(Gmd.ns + "LI_Lineage", Gmd.NsAttribute);

            if (src != null && !src.IsUndef())
            {
                xe.Add(src.ToXml("source"));
            }

            if (prs != null && !prs.IsUndef())
            {
                xe.Add(prs.ToXml("processStep"));
            }

            // strParent names the outer element, while LI_Lineage stays the inner one that FromXml
            // expects when it reads the result back.
            xe = Alkis.Element(strParent, xe);
            return xe;
        }
    }
}
