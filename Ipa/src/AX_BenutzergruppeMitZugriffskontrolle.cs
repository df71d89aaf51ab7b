/*
 * Extends a user group with access-control attributes: four strings and one flag, each held in an
 * undefined-initialised field. The flag is exposed as a nullable bool, so a property grid can show
 * or clear the undefined state. FromXml reads the five values from matching child elements after
 * the base group has read its own. FillXml appends them after the base output, and IsUndef
 * requires the base group and all five fields to be empty.
 */
using System.Xml.Linq;
using CydaTo;
using System.Windows;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ipa
{
    public class AX_BenutzergruppeMitZugriffskontrolle : AX_Benutzergruppe
    {
        #region fields
        private string sel;
        private bool his;
        private string zpb;
        private string zpf;
        private string zfa;
        #endregion
        #region constructors
        public AX_BenutzergruppeMitZugriffskontrolle() { Init(); }
        public AX_BenutzergruppeMitZugriffskontrolle(XElement xeParent) { Init(); FromXml(xeParent); }
        #endregion
        #region general methods
        /// <summary>
        /// The base group's reset runs first, and then all five own fields receive the undefined
        /// marker. Both constructors depend on this before FromXml.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Undef.Set(out sel);
            Undef.Set(out his);
            Undef.Set(out zpb);
            Undef.Set(out zpf);
            Undef.Set(out zfa);
        }
        #endregion
        #region properties
        [Category("AX_BenutzergruppeMitZugriffskontrolle")]
        public string selektionskriterien
        {
            get { return sel; }
            set { sel = value; }
        }
        [Category("AX_BenutzergruppeMitZugriffskontrolle")]
        public bool? zugriffHistorie
        {
            // The undefined marker of the flag is shown as null. Setting null restores the marker,
            // while true or false is stored directly.
            get { return Undef.Is(his) ? null : (bool?)his; }
            set { if (value != null) his = (bool)value; else Undef.Set(out his); }
        }
        /// <summary>
        /// SelectEditor supplies the value in the grid, while the field itself is an ordinary
        /// string.
        /// </summary>
        [Category("AX_BenutzergruppeMitZugriffskontrolle")]
        [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string zugriffsartProduktkennungBenutzung
        {
            get { return zpb; }
            set { zpb = value; }
        }
        [Category("AX_BenutzergruppeMitZugriffskontrolle")]
        [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string zugriffsartProduktkennungFuehrung
        {
            get { return zpf; }
            set { zpf = value; }
        }
        [Category("AX_BenutzergruppeMitZugriffskontrolle")]
        [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string zugriffsartFortfuehrungsanlass
        {
            get { return zfa; }
            set { zfa = value; }
        }
        #endregion
        #region XML creation
        public override bool IsUndef()
        {
            // A single defined field, whether the flag or any of the four strings, makes this
            // false even if the base group is empty.
            return base.IsUndef() && Undef.Is(sel) && Undef.Is(his) && Undef.Is(zpb) && Undef.Is(zpf) && Undef.Is(zfa);
        }
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            // Only direct children are examined, by local name. The flag text goes through
            // Alkis.StrToBool, the other values are copied verbatim, and a repeated element keeps
            // its last value.
            foreach (XElement xe in xeParent.Elements())
            {
                if (xe.Name.LocalName == "selektionskriterien") sel = xe.Value;
                else if (xe.Name.LocalName == "zugriffHistorie") his = Alkis.StrToBool(xe.Value);
                else if (xe.Name.LocalName == "zugriffsartProduktkennungBenutzung") zpb = xe.Value;
                else if (xe.Name.LocalName == "zugriffsartProduktkennungFuehrung") zpf = xe.Value;
                else if (xe.Name.LocalName == "zugriffsartFortfuehrungsanlass") zfa = xe.Value;
            }
        }
        public override void FillXml(XElement xeParent)
        {
            // The base group's elements are written first, then these five in the order of the
            // statements below.
            base.FillXml(xeParent);
            // An undefined string produces no element at all, so the output holds only what was
            // set or read.
            if (!Undef.Is(sel)) xeParent.Add(Alkis.Element("selektionskriterien", sel));
            if (his) xeParent.Add(Alkis.Element("zugriffHistorie", Alkis.BoolToStr(his)));
            if (!Undef.Is(zpb)) xeParent.Add(Alkis.Element("zugriffsartProduktkennungBenutzung", zpb));
            if (!Undef.Is(zpf)) xeParent.Add(Alkis.Element("zugriffsartProduktkennungFuehrung", zpf));
            if (!Undef.Is(zfa)) xeParent.Add(Alkis.Element("zugriffsartFortfuehrungsanlass", zfa));
        }
        #endregion
    }
}
