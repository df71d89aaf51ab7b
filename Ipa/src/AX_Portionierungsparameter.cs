/*
 * Wraps a single integer seitenlaenge for an AX_Portionierungsparameter element and converts it to
 * and from XML. The value starts undefined and is shown as a nullable int. ToXml writes the
 * seitenlaenge child only when the value is defined.
 */
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_Portionierungsparameter : IpaBase
    {
        private int slg;

        public AX_Portionierungsparameter()
        {
            Init();
        }

        public AX_Portionierungsparameter(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            Undef.Set(out slg);
        }

        [Category("AX_Portionierungsparameter")]
        public int? seitenlaenge
        {
            // A null maps to the Undef marker and back, so clearing the value in the grid removes
            // it from the output.
            get { if (Undef.Is(slg)) { return null; } return slg; }
            set { if (value.HasValue) { slg = value.Value; } else { Undef.Set(out slg); } }
        }

        public bool IsUndef()
        {
            return Undef.Is(slg);
        }

        public void FromXml(XElement xeParent)
        {
            foreach (XElement x in Alkis.Element(xeParent, "AX_Portionierungsparameter").Elements())
            {
                if (x.Name.LocalName == "seitenlaenge")
                {
                    // A later seitenlaenge child overwrites an earlier one; the text is converted
                    // by Alkis.StrToInt.
                    slg = Alkis.StrToInt(x.Value);
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            XElement xe = Alkis.Element("AX_Portionierungsparameter");

            // With no defined value, the result is an empty AX_Portionierungsparameter element,
            // still nested under strParent.
            if (!Undef.Is(slg))
            {
                xe.Add(Alkis.Element("seitenlaenge", slg));
            }

            xe = Alkis.Element(strParent, xe);
            return xe;
        }
    }
}
