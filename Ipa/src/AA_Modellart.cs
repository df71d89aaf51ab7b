/*
 * Holds the two model-type strings of an AA_Modellart and moves them to and from XML. Both start
 * undefined through Undef. FromXml fills them from child elements matched by local name. ToXml
 * writes back only the non-empty ones, inside an element named by the caller.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid expand an instance into its two string
    /// properties.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AA_Modellart : IpaBase
    {


        #region Members
        private string stm;

        private string som;
        #endregion

        #region Constructors
        public AA_Modellart()
            : base()
        {
            Init();
        }
        public AA_Modellart(XElement xeParent)
            : base()
        {
            // Init runs before FromXml so any field with no matching child element stays
            // undefined.
            Init();
            FromXml(xeParent);
        }
        #endregion

        #region PublicProperties
        public string advStandardModell
        {
            get { return stm; }
            set { stm = value; }
        }

        public string sonstigesModell
        {
            get { return som; }
            set { som = value; }
        }

        #endregion

        #region PublicMethods
        public void Init()
        {
            Undef.Set(out stm);
            Undef.Set(out som);
        }
        public bool IsUndef()
        {
            return Undef.Is(stm) && Undef.Is(som);
        }
        public void SetUndef()
        {
            Undef.Set(out stm);
            Undef.Set(out som);
        }
        public void FromXml(XElement xeParent)
        {
            XElement xe = Alkis.Element(xeParent, "AA_Modellart");
            // Children with other names are skipped, and if a name repeats, the last value wins.
            foreach (XElement xe1 in xe.Elements())
            {
                if (xe1.Name.LocalName == "advStandardModell")
                    stm = xe1.Value;

                else if (xe1.Name.LocalName == "sonstigesModell")
                    som = xe1.Value;

            }

        }

        public XElement ToXml(string strParent)
		{

			XElement xeThis = Alkis.Element("AA_Modellart");
            // A field equal to "" gets no child element, so a round trip drops empty values.
            if (stm != "")
            {
                xeThis.Add(Alkis.Element("advStandardModell", stm));
            }

            if (som != "")
            {
                xeThis.Add(Alkis.Element("sonstigesModell", som));
            }


            // Alkis.Element wraps the built element in strParent, so the caller chooses the
            // enclosing tag.
            xeThis = Alkis.Element(strParent, xeThis);
            return xeThis;
        }

        #endregion
    }
}
