/*
 * Keeps two string attributes of this area object in undefined-initialised fields. The fields are
 * read from the child elements of an XML node and written back as child elements, with the base
 * class always handled first. An attribute that was never set or read produces no output element.
 */
using System.Xml.Linq;
using CydaTo;
using System.Windows;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ipa
{
    public class AX_Baublock : AU_Flaechenobjekt
    {
        #region fields
        private string bbz;
        private string m_art;
        #endregion
        #region constructors
        public AX_Baublock() { Init(); }
        public AX_Baublock(XElement xeParent) { Init(); FromXml(xeParent); }
        #endregion
        #region general methods
        /// <summary>
        /// This runs from both constructors before FromXml, so an attribute absent from the input
        /// keeps its undefined marker rather than a leftover value.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Undef.Set(out bbz);
            Undef.Set(out m_art);
        }
        #endregion
        #region properties
        [Category("AX_Baublock")]
        public string baublockbezeichnung
        {
            get { return bbz; }
            set { bbz = value; }
        }
        [Category("AX_Baublock")]
        [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string art
        {
            get { return m_art; }
            set { m_art = value; }
        }
        #endregion
        #region XML creation
        public override bool IsUndef()
        {
            // This is false as soon as the base part or either of the two strings holds a value.
            return base.IsUndef() && Undef.Is(bbz) && Undef.Is(m_art);
        }
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            // Each direct child is tested by local name, and unknown names fall through without
            // effect. With two "art" children, the later one wins.
            foreach (XElement xe in xeParent.Elements())
            {
                if (xe.Name.LocalName == "baublockbezeichnung") bbz = xe.Value;
                else if (xe.Name.LocalName == "art") m_art = xe.Value;
            }
        }
        public override void FillXml(XElement xeParent)
        {
            // Base output comes first. An undefined field is skipped entirely rather than written
            // as an empty element.
            base.FillXml(xeParent);
            if (!Undef.Is(bbz)) xeParent.Add(Alkis.Element("baublockbezeichnung", bbz));
            if (!Undef.Is(m_art)) xeParent.Add(Alkis.Element("art", m_art));
        }
        #endregion
    }
}
