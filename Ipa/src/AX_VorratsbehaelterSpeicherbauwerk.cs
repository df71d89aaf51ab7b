/*
 * Adds five values to AX_BauwerkeEinrichtungen_SA_AG_Objekt: bauwerksfunktion, name, objekthoehe,
 * speicherinhalt and lageZurErdoberflaeche. The height is kept as a double with an undefined state
 * set through Undef, and the objekthoehe property maps that state to null for the property grid.
 * FromXml fills the fields from child elements with matching local names and turns the height text
 * into a number through Alkis.StrToDouble. FillXml writes back each defined field in a fixed order
 * and formats the height with Alkis.DoubleToStr.
 */
using Ipa;
using CydaTo;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
    public class AX_VorratsbehaelterSpeicherbauwerk : AX_BauwerkeEinrichtungen_SA_AG_Objekt
    {
        string bwf, nam;
        double hho;
        string spe, ofl;

        public AX_VorratsbehaelterSpeicherbauwerk()
        {
            Init();
        }

        /// <summary>
        /// Init runs before FromXml so that a height missing from the XML stays undefined rather
        /// than keeping the double default of 0, and FillXml then leaves it out.
        /// </summary>
        public AX_VorratsbehaelterSpeicherbauwerk(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out bwf);
            Undef.Set(out nam);
            // The double and the strings all use the out overloads of Set.
            Undef.Set(out hho);
            Undef.Set(out spe);
            Undef.Set(out ofl);
        }

        /// <summary>
        /// SelectEditor is the UITypeEditor the property grid uses for this value. The same editor
        /// is attached to speicherinhalt and lageZurErdoberflaeche, while name is edited as a plain
        /// string.
        /// </summary>
        [Category("AX_VorratsbehaelterSpeicherbauwerk"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string bauwerksfunktion
        {
            get
            {
                return bwf;
            }
            set
            {
                bwf = value;
            }
        }

        [Category("AX_VorratsbehaelterSpeicherbauwerk")]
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

        [Category("AX_VorratsbehaelterSpeicherbauwerk")]
        public Double? objekthoehe
        {
            get
            {
                // A height in the undefined state reads as null; any other stored value is
                // returned unchanged.
                if (Undef.Is(hho))
                    return null;
                else
                    return hho;
            }
            set
            {
                // Assigning null stores the undefined state, so the next FillXml omits
                // objekthoehe.
                if (value == null)
                    Undef.Set(out hho);
                else
                    hho = (Double)value;
            }
        }

        [Category("AX_VorratsbehaelterSpeicherbauwerk"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string speicherinhalt
        {
            get
            {
                return spe;
            }
            set
            {
                spe = value;
            }
        }

        [Category("AX_VorratsbehaelterSpeicherbauwerk"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string lageZurErdoberflaeche
        {
            get
            {
                return ofl;
            }
            set
            {
                ofl = value;
            }
        }

        public override bool IsUndef()
        {
            // Combines the base check with all five own fields, so any one defined value makes the
            // object count as defined.
            if(    base.IsUndef()
                && Undef.Is(bwf)
                && Undef.Is(nam)
                && Undef.Is(hho)
                && Undef.Is(spe)
                && Undef.Is(ofl) )
                return true;
            else
                return false;
        }

        public override void FromXml ( XElement xeParent )
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements()) {
                if (xe.Name.LocalName == "bauwerksfunktion") {
                    bwf = xe.Value;

                } else if (xe.Name.LocalName == "name") {
                    nam = xe.Value;

                } else if (xe.Name.LocalName == "objekthoehe") {
                    // The element's text goes through Alkis.StrToDouble, so the stored height is
                    // whatever that conversion returns for the text.
                    hho = Alkis.StrToDouble ( xe.Value);

                } else if (xe.Name.LocalName == "speicherinhalt") {
                    spe = xe.Value;

                } else if (xe.Name.LocalName == "lageZurErdoberflaeche") {
                    ofl = xe.Value;

                }
            }
        }

        public override void FillXml ( XElement xeParent )
        {
            // Writes after the base elements in the order bauwerksfunktion, name, objekthoehe,
            // speicherinhalt, lageZurErdoberflaeche, skipping undefined fields.
            base.FillXml(xeParent);
            if ( !Undef.Is(bwf) )
                xeParent.Add(Alkis.Element("bauwerksfunktion", bwf));

            if ( !Undef.Is(nam) )
                xeParent.Add(Alkis.Element("name", nam));

            // The written number is formatted by Alkis.DoubleToStr from the stored double, not
            // copied from the text that was read.
            if ( !Undef.Is(hho) )
                xeParent.Add(Alkis.Element("objekthoehe", Alkis.DoubleToStr ( hho)));

            if ( !Undef.Is(spe) )
                xeParent.Add(Alkis.Element("speicherinhalt", spe));

            if ( !Undef.Is(ofl) )
                xeParent.Add(Alkis.Element("lageZurErdoberflaeche", ofl));

        }
    }
}
