/*
 * Extends a user group with one string, two nested objects and a flag. The nested objects stay
 * null until they are read through their properties or found in the XML. FromXml refills an
 * existing nested object in place instead of replacing it. FillXml writes each nested object only
 * when it holds data, using the object's own ToXml under a fixed element name. IsUndef counts a
 * null or empty nested object as undefined.
 */
using System.Xml.Linq;
using CydaTo;
using System.Windows;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ipa
{
    public class AX_BenutzergruppeNBA : AX_Benutzergruppe
    {
        #region fields
        private string sel;
        private AX_BereichZeitlich brz;
        private AX_Portionierungsparameter ppr;
        private bool qui;
        #endregion
        #region constructors
        public AX_BenutzergruppeNBA() { Init(); }
        public AX_BenutzergruppeNBA(XElement xeParent) { Init(); FromXml(xeParent); }
        #endregion
        #region general methods
        public override void Init()
        {
            base.Init();
            Undef.Set(out sel);
            // Init sets both nested references to null rather than creating empty objects, so a
            // reset drops whatever they held before.
            brz = null;
            ppr = null;
            Undef.Set(out qui);
        }
        #endregion
        #region properties
        [Category("AX_BenutzergruppeNBA")]
        public string selektionskriterien
        {
            get { return sel; }
            set { sel = value; }
        }
        [Category("AX_BenutzergruppeNBA")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_BereichZeitlich bereichZeitlich
        {
            // The getter creates an empty object on first read so the grid can expand it. Since
            // that object is undefined, IsUndef and FillXml still ignore it.
            get { if (brz == null) brz = new AX_BereichZeitlich(); return brz; }
            set { brz = value; }
        }
        [Category("AX_BenutzergruppeNBA")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Portionierungsparameter portionierungsparameter
        {
            get { if (ppr == null) ppr = new AX_Portionierungsparameter(); return ppr; }
            set { ppr = value; }
        }
        [Category("AX_BenutzergruppeNBA")]
        public bool? quittierung
        {
            // The undefined marker is shown as null, and assigning null puts the marker back.
            get { return Undef.Is(qui) ? null : (bool?)qui; }
            set { if (value != null) qui = (bool)value; else Undef.Set(out qui); }
        }
        #endregion
        #region XML creation
        public override bool IsUndef()
        {
            // This is true only if sel and qui are undefined, each nested object is null or empty,
            // and the base group is undefined as well.
            return base.IsUndef() && Undef.Is(sel) 
                && (brz == null || brz.IsUndef()) 
                && (ppr == null || ppr.IsUndef())
                && Undef.Is(qui);
        }
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements())
            {
                // Children are dispatched by local name. The two nested elements are handed to
                // their own types, and the text of the flag is converted by Alkis.StrToBool.
                if (xe.Name.LocalName == "selektionskriterien") sel = xe.Value;
                else if (xe.Name.LocalName == "bereichZeitlich")
                {
                    // When the object already exists, for example after the getter created it,
                    // FromXml fills that same instance. Otherwise a new one is built straight from
                    // the element.
                    if (brz == null) brz = new AX_BereichZeitlich(xe);
                    else brz.FromXml(xe);
                }
                else if (xe.Name.LocalName == "portionierungsparameter")
                {
                    if (ppr == null) ppr = new AX_Portionierungsparameter(xe);
                    else ppr.FromXml(xe);
                }
                else if (xe.Name.LocalName == "quittierung") qui = Alkis.StrToBool(xe.Value);
            }
        }
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (!Undef.Is(sel)) xeParent.Add(Alkis.Element("selektionskriterien", sel));
            // Each nested object produces a whole child element through its ToXml, and the null
            // check keeps an untouched property from adding anything.
            if (brz != null && !brz.IsUndef()) xeParent.Add(brz.ToXml("bereichZeitlich"));
            if (ppr != null && !ppr.IsUndef()) xeParent.Add(ppr.ToXml("portionierungsparameter"));
            if (qui) xeParent.Add(Alkis.Element("quittierung", Alkis.BoolToStr(qui)));
        }
        #endregion
    }
}
