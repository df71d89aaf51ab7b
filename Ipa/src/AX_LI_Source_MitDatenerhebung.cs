/*
 * Holds the single description of a LI_Source and converts it to and from XML. ToXml writes the
 * text as a Gco CharacterString inside a Gmd description element, and an undefined description
 * yields an empty LI_Source.
 */
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_LI_Source_MitDatenerhebung : IpaBase
    {
        private string des;

        public AX_LI_Source_MitDatenerhebung()
        {
            Init();
        }

        public AX_LI_Source_MitDatenerhebung(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            Undef.Set(out des);
        }

        /// <summary>
        /// The grid edits this value through SelectEditor, but the stored value is a plain string
        /// either way.
        /// </summary>
        [Category("AX_LI_Source_MitDatenerhebung")]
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
            // Any child other than description is ignored, and a missing description leaves the
            // current value as it is.
            foreach (XElement x in Alkis.Element(xeParent, "LI_Source").Elements())
            {
                if (x.Name.LocalName == "description")
                {
                    // XElement.Value joins all descendant text, so a description that holds a
                    // CharacterString child yields that string's text directly.
                    des = x.Value;
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            XElement xe = Gmd.Element("LI_Source");

            if (!Undef.Is(des))
            {
                // Written as a Gco CharacterString with its own namespace declaration, inside a
                // description element, matching what FromXml reads.
                XElement xCC = Gco.Element("CharacterString", des);
                xCC.Add(Gco.NsAttribute);
                xe.Add(Gmd.Element("description", xCC));
            }

            xe = Gmd.Element(strParent, xe);
            return xe;
        }
    }
}
