/*
 * Holds the attributes and the two relations of an AP_TPO text presentation object, which ties
 * text content, font settings and alignment to the object it presents. Every field starts
 * undefined through Init. The XML constructor then reads child elements by local name. Relations
 * are taken from the href attribute, while all other values come from element text. FillXml emits
 * only defined fields, in a fixed order, writing relations through Gml.ElementLinks. The
 * properties expose the fields to a property grid. Numeric ones map undefined to null, while
 * string ones pass the field through unchanged. InitRel clears just the relations.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

using System.Xml.Linq;
using System.Windows.Media.Animation;

using CydaTo;

namespace Ipa
{
public class AP_TPO // implements the Alkis ObjectType AP_TPO
  {
  // fields (attributes)

  public string snr;       // signaturnummer      Unit: text
  /// <summary>
  /// An int stored with its own undefined marker, surfaced as int? by darstellungsprioritaet.
  /// </summary>
  public int dpr;          // darstellungsprioritaet
  public string m_art;      // art              String  AX_Flurstueck_Kennzeichen
  /// <summary>
  /// The relation is kept as a string filled from the href of the dientZurDarstellungVon element,
  /// not from its text.
  /// </summary>
  public string r_dzd;     // dientZurDarstellungVon => AX_Flurstueck
  public string sit;       // schriftinhalt
  public double fsp;       // fontSperrung   Unit: mm
  public double ska;       // skalierung
  public string fha;       // fontHorizontaleAusrichtung     AP_Darstellung_horizontaleAusrichtung_TPO
  public string fva;       // fontVerikaleAusrichtung        AP_Darstellung_vertikaleAusrichtung_TPO
  public string r_hat;     // hat => AX_Flurstueck

  #region ctor-Methoden

  //-------------------------------------
  public AP_TPO()
  //-------------------------------------
    {
    Init();
    }

  //-------------------------------------
  public AP_TPO(XElement xeParent)
  //-------------------------------------
    {
    // Init runs first so that every attribute absent from the XML stays undefined.
    Init();
    FromXml(xeParent);
    }

  #endregion ctor-Methoden

  #region Methods

  //-------------------------------------
  public void Init()
  //-------------------------------------
    {
    Undef.Set(out snr);       // String
    Undef.Set(out dpr);       // integer
    Undef.Set(out m_art);      // String
    Undef.Set(out r_dzd);     // AX_Flurstueck
    Undef.Set(out sit);       // String
    Undef.Set(out fsp);       // mm
    Undef.Set(out ska);       // double
    Undef.Set(out fha);       // String
    Undef.Set(out fva);       // String
    Undef.Set(out r_hat);     // AX_Flurstueck
    }

  //-------------------------------------
  public void InitRel()
  //-------------------------------------
    {
    // Resets only the two relation fields and leaves every plain attribute as it is.
    Undef.Set(out r_dzd);     // AX_Flurstueck
    Undef.Set(out r_hat);     // AX_Flurstueck
    }

  #endregion Methods

  #region Attribut-Properties

  /// <summary>
  /// String properties return and store the field directly with no Undef check, so an unset field
  /// reads as whatever value Undef.Set gave it, not as null.
  /// </summary>
  [Category("AP_GPO")]
  public string signaturnummer // Signaturnummer
    {
    get
      {
      return snr;
      }
    set
      {
      snr = value;
      }
    }

  [Category("AP_GPO")]
  public int? darstellungsprioritaet // darstellungsprioritaet
    {
    get
      {
      // Only the numeric properties translate the undefined marker to null. Assigning null marks
      // the field undefined again.
      return Undef.Is(dpr) ? null : (int?)dpr;
      }
    set
      {
      if (value != null)
        dpr = (int) value;
      else
        Undef.Set(out dpr);
      }
    }

  [Category("AP_GPO")]
  public string art // Art  // AX_Flurstueck_Kennzeichen
    {
    get
      {
      return m_art;
      }
    set
      {
      m_art = value;
      }
    }

  /// <summary>
  /// Browsable(false) hides this relation in the property grid, although the property can still be
  /// set in code.
  /// </summary>
  [Category("Relationen"), Browsable(false)]
  public string dientZurDarstellungVon // dientZurDarstellungVon
    {
    get
      {
      return r_dzd;
      }
    set
      {
      r_dzd = value;
      }
    }

  /// <summary>
  /// Editing in the grid goes through SelectEditor as the UITypeEditor instead of the plain text
  /// box.
  /// </summary>
  [Category("AP_TPO"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
  public string schriftinhalt // schriftinhalt
    {
    get
      {
      return sit;
      }
    set
      {
      sit = value;
      }
    }

  [Category("AP_TPO")]
  public double? fontSperrung // fontSperrung
    {
    get
      {
      // fontSperrung is in millimetres. An undefined value reads as null.
      return Undef.Is(fsp) ? null : (double?)fsp;
      }
    set
      {
      if (value != null)
        fsp = (double)value;
      else
        Undef.Set(out fsp);
      }
    }

  [Category("AP_TPO")]
  public double? skalierung // skalierung
    {
    get
      {
      return Undef.Is(ska) ? null : (double?)ska;
      }
    set
      {
      if (value != null)
        ska = (double)value;
      else
        Undef.Set(out ska);
      }
    }

  [Category("AP_TPO"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
  public string horizontaleAusrichtung // horizontaleAusrichtung   // AP_Darstellung_horizontaleAusrichtung_TPO
    {
    get
      {
      return fha;
      }
    set
      {
      fha = value;
      }
    }

  [Category("AP_TPO"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
  public string vertikaleAusrichtung // vertikaleAusrichtung   // AP_Darstellung_vertikaleAusrichtung_TPO
    {
    get
      {
      return fva;
      }
    set
      {
      fva = value;
      }
    }

  [Category("Relationen"), Browsable(false)]
  public string hat // hat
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

  #endregion Attribut-Properties


  #region Object-Methods

  //-------------------------------------
  public bool IsUndef() // für *all* Fields
  //-------------------------------------
    {
    // True only when all ten fields are undefined, relations included.
    return Undef.Is(snr)
        && Undef.Is(dpr)
        && Undef.Is(m_art)
        && Undef.Is(r_dzd)
        && Undef.Is(sit)
        && Undef.Is(fsp)
        && Undef.Is(ska)
        && Undef.Is(fha)
        && Undef.Is(fva)
        && Undef.Is(r_hat)
        ;
    }

  //-------------------------------------
  public void FromXml(XElement xeParent)
  //-------------------------------------
    {
    foreach (XElement xe in xeParent.Elements())
      {
      // Unknown child names are ignored. A repeated plain attribute overwrites the earlier value.
      if (xe.Name.LocalName == "signaturnummer")               snr = xe.Value;
      else if (xe.Name.LocalName == "darstellungsprioritaet")  dpr = xe.Value.StrToInt();
      else if (xe.Name.LocalName == "art")                     m_art = xe.Value; // AX_Flurstueck_Kennzeichen
      else if (xe.Name.LocalName == "dientZurDarstellungVon")  Alkis.AddRel(ref r_dzd, Alkis.Attribute(xe, "href"));
      else if (xe.Name.LocalName == "schriftinhalt")           sit = xe.Value;
      else if (xe.Name.LocalName == "fontSperrung")            fsp = xe.Value.StrToDouble();
      else if (xe.Name.LocalName == "skalierung")              ska = xe.Value.StrToDouble();
      else if (xe.Name.LocalName == "horizontaleAusrichtung")  fha = xe.Value; // AP_Darstellung_horizontaleAusrichtung_TPO
      else if (xe.Name.LocalName == "vertikaleAusrichtung")    fva = xe.Value; // AP_Darstellung_vertikaleAusrichtung_TPO
      else if (xe.Name.LocalName == "hat")                     Alkis.AddRel(ref r_hat, Alkis.Attribute(xe, "href"));
      }
    }

  //-------------------------------------
  public void FillXml(XElement xeParent)
  //-------------------------------------
    {
    if (!Undef.Is(snr))      xeParent.Add(Alkis.Element("signaturnummer", snr));
    // Unlike the double fields, dpr is passed to Alkis.Element as an int without a
    // DoubleToStr-style conversion.
    if (!Undef.Is(dpr))      xeParent.Add(Alkis.Element("darstellungsprioritaet", dpr));
    if (!Undef.Is(m_art))     xeParent.Add(Alkis.Element("art", m_art)); // AX_Flurstueck_Kennzeichen
    // Relations are written by Gml.ElementLinks directly into the parent instead of through
    // xeParent.Add.
    if (!Undef.Is(r_dzd))    Gml.ElementLinks(xeParent, "dientZurDarstellungVon", r_dzd);
    if (!Undef.Is(sit))      xeParent.Add(Alkis.Element("schriftinhalt", sit));
    if (!Undef.Is(fsp))      xeParent.Add(Alkis.Element("fontSperrung", fsp.DoubleToStr()));
    if (!Undef.Is(ska))      xeParent.Add(Alkis.Element("skalierung", ska.DoubleToStr()));
    if (!Undef.Is(fha))      xeParent.Add(Alkis.Element("horizontaleAusrichtung", fha));
    if (!Undef.Is(fva))      xeParent.Add(Alkis.Element("vertikaleAusrichtung", fva));
    if (!Undef.Is(r_hat))    Gml.ElementLinks(xeParent, "hat", r_hat);
    }
  #endregion Object-Methods
  }
}
