/*
 * Adds an art code and a name to a point object derived from
 * AX_BauwerkeEinrichtungen_SA_AG_Objekt, and maps both to and from XML children named art and
 * name. Init marks them undefined after the base reset. FromXml fills them from matching direct
 * children, with later duplicates winning. FillXml appends only the defined ones after the base
 * content.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// AX_SchifffahrtslinieFaehrverkehr - Point - Objekt-Art der Gruppe 'AX_BauwerkeEinrichtungenUndSonstigeAngaben'
    /// </summary>
    public class AX_SchifffahrtslinieFaehrverkehr : AX_BauwerkeEinrichtungen_SA_AG_Objekt
    {
        private string m_art;
        private string nam;

        public AX_SchifffahrtslinieFaehrverkehr() { Init(); }

        public AX_SchifffahrtslinieFaehrverkehr(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out m_art);
            Undef.Set(out nam);
        }

        /// <summary>
        /// Art des Schifffahrtverkehrs
        /// </summary>
        [Category("AX_SchifffahrtslinieFaehrverkehr")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string art
        {
            get { return m_art; }
            set { m_art = value; }
        }

        /// <summary>
        /// Bezeichnung der Verkehrseinrichtung
        /// </summary>
        [Category("AX_SchifffahrtslinieFaehrverkehr")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }


        public override bool IsUndef()
        {
            // The object counts as undefined only when the base part and both own values are
            // undefined.
            return base.IsUndef() && Undef.Is(this.m_art) && Undef.Is(this.nam);
        }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);

            foreach (XElement xePar in xeParent.Elements())
            {
                // Unlike the other text children, a missing art or name child leaves the field as
                // it was, so calling FromXml on an already filled object keeps those earlier
                // values.
                if (xePar.Name.LocalName == "art") this.m_art = xePar.Value;
                else if (xePar.Name.LocalName == "name") this.nam = xePar.Value;
            }
        }
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);

            // Skipping undefined values keeps absent attributes out of the output instead of
            // writing empty elements.
            if (!Undef.Is(this.m_art)) xeParent.Add(Alkis.Element("art", this.m_art));
            if (!Undef.Is(this.nam)) xeParent.Add(Alkis.Element("name", this.nam));
        }
    }
}
