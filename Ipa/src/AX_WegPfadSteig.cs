/*
 * Adds four strings to AX_BauwerkeEinrichtungen_SA_AU_Objekt: art, name, markierung and
 * bezeichnung. It moves them between XML elements and the property grid. All four start undefined
 * through Init, and FromXml sets each one whose child element appears. FillXml writes back each
 * defined one after the base elements. IsUndef reports true only when none of them, and not the
 * base part either, holds a value.
 */
using Ipa;
using CydaTo;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
    public class AX_WegPfadSteig : AX_BauwerkeEinrichtungen_SA_AU_Objekt
    {
        string m_art, nam, mkg, bez;

        public AX_WegPfadSteig()
        {
            Init();
        }

        /// <summary>
        /// Fields without a matching child element keep the undefined state set by Init and are
        /// left out when the object is written again.
        /// </summary>
        public AX_WegPfadSteig(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out m_art);
            Undef.Set(out nam);
            Undef.Set(out mkg);
            Undef.Set(out bez);
        }

        /// <summary>
        /// art and markierung use SelectEditor in the property grid, while name and bezeichnung are
        /// edited as plain strings.
        /// </summary>
        [Category("AX_WegPfadSteig"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string art
        {
            get
            {
                return m_art;
            }
            set
            {
                m_art = value;
            }
        }

        [Category("AX_WegPfadSteig")]
        public string name
        {
            get
            {
                return nam;
            }
            set
            {
                nam = value;
            }
        }

        [Category("AX_WegPfadSteig"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string markierung
        {
            get
            {
                return mkg;
            }
            set
            {
                mkg = value;
            }
        }

        [Category("AX_WegPfadSteig")]
        public string bezeichnung
        {
            get
            {
                return bez;
            }
            set
            {
                bez = value;
            }
        }

        public override bool IsUndef()
        {
            if(    base.IsUndef()
                && Undef.Is(m_art)
                && Undef.Is(nam)
                && Undef.Is(mkg)
                && Undef.Is(bez) )
                return true;
            else
                return false;
        }

        public override void FromXml ( XElement xeParent )
        {
            base.FromXml(xeParent);
            // Matching is by local name only: a repeated element overwrites the value read
            // earlier, and unknown children are skipped by this loop.
            foreach (XElement xe in xeParent.Elements()) {
                if (xe.Name.LocalName == "art") {
                    m_art = xe.Value;

                } else if (xe.Name.LocalName == "name") {
                    nam = xe.Value;

                } else if (xe.Name.LocalName == "markierung") {
                    mkg = xe.Value;

                } else if (xe.Name.LocalName == "bezeichnung") {
                    bez = xe.Value;

                }
            }
        }

        public override void FillXml ( XElement xeParent )
        {
            base.FillXml(xeParent);
            // Output order is art, name, markierung, bezeichnung, regardless of the input order.
            if ( !Undef.Is(m_art) )
                xeParent.Add(Alkis.Element("art", m_art));

            if ( !Undef.Is(nam) )
                xeParent.Add(Alkis.Element("name", nam));

            if ( !Undef.Is(mkg) )
                xeParent.Add(Alkis.Element("markierung", mkg));

            if ( !Undef.Is(bez) )
                xeParent.Add(Alkis.Element("bezeichnung", bez));

        }
    }
}
