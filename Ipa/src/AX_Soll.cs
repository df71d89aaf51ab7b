/*
 * Adds a name and an optional quality block to the inherited area object and maps both to XML. The
 * quality block is a nested AX_DQMitDatenerhebung that stays null until it is needed. IsUndef and
 * FillXml treat a null block and an empty block the same way, so an object whose block was only
 * created by a read counts as undefined and writes no element.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AX_Soll : AU_Flaechenobjekt
    {
        private string nam;
        private AX_DQMitDatenerhebung daq;

        public AX_Soll()
        {
            Init();
        }

        public AX_Soll(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out nam);
            daq = null;
        }

        [Category("AX_Soll")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        [Category("AX_Soll")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_DQMitDatenerhebung qualitaetsangaben
        {
            // Any read, such as by a property grid, creates an empty block on first access and
            // leaves daq non-null from then on.
            get { if (daq == null) daq = new AX_DQMitDatenerhebung(); return daq; }
            set { daq = value; }
        }

        // unkomplettes Objekt, wenn nur AU_Flaechenobjekt realisert ist
        public override bool IsUndef() { return base.IsUndef() && Undef.Is(nam) && (daq == null || daq.IsUndef()); }

        // keine Relationen

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeAttr in xeParent.Elements())
            {
                if (xeAttr.Name.LocalName == "name") nam = xeAttr.Value;
                else if (xeAttr.Name.LocalName == "qualitaetsangaben")
                {
                    // An existing block is refilled in place instead of being replaced.
                    if (daq == null) daq = new AX_DQMitDatenerhebung(xeAttr);
                    else daq.FromXml(xeAttr);
                }
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (!Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
            if (daq != null && !daq.IsUndef()) xeParent.Add(daq.ToXml("qualitaetsangaben"));
        }
    }
}
