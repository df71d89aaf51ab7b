/*
 * Pairs an integer anteil with a nutzung string for an AX_Nutzung_Gebaeude element and maps them
 * to and from XML. Both start undefined. The integer is exposed as int? so that undefined shows as
 * null, and ToXml writes each child only when it holds a value.
 */
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_Nutzung_Gebaeude : IpaBase
    {
        /// <summary>
        /// A plain int whose undefined state is a marker value set by Undef.
        /// </summary>
        private int ant;
        private string ntz;

        public AX_Nutzung_Gebaeude()
        {
            Init();
        }

        public AX_Nutzung_Gebaeude(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            Undef.Set(out ant);
            Undef.Set(out ntz);
        }

        [Category("AX_Nutzung_Gebaeude")]
        public int? anteil
        {
            // Assigning null stores the marker again, so the anteil child disappears from the next
            // ToXml output.
            get { if (Undef.Is(ant)) { return null; } return ant; }
            set { if (value.HasValue) { ant = value.Value; } else { Undef.Set(out ant); } }
        }

        [Category("AX_Nutzung_Gebaeude")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string nutzung
        {
            get { return ntz; }
            set { ntz = value; }
        }

        public bool IsUndef()
        {
            // Undefined only while both anteil and nutzung are unset.
            return (Undef.Is(ant) && Undef.Is(ntz));
        }

        public void FromXml(XElement xeParent)
        {
            foreach (XElement x in Alkis.Element(xeParent, "AX_Nutzung_Gebaeude").Elements())
            {
                if (x.Name.LocalName == "anteil")
                {
                    // The text is converted by Alkis.StrToInt, and the resulting int goes straight
                    // to Alkis.Element on output.
                    ant = Alkis.StrToInt(x.Value);
                }
                else if (x.Name.LocalName == "nutzung")
                {
                    ntz = x.Value;
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            // The element is created with the Alkis helper, like its children.
            XElement xe = Alkis.Element("AX_Nutzung_Gebaeude");

            if (!Undef.Is(ant))
            {
                xe.Add(Alkis.Element("anteil", ant));
            }

            if (!Undef.Is(ntz))
            {
                xe.Add(Alkis.Element("nutzung", ntz));
            }
            xe = Alkis.Element(strParent, xe);
            return xe;
        }
    }
}
