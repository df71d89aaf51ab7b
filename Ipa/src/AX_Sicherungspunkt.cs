/*
 * Extends a network point with two relations, gehoertZu and beziehtSichAuf, which are kept as
 * strings and hidden from the property grid. FromXml takes each relation from the href attribute
 * of its child element and hands it to Alkis.AddRel. FillXml emits them through Gml.ElementLinks
 * once the base content is written. InitRel clears just these relations after the base relations.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_Sicherungspunkt : AX_Netzpunkt
    {
        private string r_ghz;
        private string r_bza;

        public AX_Sicherungspunkt()
        {
            Init();
        }

        public AX_Sicherungspunkt(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out r_ghz);
            Undef.Set(out r_bza);
        }

        public override void InitRel()
        {
            base.InitRel();
            Undef.Set(out r_ghz);
            Undef.Set(out r_bza);
        }

        [Category("Relationen")]
        [Browsable(false)]
        public string gehoertZu
        {
            get { return r_ghz; }
            set { r_ghz = value; }
        }

        [Category("Relationen")]
        [Browsable(false)]
        public string beziehtSichAuf
        {
            get { return r_bza; }
            set { r_bza = value; }
        }

        // unkomplettes Objekt, wenn nur AX_Netzpunkt realisert ist
        public override bool IsUndef() { return base.IsUndef() && Undef.Is(r_ghz) && Undef.Is(r_bza); }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                // Only the href attribute is read; any inline content of the relation element is
                // not taken over.
                if (xeAttr.Name.LocalName == "gehoertZu") Alkis.AddRel(ref r_ghz, Alkis.Attribute(xeAttr, "href"));
                else if (xeAttr.Name.LocalName == "beziehtSichAuf") Alkis.AddRel(ref r_bza, Alkis.Attribute(xeAttr, "href"));
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Relations go out as link elements via Gml.ElementLinks rather than as plain text
            // elements, and only when defined.
            if (!Undef.Is(r_ghz)) Gml.ElementLinks(xeParent, "gehoertZu", r_ghz);
            if (!Undef.Is(r_bza)) Gml.ElementLinks(xeParent, "beziehtSichAuf", r_bza);
        }
    }
}
