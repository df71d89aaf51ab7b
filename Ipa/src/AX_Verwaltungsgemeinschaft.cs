/*
 * Holds the bezeichnungArt string and the key record of an AX_Verwaltungsgemeinschaft catalogue
 * entry on top of AX_Katalogeintrag, read from XML by FromXml and written back by FillXml. The
 * string starts undefined and the key record starts as null. Each is written only when it holds
 * something, and IsUndef is true only when both, and the base part, are empty.
 */
using Ipa;
using CydaTo;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
    public class AX_Verwaltungsgemeinschaft : AX_Katalogeintrag
    {
        string bza;
        AX_Verwaltungsgemeinschaft_Schluessel sll;

        public AX_Verwaltungsgemeinschaft()
        {
            Init();
        }

        public AX_Verwaltungsgemeinschaft(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out bza);
            sll = null;
        }
        
        [Category("AX_Verwaltungsgemeinschaft"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string bezeichnungArt
        {
            get
            {
                return bza;
            }
            set
            {
                bza = value;
            }
        }

        [Category("AX_Verwaltungsgemeinschaft"), TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Verwaltungsgemeinschaft_Schluessel schluessel
        {
            // The key record is created on first read, so this getter never returns null. A record
            // made this way is written out only once its own IsUndef returns false.
            get
            {
                if (sll == null)
                    sll = new AX_Verwaltungsgemeinschaft_Schluessel();
                return sll;
            }
            set
            {
                sll = value;
            }
        }

        public override bool IsUndef()
        {
            if(    base.IsUndef()
                && Undef.Is(bza)
                && ( sll == null || sll.IsUndef() ) )
                return true;
            else
                return false;
        }

        public override void FromXml ( XElement xeParent )
        {
            base.FromXml(xeParent);
            // Children are matched by local name after the base has read its part. A repeated
            // schluessel element is read into the existing record, while a repeated bezeichnungArt
            // replaces the earlier string.
            foreach (XElement xe in xeParent.Elements()) {
                if (xe.Name.LocalName == "bezeichnungArt") {
                    bza = xe.Value;
                
                } else if (xe.Name.LocalName == "schluessel") {
                    if (sll == null)
                        sll = new AX_Verwaltungsgemeinschaft_Schluessel(xe);
                    else sll.FromXml(xe);
                }
            }
        }

        public override void FillXml ( XElement xeParent )
        {
            base.FillXml(xeParent);
            if ( !Undef.Is(bza) )
                xeParent.Add(Alkis.Element("bezeichnungArt", bza));

            // A null key record and one whose IsUndef is true are treated alike, so neither adds a
            // schluessel element.
            if (sll != null && !sll.IsUndef())
                xeParent.Add(sll.ToXml("schluessel"));
        }
    }
}
