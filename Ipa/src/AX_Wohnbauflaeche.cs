/*
 * Adds three residential-area attributes to the inherited land-use record and moves them to and
 * from XML. Init marks them undefined. FromXml fills them from child elements matched by local
 * name. FillXml writes only the defined ones. IsUndef is true only when the base part and all
 * three attributes are undefined. Each override calls the base first, so the inherited fields are
 * handled before these.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Xml.Linq;
using System.ComponentModel;

using CydaTo;

namespace Ipa
{
    public class AX_Wohnbauflaeche: AX_TatsaechlicheNutzung
    {
        #region Constructors

        public AX_Wohnbauflaeche() { Init(); }

        /// <summary>
        /// Init runs before FromXml so that any attribute missing from the XML stays undefined.
        /// </summary>
        public AX_Wohnbauflaeche(XElement xeParent) { Init(); FromXml(xeParent); }

        #endregion // Constructors

        #region Initialization

        public override void Init()
        {
            base.Init();

            Undef.Set(out beb);
            Undef.Set(out nam);
            Undef.Set(out zus);
        }

        #endregion // Initialization

        #region General Properties

        string beb;
        string nam;
        string zus;
        
        /// <summary>
        /// The selection editor is attached to the two coded attributes, artDerBebauung and
        /// zustand, while name stays free text.
        /// </summary>
        [Category("AX_Wohnbauflaeche"), Editor(typeof(Ipa.SelectEditor), typeof(UITypeEditor))]
        public string artDerBebauung { get { return beb; } set { beb = value; } }

        [Category("AX_Wohnbauflaeche")]
        public string name { get { return nam; } set { nam = value; } }

        [Category("AX_Wohnbauflaeche"), Editor(typeof(Ipa.SelectEditor), typeof(UITypeEditor))]
        public string zustand { get { return zus; } set { zus = value; } }

        #endregion // General Properties

        #region Methods

        public override bool IsUndef()
        {
            return base.IsUndef()
                && Undef.Is(beb) && Undef.Is(nam) && Undef.Is(zus);
        }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);

            foreach (XElement xe in xeParent.Elements())
            {
                // Matching ignores the namespace, and a repeated element overwrites the earlier
                // value, so the last one wins.
                if (xe.Name.LocalName == "artDerBebauung") { beb = xe.Value; continue; }
                if (xe.Name.LocalName == "name") { nam = xe.Value; continue; }
                if (xe.Name.LocalName == "zustand") { zus = xe.Value; continue; }
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);

            // Undefined values are skipped, so an element absent when reading is also absent when
            // writing back.
            if (!Undef.Is(beb)) { xeParent.Add(Alkis.Element("artDerBebauung", beb)); }
            if (!Undef.Is(nam)) { xeParent.Add(Alkis.Element("name", nam)); }
            if (!Undef.Is(zus)) { xeParent.Add(Alkis.Element("zustand", zus)); }
        }

        #endregion // Methods
    }
}
