/*
 * Holds a historical parcel record as editable properties and converts it to and from XML. Both
 * constructors call Init first, which marks the simple fields undefined and sets the nested
 * objects to null. The XML constructor then lets FromXml fill in whatever child elements are
 * present. IsUndef and FillXml follow one rule: a simple field counts only when Undef.Is reports
 * it defined, and a nested object counts only when it exists and is not itself undefined. Each
 * override calls its base version first, so inherited attributes are handled before this class's
 * own.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
  public class AX_HistorischesFlurstueckALB : AA_Objekt
  {

    [Category("AX_HistorischesFlurstueckALB")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Gemarkung_Schluessel gemarkung
    {
      // Reading the property creates an empty key on demand, so a property grid can expand it. An
      // empty key still reports IsUndef, so merely viewing it does not make FillXml write a
      // gemarkung element.
      get { if (gmk == null) gmk = new AX_Gemarkung_Schluessel(); return gmk; }
      set { gmk = value; } 
    }
    AX_Gemarkung_Schluessel gmk;

    [Category("AX_HistorischesFlurstueckALB")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Flurstuecksnummer flurstuecksnummer
    {
      get { if (fsn == null) fsn = new AX_Flurstuecksnummer(); return fsn; }
      set { fsn = value; } 
    }
    AX_Flurstuecksnummer fsn;

    [Category("AX_HistorischesFlurstueckALB")]
    public string flurstueckskennzeichen
    {
      get { return fsk; }
      set { fsk = value; } 
    }
    string fsk;

    [Category("AX_HistorischesFlurstueckALB")]
    public Nullable<Double> amtlicheFlaeche
    {
      // Maps the undefined marker to null so callers see a missing area as null. For example,
      // after Init the getter returns null, and after setting 12.5 it returns 12.5.
      get { if (Undef.Is(afl)) return null; return afl; }
      // Double, Int32 and DateTime all use the out overloads of Undef.Set.
      set { if (value == null) Undef.Set(out afl); else afl = (Double)value; }
    }
    Double afl;

    [Category("AX_HistorischesFlurstueckALB")]
    public string vorgaengerFlurstueckskennzeichen
    {
      get { return vfk; }
      set { vfk = value; } 
    }
    string vfk;

    [Category("AX_HistorischesFlurstueckALB")]
    public string nachfolgerFlurstueckskennzeichen
    {
      get { return nfk; }
      set { nfk = value; } 
    }
    string nfk;

    [Category("AX_HistorischesFlurstueckALB")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Buchung_HistorischesFlurstueck buchung
    {
      get { if (bug == null) bug = new AX_Buchung_HistorischesFlurstueck(); return bug; }
      set { bug = value; } 
    }
    AX_Buchung_HistorischesFlurstueck bug;

    [Category("AX_HistorischesFlurstueckALB")]
    public Nullable<Int32> flurnummer
    {
      // Uses the same null mapping as the area, here for the integer field: assigning null marks
      // fln undefined, and an undefined fln reads back as null.
      get { if (Undef.Is(fln)) return null; return fln; }
      set { if (value == null) Undef.Set(out fln); else fln = (Int32)value; }
    }
    Int32 fln;

    [Category("AX_HistorischesFlurstueckALB")]
    public string flurstuecksfolge
    {
      get { return fsf; }
      set { fsf = value; } 
    }
    string fsf;

    [Category("AX_HistorischesFlurstueckALB")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public GM_Point objektkoordinaten
    {
      // Like the other nested objects, an empty point is created on first read and is skipped by
      // IsUndef and FillXml as long as it stays undefined.
      get { if (obk == null) obk = new GM_Point(); return obk; }
      set { obk = value; } 
    }
    GM_Point obk;

    [Category("AX_HistorischesFlurstueckALB")]
    [Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
    public Nullable<DateTime> zeitpunktDerEntstehungDesBezugsflurstuecks
    {
      // The date follows the same null mapping. Its property-grid editor therefore sees null when
      // no creation date has been read or set.
      get { if (Undef.Is(zde)) return null; return zde; }
      set { if (value == null) Undef.Set(out zde); else zde = (DateTime)value; }
    }
    DateTime zde;

    [Category("AX_HistorischesFlurstueckALB")]
    public string laufendeNummerDerFortfuehrung
    {
      get { return lnf; }
      set { lnf = value; } 
    }
    string lnf;

    [Category("AX_HistorischesFlurstueckALB")]
    public string fortfuehrungsart
    {
      get { return ffa; }
      set { ffa = value; } 
    }
    string ffa;


    /// <summary>
    /// Initialisiert das Objekt mit Standardwerten
    /// </summary>
    public override void Init()
    {
      base.Init();
      // Nested objects are reset to null rather than to new instances. The lazy getters recreate
      // them when they are first read.
      gmk = null; // Schlüssel
      fsn = null; // Struktur
      Undef.Set(out fsk); // Zeichenkette
      Undef.Set(out afl); // Doppelkommazahl [0,)
      Undef.Set(out vfk); // Zeichenkette
      Undef.Set(out nfk); // Zeichenkette
      bug = null; // AX_Buchung_HistorischesFlurstueck
      Undef.Set(out fln); // Ganzzahl [0,)
      Undef.Set(out fsf); // Zeichenkette
      obk = null; // Punkt
      Undef.Set(out zde); // Zeitpunkt
      Undef.Set(out lnf); // Zeichenkette
      Undef.Set(out ffa); // Zeichenkette
    }


    /// <summary>
    /// Konstruktor mit Vorgabe eines XML-Knotens als Inhalt
    /// </summary>
    /// <param name="xeParent">XML-Knoten</param>
    public AX_HistorischesFlurstueckALB(XElement xeParent)
    {
      // Init must run before FromXml so that any element missing from the XML leaves its field
      // undefined.
      Init();
      FromXml(xeParent);
    }


    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    public AX_HistorischesFlurstueckALB()
    {
      Init();
    }


    /// <summary>
    /// Prüft ob alle Attribute undefiniert sind
    /// </summary>
    /// <returns>wahr wenn alle Attribute undefiniert sind</returns>
    public override bool IsUndef()
    {
      // Returns true only when the base part and every field declared here are undefined. A nested
      // object that was never created counts as undefined.
      return base.IsUndef() &&
             (gmk == null || gmk.IsUndef()) && // Schlüssel
             (fsn == null || fsn.IsUndef()) && // Struktur
             Undef.Is(fsk) && // Zeichenkette
             Undef.Is(afl) && // Doppelkommazahl [0,)
             Undef.Is(vfk) && // Zeichenkette
             Undef.Is(nfk) && // Zeichenkette
             (bug == null || bug.IsUndef()) && // AX_Buchung_HistorischesFlurstueck
             Undef.Is(fln) && // Ganzzahl [0,)
             Undef.Is(fsf) && // Zeichenkette
             (obk == null || obk.IsUndef()) && // Punkt
             Undef.Is(zde) && // Zeitpunkt
             Undef.Is(lnf) && // Zeichenkette
             Undef.Is(ffa); // Zeichenkette
    }


    /// <summary>
    /// Wandelt ein XML-Element vom Typ AX_HistorischesFlurstueckALB in ein nativen Typ um.
    /// </summary>
    /// <param name="xeParent">XML-Element das einen AX_HistorischesFlurstueckALB repräsentiert.</param>
    public override void FromXml(XElement xeParent)
    {
      base.FromXml(xeParent);
      // Child elements are matched by local name only, so their namespace does not affect the
      // match. Names not listed below are passed over here.
      foreach (XElement xe in xeParent.Elements())
      {
        // If a nested object already exists, FromXml is called again on it rather than replacing
        // it, so a repeated element updates the same instance. A repeated simple element just
        // overwrites the field, and the last value wins.
        if      (xe.Name.LocalName == "gemarkung") // Schlüssel
          if (this.gmk == null)
            this.gmk = new AX_Gemarkung_Schluessel(xe);
          else
            this.gmk.FromXml(xe);
        else if (xe.Name.LocalName == "flurstuecksnummer") // Struktur
          if (this.fsn == null)
            this.fsn = new AX_Flurstuecksnummer(xe);
          else
            this.fsn.FromXml(xe);
        else if (xe.Name.LocalName == "flurstueckskennzeichen") // Zeichenkette
          fsk = xe.Value;
        else if (xe.Name.LocalName == "amtlicheFlaeche") // Doppelkommazahl [0,)
          afl = Alkis.StrToDouble(xe.Value);
        else if (xe.Name.LocalName == "vorgaengerFlurstueckskennzeichen") // Zeichenkette
          vfk = xe.Value;
        else if (xe.Name.LocalName == "nachfolgerFlurstueckskennzeichen") // Zeichenkette
          nfk = xe.Value;
        else if (xe.Name.LocalName == "buchung") // AX_Buchung_HistorischesFlurstueck
          if (this.bug == null)
            this.bug = new AX_Buchung_HistorischesFlurstueck(xe);
          else
            this.bug.FromXml(xe);
        else if (xe.Name.LocalName == "flurnummer") // Ganzzahl
          fln = Alkis.StrToInt(xe.Value);
        else if (xe.Name.LocalName == "flurstuecksfolge") // Zeichenkette
          fsf = xe.Value;
        else if (xe.Name.LocalName == "objektkoordinaten") // Punkt
          if (this.obk == null)
            this.obk = new GM_Point(xe);
          else
            this.obk.FromXml(xe);
        else if (xe.Name.LocalName == "zeitpunktDerEntstehungDesBezugsflurstuecks") // Zeitpunkt
          zde = Alkis.StrToDateTime(xe.Value);
        else if (xe.Name.LocalName == "laufendeNummerDerFortfuehrung") // Zeichenkette
          lnf = xe.Value;
        else if (xe.Name.LocalName == "fortfuehrungsart") // Zeichenkette
          this.fortfuehrungsart = xe.Value;
      }
    }


    /// <summary>
    /// Schreibt ein AX_HistorischesFlurstueckALB in einen XML-Knoten.
    /// </summary>
    /// <param name="xeParent">XML-Element das AX_HistorischesFlurstueckALB aufnehmen soll.</param>
    public override void FillXml(XElement xeParent)
    {
      // Base attributes are added first, then this class's elements in the order of the statements
      // below. That order sets the element order in the output.
      base.FillXml(xeParent);
      if (gmk != null && !gmk.IsUndef()) // Schlüssel
        xeParent.Add(gmk.ToXml("gemarkung"));
      if (fsn != null && !fsn.IsUndef()) // Struktur
        xeParent.Add(fsn.ToXml("flurstuecksnummer"));
      if (!Undef.Is(fsk)) // Zeichenkette
        xeParent.Add(Alkis.Element("flurstueckskennzeichen", fsk));
      // The area and the date pass through Alkis.DoubleToStr and Alkis.DateToStr before being
      // wrapped, while flurnummer at 447 is handed to Alkis.Element as the Int32 itself.
      if (!Undef.Is(afl)) // Doppelkommazahl [0,)
        xeParent.Add(Alkis.Element("amtlicheFlaeche", Alkis.DoubleToStr(afl)));
      if (!Undef.Is(vfk)) // Zeichenkette
        xeParent.Add(Alkis.Element("vorgaengerFlurstueckskennzeichen", vfk));
      if (!Undef.Is(nfk)) // Zeichenkette
        xeParent.Add(Alkis.Element("nachfolgerFlurstueckskennzeichen", nfk));
      if (bug != null && !bug.IsUndef()) // AX_Buchung_HistorischesFlurstueck
        xeParent.Add(bug.ToXml("buchung"));
      if (!Undef.Is(fln)) // Ganzzahl
        xeParent.Add(Alkis.Element("flurnummer", fln));
      if (!Undef.Is(fsf)) // Zeichenkette
        xeParent.Add(Alkis.Element("flurstuecksfolge", fsf));
      if (obk != null && !obk.IsUndef()) // Punkt
        xeParent.Add(obk.ToXml("objektkoordinaten"));
      if (!Undef.Is(zde)) // Zeitpunkt
        xeParent.Add(Alkis.Element("zeitpunktDerEntstehungDesBezugsflurstuecks", Alkis.DateToStr(zde)));
      if (!Undef.Is(lnf)) // Zeichenkette
        xeParent.Add(Alkis.Element("laufendeNummerDerFortfuehrung", lnf));
      if (!Undef.Is(ffa)) // Zeichenkette
        xeParent.Add(Alkis.Element("fortfuehrungsart", ffa));
    }
  }
}
