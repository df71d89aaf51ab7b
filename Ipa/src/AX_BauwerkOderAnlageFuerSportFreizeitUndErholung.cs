/*
 * Carries three string attributes for this object type beside the data of its base class. Values
 * start undefined in Init and are filled from matching child elements in FromXml. FillXml
 * serialises only the defined values after the base class's own output, and IsUndef tells whether
 * the object holds nothing at all. The second constructor is simply Init followed by FromXml on
 * the given element.
 */
using System.Xml.Linq;
using CydaTo;
using System.Windows;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ipa
{
    public class AX_BauwerkOderAnlageFuerSportFreizeitUndErholung : AX_BauwerkeEinrichtungen_SA_AG_Objekt
    {
        #region fields
        private string bwf;
        private string nam;
        private string spo;
        #endregion
        #region constructors
        public AX_BauwerkOderAnlageFuerSportFreizeitUndErholung() { Init(); }
        public AX_BauwerkOderAnlageFuerSportFreizeitUndErholung(XElement xeParent) { Init(); FromXml(xeParent); }
        #endregion
        #region general methods
        /// <summary>
        /// Each call wipes every field back to undefined, including the base ones, so calling it on
        /// a filled object discards all earlier data.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Undef.Set(out bwf);
            Undef.Set(out nam);
            Undef.Set(out spo);
        }
        #endregion
        #region properties
        [Category("AX_BauwerkOderAnlageFuerSportFreizeitUndErholung")]
        [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string bauwerksfunktion
        {
            get { return bwf; }
            set { bwf = value; }
        }
        [Category("AX_BauwerkOderAnlageFuerSportFreizeitUndErholung")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }
        /// <summary>
        /// The value is chosen through SelectEditor in the property grid, while the stored value
        /// stays a plain string.
        /// </summary>
        [Category("AX_BauwerkOderAnlageFuerSportFreizeitUndErholung")]
        [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string sportart
        {
            get { return spo; }
            set { spo = value; }
        }
        #endregion
        #region XML creation
        public override bool IsUndef()
        {
            // The result turns false if any one of the base part, bwf, nam or spo holds a value.
            return base.IsUndef() && Undef.Is(bwf) && Undef.Is(nam) && Undef.Is(spo);
        }
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            // Children are compared by local name only. Unmatched names are ignored here, and the
            // last occurrence of a repeated element is the one that is kept.
            foreach (XElement xe in xeParent.Elements())
            {
                if (xe.Name.LocalName == "bauwerksfunktion") bwf = xe.Value;
                else if (xe.Name.LocalName == "name") nam = xe.Value;
                else if (xe.Name.LocalName == "sportart") spo = xe.Value;
            }
        }
        public override void FillXml(XElement xeParent)
        {
            // The base class writes first, then bauwerksfunktion, name and sportart follow in that
            // order, each only if defined.
            base.FillXml(xeParent);
            if (!Undef.Is(bwf)) xeParent.Add(Alkis.Element("bauwerksfunktion", bwf));
            if (!Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
            if (!Undef.Is(spo)) xeParent.Add(Alkis.Element("sportart", spo));
        }
        #endregion
    }
}
