using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
  /// <summary>
  /// Road-law classification; the authority key and quality data are nested objects created only
  /// when needed.
  /// </summary>
  public class AX_KlassifizierungNachStrassenrecht : AG_Objekt
  {

    [Category("AX_KlassifizierungNachStrassenrecht")]
    [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
    public string artDerFestlegung
    {
      get { return adf; }
      set { adf = value; } 
    }
    string adf;

    [Category("AX_KlassifizierungNachStrassenrecht")]
    public string bezeichnung
    {
      get { return bez; }
      set { bez = value; } 
    }
    string bez;

    [Category("AX_KlassifizierungNachStrassenrecht")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Dienststelle_Schluessel ausfuehrendeStelle
    {
      // Creating the key when it is first read lets the editor expand it, and it is still omitted
      // from output while empty.
      get { if (afs == null) afs = new AX_Dienststelle_Schluessel(); return afs; }
      set { afs = value; } 
    }
    AX_Dienststelle_Schluessel afs;

    [Category("AX_KlassifizierungNachStrassenrecht")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_DQMitDatenerhebung qualitaetsangaben
    {
      get { if (daq == null) daq = new AX_DQMitDatenerhebung(); return daq; }
      set { daq = value; } 
    }
    AX_DQMitDatenerhebung daq;


    /// <summary>
    /// Initialisiert das Objekt mit Standardwerten
    /// </summary>
    public override void Init()
    {
      // Nested objects are set to null instead of being emptied, so a fresh object is built on the
      // next read or parse.
      base.Init();
      Undef.Set(out adf); // Aufzählung
      Undef.Set(out bez); // Zeichenkette
      afs = null; // Schlüssel
      daq = null; // DQMitDatenerhebung
    }


    /// <summary>
    /// Konstruktor mit Vorgabe eines XML-Knotens als Inhalt
    /// </summary>
    /// <param name="xeParent">XML-Knoten</param>
    public AX_KlassifizierungNachStrassenrecht(XElement xeParent)
    {
      // Init first, so a reused object keeps nothing from its earlier content.
      Init();
      FromXml(xeParent);
    }


    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    public AX_KlassifizierungNachStrassenrecht()
    {
      Init();
    }


    /// <summary>
    /// Prüft ob alle Attribute undefiniert sind
    /// </summary>
    /// <returns>wahr wenn alle Attribute undefiniert sind</returns>
    public override bool IsUndef()
    {
      // Nested parts count as empty when they are null or themselves undefined.
      return base.IsUndef() &&
             Undef.Is(adf) && // Aufzählung
             Undef.Is(bez) && // Zeichenkette
             (afs == null || afs.IsUndef()) && // Schlüssel
             (daq == null || daq.IsUndef()); // DQMitDatenerhebung
    }


    /// <summary>
    /// Wandelt ein XML-Element vom Typ AX_KlassifizierungNachStrassenrecht in ein nativen Typ um.
    /// </summary>
    /// <param name="xeParent">XML-Element das einen AX_KlassifizierungNachStrassenrecht repräsentiert.</param>
    public override void FromXml(XElement xeParent)
    {
      base.FromXml(xeParent);
      foreach (XElement xe in xeParent.Elements())
      {
        if      (xe.Name.LocalName == "artDerFestlegung") // Aufzählung
          this.artDerFestlegung = xe.Value;
        else if (xe.Name.LocalName == "bezeichnung") // Zeichenkette
          bez = xe.Value;
        else if (xe.Name.LocalName == "ausfuehrendeStelle") // Schlüssel
          if (this.afs == null)
            this.afs = new AX_Dienststelle_Schluessel(xe);
          else
            this.afs.FromXml(xe);
        else if (xe.Name.LocalName == "qualitaetsangaben") // DQMitDatenerhebung
          if (this.daq == null)
            this.daq = new AX_DQMitDatenerhebung(xe);
          else
            this.daq.FromXml(xe);
      }
    }


    /// <summary>
    /// Schreibt ein AX_KlassifizierungNachStrassenrecht in einen XML-Knoten.
    /// </summary>
    /// <param name="xeParent">XML-Element das AX_KlassifizierungNachStrassenrecht aufnehmen soll.</param>
    public override void FillXml(XElement xeParent)
    {
      // Output order is base first, then attributes in declaration order.
      base.FillXml(xeParent);
      if (!Undef.Is(adf)) // Aufzählung
        xeParent.Add(Alkis.Element("artDerFestlegung", adf));
      if (!Undef.Is(bez)) // Zeichenkette
        xeParent.Add(Alkis.Element("bezeichnung", bez));
      if (afs != null && !afs.IsUndef()) // Schlüssel
        xeParent.Add(afs.ToXml("ausfuehrendeStelle"));
      if (daq != null && !daq.IsUndef()) // DQMitDatenerhebung
        xeParent.Add(daq.ToXml("qualitaetsangaben"));
    }
  }
}
