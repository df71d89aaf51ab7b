/*
 * Holds an optional begin and end timestamp and maps them to and from an AA_Lebenszeitintervall
 * XML element. Each timestamp is kept as a plain DateTime that Undef can mark as unset. The
 * nullable properties translate between null and that marker, so callers never see the marker
 * itself. FromXml reads the beginnt and endet children, and ToXml writes back only the defined
 * ones under the caller's element name.
 */
using System;
using System.Xml.Linq;
using CydaTo;


namespace Ipa
{
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class AA_Lebenszeitintervall : IpaBase
    {
        private DateTime beg, end;

        // Konstruktoren
        public AA_Lebenszeitintervall()
        {
            Init();
        }

        /// <summary>
        /// Init runs first so that a timestamp missing from the XML stays undefined rather than
        /// keeping the default DateTime.
        /// </summary>
        public AA_Lebenszeitintervall(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        // Initialisierung
        public virtual void Init()
        {
            Undef.Set(out beg);
            Undef.Set(out end);
        }

        // Functions
        public DateTime? beginnt
        {
            set
            {
                if (value == null)
                    Undef.Set(out beg);
                else
                    beg = (DateTime)value;
            }
            get
            {
                if (Undef.Is(beg)) return null;
                return beg;
            }
        }

        public DateTime? endet
        {
            set
            {
                if (value == null)
                    Undef.Set(out end);
                else
                    end = (DateTime)value;
            }
            get
            {
                if (Undef.Is(end)) return null;
                return end;
            }
        }

        /// <summary>
        /// True only when both ends are unset, so an interval with only an end date counts as
        /// defined.
        /// </summary>
        public bool IsUndef()
        {
            return Undef.Is(beg) && Undef.Is(end);
        }

        public void SetUndef()
        {
            Undef.Set(out beg);
            Undef.Set(out end);
        }

        /// <summary>
        /// Looks up the nested AA_Lebenszeitintervall element and reads its children by local name,
        /// ignoring any others. The fields are not reset first, so a timestamp absent from the XML
        /// keeps its previous value, and a repeated child overwrites the earlier one.
        /// </summary>
        public virtual void FromXml(XElement xeParent)
        {

            XElement xeLzi = Alkis.Element(xeParent, "AA_Lebenszeitintervall");
            foreach (XElement xeChild in xeLzi.Elements())
            {
                if (xeChild.Name.LocalName == "beginnt")
                {
                    beg = Alkis.StrToDateTime(xeChild.Value);
                }
                else if (xeChild.Name.LocalName == "endet")
                {
                    end = Alkis.StrToDateTime(xeChild.Value);
                }
            }
        }

        /// <summary>
        /// Example: with only end set, the built element holds a single endet child, which is then
        /// passed with strParent to Alkis.Element, as AA_Objekt does with lebenszeitintervall.
        /// </summary>
        public virtual XElement ToXml(string strParent)
        {
            XElement xeLzi = Alkis.Element("AA_Lebenszeitintervall");
            if (!Undef.Is(beg)) xeLzi.Add(Alkis.Element("beginnt", Alkis.DateTimeToStr(beg)));
            if (!Undef.Is(end)) xeLzi.Add(Alkis.Element("endet", Alkis.DateTimeToStr(end)));

            xeLzi = Alkis.Element(strParent, xeLzi);
            return xeLzi;
        }
    }
}
