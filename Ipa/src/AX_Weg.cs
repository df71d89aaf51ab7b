/*
 * Adds a funktion string, a nested AX_Lagebezeichnung name and a bezeichnung string to
 * AX_TatsaechlicheNutzung. The strings follow the Undef pattern. The name is an object that starts
 * as null, is created on first read by its getter, and is read and written through its own FromXml
 * and ToXml. IsUndef and FillXml treat a null name the same as one whose IsUndef is true, so a
 * null name adds nothing to the output.
 */
using Ipa;
using CydaTo;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
    public class AX_Weg : AX_TatsaechlicheNutzung
    {
        string fkt;
        AX_Lagebezeichnung nam;
        string bez;

        public AX_Weg()
        {
            Init();
        }

        public AX_Weg(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out fkt);
            nam = null;
            Undef.Set(out bez);
        }

        [Category("AX_Weg"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string funktion
        {
            get
            {
                return fkt;
            }
            set
            {
                fkt = value;
            }
        }

        [Category("AX_Weg"), TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Lagebezeichnung name
        {
            get
            {
                // The name record is created on first read, so callers and the grid's expandable
                // view never receive null from this getter.
                if (nam == null)
                    nam = new AX_Lagebezeichnung();
                return nam;
            }
            set
            {
                nam = value;
            }
        }

        [Category("AX_Weg")]
        public string bezeichnung
        {
            get
            {
                return bez;
            }
            set
            {
                bez = value;
            }
        }

        public override bool IsUndef()
        {
            if(    base.IsUndef()
                && Undef.Is(fkt)
                && ( nam == null || nam.IsUndef() )
                && Undef.Is(bez) )
                return true;
            else
                return false;
        }

        public override void FromXml ( XElement xeParent )
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements()) {
                if (xe.Name.LocalName == "funktion") {
                    fkt = xe.Value;

                } else if (xe.Name.LocalName == "name") {
                    // The first name child builds the record from the element. A later one, or one
                    // arriving after the getter has already created the record, is read into the
                    // existing record by FromXml.
                    if (nam == null)
                        nam = new AX_Lagebezeichnung(xe);
                    else nam.FromXml(xe);
                
                } else if (xe.Name.LocalName == "bezeichnung") {
                    bez = xe.Value;

                }
            }
        }

        public override void FillXml ( XElement xeParent )
        {
            base.FillXml(xeParent);
            if ( !Undef.Is(fkt) )
                xeParent.Add(Alkis.Element("funktion", fkt));

            // The name is written with ToXml under the element name name, between funktion and
            // bezeichnung.
            if (nam != null && !nam.IsUndef())
                xeParent.Add(nam.ToXml("name"));
            
            if ( !Undef.Is(bez) )
                xeParent.Add(Alkis.Element("bezeichnung", bez));

        }
    }
}
