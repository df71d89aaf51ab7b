/*
 * Holds three string attributes of this object type on top of the fields its base class manages,
 * and each starts out undefined. The XML constructor runs Init and then FromXml, so any attribute
 * missing from the element stays undefined. FillXml writes back only the defined attributes, after
 * the base class has written its own elements. IsUndef reports whether neither the base part nor
 * any of these attributes carries a value.
 */
using System.Xml.Linq;
using CydaTo;
using System.Windows;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ipa
{
    public class AX_Bahnverkehrsanlage : AX_BauwerkeEinrichtungen_SA_AU_Objekt
    {
        #region fields
        private string bfk;
        private string nam;
        private string bkt;
        #endregion
        #region constructors
        public AX_Bahnverkehrsanlage() { Init(); }
        public AX_Bahnverkehrsanlage(XElement xeParent) { Init(); FromXml(xeParent); }
        #endregion
        #region general methods
        /// <summary>
        /// The base fields are reset before the own fields, and both constructors call this before
        /// anything else, so every field has a defined starting state before FromXml runs.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Undef.Set(out bfk);
            Undef.Set(out nam);
            Undef.Set(out bkt);
        }
        #endregion
        #region properties
        [Category("AX_Bahnverkehrsanlage")]
        [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string bahnhofskategorie
        {
            get { return bfk; }
            set { bfk = value; }
        }
        [Category("AX_Bahnverkehrsanlage")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }
        [Category("AX_Bahnverkehrsanlage")]
        [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string bahnkategorie
        {
            get { return bkt; }
            set { bkt = value; }
        }
        #endregion
        #region XML creation
        public override bool IsUndef()
        {
            // This is true only when the base part and all three strings are undefined, so setting
            // a single attribute makes the whole object count as defined.
            return base.IsUndef() && Undef.Is(bfk) && Undef.Is(nam) && Undef.Is(bkt);
        }
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            // Matching on LocalName ignores the namespace prefix, and child names not listed here
            // are left to the base call. A repeated element overwrites the value read before it.
            foreach (XElement xe in xeParent.Elements())
            {
                if (xe.Name.LocalName == "bahnhofskategorie") bfk = xe.Value;
                else if (xe.Name.LocalName == "name") nam = xe.Value;
                else if (xe.Name.LocalName == "bahnkategorie") bkt = xe.Value;
            }
        }
        public override void FillXml(XElement xeParent)
        {
            // The base elements are added first, so the order of the Add calls below fixes where
            // these elements appear after them in the output.
            base.FillXml(xeParent);
            if (!Undef.Is(bfk)) xeParent.Add(Alkis.Element("bahnhofskategorie", bfk));
            if (!Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
            if (!Undef.Is(bkt)) xeParent.Add(Alkis.Element("bahnkategorie", bkt));
        }
        #endregion
    }
}
