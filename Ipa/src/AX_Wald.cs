/*
 * Adds three strings to the AX_TatsaechlicheNutzung base, vegetationsmerkmal, name and
 * bezeichnung, and moves them between XML and the property grid. Init marks all three undefined,
 * and FromXml sets those whose child element is present. FillXml writes only the defined ones,
 * after the base elements. IsUndef is true only when the base and all three are undefined.
 */
using Ipa;
using CydaTo;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
    public class AX_Wald : AX_TatsaechlicheNutzung
    {
        string veg, nam, bez;

        public AX_Wald()
        {
            Init();
        }

        /// <summary>
        /// Every field is reset before reading, so a field without a matching child stays
        /// undefined.
        /// </summary>
        public AX_Wald(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out veg);
            Undef.Set(out nam);
            Undef.Set(out bez);
        }

        [Category("AX_Wald"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string vegetationsmerkmal
        {
            get
            {
                return veg;
            }
            set
            {
                veg = value;
            }
        }

        [Category("AX_Wald")]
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

        [Category("AX_Wald")]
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
                && Undef.Is(veg)
                && Undef.Is(nam)
                && Undef.Is(bez) )
                return true;
            else
                return false;
        }

        public override void FromXml ( XElement xeParent )
        {
            base.FromXml(xeParent);
            // Children are matched on local name alone, unknown ones are skipped, and a repeated
            // element overwrites the earlier value.
            foreach (XElement xe in xeParent.Elements()) {
                if (xe.Name.LocalName == "vegetationsmerkmal") {
                    veg = xe.Value;

                } else if (xe.Name.LocalName == "name") {
                    nam = xe.Value;

                } else if (xe.Name.LocalName == "bezeichnung") {
                    bez = xe.Value;

                }
            }
        }

        public override void FillXml ( XElement xeParent )
        {
            base.FillXml(xeParent);
            // The three elements are always written in this order, whatever their order in the
            // source XML.
            if ( !Undef.Is(veg) )
                xeParent.Add(Alkis.Element("vegetationsmerkmal", veg));

            if ( !Undef.Is(nam) )
                xeParent.Add(Alkis.Element("name", nam));

            if ( !Undef.Is(bez) )
                xeParent.Add(Alkis.Element("bezeichnung", bez));

        }
    }
}
