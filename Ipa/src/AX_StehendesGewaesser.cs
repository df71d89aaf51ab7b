/*
 * Adds function, name, water code and hydrological feature to the inherited actual-use object.
 * Unlike the other text values, the name is a nested AX_Lagebezeichnung that stays null until the
 * property is read or a name element arrives. FromXml fills an existing name in place, and IsUndef
 * and FillXml ignore the name while it is null or empty.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_StehendesGewaesser : AX_TatsaechlicheNutzung
    {
        private string fkt;
        private AX_Lagebezeichnung nam;
        private string gwk;
        private string hyd;

        public AX_StehendesGewaesser()
        {
            Init();
        }

        public AX_StehendesGewaesser(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out fkt);
            // Null stands for no name object; its undefined state is checked through the nested
            // IsUndef once an instance exists.
            nam = null;
            Undef.Set(out gwk);
            Undef.Set(out hyd);
        }

        [Category("AX_StehendesGewaesser")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string funktion
        {
            get { return fkt; }
            set { fkt = value; }
        }

        [Category("AX_StehendesGewaesser")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Lagebezeichnung name
        {
            // Returns a new empty AX_Lagebezeichnung on first read so that callers and the
            // property grid can edit its parts directly; this leaves nam non-null but still
            // undefined.
            get { if (nam == null) nam = new AX_Lagebezeichnung(); return nam; }
            set { nam = value; }
        }

        [Category("AX_StehendesGewaesser")]
        public string gewaesserkennziffer
        {
            get { return gwk; }
            set { gwk = value; }
        }

        [Category("AX_StehendesGewaesser")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string hydrologischesMerkmal
        {
            get { return hyd; }
            set { hyd = value; }
        }

        // unkomplettes Objekt, wenn nur AX_TatsaechlicheNutzung realisert ist
        public override bool IsUndef() { return base.IsUndef() && Undef.Is(fkt) && (nam == null || nam.IsUndef()) && Undef.Is(gwk) && Undef.Is(hyd); }

        // keine Relationen

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                if (xeAttr.Name.LocalName == "funktion") fkt = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "name")
                {
                    // The whole name element, not its text, is passed on to AX_Lagebezeichnung.
                    if (nam == null) nam = new AX_Lagebezeichnung(xeAttr);
                    else nam.FromXml(xeAttr);
                }
                else if (xeAttr.Name.LocalName == "gewaesserkennziffer") gwk = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "hydrologischesMerkmal") hyd = xeAttr.Value;
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (!Undef.Is(fkt)) xeParent.Add(Alkis.Element("funktion", fkt));
            // Written through the nested ToXml under the element name "name", and only when it
            // holds some defined part.
            if (nam != null && !nam.IsUndef()) xeParent.Add(nam.ToXml("name"));
            if (!Undef.Is(gwk)) xeParent.Add(Alkis.Element("gewaesserkennziffer", gwk));
            if (!Undef.Is(hyd)) xeParent.Add(Alkis.Element("hydrologischesMerkmal", hyd));
        }
    }
}
