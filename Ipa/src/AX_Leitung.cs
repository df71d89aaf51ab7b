/*
 * Adds a bauwerksfunktion code and an electrical voltage level to a line object derived from
 * AX_BauwerkeEinrichtungen_SA_AU_K_Linienobjekt, and maps both to and from XML. The voltage level
 * is stored as a plain int with an undefined marker but exposed as int?, so from outside, null and
 * undefined mean the same thing. Init, FromXml and FillXml handle the base part first, then fill
 * or write only the own fields.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// AX_Leitung - Line - Objekt-Art der Gruppe 'AX_BauwerkeEinrichtungenUndSonstigeAngaben'
    /// </summary>
    public class AX_Leitung : AX_BauwerkeEinrichtungen_SA_AU_K_Linienobjekt
    {
        private string bwf;
        private int spg;

        public AX_Leitung() { Init(); }

        public AX_Leitung(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out bwf);
            Undef.Set(out spg);
        }

        /// <summary>
        /// Art der Leitung
        /// </summary>
        [Category("AX_Leitung")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string bauwerksfunktion
        {
            get { return bwf; }
            set { bwf = value; }
        }

        /// <summary>
        /// Elektrische Spannungsebene
        /// </summary>
        [Category("AX_Leitung")]
        public int? spannungsebene
        {
            // Example: after spannungsebene = 110 the getter returns 110. After spannungsebene =
            // null the field goes back to the undefined marker, the getter returns null and
            // FillXml omits the element.
            get { return Undef.Is(spg) ? (int?)null : spg; }
            set { if (value != null) spg = (int)value; else Undef.Set(out spg); }
        }


        public override bool IsUndef()
        {
            return base.IsUndef() &&
                Undef.Is(this.bwf) && Undef.Is(this.spg);
        }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);

            foreach (XElement xe in xeParent.Elements())
            {
                // The function code is stored as raw text, while the voltage text goes through
                // Alkis.StrToInt before it is stored.
                if (xe.Name.LocalName == "bauwerksfunktion") this.bwf = xe.Value;
                else if (xe.Name.LocalName == "spannungsebene") this.spg = Alkis.StrToInt(xe.Value);
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);

            if (!Undef.Is(this.bwf)) xeParent.Add(Alkis.Element("bauwerksfunktion", this.bwf));
            if (!Undef.Is(this.spg)) xeParent.Add(Alkis.Element("spannungsebene", this.spg));
        }
    }
}
