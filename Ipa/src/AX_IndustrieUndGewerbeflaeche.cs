using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
  /// <summary>
  /// Industrial or commercial area; its attributes are mostly enumeration codes chosen in the
  /// editor, stored as strings.
  /// </summary>
  public class AX_IndustrieUndGewerbeflaeche : AX_TatsaechlicheNutzung
  {

    /// <summary>
    /// SelectEditor offers the allowed codes, but the setter itself never checks them, so any text
    /// from XML is kept.
    /// </summary>
    [Category("AX_IndustrieUndGewerbeflaeche")]
    [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
    public string funktion
    {
      get { return fkt; }
      set { fkt = value; } 
    }
    string fkt;

    [Category("AX_IndustrieUndGewerbeflaeche")]
    public string name
    {
      get { return nam; }
      set { nam = value; } 
    }
    string nam;

    [Category("AX_IndustrieUndGewerbeflaeche")]
    [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
    public string foerdergut
    {
      get { return fgt; }
      set { fgt = value; } 
    }
    string fgt;

    [Category("AX_IndustrieUndGewerbeflaeche")]
    [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
    public string lagergut
    {
      get { return lgt; }
      set { lgt = value; } 
    }
    string lgt;

    [Category("AX_IndustrieUndGewerbeflaeche")]
    [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
    public string primaerenergie
    {
      get { return peg; }
      set { peg = value; } 
    }
    string peg;

    [Category("AX_IndustrieUndGewerbeflaeche")]
    [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
    public string zustand
    {
      get { return zus; }
      set { zus = value; } 
    }
    string zus;


    /// <summary>
    /// Initialisiert das Objekt mit Standardwerten
    /// </summary>
    public override void Init()
    {
      // All six fields start undefined; base.Init runs first so the inherited state is reset too.
      base.Init();
      Undef.Set(out fkt); // Aufzählung
      Undef.Set(out nam); // Zeichenkette
      Undef.Set(out fgt); // Aufzählung
      Undef.Set(out lgt); // Aufzählung
      Undef.Set(out peg); // Aufzählung
      Undef.Set(out zus); // Aufzählung
    }


    /// <summary>
    /// Konstruktor mit Vorgabe eines XML-Knotens als Inhalt
    /// </summary>
    /// <param name="xeParent">XML-Knoten</param>
    public AX_IndustrieUndGewerbeflaeche(XElement xeParent)
    {
      // Reads XML straight after Init, so attributes that are absent stay undefined.
      Init();
      FromXml(xeParent);
    }


    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    public AX_IndustrieUndGewerbeflaeche()
    {
      Init();
    }


    /// <summary>
    /// Prüft ob alle Attribute undefiniert sind
    /// </summary>
    /// <returns>wahr wenn alle Attribute undefiniert sind</returns>
    public override bool IsUndef()
    {
      // Empty only when the base part and all six strings are undefined.
      return base.IsUndef() &&
             Undef.Is(fkt) && // Aufzählung
             Undef.Is(nam) && // Zeichenkette
             Undef.Is(fgt) && // Aufzählung
             Undef.Is(lgt) && // Aufzählung
             Undef.Is(peg) && // Aufzählung
             Undef.Is(zus); // Aufzählung
    }


    /// <summary>
    /// Wandelt ein XML-Element vom Typ AX_IndustrieUndGewerbeflaeche in ein nativen Typ um.
    /// </summary>
    /// <param name="xeParent">XML-Element das einen AX_IndustrieUndGewerbeflaeche repräsentiert.</param>
    public override void FromXml(XElement xeParent)
    {
      base.FromXml(xeParent);
      // Unknown children are ignored; a repeated element overwrites the earlier value, so the last
      // occurrence wins.
      foreach (XElement xe in xeParent.Elements())
      {
        if      (xe.Name.LocalName == "funktion") // Aufzählung
          this.funktion = xe.Value;
        else if (xe.Name.LocalName == "name") // Zeichenkette
          nam = xe.Value;
        else if (xe.Name.LocalName == "foerdergut") // Aufzählung
          this.foerdergut = xe.Value;
        else if (xe.Name.LocalName == "lagergut") // Aufzählung
          this.lagergut = xe.Value;
        else if (xe.Name.LocalName == "primaerenergie") // Aufzählung
          this.primaerenergie = xe.Value;
        else if (xe.Name.LocalName == "zustand") // Aufzählung
          this.zustand = xe.Value;
      }
    }


    /// <summary>
    /// Schreibt ein AX_IndustrieUndGewerbeflaeche in einen XML-Knoten.
    /// </summary>
    /// <param name="xeParent">XML-Element das AX_IndustrieUndGewerbeflaeche aufnehmen soll.</param>
    public override void FillXml(XElement xeParent)
    {
      // Undefined attributes are left out of the output entirely, not written as empty elements.
      base.FillXml(xeParent);
      if (!Undef.Is(fkt)) // Aufzählung
        xeParent.Add(Alkis.Element("funktion", fkt));
      if (!Undef.Is(nam)) // Zeichenkette
        xeParent.Add(Alkis.Element("name", nam));
      if (!Undef.Is(fgt)) // Aufzählung
        xeParent.Add(Alkis.Element("foerdergut", fgt));
      if (!Undef.Is(lgt)) // Aufzählung
        xeParent.Add(Alkis.Element("lagergut", lgt));
      if (!Undef.Is(peg)) // Aufzählung
        xeParent.Add(Alkis.Element("primaerenergie", peg));
      if (!Undef.Is(zus)) // Aufzählung
        xeParent.Add(Alkis.Element("zustand", zus));
    }
  }
}
