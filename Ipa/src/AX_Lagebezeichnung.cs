/*
 * Keeps the unverschluesselt text, the verschluesselt object (an
 * AX_VerschluesselteLagebezeichnung), or both, and converts them to and from XML. The text starts
 * undefined and the object null. FromXml fills whichever child elements appear, and ToXml writes
 * each part only when it is defined.
 */
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_Lagebezeichnung : IpaBase
    {
        private string unv;
        private AX_VerschluesselteLagebezeichnung sch;

        public AX_Lagebezeichnung()
        {
            Init();
        }

        public AX_Lagebezeichnung(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            Undef.Set(out unv);
            sch = null;
        }

        [Category("AX_Lagebezeichnung")]
        public string unverschluesselt
        {
            get { return unv; }
            set { unv = value; }
        }

        [Category("AX_Lagebezeichnung")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_VerschluesselteLagebezeichnung verschluesselt// AA_VerschluesselteLagebezeichnung
        {
            // Creates an empty nested object on first read so the grid can expand it; the object
            // stays out of the XML until one of its values is set.
            get { if (sch == null) { sch = new AX_VerschluesselteLagebezeichnung(); } return sch; }
            set { sch = value; }
        }

        public bool IsUndef()
        {
            // Both parts must be empty for true, so the text alone or the nested object alone is
            // enough to make the whole defined.
            return (Undef.Is(unv) && (sch == null || sch.IsUndef()));
        }

        public void FromXml(XElement xeParent)
        {
            foreach (XElement x in Alkis.Element(xeParent, "AX_Lagebezeichnung").Elements())
            {
                if (x.Name.LocalName == "unverschluesselt")
                {
                    unv = x.Value;
                }
                else if (x.Name.LocalName == "verschluesselt")
                {
                    // A second verschluesselt child is parsed into the same object, so its values
                    // are merged over those of the first.
                    if (sch == null) { sch = new AX_VerschluesselteLagebezeichnung(x); } else { sch.FromXml(x); }
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            // unverschluesselt is always written before verschluesselt, regardless of input order.
            XElement xe = Alkis.Element("AX_Lagebezeichnung");

            if (!Undef.Is(unv))
            {
                xe.Add(Alkis.Element("unverschluesselt", unv));
            }

            if (sch != null && !sch.IsUndef())
            {
                xe.Add(sch.ToXml("verschluesselt"));
            }

            xe = Alkis.Element(strParent, xe);
            return xe;
        }
    }
}
