/*
 * Reads and writes the one description of a LI_Source for the Punktort lineage. The text
 * round-trips through a Gco CharacterString nested in a Gmd description element.
 */
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_LI_Source_Punktort : IpaBase
    {
        private string des;

        public AX_LI_Source_Punktort()
        {
            Init();
        }

        public AX_LI_Source_Punktort(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            // The description starts undefined, so a fresh source counts as undefined until a
            // value arrives.
            Undef.Set(out des);
        }

        [Category("AX_LI_Source_Punktort")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string description
        {
            get { return des; }
            set { des = value; }
        }

        public bool IsUndef()
        {
            return Undef.Is(des);
        }

        public void FromXml(XElement xeParent)
        {
            foreach (XElement x in Alkis.Element(xeParent, "LI_Source").Elements())
            {
                if (x.Name.LocalName == "description")
                {
                    // XElement.Value returns the concatenated text of all descendants, so the
                    // CharacterString wrapper written by ToXml is dropped on reading.
                    des = x.Value;
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            XElement xe = Gmd.Element("LI_Source");

            if (!Undef.Is(des))
            {
                // The Gco namespace attribute goes on the CharacterString itself, so the
                // declaration sits where that namespace is first used.
                XElement xCC = Gco.Element("CharacterString", des);
                xCC.Add(Gco.NsAttribute);
                xe.Add(Gmd.Element("description", xCC));
            }

            xe = Gmd.Element(strParent, xe);
            return xe;
        }
    }
}
