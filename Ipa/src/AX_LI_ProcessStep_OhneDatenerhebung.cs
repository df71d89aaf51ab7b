/*
 * Parses and writes a LI_ProcessStep whose description, dateTime and processor are each optional,
 * for the lineage that has no source part. All three start undefined. FromXml fills those present
 * in the input and leaves the rest as they were. ToXml emits only the defined fields, always in
 * the same order, under a Gmd element named by the caller.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_LI_ProcessStep_OhneDatenerhebung : IpaBase
    {
        private string des;
        /// <summary>
        /// Undef's marker stands for a missing date here, since a DateTime itself cannot be null.
        /// </summary>
        private DateTime dat;
        private string pro;

        public AX_LI_ProcessStep_OhneDatenerhebung()
        {
            Init();
        }

        public AX_LI_ProcessStep_OhneDatenerhebung(XElement xeParent)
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

        [Category("AX_LI_ProcessStep_OhneDatenerhebung")]
        public string description
        {
            get { return des; }
            set { des = value; }
        }

        [Category("AX_LI_ProcessStep_OhneDatenerhebung")]
        [Editor(typeof(DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime? dateTime
        {
            // Exposed as DateTime? so the grid's DateTimeEditor can show an empty date; assigning
            // null re-marks the field undefined.
            get { if (Undef.Is(dat)) { return null; } return dat; }
            set { if (value.HasValue) { dat = value.Value; } else { Undef.Set(out dat); } }
        }

        [Category("AX_LI_ProcessStep_OhneDatenerhebung")]
        public string processor
        {
            get { return pro; }
            set { pro = value; }
        }

        public bool IsUndef()
        {
            // True only while description, dateTime and processor are all undefined; setting any
            // one of them makes the step defined.
            return Undef.Is(des) && Undef.Is(dat) && Undef.Is(pro);
        }

        public void FromXml(XElement xeParent)
        {
            // Children other than the three known names are skipped, and a repeated name leaves
            // its last value.
            foreach (XElement x in Alkis.Element(xeParent, "LI_ProcessStep").Elements())
            {
                if (x.Name.LocalName == "description")
                {
                    des = x.Value;
                }
                else if (x.Name.LocalName == "dateTime")
                {
                    // Conversion is done by Alkis.StrToDateTime, the counterpart of the
                    // Alkis.DateTimeToStr call in ToXml.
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
            // Output uses the Gmd namespace both for LI_ProcessStep and for the outer element.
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

            xe = Gmd.Element(strParent, xe);
            return xe;
        }
    }
}
