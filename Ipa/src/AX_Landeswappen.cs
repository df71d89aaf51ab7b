/*
 * Holds one uri string for an AX_Landeswappen element and converts it to and from XML. The element
 * gets a uri child only when the value is defined, and AX_K_AUSGKOPF_Standard embeds it as
 * enthaeltEWP.
 */
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_Landeswappen : IpaBase
    {
        private string m_uri;

        public AX_Landeswappen()
        {
            Init();
        }

        public AX_Landeswappen(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            Undef.Set(out m_uri);
        }

        [Category("AX_Landeswappen")]
        public string uri
        {
            get { return m_uri; }
            set { m_uri = value; }
        }

        public bool IsUndef()
        {
            // Whether the object is defined depends on the uri alone.
            return Undef.Is(m_uri);
        }

        public void FromXml(XElement xeParent)
        {
            // Only a child named uri is read; its text replaces the current value, and any other
            // child is ignored.
            foreach (XElement x in Alkis.Element(xeParent, "AX_Landeswappen").Elements())
            {
                if (x.Name.LocalName == "uri")
                {
                    m_uri = x.Value;
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            XElement xe = Alkis.Element("AX_Landeswappen");

            if (!Undef.Is(m_uri))
            {
                xe.Add(Alkis.Element("uri", m_uri));
            }

            xe = Alkis.Element(strParent, xe);
            return xe;
        }
    }
}
