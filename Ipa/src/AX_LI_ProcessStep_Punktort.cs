/*
 * Converts a LI_ProcessStep that carries only description and dateTime to and from XML. There is
 * no processor field, so a processor child in the input is ignored. Both fields start undefined,
 * and ToXml writes each one only when it is set.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_LI_ProcessStep_Punktort : IpaBase
    {
        private string des;
        /// <summary>
        /// Undefined is a marker value from Undef, not null, because DateTime is a value type.
        /// </summary>
        private DateTime dat;

        public AX_LI_ProcessStep_Punktort()
        {
            Init();
        }

        public AX_LI_ProcessStep_Punktort(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            Undef.Set(out des);
            Undef.Set(out dat);
        }

        [Category("AX_LI_ProcessStep_Punktort")]
        public string description
        {
            get { return des; }
            set { des = value; }
        }

        [Category("AX_LI_ProcessStep_Punktort")]
        [Editor(typeof(DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime? dateTime
        {
            // A null assigned is stored as the marker, a stored marker is returned as null, and
            // any other date passes through unchanged.
            get { if (Undef.Is(dat)) { return null; } return dat; }
            set { if (value.HasValue) { dat = value.Value; } else { Undef.Set(out dat); } }
        }

        public bool IsUndef()
        {
            // A step with only a date, or only a description, is defined and will be written.
            return Undef.Is(des) && Undef.Is(dat);
        }

        public void FromXml(XElement xeParent)
        {
            // Reads the children of the LI_ProcessStep found under xeParent. Values are replaced
            // but never cleared, so calling FromXml twice merges the two inputs.
            foreach (XElement x in Alkis.Element(xeParent, "LI_ProcessStep").Elements())
            {
                if (x.Name.LocalName == "description")
                {
                    des = x.Value;
                }
                else if (x.Name.LocalName == "dateTime")
                {
                    dat = Alkis.StrToDateTime(x.Value);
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

            // The Gmd helper builds both the outer and the inner element, which is what
            // AX_LI_Lineage_Punktort relies on when it passes processStep here.
            xe = Gmd.Element(strParent, xe);
            return xe;
        }
    }
}
