/*
 * Adds a vegetationsmerkmal code and a name to an AX_TatsaechlicheNutzung area object, and
 * converts both to and from XML. Init marks both strings as undefined. FromXml overwrites only the
 * values it finds among the element's direct children. FillXml writes back only the defined ones,
 * so a value that was never set stays absent after a round trip. Init, IsUndef, FromXml and
 * FillXml each call the base first, so base attributes come before these in the output.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// AX_Landwirtschaft - Area - Objekt-Art der Gruppe 'AX_TatsaechlicheNutzung'
    /// </summary>
    public class AX_Landwirtschaft : AX_TatsaechlicheNutzung
    {
        private string veg;
        private string nam;

        public AX_Landwirtschaft() { Init(); }

        /// <summary>
        /// Init runs before FromXml so that any child missing from the element leaves its field in
        /// the undefined state, not unset.
        /// </summary>
        public AX_Landwirtschaft(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out veg);
            Undef.Set(out nam);
        }

        /// <summary>
        /// Detailliertes Vegetationsmerkmal
        /// </summary>
        [Category("AX_Landwirtschaft")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string vegetationsmerkmal
        {
            get { return veg; }
            set { veg = value; }
        }

        /// <summary>
        /// Bezeichnung der Nutzung
        /// </summary>
        [Category("AX_Landwirtschaft")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }


        public override bool IsUndef()
        {
            return base.IsUndef() &&
                Undef.Is(this.veg) && Undef.Is(this.nam);
        }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);

            foreach (XElement xePar in xeParent.Elements())
            {
                // Children are matched by local name only, so the namespace does not matter. A
                // repeated child overwrites the earlier value, and names not listed here have no
                // effect in this loop.
                if (xePar.Name.LocalName == "vegetationsmerkmal") this.veg = xePar.Value;
                else if (xePar.Name.LocalName == "name") this.nam = xePar.Value;
            }
        }
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);

            if (!Undef.Is(this.veg)) xeParent.Add(Alkis.Element("vegetationsmerkmal", this.veg));
            if (!Undef.Is(this.nam)) xeParent.Add(Alkis.Element("name", this.nam));
        }
    }
}
