/*
 * Adds a rail category and a name to the inherited line object and converts both to and from XML.
 * Both constructors run Init first, so fields absent from the XML stay in the undefined state.
 * FromXml lets the base class read its part before scanning child elements for its own two, and
 * FillXml writes the base content first, then each defined field in a fixed order.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_SeilbahnSchwebebahn : AX_BauwerkeEinrichtungen_SA_AU_Linienobjekt
    {
        private string bkt;
        private string nam;

        public AX_SeilbahnSchwebebahn()
        {
            Init();
        }

        public AX_SeilbahnSchwebebahn(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out bkt);
            Undef.Set(out nam);
       }

        [Category("AX_SeilbahnSchwebebahn")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string bahnkategorie
        {
            get { return bkt; }
            set { bkt = value; }
        }

        [Category("AX_SeilbahnSchwebebahn")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        // unkomplettes Objekt, wenn nur AX_BauwerkeEinrichtungen_SA_AU_Linienobjekt realisert ist
        public override bool IsUndef() { return base.IsUndef() && Undef.Is(bkt) && Undef.Is(nam); }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                // Child elements with any other name fall through both branches and are ignored
                // here.
                if (xeAttr.Name.LocalName == "bahnkategorie") bkt = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "name") nam = xeAttr.Value;
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Undefined fields are skipped rather than written as empty elements.
            if (!Undef.Is(bkt)) xeParent.Add(Alkis.Element("bahnkategorie", bkt));
            if (!Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
        }
    }
}
