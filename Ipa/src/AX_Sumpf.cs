/*
 * Adds an optional name to the inherited actual-use object. Init marks it undefined, FromXml takes
 * it from a name child element after the base class has read its own content, and FillXml writes
 * it back only when defined, so an object read without a name writes none.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_Sumpf : AX_TatsaechlicheNutzung
    {
        private string nam;

        public AX_Sumpf()
        {
            Init();
        }

        public AX_Sumpf(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out nam);
        }

        [Category("AX_Sumpf")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        // unkomplettes Objekt, wenn nur AX_TatsaechlicheNutzung realisert ist
        public override bool IsUndef() { return base.IsUndef() && Undef.Is(nam); }

        // keine Relationen

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                // A later name element replaces an earlier one.
                if (xeAttr.Name.LocalName == "name") nam = xeAttr.Value;
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (!Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
        }
    }
}
