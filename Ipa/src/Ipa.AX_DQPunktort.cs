// ----------------------------------------------------------------------
// Ipa.AX_DQPunktort.cs
// ----------------------------------------------------------------------
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    // ---------------------------
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_DQPunktort : IpaBase
    {
        /// <summary>
        /// dpl is the lineage and is created lazily. gwt, gst and vwl are text values and lzk is a
        /// bool, each marked unset through Undef.Set.
        /// </summary>
        private AX_LI_Lineage_Punktort dpl; private string gwt, gst, vwl; private bool lzk;

        public AX_DQPunktort () { Init(); }
        public AX_DQPunktort (XElement xeParent) { Init(); FromXml(xeParent); }

        public void Init ()
        {
            // The lineage starts null, as in the lineage-only quality classes. It is created
            // either by FromXml or by the herkunft getter.
            dpl = null;
            Undef.Set (out gwt); Undef.Set (out gst); Undef.Set (out vwl); Undef.Set (out lzk);
        }
        [Category("AX_DQPunktort"), TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_LI_Lineage_Punktort herkunft { get { if (dpl == null) dpl = new AX_LI_Lineage_Punktort(); return dpl; } set { dpl = value; } }
        [Category("AX_DQPunktort")]
        public string genauigkeitswert { get { return gwt; } set { gwt = value; } }
        /// <summary>
        /// Both this property and vertrauenswuerdigkeit are plain strings edited through
        /// SelectEditor. The setter accepts any text, so nothing in this class limits the values.
        /// </summary>
        [Category("AX_DQPunktort"), Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string genauigkeitsstufe { get { return gst; } set { gst = value; } }
        [Category("AX_DQPunktort"), Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string vertrauenswuerdigkeit { get { return vwl; } set { vwl = value; } }
        /// <summary>
        /// Maps the undefined marker in lzk to null, and maps an assigned null back to the marker.
        /// </summary>
        [Category("AX_DQPunktort")]
        public bool? lagezuverlaessigkeit { get { if (Undef.Is(lzk)) return null; return lzk; } set { if (value.HasValue) lzk = value.Value; else Undef.Set(out lzk); } }

        /// <summary>
        /// Returns false as soon as a defined lineage or any of the three strings is found. Only
        /// when all of those are unset does the answer depend on lzk alone.
        /// </summary>
        public bool IsUndef ()
        {
            if (dpl != null) if (!dpl.IsUndef()) return false;
            // The nested ifs reach the lzk test only when gwt, gst and vwl are all unset. For
            // example, with only gst set, the third if is skipped and the method returns false.
            if (Undef.Is(gwt)) if (Undef.Is(gst)) if (Undef.Is(vwl))
            return Undef.Is(lzk);
            return false;
        }

        public void FromXml (XElement xeParent)
        {
            foreach (XElement xe1 in Alkis.Element(xeParent,"AX_DQPunktort").Elements())
            {
                // An existing lineage is merged in place. lagezuverlaessigkeit is parsed with
                // Alkis.StrToBool, and the other values are copied as text; unknown children are
                // ignored.
                if      (xe1.Name.LocalName == "herkunft") { if (dpl == null) dpl = new AX_LI_Lineage_Punktort(xe1); else dpl.FromXml(xe1); }
                else if (xe1.Name.LocalName == "genauigkeitswert") gwt = xe1.Value;
                else if (xe1.Name.LocalName == "genauigkeitsstufe") gst = xe1.Value;
                else if (xe1.Name.LocalName == "vertrauenswuerdigkeit") vwl = xe1.Value;
                else if (xe1.Name.LocalName == "lagezuverlaessigkeit") lzk = Alkis.StrToBool(xe1.Value);
            } // foreach
        } // FromXml

        public XElement ToXml (string strParent)
        {
            XElement xe1 = Alkis.Element ("AX_DQPunktort");
            if (dpl != null) if (!dpl.IsUndef()) xe1.Add (dpl.ToXml("herkunft"));
            if (!Undef.Is(gwt)) xe1.Add (Alkis.Element("genauigkeitswert",gwt));
            if (!Undef.Is(gst)) xe1.Add (Alkis.Element("genauigkeitsstufe",gst));
            if (!Undef.Is(vwl)) xe1.Add (Alkis.Element("vertrauenswuerdigkeit",vwl));
            // This test reads lzk's value directly rather than calling Undef.Is. The element
            // therefore appears only while lzk holds true, and a stored false writes nothing.
            if (lzk) xe1.Add (Alkis.Element("lagezuverlaessigkeit",Alkis.BoolToStr(lzk)));
            // Wraps the result under the caller-chosen strParent.
            xe1 = Alkis.Element (strParent, xe1);
            return xe1;
        } // ToXml

    } // class AX_DQPunktort
    // ---------------------------
}// ns Ipa
