/*
 * Declares AX_WirtschaftlicheEinheit as an AA_Objekt with no fields of its own. Init, IsUndef,
 * FromXml and FillXml all defer to the base class, so an instance carries only the base values.
 */
using Ipa;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
    public class AX_WirtschaftlicheEinheit : AA_Objekt
    {
        public AX_WirtschaftlicheEinheit()
        {
            Init();
        }

        public AX_WirtschaftlicheEinheit(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
        }

        public override bool IsUndef()
        {
            // Returns exactly the base result, since there are no own fields to check.
            if ( base.IsUndef() )
                return true;
            else
                return false;
        }

        public override void FromXml ( XElement xeParent )
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements()) {
            }
        }

        public override void FillXml ( XElement xeParent )
        {
            base.FillXml(xeParent);
        }
    }
}
