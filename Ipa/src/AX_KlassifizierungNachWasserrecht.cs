using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
  /// <summary>
  /// Water-law classification area; same attribute set as the road-law type, but built on the area
  /// base class.
  /// </summary>
  public class AX_KlassifizierungNachWasserrecht : AG_Flaechenobjekt
  {

    [Category("AX_KlassifizierungNachWasserrecht")]
    [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
    public string artDerFestlegung
    {
      get { return adf; }
      set { adf = value; } 
    }
    string adf;

    [Category("AX_KlassifizierungNachWasserrecht")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Dienststelle_Schluessel ausfuehrendeStelle
    {
      // Created on first read so the editor can expand it; nested objects only reach the output
      // once they hold data.
      get { if (afs == null) afs = new AX_Dienststelle_Schluessel(); return afs; }
      set { afs = value; } 
    }
    AX_Dienststelle_Schluessel afs;

    [Category("AX_KlassifizierungNachWasserrecht")]
    public string bezeichnung
    {
      get { return bez; }
      set { bez = value; } 
    }
    string bez;

    [Category("AX_KlassifizierungNachWasserrecht")]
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
      // Resets the base state first, then sets this type's fields to undefined or null.
      base.Init();
      Undef.Set(out adf); // Aufzählung
      afs = null; // Schlüssel
      Undef.Set(out bez); // Zeichenkette
      daq = null; // DQMitDatenerhebung
    }


    /// <summary>
    /// Konstruktor mit Vorgabe eines XML-Knotens als Inhalt
    /// </summary>
    /// <param name="xeParent">XML-Knoten</param>
    public AX_KlassifizierungNachWasserrecht(XElement xeParent)
    {
      // Init before FromXml, so elements missing from the XML stay undefined.
      Init();
      FromXml(xeParent);
    }


    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    public AX_KlassifizierungNachWasserrecht()
    {
      Init();
    }


    /// <summary>
    /// Prüft ob alle Attribute undefiniert sind
    /// </summary>
    /// <returns>wahr wenn alle Attribute undefiniert sind</returns>
    public override bool IsUndef()
    {
      // The field order here matches Init and FillXml.
      return base.IsUndef() &&
             Undef.Is(adf) && // Aufzählung
             (afs == null || afs.IsUndef()) && // Schlüssel
             Undef.Is(bez) && // Zeichenkette
             (daq == null || daq.IsUndef()); // DQMitDatenerhebung
    }


    /// <summary>
    /// Wandelt ein XML-Element vom Typ AX_KlassifizierungNachWasserrecht in ein nativen Typ um.
    /// </summary>
    /// <param name="xeParent">XML-Element das einen AX_KlassifizierungNachWasserrecht repräsentiert.</param>
    public override void FromXml(XElement xeParent)
    {
      base.FromXml(xeParent);
      // Children are matched by local name; unknown children are skipped.
      foreach (XElement xe in xeParent.Elements())
      {
        if      (xe.Name.LocalName == "artDerFestlegung") // Aufzählung
          this.artDerFestlegung = xe.Value;
        else if (xe.Name.LocalName == "ausfuehrendeStelle") // Schlüssel
          if (this.afs == null)
            this.afs = new AX_Dienststelle_Schluessel(xe);
          else
            this.afs.FromXml(xe);
        else if (xe.Name.LocalName == "bezeichnung") // Zeichenkette
          bez = xe.Value;
        else if (xe.Name.LocalName == "qualitaetsangaben") // DQMitDatenerhebung
          if (this.daq == null)
            this.daq = new AX_DQMitDatenerhebung(xe);
          else
            this.daq.FromXml(xe);
      }
    }


    /// <summary>
    /// Schreibt ein AX_KlassifizierungNachWasserrecht in einen XML-Knoten.
    /// </summary>
    /// <param name="xeParent">XML-Element das AX_KlassifizierungNachWasserrecht aufnehmen soll.</param>
    public override void FillXml(XElement xeParent)
    {
      // Nested objects that are empty are left out of the output, so an editor read alone does not
      // add elements.
      base.FillXml(xeParent);
      if (!Undef.Is(adf)) // Aufzählung
        xeParent.Add(Alkis.Element("artDerFestlegung", adf));
      if (afs != null && !afs.IsUndef()) // Schlüssel
        xeParent.Add(afs.ToXml("ausfuehrendeStelle"));
      if (!Undef.Is(bez)) // Zeichenkette
        xeParent.Add(Alkis.Element("bezeichnung", bez));
      if (daq != null && !daq.IsUndef()) // DQMitDatenerhebung
        xeParent.Add(daq.ToXml("qualitaetsangaben"));
    }
  }
}
