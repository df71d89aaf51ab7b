/*
 * Holds the description, dateTime and processor of a LI_ProcessStep and converts them to and from
 * Gmd-namespace XML. Init marks all three undefined through Undef. FromXml overwrites those it
 * finds, and ToXml writes back only the defined ones, in description, dateTime, processor order.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_LI_ProcessStep_MitDatenerhebung : IpaBase
    {
        private string des;
        /// <summary>
        /// The field is a non-nullable DateTime, so undefined is a marker value set by Undef rather
        /// than null; the dateTime property translates between the two.
        /// </summary>
        private DateTime dat;
        private string pro;

        public AX_LI_ProcessStep_MitDatenerhebung()
        {
            Init();
        }

        public AX_LI_ProcessStep_MitDatenerhebung(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            Undef.Set(out des);
            Undef.Set(out dat);
            Undef.Set(out pro);
        }

        [Category("AX_LI_ProcessStep_MitDatenerhebung")]
        public string description
        {
            get { return des; }
            set { des = value; }
        }

        [Category("AX_LI_ProcessStep_MitDatenerhebung")]
        [Editor(typeof(DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime? dateTime
        {
            // The getter turns the marker into null and the setter turns null back into the
            // marker, so a date cleared in the grid is omitted by ToXml.
            get { if (Undef.Is(dat)) { return null; } return dat; }
            set { if (value.HasValue) { dat = value.Value; } else { Undef.Set(out dat); } }
        }

        [Category("AX_LI_ProcessStep_MitDatenerhebung")]
        public string processor
        {
            get { return pro; }
            set { pro = value; }
        }

        public bool IsUndef()
        {
            // Undefined only when none of the three fields has been set.
            return Undef.Is(des) && Undef.Is(dat) && Undef.Is(pro);
        }

        public void FromXml(XElement xeParent)
        {
            foreach (XElement x in Alkis.Element(xeParent, "LI_ProcessStep").Elements())
            {
                if (x.Name.LocalName == "description")
                {
                    des = x.Value;
                }
                else if (x.Name.LocalName == "dateTime")
                {
                    // Text is parsed by Alkis.StrToDateTime and written back by
                    // Alkis.DateTimeToStr, so both directions depend on the format those helpers
                    // use.
                    dat = Alkis.StrToDateTime(x.Value);
                }
                else if (x.Name.LocalName == "processor")
                {
                    pro = x.Value;
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            XElement xe = Gmd.Element("LI_ProcessStep");

            if (!Undef.Is(des))
            {
                xe.Add(Gmd.Element("description", des));
            }

            if (!Undef.Is(dat))
            {
                xe.Add(Gmd.Element("dateTime", Alkis.DateTimeToStr(dat)));
            }

            if (!Undef.Is(pro))
            {
                xe.Add(Gmd.Element("processor", pro));
            }

            // Both the inner LI_ProcessStep and the outer strParent element are made with the Gmd
            // helper, not the Alkis one.
            xe = Gmd.Element(strParent, xe);
            return xe;
        }
    }
}
