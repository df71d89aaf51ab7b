/*
 * Adds one double, hoeheDesWasserspiegels, to AX_BauwerkeEinrichtungen_SA_AU_Punktobjekt. The
 * value stays undefined until set and is shown to the property grid as a nullable double. FromXml
 * reads it from the matching child, and FillXml writes it back only when it is defined.
 */
using Ipa;
using CydaTo;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
    public class AX_Wasserspiegelhoehe : AX_BauwerkeEinrichtungen_SA_AU_Punktobjekt
    {
        double hws;

        public AX_Wasserspiegelhoehe()
        {
            Init();
        }

        public AX_Wasserspiegelhoehe(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out hws);
        }

        [Category("AX_Wasserspiegelhoehe")]
        public Double? hoeheDesWasserspiegels
        {
            // Null stands for the undefined state in both directions, so clearing the value in the
            // grid removes the element from the next FillXml output.
            get
            {
                if (Undef.Is(hws))
                    return null;
                else
                    return hws;
            }
            set
            {
                if (value == null)
                    Undef.Set(out hws);
                else
                    hws = (Double)value;
            }
        }

        public override bool IsUndef()
        {
            if(    base.IsUndef()
                && Undef.Is(hws) )
                return true;
            else
                return false;
        }

        public override void FromXml ( XElement xeParent )
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements()) {
                if (xe.Name.LocalName == "hoeheDesWasserspiegels") {
                    // The text is converted by Alkis.StrToDouble, and a repeated element
                    // overwrites the earlier height.
                    hws = Alkis.StrToDouble ( xe.Value);

                }
            }
        }

        public override void FillXml ( XElement xeParent )
        {
            base.FillXml(xeParent);
            // The height is written as text produced by Alkis.DoubleToStr from the stored double.
            if ( !Undef.Is(hws) )
                xeParent.Add(Alkis.Element("hoeheDesWasserspiegels", Alkis.DoubleToStr ( hws)));

        }
    }
}
