// ----------------------------------------------------------------------
// Ipa.AX_DQOhneDatenerhebung.cs
// ----------------------------------------------------------------------
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    // ---------------------------
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_DQOhneDatenerhebung : IpaBase
    {
        /// <summary>
        /// The lineage stays null until the XML supplies one or the herkunft getter first creates
        /// it.
        /// </summary>
        private AX_LI_Lineage_OhneDatenerhebung dpl;

        public AX_DQOhneDatenerhebung () { Init(); }
        public AX_DQOhneDatenerhebung (XElement xeParent) { Init(); FromXml(xeParent); }

        public void Init ()
        {
            // Init only drops the reference; no empty lineage is built here.
            dpl = null;
        }
        /// <summary>
        /// The getter creates an empty lineage when none exists, so callers and property grids
        /// never see null. Reading the property alone can leave an undefined child in place.
        /// </summary>
        [Category("AX_DQOhneDatenerhebung"), TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_LI_Lineage_OhneDatenerhebung herkunft { get { if (dpl == null) dpl = new AX_LI_Lineage_OhneDatenerhebung(); return dpl; } set { dpl = value; } }

        /// <summary>
        /// Returns true both for a missing lineage and for one that is present but undefined.
        /// </summary>
        public bool IsUndef ()
        {
            if (dpl != null) if (!dpl.IsUndef()) return false;
            return true;
        }

        public void FromXml (XElement xeParent)
        {
            foreach (XElement xe1 in Alkis.Element(xeParent, "AX_DQOhneDatenerhebung").Elements())
            {
                // A lineage that already exists is merged with the new element, keeping values the
                // element does not carry. Otherwise a new lineage is constructed from it.
                if      (xe1.Name.LocalName == "herkunft") { if (dpl == null) dpl = new AX_LI_Lineage_OhneDatenerhebung(xe1); else dpl.FromXml(xe1); }
            } // foreach
        } // FromXml

        public XElement ToXml (string strParent)
        {
            XElement xe1 = Alkis.Element ("AX_DQOhneDatenerhebung");
            // The herkunft element is emitted only for a defined lineage, so an empty object
            // serializes to a bare AX_DQOhneDatenerhebung element.
            if (dpl != null) if (!dpl.IsUndef()) xe1.Add (dpl.ToXml("herkunft"));
            xe1 = Alkis.Element (strParent, xe1);
            return xe1;
        } // ToXml

    } // class AX_DQOhneDatenerhebung
    // ---------------------------
}// ns Ipa
