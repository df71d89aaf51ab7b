/****************************************************************************/
/*                        AX_BauRaumOderBodenordnungsrecht.cs               */
/*                                                                          */
/*--------------------------------------------------------------------------*/
/* Aufgabe:                                                                 */
/*   Ausgewiesenes öffentliches Baurecht oder Bodenordnungsrecht            */
/*                                                                          */
/*--------------------------------------------------------------------------*/
using System;
using System.Xml.Linq;
using CydaTo;
using System.ComponentModel;
/****************************************************************************/
namespace Ipa
{
    /// <summary>
    /// AX_BauRaumOderBodenordnungsrecht
    /// Ausgewiesenes öffentliches Baurecht oder Bodenordnungsrecht
    /// </summary>
    public class AX_BauRaumOderBodenordnungsrecht : AG_Flaechenobjekt
    {
        /// <summary>
        /// Each field here starts undefined through Init. The string, bool and DateTime fields are
        /// set with Undef.Set and tested with Undef.Is. The two object fields afs and daq use null
        /// to mean "not present".
        /// </summary>
        private string adf;             // CharacterString
        /// <summary>
        /// Stays null until FromXml finds an ausfuehrendeStelle element or the ausfuehrendeStelle
        /// property is first read.
        /// </summary>
        private AX_Dienststelle_Schluessel afs; //  AX_Dienststelle_Schluessel
        private string nam;
        private string bez;
        /// <summary>
        /// Exposed as bool? through veraenderungOhneRuecksprache. Its undefined state is handled
        /// specially in FillXml.
        /// </summary>
        private bool vor;               // Boolean
        /// <summary>
        /// The four date fields dan, dbe, drk and dab all follow one pattern. They are read with
        /// Alkis.StrToDateTime, exposed as DateTime?, and written with Alkis.DateToStr only when
        /// defined.
        /// </summary>
        private DateTime dan;           // AA_JJJJTTMMTHHMMSS
        private DateTime dbe;           // AA_JJJJTTMMTHHMMSS
        private DateTime drk;           // AA_JJJJTTMMTHHMMSS
        private DateTime dab;           // AA_JJJJTTMMTHHMMSS
        /// <summary>
        /// Follows the same null-until-needed rule as afs, filled from a qualitaetsangaben element
        /// or on first property access.
        /// </summary>
        private AX_DQMitDatenerhebung daq;
        // Konstruktoren
        // =============
        /// <summary>
        /// Konstruktor ohne Parameter
        /// </summary>
        public AX_BauRaumOderBodenordnungsrecht()
        {
            // Init must run before any property, IsUndef or FillXml is used, so that every field
            // holds its undefined state.
            Init();
        }

        /// <summary>
        /// Konstruktor mit Parametern
        /// </summary>
        public AX_BauRaumOderBodenordnungsrecht(XElement xeParent)
        {
            // Init runs first because FromXml only overwrites fields whose element is present in
            // xeParent. Any element missing from the XML therefore leaves its field undefined.
            Init();
            FromXml(xeParent);
        }

        /// <summary>
        /// alle Member undef setzen
        /// </summary>
        public override void Init()
        {
            // base.Init resets the inherited members before this class resets its own fields.
            base.Init();
            Undef.Set(out adf);
            // Null rather than an empty object, so IsUndef and FillXml can treat the member as
            // absent without asking the nested object.
            afs = null;
            Undef.Set(out nam);
            Undef.Set(out bez);
            Undef.Set(out vor);
            Undef.Set(out dan);
            Undef.Set(out dbe);
            Undef.Set(out drk);
            Undef.Set(out dab);
            daq = null;
        }
        #region Get, Set von BauRaumOderBodenordnungsrecht
        /// <summary>
        /// Art der Festlegung
        /// </summary>
        [Category("AX_BauRaumOderBodenordnungsrecht")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string artDerFestlegung
        {
            // Returns the raw stored value, including the Undef marker, because string fields are
            // not mapped to null here.
            get { return adf; }
            set { adf = value; }
        }

        /// <summary>
        /// AX_Dienststelle_Schluessel ausfuehrendeStelle
        /// </summary>
        [Category("AX_BauRaumOderBodenordnungsrecht")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public AX_Dienststelle_Schluessel ausfuehrendeStelle
        {
            get 
            {
                // Lazy creation gives the property grid an object to expand. An empty one still
                // counts as undefined in IsUndef and is skipped by FillXml, so reading this
                // property adds no XML output.
                if (afs == null)
                    afs = new AX_Dienststelle_Schluessel();
                return afs; 
            }
            set { afs = value; }
        }

        /// <summary>
        /// Name des Rechts
        /// </summary>
        [Category("AX_BauRaumOderBodenordnungsrecht")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        /// <summary>
        /// Bezeichnung oder Ordnungsnummer des spezifischen Baurechts
        /// </summary>
        [Category("AX_BauRaumOderBodenordnungsrecht")]
        public string bezeichnung
        {
            get { return bez; }
            set { bez = value; }
        }

        /// <summary>
        /// Veränderungssperre ohne Ruecksprache?
        /// </summary>
        [Category("AX_BauRaumOderBodenordnungsrecht")]
        public bool? veraenderungOhneRuecksprache
        {
            get 
            {
                // The undefined marker is mapped to null so the grid shows an empty value.
                if (Undef.Is(vor)) return null;
                return vor; 
            }
            set 
            {
                // A null value writes the undefined marker back. The getter then returns null
                // again.
                if (value.HasValue)
                    vor = value.Value;
                else
                    Undef.Set(out vor); 
            }
        }

        /// <summary>
        /// Datum der (begünstigenden, enteignungsgleichen) Anordnung, Aufstellung etc.
        /// </summary>
        [Category("AX_BauRaumOderBodenordnungsrecht")]
        [Editor(typeof(DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime? datumAnordnung
        {
            get 
            {
                // If dan is undefined the getter returns null. Otherwise it returns the stored
                // date, which FillXml then writes as datumAnordnung.
                if (Undef.Is(dan)) return null;
                return dan; 
            }
            set 
            {
                // Setting a value makes FillXml emit the element. Setting null removes it from the
                // output by restoring the undefined marker.
                if (value.HasValue)
                    dan = value.Value;
                else
                    Undef.Set(out dan); 
            }
        }

        /// <summary>
        /// Datum der Besitzeinweisung
        /// </summary>
        [Category("AX_BauRaumOderBodenordnungsrecht")]
        [Editor(typeof(DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime? datumBesitzeinweisung
        {
            get 
            {
                // Same mapping as datumAnordnung, applied to dbe and the datumBesitzeinweisung
                // element.
                if (Undef.Is(dbe)) return null;
                return dbe; 
            }
            set 
            {
                if (value.HasValue)
                    dbe = value.Value;
                else
                    Undef.Set(out dbe); 
            }
        }

        /// <summary>
        /// absolute Rechtskraft: erfolgte Veröffentlichung
        /// </summary>
        [Category("AX_BauRaumOderBodenordnungsrecht")]
        [Editor(typeof(DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime? datumrechtskraeftig
        {
            get 
            {
                // Same mapping, applied to drk and the datumrechtskraeftig element.
                if (Undef.Is(drk)) return null;
                return drk; 
            }
            set 
            {
                if (value.HasValue)
                    drk = value.Value;
                else
                    Undef.Set(out drk); 
            }
        }

        /// <summary>
        /// Abgabedatum in das Grundbuch
        /// </summary>
        [Category("AX_BauRaumOderBodenordnungsrecht")]
        [Editor(typeof(DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DateTime? datumAbgabe
        {
            get 
            {
                // Same mapping, applied to dab and the datumAbgabe element.
                if (Undef.Is(dab)) return null;
                return dab; 
            }
            set 
            {
                if (value.HasValue)
                    dab = value.Value;
                else
                    Undef.Set(out dab); 
            }
        }

        /// <summary>
        /// AX_DQMitDatenerhebung qualitaetsangaben
        /// </summary>
        [Category("AX_BauRaumOderBodenordnungsrecht")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public AX_DQMitDatenerhebung qualitaetsangaben
        {
            get 
            {
                // Same lazy creation as ausfuehrendeStelle. An empty AX_DQMitDatenerhebung still
                // counts as undefined.
                if (daq == null)
                    daq = new AX_DQMitDatenerhebung();
                return daq; 
            }
            set { daq = value; }
        }
        /// <summary>
        /// prüft ob die referenzierten Member undef sind
        /// </summary>
        public override bool IsUndef()
        {
            // The object counts as undefined only if the base and every field here are undefined.
            // For example, a single set datumAbgabe makes this return false. The nested objects
            // count as undefined when null or when their own IsUndef is true.
            return (base.IsUndef() 
                && Undef.Is(adf)
                && (afs == null || afs.IsUndef())
                && Undef.Is(nam)
                && Undef.Is(bez)
                && Undef.Is(vor)
                && Undef.Is(dan)
                && Undef.Is(dbe)
                && Undef.Is(drk)
                && Undef.Is(dab)
                && (daq == null || daq.IsUndef()));
        }
        #endregion
        #region gml Funktionen
        /// <summary>
        /// übernimmt Wert aus dem XElement
        /// ruft Init auf
        /// belastet folgende Propertys
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            // The base reads the inherited elements first. The loop below then reacts only to this
            // class's child names and ignores all others.
            base.FromXml(xeParent);
            // Matching uses LocalName, so the namespace prefix does not matter. If a simple
            // element occurs twice, the later value overwrites the earlier one.
            foreach (XElement xeChild in xeParent.Elements())
            {
                if (xeChild.Name.LocalName == "artDerFestlegung")
                    adf = xeChild.Value;
                else if (xeChild.Name.LocalName == "ausfuehrendeStelle")
                {
                    // An existing afs is updated in place through its own FromXml, so values it
                    // already holds may remain if the new element lacks them.
                    if (afs == null)
                        afs = new AX_Dienststelle_Schluessel(xeChild);
                    else
                        afs.FromXml(xeChild);
                }
                else if (xeChild.Name.LocalName == "name")
                    nam = xeChild.Value;
                else if (xeChild.Name.LocalName == "bezeichnung")
                    bez = xeChild.Value;
                else if (xeChild.Name.LocalName == "veraenderungOhneRuecksprache")
                    vor = Alkis.StrToBool(xeChild.Value);
                else if (xeChild.Name.LocalName == "datumAnordnung")
                    dan = Alkis.StrToDateTime(xeChild.Value);
                else if (xeChild.Name.LocalName == "datumBesitzeinweisung")
                    dbe = Alkis.StrToDateTime(xeChild.Value);
                else if (xeChild.Name.LocalName == "datumrechtskraeftig")
                    drk = Alkis.StrToDateTime(xeChild.Value);
                else if (xeChild.Name.LocalName == "datumAbgabe")
                    dab = Alkis.StrToDateTime(xeChild.Value);
                else if (xeChild.Name.LocalName == "qualitaetsangaben")
                {
                    // Same update-in-place rule as afs, applied to qualitaetsangaben.
                    if (daq == null)
                        daq = new AX_DQMitDatenerhebung(xeChild);
                    else
                        daq.FromXml(xeChild);
                }
            }
        }

        /// <summary>
        /// schreibt Wert in das XElement
        /// </summary>
        public override void FillXml(XElement xeParent)
        {
            // The base elements are written first. This class's elements follow in the order of
            // the statements below.
            base.FillXml(xeParent);
            // Each element is written only when its field is defined, so an object built by Init
            // alone adds nothing beyond the base output.
            if (!Undef.Is(adf))
                xeParent.Add(Alkis.Element("artDerFestlegung", adf));
            // Skipped when afs is null or empty, even if the ausfuehrendeStelle property created
            // it.
            if (afs != null && !afs.IsUndef())
                xeParent.Add(afs.ToXml("ausfuehrendeStelle"));
            if (!Undef.Is(nam))
                xeParent.Add(Alkis.Element("name", nam));
            if (!Undef.Is(bez))
                xeParent.Add(Alkis.Element("bezeichnung", bez));
            // Written only when true. False is also the undefined flag, so an object without the
            // element reads back the same.
            if (vor)
                xeParent.Add(Alkis.Element("veraenderungOhneRuecksprache", Alkis.BoolToStr(vor)));
            // Each date is converted with Alkis.DateToStr only when it is defined.
            if (!Undef.Is(dan))
                xeParent.Add(Alkis.Element("datumAnordnung", Alkis.DateToStr(dan)));
            if (!Undef.Is(dbe))
                xeParent.Add(Alkis.Element("datumBesitzeinweisung", Alkis.DateToStr(dbe)));
            if (!Undef.Is(drk))
                xeParent.Add(Alkis.Element("datumrechtskraeftig", Alkis.DateToStr(drk)));
            if (!Undef.Is(dab))
                xeParent.Add(Alkis.Element("datumAbgabe", Alkis.DateToStr(dab)));
            // Skipped when daq is null or undefined, mirroring the rule used by IsUndef.
            if (daq != null && !daq.IsUndef())
                xeParent.Add(daq.ToXml("qualitaetsangaben"));
        }
        #endregion
    }
}
