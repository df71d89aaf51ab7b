/*
 * Models an AX_Dienststelle entry and an AX_Flurstueck parcel, with the parcel's core data and its
 * surface geometry. The objects can be edited in a property grid and read and write themselves as
 * XML. Each class first chains to its base for Init, IsUndef, FromXml and FillXml and then handles
 * its own fields. So a parcel is processed through AA_Objekt, the core data, the geometry layer
 * and finally its own relations, in that order. Fields start marked undefined through Undef,
 * FromXml fills them from matching child elements, and FillXml writes back only those that are
 * set.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    // Katalogeintrag
    public class AX_Dienststelle : AX_Katalogeintrag
    {
        /// <summary>
        /// Init resets every field to undefined. Because Init is virtual, the override in the most
        /// derived class runs, so the whole chain of fields starts unset.
        /// </summary>
        public AX_Dienststelle()
        {
            Init();
        }
        /// <summary>
        /// Fields are reset first and then overwritten by FromXml only where a matching child
        /// element exists, so absent children stay undefined.
        /// </summary>
        public AX_Dienststelle (XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Stays null until it is read through the getter or found in XML; null counts as undefined
        /// in both IsUndef and FillXml.
        /// </summary>
        private AX_Dienststelle_Schluessel sll;
        private string sar;
        private string ken;
        /// <summary>
        /// The r_ prefix marks the relation fields, which InitRel resets separately from the
        /// attributes.
        /// </summary>
        private string r_hat;
        /// <summary>
        /// Base fields are reset first, then this class's own; the object-valued key goes back to
        /// null rather than through Undef.
        /// </summary>
        public override void Init()
        {
            base.Init();
            sll = null;
            Undef.Set(out sar);
            Undef.Set(out ken);
            Undef.Set(out r_hat);
        }
        /// <summary>
        /// Clears only the relation and leaves stellenart, kennung and schluessel intact, so
        /// attribute values survive a relation reset.
        /// </summary>
        public override void InitRel()
        {
            base.InitRel();
            Undef.Set(out r_hat);
        }
        [Category("AX_Dienststelle")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Dienststelle_Schluessel schluessel
        {
            // Never returns null: an empty key is created and kept on first access, so expanding
            // it in the grid allocates it. FillXml still skips it while it reports IsUndef.
            get
            {
                if (sll == null)
                    sll = new AX_Dienststelle_Schluessel();
                return sll;
            }
            set
            {
                sll = value;
            }
        }
        /// <summary>
        /// SelectEditor gives the grid a selection editor for this string, but the setter stores
        /// any value unchecked.
        /// </summary>
        [Category("AX_Dienststelle"), Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string stellenart
        {
            get
            {
                return sar;
            }
            set
            {
                sar = value;
            }
        }
        [Category("AX_Dienststelle")]
        public string kennung
        {
            get
            {
                return ken;
            }
            set
            {
                ken = value;
            }
        }
        /// <summary>
        /// Hidden from the grid; holds relation data in the string form that AddRel builds and
        /// Gml.ElementLinks reads.
        /// </summary>
        [Category("Relationen"), Browsable(false)]
        public string hat
        {
            get
            {
                return r_hat;
            }
            set
            {
                r_hat = value;
            }
        }
        /// <summary>
        /// The nested ifs form a chain of ANDs. The result is true only when the base, the key
        /// (null or empty), stellenart, kennung and the relation are all undefined; any set value
        /// falls through to false.
        /// </summary>
        public override bool IsUndef()
        {
            if (base.IsUndef())
                if (sll == null || sll.IsUndef())
                    if (Undef.Is(sar) && Undef.Is(ken))
                        return Undef.Is(r_hat);
            return false;
        }
        /// <summary>
        /// The base parses the same element first. Each direct child is then matched by local name
        /// alone, so namespace prefixes do not matter, and children with other names are ignored
        /// here.
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements())
            {
                if (xe.Name.LocalName == "schluessel")
                {
                    // An existing key, for example one created by an earlier getter access, is
                    // filled in place instead of replaced. References handed out before parsing
                    // therefore see the parsed data.
                    if (sll == null)
                        sll = new AX_Dienststelle_Schluessel(xe);
                    else
                        sll.FromXml(xe);
                }
                else
                if (xe.Name.LocalName == "stellenart")
                {
                    // Text is stored verbatim without validation; if the element repeats, the last
                    // one wins.
                    sar = xe.Value;
                }
                else
                if (xe.Name.LocalName == "kennung")
                {
                    ken = xe.Value;
                }
                else
                if (xe.Name.LocalName == "hat")
                {
                    // The field goes by ref, so AddRel can update it for each hat child in turn
                    // instead of a plain overwrite like the attributes above.
                    Alkis.AddRel(ref r_hat, Alkis.Attribute(xe, "href"));
                }
            }
        }
        /// <summary>
        /// Base elements come first, then schluessel, stellenart, kennung and hat in that fixed
        /// order. Undefined values are omitted, so a freshly initialised entry adds only what the
        /// base writes.
        /// </summary>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (sll != null && !sll.IsUndef())
                xeParent.Add(sll.ToXml("schluessel"));
            if (!Undef.Is(sar))
                xeParent.Add(Alkis.Element("stellenart", sar));
            if (!Undef.Is(ken))
                xeParent.Add(Alkis.Element("kennung", ken));
            // ElementLinks takes the parent and the whole relation string and adds the hat
            // element(s) itself, unlike the attributes, which go through Add.
            if (!Undef.Is(r_hat))
                Gml.ElementLinks(xeParent, "hat", r_hat);
        }
    }

    /// <summary>
    /// Layers a zustaendigeStelle key and five relation strings on top of the core data and surface
    /// geometry inherited from AX_Flurstueck_Kerndaten_G.
    /// </summary>
    public class AX_Flurstueck : AX_Flurstueck_Kerndaten_G
    {
        public AX_Flurstueck()
        {
            Init();
        }
        /// <summary>
        /// The implicit parameterless base constructors run Init but not FromXml, so the XML is
        /// parsed exactly once, here, after one more reset.
        /// </summary>
        public AX_Flurstueck(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Same key type as AX_Dienststelle.schluessel; null until it is read or parsed.
        /// </summary>
        private AX_Dienststelle_Schluessel zst;
        private string r_igb;
        private string r_za;
        private string r_wa;
        private string r_gaz;
        private string r_baf;
        /// <summary>
        /// base.Init resets the core data and position first; then the office key goes to null and
        /// all five relations go to undefined.
        /// </summary>
        public override void Init()
        {
            base.Init();
            zst = null;
            Undef.Set(out r_igb);
            Undef.Set(out r_za);
            Undef.Set(out r_wa);
            Undef.Set(out r_gaz);
            Undef.Set(out r_baf);
        }
        /// <summary>
        /// Resets all five relations after the inherited ones, but keeps zustaendigeStelle and all
        /// inherited attributes.
        /// </summary>
        public override void InitRel()
        {
            base.InitRel();
            Undef.Set(out r_igb);
            Undef.Set(out r_za);
            Undef.Set(out r_wa);
            Undef.Set(out r_gaz);
            Undef.Set(out r_baf);
        }
        [Category("AX_Flurstueck")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
            public AX_Dienststelle_Schluessel zustaendigeStelle
        {
            // Created lazily like every object-valued property here, so the getter never returns
            // null.
            get
            {
                if (zst == null)
                    zst = new AX_Dienststelle_Schluessel();
                return zst;
            }
            set
            {
                zst = value;
            }
        }
        /// <summary>
        /// Each relation kind has its own hidden field, so an href under istGebucht never lands in
        /// zeigtAuf or the others.
        /// </summary>
        [Category("Relationen"), Browsable(false)]
        public string istGebucht
        {
            get
            {
                return r_igb;
            }
            set
            {
                r_igb = value;
            }
        }
        [Category("Relationen"), Browsable(false)]
        public string zeigtAuf
        {
            get
            {
                return r_za;
            }
            set
            {
                r_za = value;
            }
        }
        [Category("Relationen"), Browsable(false)]
        public string weistAuf
        {
            get
            {
                return r_wa;
            }
            set
            {
                r_wa = value;
            }
        }
        [Category("Relationen"), Browsable(false)]
        public string gehoertAnteiligZu
        {
            get
            {
                return r_gaz;
            }
            set
            {
                r_gaz = value;
            }
        }
        [Category("Relationen"), Browsable(false)]
        public string beziehtSichAufFlurstueck
        {
            get
            {
                return r_baf;
            }
            set
            {
                r_baf = value;
            }
        }
        /// <summary>
        /// True only if the inherited core data and position are undefined, the office key is null
        /// or empty, and none of the five relations is set.
        /// </summary>
        public override bool IsUndef()
        {
            if (base.IsUndef())
                if (zst == null || zst.IsUndef())
                    if (Undef.Is(r_igb) && Undef.Is(r_za) && Undef.Is(r_wa) && Undef.Is(r_gaz))
                        return Undef.Is(r_baf);
            return false;
        }
        /// <summary>
        /// base.FromXml takes the core data and position from the same element. This loop then
        /// picks up only the office key and the five relations.
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements())
            {
                if (xe.Name.LocalName == "zustaendigeStelle")
                {
                    if (zst == null)
                        zst = new AX_Dienststelle_Schluessel(xe);
                    else
                        zst.FromXml(xe);
                }
                else
                if (xe.Name.LocalName == "istGebucht")
                {
                    // Relations pass through AddRel with their own field by ref, in the same way
                    // as hat in AX_Dienststelle.
                    Alkis.AddRel(ref r_igb, Alkis.Attribute(xe, "href"));
                }
                else
                if (xe.Name.LocalName == "zeigtAuf")
                {
                    Alkis.AddRel(ref r_za, Alkis.Attribute(xe, "href"));
                }
                else
                if (xe.Name.LocalName == "weistAuf")
                {
                    Alkis.AddRel(ref r_wa, Alkis.Attribute(xe, "href"));
                }
                else
                if (xe.Name.LocalName == "gehoertAnteiligZu")
                {
                    Alkis.AddRel(ref r_gaz, Alkis.Attribute(xe, "href"));
                }
                else
                if (xe.Name.LocalName == "beziehtSichAufFlurstueck")
                {
                    Alkis.AddRel(ref r_baf, Alkis.Attribute(xe, "href"));
                }
            }
        }
            /// <summary>
            /// Inherited elements are written first, then zustaendigeStelle, then the relations in
            /// the order istGebucht, zeigtAuf, weistAuf, gehoertAnteiligZu,
            /// beziehtSichAufFlurstueck; undefined ones are left out.
            /// </summary>
            public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (zst != null && !zst.IsUndef())
                xeParent.Add(zst.ToXml("zustaendigeStelle"));
            if (!Undef.Is(r_igb))
                Gml.ElementLinks(xeParent, "istGebucht", r_igb);
            if (!Undef.Is(r_za))
                Gml.ElementLinks(xeParent, "zeigtAuf", r_za);
            if (!Undef.Is(r_wa))
                Gml.ElementLinks(xeParent, "weistAuf", r_wa);
            if (!Undef.Is(r_gaz))
                Gml.ElementLinks(xeParent, "gehoertAnteiligZu", r_gaz);
            if (!Undef.Is(r_baf))
                Gml.ElementLinks(xeParent, "beziehtSichAufFlurstueck", r_baf);
        }
    }

    /// <summary>
    /// Holds the core parcel attributes. Value-type fields are exposed as nullable properties, so
    /// the Undef marker appears as null to callers and the grid.
    /// </summary>
    public class AX_Flurstueck_Kerndaten : AA_Objekt
    {
        public AX_Flurstueck_Kerndaten()
        {
            Init();
        }
        public AX_Flurstueck_Kerndaten(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }
        private AX_Gemarkung_Schluessel gmk;
        private AX_Flurstuecksnummer fsn;
        private string fsk;
        /// <summary>
        /// Undef marks the area unset, and the amtlicheFlaeche property turns that state into null.
        /// </summary>
        private double afl;
        private int fln;
        private string fsf;
        /// <summary>
        /// The three flags also use Undef for unset, but FillXml looks only at their truth value.
        /// </summary>
        private bool arz;
        private bool zfm;
        private bool rbv;
        private GM_Point obk;
        private AX_SonstigeEigenschaften_Flurstueck ses;
        private System.DateTime zde;
        private AX_Gemeindekennzeichen gdz;
        /// <summary>
        /// Object-valued parts go back to null and value fields to the Undef marker for their type.
        /// </summary>
        public override void Init()
        {
            base.Init();
            gmk = null;
            fsn = null;
            Undef.Set(out fsk);
            Undef.Set(out afl);
            Undef.Set(out fln);
            Undef.Set(out fsf);
            Undef.Set(out arz);
            Undef.Set(out zfm);
            Undef.Set(out rbv);
            obk = null;
            ses = null;
            Undef.Set(out zde);
            gdz = null;
        }
        [Category("AX_Flurstueck_Kerndaten")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Gemarkung_Schluessel gemarkung
        {
            get
            {
                if (gmk == null)
                    gmk = new AX_Gemarkung_Schluessel();
                return gmk;
            }
            set
            {
                gmk = value;
            }
        }
        [Category("AX_Flurstueck_Kerndaten")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Flurstuecksnummer flurstuecksnummer
        {
            get
            {
                if (fsn == null)
                    fsn = new AX_Flurstuecksnummer();
                return fsn;
            }
            set
            {
                fsn = value;
            }
        }
        [Category("AX_Flurstueck_Kerndaten")]
        public string flurstueckskennzeichen
        {
            get
            {
                return fsk;
            }
            set
            {
                fsk = value;
            }
        }
        [Category("AX_Flurstueck_Kerndaten")]
        public double? amtlicheFlaeche
        {
            // With an undefined area the getter gives null; otherwise it wraps the stored double.
            // Example: after amtlicheFlaeche = 812.5 it returns 812.5, and after amtlicheFlaeche =
            // null it returns null again.
            get
            {
                return Undef.Is(afl) ? null : new double?(afl);
            }
            // Assigning null restores the undefined marker rather than storing any number.
            set
            {
                if (value != null)
                    afl = (double)value;
                else
                    Undef.Set(out afl);
            }
        }
        [Category("AX_Flurstueck_Kerndaten")]
        public int? flurnummer
        {
            // Same round trip for the integer: flurnummer = 3 stores 3, and flurnummer = null
            // marks it undefined, so it reads back as null.
            get
            {
                return Undef.Is(fln) ? null : new int?(fln);
            }
            set
            {
                if (value != null)
                    fln = (int)value;
                else
                    Undef.Set(out fln);
            }
        }
        [Category("AX_Flurstueck_Kerndaten")]
        public string flurstuecksfolge
        {
            get
            {
                return fsf;
            }
            set
            {
                fsf = value;
            }
        }
        [Category("AX_Flurstueck_Kerndaten")]
        public bool? abweichenderRechtszustand
        {
            // The flags also use the nullable wrapper, so an unset flag reads as null rather than
            // as false.
            get
            {
                return Undef.Is(arz) ? null : new bool?(arz);
            }
            set
            {
                if (value != null)
                    arz = (bool)value;
                else
                    Undef.Set(out arz);
            }
        }
        [Category("AX_Flurstueck_Kerndaten")]
        public bool? zweifelhafterFlurstuecksnachweis
        {
            get
            {
                return Undef.Is(zfm) ? null : new bool?(zfm);
            }
            set
            {
                if (value != null)
                    zfm = (bool)value;
                else
                    Undef.Set(out zfm);
            }
        }
        [Category("AX_Flurstueck_Kerndaten")]
        public bool? rechtsbehelfsverfahren
        {
            get
            {
                return Undef.Is(rbv) ? null : new bool?(rbv);
            }
            set
            {
                if (value != null)
                    rbv = (bool)value;
                else
                    Undef.Set(out rbv);
            }
        }
        [Category("AX_Flurstueck_Kerndaten")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public GM_Point objektkoordinaten
        {
            get
            {
                if (obk == null)
                    obk = new GM_Point();
                return obk;
            }
            set
            {
                obk = value;
            }
        }
        [Category("AX_Flurstueck_Kerndaten")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_SonstigeEigenschaften_Flurstueck sonstigeEigenschaften
        {
            get
            {
                if (ses == null)
                    ses = new AX_SonstigeEigenschaften_Flurstueck();
                return ses;
            }
            set
            {
                ses = value;
            }
        }
        [Category("AX_Flurstueck_Kerndaten"), Editor(typeof(DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public System.DateTime? zeitpunktDerEntstehung
        {
            // The timestamp follows the same pattern; setting null puts the Undef marker back.
            get
            {
                return Undef.Is(zde) ? null : new System.DateTime?(zde);
            }
            set
            {
                if (value != null)
                    zde = (System.DateTime)value;
                else
                    Undef.Set(out zde);
            }
        }
        [Category("AX_Flurstueck_Kerndaten")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Gemeindekennzeichen gemeindezugehoerigkeit
        {
            get
            {
                if (gdz == null)
                    gdz = new AX_Gemeindekennzeichen();
                return gdz;
            }
            set
            {
                gdz = value;
            }
        }
        /// <summary>
        /// Every nested object must be null or report IsUndef, and every value field must still be
        /// undefined. A single set field, such as flurnummer = 3, makes the result false.
        /// </summary>
        public override bool IsUndef()
        {
            if (base.IsUndef())
                if (gmk == null || gmk.IsUndef())
                    if (fsn == null || fsn.IsUndef())
                        if (Undef.Is(fsk) && Undef.Is(afl) && Undef.Is(fln) && Undef.Is(fsf) && Undef.Is(arz) && Undef.Is(zfm) && Undef.Is(rbv))
                            if (obk == null || obk.IsUndef())
                                if (ses == null || ses.IsUndef())
                                    if (Undef.Is(zde))
                                        return gdz == null || gdz.IsUndef();
            return false;
        }
        /// <summary>
        /// The child's name selects the field. Numbers, flags and dates go through Alkis conversion
        /// helpers, strings are copied, and nested objects are parsed by their own classes.
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements())
            {
                if (xe.Name.LocalName == "gemarkung")
                {
                    if (gmk == null)
                        gmk = new AX_Gemarkung_Schluessel(xe);
                    else
                        gmk.FromXml(xe);
                }
                else
                if (xe.Name.LocalName == "flurstuecksnummer")
                {
                    if (fsn == null)
                        fsn = new AX_Flurstuecksnummer(xe);
                    else
                        fsn.FromXml(xe);
                }
                else
                if (xe.Name.LocalName == "flurstueckskennzeichen")
                {
                    fsk = xe.Value;
                }
                else
                if (xe.Name.LocalName == "amtlicheFlaeche")
                {
                    // Turning the text into a number is left wholly to StrToDouble; its result is
                    // stored, and a later amtlicheFlaeche element overwrites it.
                    afl = Alkis.StrToDouble(xe.Value);
                }
                else
                if (xe.Name.LocalName == "flurnummer")
                {
                    fln = Alkis.StrToInt(xe.Value);
                }
                else
                if (xe.Name.LocalName == "flurstuecksfolge")
                {
                    fsf = xe.Value;
                }
                else
                if (xe.Name.LocalName == "abweichenderRechtszustand")
                {
                    arz = Alkis.StrToBool(xe.Value);
                }
                else
                if (xe.Name.LocalName == "zweifelhafterFlurstuecksnachweis")
                {
                    zfm = Alkis.StrToBool(xe.Value);
                }
                else
                if (xe.Name.LocalName == "rechtsbehelfsverfahren")
                {
                    rbv = Alkis.StrToBool(xe.Value);
                }
                else
                if (xe.Name.LocalName == "objektkoordinaten")
                {
                    if (obk == null)
                        obk = new GM_Point(xe);
                    else
                        obk.FromXml(xe);
                }
                else
                if (xe.Name.LocalName == "sonstigeEigenschaften")
                {
                    if (ses == null)
                        ses = new AX_SonstigeEigenschaften_Flurstueck(xe);
                    else
                        ses.FromXml(xe);
                }
                else
                if (xe.Name.LocalName == "zeitpunktDerEntstehung")
                {
                    // StrToDateTime builds the stored time, and DateToStr does the reverse in
                    // FillXml.
                    zde = Alkis.StrToDateTime(xe.Value);
                }
                else
                if (xe.Name.LocalName == "gemeindezugehoerigkeit")
                {
                    if (gdz == null)
                        gdz = new AX_Gemeindekennzeichen(xe);
                    else
                        gdz.FromXml(xe);
                }
            }
        }
        /// <summary>
        /// Elements follow the base output in the same order as the properties; null or undefined
        /// nested objects and unset value fields are omitted.
        /// </summary>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (gmk != null && !gmk.IsUndef())
                xeParent.Add(gmk.ToXml("gemarkung"));
            if (fsn != null && !fsn.IsUndef())
                xeParent.Add(fsn.ToXml("flurstuecksnummer"));
            if (!Undef.Is(fsk))
                xeParent.Add(Alkis.Element("flurstueckskennzeichen", fsk));
            // The area is written through DoubleToStr, the counterpart of the StrToDouble used
            // when reading.
            if (!Undef.Is(afl))
                xeParent.Add(Alkis.Element("amtlicheFlaeche", Alkis.DoubleToStr(afl)));
            // flurnummer is passed to Alkis.Element as an int, unlike the area, which is formatted
            // first.
            if (!Undef.Is(fln))
                xeParent.Add(Alkis.Element("flurnummer", fln));
            if (!Undef.Is(fsf))
                xeParent.Add(Alkis.Element("flurstuecksfolge", fsf));
            // The flags are tested by value, not with Undef.Is. True writes the element, while
            // false and unset both produce none, so a parsed false is not written back.
            if (arz)
                xeParent.Add(Alkis.Element("abweichenderRechtszustand", Alkis.BoolToStr(arz)));
            if (zfm)
                xeParent.Add(Alkis.Element("zweifelhafterFlurstuecksnachweis", Alkis.BoolToStr(zfm)));
            if (rbv)
                xeParent.Add(Alkis.Element("rechtsbehelfsverfahren", Alkis.BoolToStr(rbv)));
            if (obk != null && !obk.IsUndef())
                xeParent.Add(obk.ToXml("objektkoordinaten"));
            if (ses != null && !ses.IsUndef())
                xeParent.Add(ses.ToXml("sonstigeEigenschaften"));
            if (!Undef.Is(zde))
                xeParent.Add(Alkis.Element("zeitpunktDerEntstehung", Alkis.DateToStr(zde)));
            if (gdz != null && !gdz.IsUndef())
                xeParent.Add(gdz.ToXml("gemeindezugehoerigkeit"));
        }
    }

    /// <summary>
    /// Adds a surface position and the IGraph members, through which views draw the object, take
    /// its bounds and edit its geometry in a tree.
    /// </summary>
    public class AX_Flurstueck_Kerndaten_G : AX_Flurstueck_Kerndaten, IGraph
    {
        public AX_Flurstueck_Kerndaten_G()
        {
            Init();
        }
        public AX_Flurstueck_Kerndaten_G(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Null until it is parsed, read through position, or created by NewGeometry.
        /// </summary>
        private Gml_Surface pos;
        /// <summary>
        /// Cached drawing layer; Init never touches it, so it survives resets.
        /// </summary>
        private GraphLayer layer;
        /// <summary>
        /// Only the position returns to null here; everything else is reset by base.Init.
        /// </summary>
        public override void Init()
        {
            base.Init();
            pos = null;
        }
        [Browsable(false)]
        public Gml_Surface position
        {
            // Reading position creates an empty surface. HasGeometry and GetGeometry read the
            // field directly and do not trigger this.
            get
            {
                if (pos == null)
                    pos = new Gml_Surface();
                return pos;
            }
            set
            {
                pos = value;
            }
        }
        [Browsable(false)]
        public GraphLayer Layer
        {
            get
            {
                return layer;
            }
            set
            {
                layer = value;
            }
        }

        /// <summary>
        /// Undefined when the core data is undefined and there is either no surface or an empty
        /// one.
        /// </summary>
        public override bool IsUndef()
        {
            return base.IsUndef() && (pos == null || pos.IsUndef());
        }
        /// <summary>
        /// The position child is fetched directly rather than in a loop. If it is absent, nothing
        /// changes, so an earlier surface stays.
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            XElement xe = Alkis.Element(xeParent, "position");
            base.FromXml(xeParent);
            if (xe != null)
            {
                if (pos == null)
                    pos = new Gml_Surface(xe);
                else
                    pos.FromXml(xe);
            }
        }
        // creates the geometry of the position element without keeping it
        static public System.Windows.Media.Geometry PosFromXml(XElement xeParent)
        {
            // Null comes back when no position child exists. Otherwise the result is the Geometry
            // of a surface parsed from it, so a shape can be had without building the whole
            // object.
            XElement xe = Alkis.Element(xeParent, "position");
            System.Windows.Media.Geometry posGeo = null;
            if (xe != null)
            {
                Gml_Surface pos = new Gml_Surface(xe);
                posGeo = pos.Geometry;
            }
            return posGeo;
        }
        /// <summary>
        /// Position is the last element this class contributes; AX_Flurstueck appends its own
        /// elements after it.
        /// </summary>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (pos != null && !pos.IsUndef())
                xeParent.Add(pos.ToXml("position"));
        } 
        //===============================================
        // manage graphic representation
        [Browsable(false)]
        public IpGeomType GeomType { get { return IpGeomType.Surface; } }
        /// <summary>
        /// False when the surface exists but its Geometry is still null, not only when there is no
        /// surface.
        /// </summary>
        [Browsable(false)]
        public bool HasGeometry { get { return pos != null && pos.Geometry != null; } }
        /// <summary>
        /// Returns null when there is no surface, without creating one as the position getter
        /// would.
        /// </summary>
        public System.Windows.Media.Geometry GetGeometry()
        {
            if (pos == null)
                return null;
            else
                return pos.Geometry;
        }
        /// <summary>
        /// Clears any Transform before reading Bounds, so the rectangle is in the geometry's own
        /// coordinates, and the cleared transform stays cleared. pos and its Geometry must exist,
        /// so check HasGeometry first.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Rect Bounds
        {
            get
            {
                pos.Geometry.Transform = null;
                return pos.Geometry.Bounds;
            }
        }
        /// <summary>
        /// The layer field goes by ref, so GetAxLayer can fill or replace the cached layer; the
        /// selected flag is passed along. pos must be set.
        /// </summary>
        public void Draw(GraphView grView, bool selected)
        {
            grView.DrawAxObj(GraphData.GetAxLayer(this, selected, ref layer),
                pos.Geometry);
        }
        /// <summary>
        /// Delegates to the surface and needs pos to be non-null.
        /// </summary>
        public System.Windows.Controls.TreeViewItem FillGeometry(
            System.Windows.Controls.TreeView tvGeometry,
            System.Windows.Controls.TreeViewItem parent)
        {
            return pos.FillGeometry(tvGeometry, parent);
        }
        /// <summary>
        /// Creates a surface only when none exists and returns its new tree item. With an existing
        /// surface nothing changes and the result is null.
        /// </summary>
        public System.Windows.Controls.TreeViewItem NewGeometry(
            System.Windows.Controls.TreeView tvGeometry,
            System.Windows.Controls.TreeViewItem parent,
            string type)
        {
            System.Windows.Controls.TreeViewItem res = null;
            if (pos == null)
            {
                pos = new Gml_Surface();
                res = pos.FillGeometry(tvGeometry, parent);
            }
            return res;
        }
        /// <summary>
        /// The surface fills the given curve list itself; pos must exist.
        /// </summary>
        public void CollectCurve(System.Collections.Generic.List<IGraph> curves)
        {
            pos.CollectCurve(curves);
        }
        /// <summary>
        /// A surface object has no single point, so this IGraph member always returns null.
        /// </summary>
        public Gml_Point GetPoint() { return null; }
    }
}
