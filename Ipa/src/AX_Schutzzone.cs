/*
 * Holds one zone value on top of the inherited area object and moves it between the object and
 * XML. Init resets the value in the constructor, FromXml reads it from a child element after the
 * base class has read its own content, and FillXml writes it only when it is defined.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_Schutzzone : AG_Flaechenobjekt
    {
        private string zon;

        public AX_Schutzzone()
        {
            Init();
        }

        public AX_Schutzzone(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out zon);
        }

        [Category("AX_Schutzzone")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string zone
        {
            get { return zon; }
            set { zon = value; }
        }

        // unkomplettes Objekt, wenn nur AG_Flaechenobjekt realisert ist
        public override bool IsUndef() { return base.IsUndef() && Undef.Is(zon); }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                // Matched by local name only, so any namespace prefix is accepted; a repeated zone
                // element overwrites the earlier value.
                if (xeAttr.Name.LocalName == "zone") zon = xeAttr.Value;
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (!Undef.Is(zon)) xeParent.Add(Alkis.Element("zone", zon));
        }
    }
}
