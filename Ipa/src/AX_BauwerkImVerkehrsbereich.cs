/*
 * Models a structure with four string attributes layered on its base object. Init gives each
 * attribute an undefined marker, FromXml overwrites the ones whose child element is present, and
 * FillXml emits only those that are no longer undefined. IsUndef combines the base check with all
 * four fields, so callers can tell whether an instance carries any data. The properties expose the
 * raw fields to a property grid under this class's category.
 */
using System.Xml.Linq;
using CydaTo;
using System.Windows;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ipa
{
    public class AX_BauwerkImVerkehrsbereich : AX_BauwerkeEinrichtungen_SA_AG_Objekt
    {
        #region fields
        private string bwf;
        private string nam;
        private string bez;
        private string zus;
        #endregion
        #region constructors
        public AX_BauwerkImVerkehrsbereich() { Init(); }
        public AX_BauwerkImVerkehrsbereich(XElement xeParent) { Init(); FromXml(xeParent); }
        #endregion
        #region general methods
        /// <summary>
        /// The base reset must come first, because the base Init may touch fields that the base
        /// FromXml and FillXml later depend on.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Undef.Set(out bwf);
            Undef.Set(out nam);
            Undef.Set(out bez);
            Undef.Set(out zus);
        }
        #endregion
        #region properties
        /// <summary>
        /// The property grid lists this value under this class's category and edits it through
        /// SelectEditor instead of a plain text box.
        /// </summary>
        [Category("AX_BauwerkImVerkehrsbereich")]
        [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string bauwerksfunktion
        {
            get { return bwf; }
            set { bwf = value; }
        }
        [Category("AX_BauwerkImVerkehrsbereich")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }
        [Category("AX_BauwerkImVerkehrsbereich")]
        public string bezeichnung
        {
            get { return bez; }
            set { bez = value; }
        }
        [Category("AX_BauwerkImVerkehrsbereich")]
        [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string zustand
        {
            get { return zus; }
            set { zus = value; }
        }
        #endregion
        #region XML creation
        public override bool IsUndef()
        {
            // The result is true only if the base part and all of bwf, nam, bez and zus are
            // undefined.
            return base.IsUndef() && Undef.Is(bwf) && Undef.Is(nam) && Undef.Is(bez) && Undef.Is(zus);
        }
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            // The base call has already consumed its own elements. Here only the four known local
            // names are taken, any other child is ignored, and a later duplicate replaces an
            // earlier value.
            foreach (XElement xe in xeParent.Elements())
            {
                if (xe.Name.LocalName == "bauwerksfunktion") bwf = xe.Value;
                else if (xe.Name.LocalName == "name") nam = xe.Value;
                else if (xe.Name.LocalName == "bezeichnung") bez = xe.Value;
                else if (xe.Name.LocalName == "zustand") zus = xe.Value;
            }
        }
        public override void FillXml(XElement xeParent)
        {
            // The four elements follow the base elements in this fixed order. For example, with
            // only nam and zus set, just "name" and then "zustand" are appended.
            base.FillXml(xeParent);
            if (!Undef.Is(bwf)) xeParent.Add(Alkis.Element("bauwerksfunktion", bwf));
            if (!Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
            if (!Undef.Is(bez)) xeParent.Add(Alkis.Element("bezeichnung", bez));
            if (!Undef.Is(zus)) xeParent.Add(Alkis.Element("zustand", zus));
        }
        #endregion
    }
}
