/*
 * Holds one AX_Verwaltung object: four strings, two dates, a nested quality record and two
 * relation references. It moves these values between XML, a property grid and memory. Init first
 * puts every field into the state that Undef.Set gives it. FromXml then fills only the fields
 * whose child element is present. FillXml writes back only the fields that Undef.Is does not
 * report as undefined, so an own element missing on reading is also missing on writing. The
 * nullable date properties turn that undefined state into null for the grid and back. IsUndef
 * combines the same checks to report whether the whole object, base part included, holds nothing.
 */
using Ipa;
using CydaTo;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
    public class AX_Verwaltung : AA_Objekt
    {
        string bgb;
        DateTime bdb;
        DateTime edb;
        string not, gra;
        AX_DQOhneDatenerhebung qag;
        string r_ha;
        string r_bza;

        public AX_Verwaltung()
        {
            Init();
        }

        /// <summary>
        /// Init must run before FromXml so that every field without a matching child stays
        /// undefined and is later left out by FillXml.
        /// </summary>
        public AX_Verwaltung(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        /// <summary>
        /// Resets the base part first, then every own field. qag is cleared to null rather than to
        /// an undefined value, and IsUndef and FillXml both treat null as empty.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Undef.Set(out bgb);
            Undef.Set(out bdb);
            Undef.Set(out edb);
            Undef.Set(out not);
            Undef.Set(out gra);
            qag = null;
            Undef.Set(out r_ha);
            Undef.Set(out r_bza);
        }

        /// <summary>
        /// Unlike Init, this clears only the two relation references and leaves the attribute
        /// values and the quality record as they are.
        /// </summary>
        public override void InitRel()
        {
            base.InitRel();
            Undef.Set(out r_ha);
            Undef.Set(out r_bza);
        }

        [Category("AX_Verwaltung")]
        public string bestellungsbeschluss
        {
            get
            {
                return bgb;
            }
            set
            {
                bgb = value;
            }
        }

        [Category("AX_Verwaltung"), Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
        public DateTime? beginnDerBestellung
        {
            get
            {
                if (Undef.Is(bdb))
                    return null;
                else
                    return bdb;
            }
            set
            {
                if (value == null)
                    Undef.Set(out bdb);
                else
                    bdb = (DateTime)value;
            }
        }

        [Category("AX_Verwaltung"), Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
        public DateTime? endeDerBestellung
        {
            get
            {
                if (Undef.Is(edb))
                    return null;
                else
                    return edb;
            }
            set
            {
                if (value == null)
                    Undef.Set(out edb);
                else
                    edb = (DateTime)value;
            }
        }

        [Category("AX_Verwaltung")]
        public string notariat
        {
            get
            {
                return not;
            }
            set
            {
                not = value;
            }
        }

        [Category("AX_Verwaltung")]
        public string grundakt
        {
            get
            {
                return gra;
            }
            set
            {
                gra = value;
            }
        }

        [Category("AX_Verwaltung"), TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_DQOhneDatenerhebung qualitaetsangaben
        {
            // Reading never yields null, because a missing record is created on first access. A
            // record created this way is written out later only if its own IsUndef returns false.
            get
            {
                if (qag == null)
                    qag = new AX_DQOhneDatenerhebung();
                return qag;
            }
            set
            {
                qag = value;
            }
        }

        /// <summary>
        /// Browsable(false) keeps the relation references out of the property grid, so only FromXml
        /// or code sets them.
        /// </summary>
        [Category("Relationen"), Browsable(false)]
        public string haengtAn
        {
            get
            {
                return r_ha;
            }
            set
            {
                r_ha = value;
            }
        }

        [Category("Relationen"), Browsable(false)]
        public string beziehtSichAuf
        {
            get
            {
                return r_bza;
            }
            set
            {
                r_bza = value;
            }
        }


        /// <summary>
        /// True only when the base part and every own field are undefined. A null quality record
        /// counts as undefined, the same as one whose IsUndef is true.
        /// </summary>
        public override bool IsUndef()
        {
            if ( base.IsUndef() 
              && Undef.Is(bgb)
              && Undef.Is(bdb)
              && Undef.Is(edb)
              && Undef.Is(not)
              && Undef.Is(gra)
              && ( qag == null || qag.IsUndef() )
              && Undef.Is(r_ha)
              && Undef.Is(r_bza)
              ) return true;
            else
                return false;
        }

        public override void FromXml ( XElement xeParent )
        {
            // The base class reads its part from the same element before this loop. Children are
            // matched by local name only, so the namespace is ignored and unknown names are
            // skipped. If a name repeats, the later string or date overwrites the earlier one.
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements()) {
                if        (xe.Name.LocalName == "bestellungsbeschluss") {
                    bgb = xe.Value;

                } else if (xe.Name.LocalName == "beginnDerBestellung") {
                    bdb = Alkis.StrToDateTime ( xe.Value);

                } else if (xe.Name.LocalName == "endeDerBestellung") {
                    edb = Alkis.StrToDateTime ( xe.Value);

                } else if (xe.Name.LocalName == "notariat") {
                    not = xe.Value;

                } else if (xe.Name.LocalName == "grundakt") {
                    gra = xe.Value;

                } else if (xe.Name.LocalName == "qualitaetsangaben") {
                    // A repeated qualitaetsangaben element is read into the existing record
                    // through FromXml instead of replacing it.
                    if (qag == null)
                        qag = new AX_DQOhneDatenerhebung(xe);
                    else qag.FromXml(xe);
                
                } else if (xe.Name.LocalName == "haengtAn") {
                    // The href attribute of the child goes to Alkis.AddRel, which receives r_ha by
                    // reference and so can change the stored relation value.
                    Alkis.AddRel(ref r_ha, Alkis.Attribute(xe, "href"));

                } else if (xe.Name.LocalName == "beziehtSichAuf") {
                    Alkis.AddRel(ref r_bza, Alkis.Attribute(xe, "href"));

                }
            }
        }

        public override void FillXml ( XElement xeParent )
        {
            // Base elements are written first, then the own ones in this fixed sequence, each
            // skipped while undefined. The output order therefore follows the code, not the order
            // the children were read in.
            base.FillXml(xeParent);
            if ( !Undef.Is(bgb) )
                xeParent.Add(Alkis.Element("bestellungsbeschluss", bgb));

            if ( !Undef.Is(bdb) )
                xeParent.Add(Alkis.Element("beginnDerBestellung", Alkis.DateToStr ( bdb)));

            if ( !Undef.Is(edb) )
                xeParent.Add(Alkis.Element("endeDerBestellung", Alkis.DateToStr ( edb)));

            if ( !Undef.Is(not) )
                xeParent.Add(Alkis.Element("notariat", not));

            if ( !Undef.Is(gra) )
                xeParent.Add(Alkis.Element("grundakt", gra));

            if (qag != null && !qag.IsUndef())
                xeParent.Add(qag.ToXml("qualitaetsangaben"));
            
            // Relations are written through Gml.ElementLinks, which is given the parent element
            // and the element name rather than returning one element to add.
            if ( !Undef.Is(r_ha) )
                Gml.ElementLinks ( xeParent, "haengtAn", r_ha );

            if ( !Undef.Is(r_bza) )
                Gml.ElementLinks ( xeParent, "beziehtSichAuf", r_bza );
        }
    }
}
