/*
 * Adds an art value and a hat relation to the inherited network point. The art value is plain text
 * read from and written to a child element. The hat relation is read from the href attribute and
 * written as a link through Gml.ElementLinks.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_SonstigerVermessungspunkt : AX_Netzpunkt
    {
        private string m_art;
        private string r_hat;

        public AX_SonstigerVermessungspunkt()
        {
            Init();
        }

        public AX_SonstigerVermessungspunkt(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out m_art);
            Undef.Set(out r_hat);
        }

        /// <summary>
        /// Clears only the hat relation after the base relations; art is a descriptive value and
        /// keeps its content.
        /// </summary>
        public override void InitRel()
        {
            base.InitRel();
            Undef.Set(out r_hat);
        }

        [Category("AX_SonstigerVermessungspunkt")]
        public string art
        {
            get { return m_art; }
            set { m_art = value; }
        }

        [Category("Relationen")]
        [Browsable(false)]
        public string hat
        {
            get { return r_hat; }
            set { r_hat = value; }
        }

        // unkomplettes Objekt, wenn nur AX_Netzpunkt realisert ist
        public override bool IsUndef() { return base.IsUndef() && Undef.Is(m_art) && Undef.Is(r_hat); }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                // Element names are compared without namespace; a second art element overwrites
                // the first.
                if (xeAttr.Name.LocalName == "art") m_art = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "hat") Alkis.AddRel(ref r_hat, Alkis.Attribute(xeAttr, "href"));
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // The check reads the art property, which returns m_art unchanged, so it tests the
            // same value that is written.
            if (!Undef.Is(art)) xeParent.Add(Alkis.Element("art", m_art));
            if (!Undef.Is(r_hat)) Gml.ElementLinks(xeParent, "hat", r_hat);
        }
    }
}
