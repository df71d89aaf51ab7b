/*
 * Adds name, abbaugut and zustand to the inherited actual-use object and moves them between fields
 * and XML child elements of the same names. Construction resets all three through Init before any
 * XML is read. FromXml overwrites only those values that appear, and FillXml appends the defined
 * ones after the base content.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_TagebauGrubeSteinbruch : AX_TatsaechlicheNutzung
    {
        private string nam;
        private string agt;
        private string zus;

        public AX_TagebauGrubeSteinbruch()
        {
            Init();
        }

        public AX_TagebauGrubeSteinbruch(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out nam);
            Undef.Set(out agt);
            Undef.Set(out zus);
        }

        [Category("AX_TagebauGrubeSteinbruch")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        [Category("AX_TagebauGrubeSteinbruch")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string abbaugut
        {
            get { return agt; }
            set { agt = value; }
        }

        [Category("AX_TagebauGrubeSteinbruch")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string zustand
        {
            get { return zus; }
            set { zus = value; }
        }

        // unkomplettes Objekt, wenn nur AX_TatsaechlicheNutzung realisert ist
        public override bool IsUndef() { return base.IsUndef() && Undef.Is(nam) && Undef.Is(agt) && Undef.Is(zus); }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                // Child elements are matched by local name, so a namespace prefix does not matter;
                // elements with other names are passed over here.
                if (xeAttr.Name.LocalName == "name") nam = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "abbaugut") agt = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "zustand") zus = xeAttr.Value;
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Written in the order name, abbaugut, zustand. Each is skipped while it still holds
            // the undefined marker, so an object built with the parameterless constructor adds
            // nothing here.
            if (!Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
            if (!Undef.Is(agt)) xeParent.Add(Alkis.Element("abbaugut", agt));
            if (!Undef.Is(zus)) xeParent.Add(Alkis.Element("zustand", zus));
        }
    }
}
