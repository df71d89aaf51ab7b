/*
 * Adds art, bezeichnung and name to the inherited structure object and maps them to child elements
 * of the same names. The constructors run Init before FromXml, so missing values stay undefined.
 * FromXml lets the base class read first and then picks its three elements by local name, and
 * FillXml writes the defined values after the base content.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_Strassenverkehrsanlage : AX_BauwerkeEinrichtungen_SA_AU_Objekt
    {
        private string m_art;
        private string bez;
        private string nam;

        public AX_Strassenverkehrsanlage()
        {
            Init();
        }

        public AX_Strassenverkehrsanlage(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            // The base reset comes first so that inherited fields are undefined before the class's
            // own three are set.
            base.Init();
            Undef.Set(out m_art);
            Undef.Set(out bez);
            Undef.Set(out nam);
        }

        [Category("AX_Strassenverkehrsanlage")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string art
        {
            get { return m_art; }
            set { m_art = value; }
        }

        [Category("AX_Strassenverkehrsanlage")]
        public string bezeichnung
        {
            get { return bez; }
            set { bez = value; }
        }

        [Category("AX_Strassenverkehrsanlage")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        // unkomplettes Objekt, wenn nur AX_BauwerkeEinrichtungen_SA_AU_Objekt realisert ist
        public override bool IsUndef() { return base.IsUndef() && Undef.Is(m_art) && Undef.Is(bez) && Undef.Is(nam); }

        // keine Relationen

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                // Only direct child elements are scanned; values nested deeper are not reached.
                if (xeAttr.Name.LocalName == "art") m_art = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "bezeichnung") bez = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "name") nam = xeAttr.Value;
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // The output order is fixed as art, bezeichnung, name. A value still carrying the
            // undefined marker from Init writes nothing, so an untouched object adds no elements
            // here.
            if (!Undef.Is(m_art)) xeParent.Add(Alkis.Element("art", m_art));
            if (!Undef.Is(bez)) xeParent.Add(Alkis.Element("bezeichnung", bez));
            if (!Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
        }
    }
}
