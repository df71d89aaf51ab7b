/*
 * Adds function, name and state values to the inherited actual-use object and carries them to and
 * from XML. Init runs before FromXml, so each value left out of the XML keeps the undefined
 * marker. FromXml scans the child elements once after the base class has read and matches them by
 * local name, and FillXml appends the defined values after the base content.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_SportFreizeitUndErholungsflaeche : AX_TatsaechlicheNutzung
    {
        private string fkt;
        private string nam;
        private string zus;

        public AX_SportFreizeitUndErholungsflaeche()
        {
            Init();
        }

        public AX_SportFreizeitUndErholungsflaeche(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            // The base reset runs first so that inherited fields are cleared as well.
            base.Init();
            Undef.Set(out fkt);
            Undef.Set(out nam);
            Undef.Set(out zus);
        }

        [Category("AX_SportFreizeitUndErholungsflaeche")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string funktion
        {
            get { return fkt; }
            set { fkt = value; }
        }

        [Category("AX_SportFreizeitUndErholungsflaeche")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        [Category("AX_SportFreizeitUndErholungsflaeche")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string zustand
        {
            get { return zus; }
            set { zus = value; }
        }

        // unkomplettes Objekt, wenn nur AX_TatsaechlicheNutzung realisert ist
        public override bool IsUndef() { return base.IsUndef() && Undef.Is(fkt) && Undef.Is(nam) && Undef.Is(zus); }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                // Each branch assigns the raw element text; when an element appears twice, the
                // later one wins.
                if (xeAttr.Name.LocalName == "funktion") fkt = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "name") nam = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "zustand") zus = xeAttr.Value;
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Elements are appended in the order funktion, name, zustand, regardless of the order
            // they were read in; undefined values are left out.
            if (!Undef.Is(fkt)) xeParent.Add(Alkis.Element("funktion", fkt));
            if (!Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
            if (!Undef.Is(zus)) xeParent.Add(Alkis.Element("zustand", zus));
        }
    }
}
