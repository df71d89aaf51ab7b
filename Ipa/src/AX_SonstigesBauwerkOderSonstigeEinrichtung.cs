/*
 * Holds six descriptive values and two relations for a structure on top of the inherited object
 * and round-trips them through XML. Five values and both relations are strings; the height is a
 * double whose undefined state is exposed as null through a nullable property. Init marks all
 * eight fields undefined before FromXml fills those present, InitRel resets only the relations,
 * and FillXml writes each defined field after the base content, ending with the relations as
 * links.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_SonstigesBauwerkOderSonstigeEinrichtung : AX_BauwerkeEinrichtungen_SA_AG_Objekt
    {
        private string bwf;
        private string nam;
        /// <summary>
        /// The height is kept as a plain double, and its undefined state is set and tested through
        /// Undef rather than through a nullable field.
        /// </summary>
        private double hho;
        private string hyd;
        private string fkt;
        private string bez;
        private string r_ghz;
        private string r_gzb;

        public AX_SonstigesBauwerkOderSonstigeEinrichtung()
        {
            Init();
        }

        public AX_SonstigesBauwerkOderSonstigeEinrichtung(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out bwf);
            Undef.Set(out nam);
            Undef.Set(out hho);
            Undef.Set(out hyd);
            Undef.Set(out fkt);
            Undef.Set(out bez);
            Undef.Set(out r_ghz);
            Undef.Set(out r_gzb);
        }

        /// <summary>
        /// Leaves the descriptive values in place and clears just gehoertZu and gehoertZuBauwerk
        /// after the base relations.
        /// </summary>
        public override void InitRel()
        {
            base.InitRel();
            Undef.Set(out r_ghz);
            Undef.Set(out r_gzb);
        }

        [Category("AX_SonstigesBauwerkOderSonstigeEinrichtung")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string bauwerksfunktion
        {
            get { return bwf; }
            set { bwf = value; }
        }

        [Category("AX_SonstigesBauwerkOderSonstigeEinrichtung")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        [Category("AX_SonstigesBauwerkOderSonstigeEinrichtung")]
        public double? objekthoehe
        {
            // Maps the undefined marker to null so callers see a missing height as no value; a
            // defined height such as 12.5 comes back as 12.5.
            get { if (Undef.Is(hho)) return null; else return hho; }
            // A null assignment puts the field back into the undefined state, so FillXml then
            // omits objekthoehe; any double value, such as 12.5, is stored as is.
            set { if (value is double d) hho = d; else Undef.Set(out hho); }
        }

        [Category("AX_SonstigesBauwerkOderSonstigeEinrichtung")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string hydrologischesMerkmal
        {
            get { return hyd; }
            set { hyd = value; }
        }

        [Category("AX_SonstigesBauwerkOderSonstigeEinrichtung")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string funktion
        {
            get { return fkt; }
            set { fkt = value; }
        }

        [Category("AX_SonstigesBauwerkOderSonstigeEinrichtung")]
        public string bezeichnung
        {
            get { return bez; }
            set { bez = value; }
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
        public string gehoertZuBauwerk
        {
            get { return r_gzb; }
            set { r_gzb = value; }
        }

        // unkomplettes Objekt, wenn nur AA_Objekt realisert ist
        public override bool IsUndef()
        {
            // True only when the base part and all eight fields here are undefined; a single
            // defined value, such as a name, makes the object count as present.
            return
                base.IsUndef() &&
                Undef.Is(bwf) &&
                Undef.Is(nam) &&
                Undef.Is(hho) &&
                Undef.Is(hyd) &&
                Undef.Is(fkt) &&
                Undef.Is(bez) &&
                Undef.Is(r_ghz) &&
                Undef.Is(r_gzb);
        }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                if (xeAttr.Name.LocalName == "bauwerksfunktion") bwf = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "name") nam = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "objekthoehe") hho = Alkis.StrToDouble(xeAttr.Value);
                else if (xeAttr.Name.LocalName == "hydrologischesMerkmal") hyd = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "funktion") fkt = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "bezeichnung") bez = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "gehoertZu") Alkis.AddRel(ref r_ghz, Alkis.Attribute(xeAttr, "href"));
                else if (xeAttr.Name.LocalName == "gehoertZuBauwerk") Alkis.AddRel(ref r_gzb, Alkis.Attribute(xeAttr, "href"));
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Output order follows these calls, so moving a line changes the element order in the
            // written document; undefined fields produce no element.
            if (!Undef.Is(bwf)) xeParent.Add(Alkis.Element("bauwerksfunktion", bwf));
            if (!Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
            if (!Undef.Is(hho)) xeParent.Add(Alkis.Element("objekthoehe", Alkis.DoubleToStr(hho)));
            if (!Undef.Is(hyd)) xeParent.Add(Alkis.Element("hydrologischesMerkmal", hyd));
            if (!Undef.Is(fkt)) xeParent.Add(Alkis.Element("funktion", fkt));
            if (!Undef.Is(bez)) xeParent.Add(Alkis.Element("bezeichnung", bez));
            if (!Undef.Is(r_ghz)) Gml.ElementLinks(xeParent, "gehoertZu", r_ghz);
            if (!Undef.Is(r_gzb)) Gml.ElementLinks(xeParent, "gehoertZuBauwerk", r_gzb);
        }
    }
}
