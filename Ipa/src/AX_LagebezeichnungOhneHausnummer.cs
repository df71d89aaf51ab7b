using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
  /// <summary>
  /// Lage ohne Hausnummer
  /// </summary>
  public class AX_LagebezeichnungOhneHausnummer : AX_Lage
  {

    [Category("AX_LagebezeichnungOhneHausnummer")]
    public string zusatzZurLagebezeichnung
    {
      get { return zlb; }
      set { zlb = value; } 
    }
    string zlb;

    [Category("AX_LagebezeichnungOhneHausnummer")]
    public string ortsteil
    {
      get { return ort; }
      set { ort = value; } 
    }
    string ort;

    /// <summary>
    /// hierzu wurde eine Relation r_ghz angelegt
    /// </summary>
    [Browsable(false)]
    [Category("Relationen")]
    public string gehoertZu
    {
      get { return r_ghz; }
      set { r_ghz = value; }
    }
    string r_ghz;

    /// <summary>
    /// hierzu wurde eine Relation r_bs angelegt
    /// </summary>
    [Browsable(false)]
    [Category("Relationen")]
    public string beschreibt
    {
      get { return r_bs; }
      set { r_bs = value; }
    }
    string r_bs;


    /// <summary>
    /// Initialisiert das Objekt mit Standardwerten
    /// </summary>
    public override void Init()
    {
      // Both relation strings are reset together with the plain attributes.
      base.Init();
      Undef.Set(out zlb); // Zeichenkette
      Undef.Set(out ort); // Zeichenkette
      Undef.Set(out r_ghz); // Relation
      Undef.Set(out r_bs); // Relation
    }


    /// <summary>
    /// Initialisiert den zu diesem Objekt gehörenden Teil der Relationen
    /// </summary>
    public override void InitRel()
    {
      // Clears only the two relations, leaving the location text unchanged.
      base.InitRel();
      Undef.Set(out r_ghz); // Relation
      Undef.Set(out r_bs); // Relation
    }


    /// <summary>
    /// Konstruktor mit Vorgabe eines XML-Knotens als Inhalt
    /// </summary>
    /// <param name="xeParent">XML-Knoten</param>
    public AX_LagebezeichnungOhneHausnummer(XElement xeParent)
    {
      // Init first, so a missing element leaves its attribute undefined.
      Init();
      FromXml(xeParent);
    }


    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    public AX_LagebezeichnungOhneHausnummer()
    {
      Init();
    }


    /// <summary>
    /// Prüft ob alle Attribute undefiniert sind
    /// </summary>
    /// <returns>wahr wenn alle Attribute undefiniert sind</returns>
    public override bool IsUndef()
    {
      // Relation strings also count, so an object holding only links is not empty.
      return base.IsUndef() &&
             Undef.Is(zlb) && // Zeichenkette
             Undef.Is(ort) && // Zeichenkette
             Undef.Is(r_ghz) && // Relation
             Undef.Is(r_bs); // Relation
    }


    /// <summary>
    /// Wandelt ein XML-Element vom Typ AX_LagebezeichnungOhneHausnummer in ein nativen Typ um.
    /// </summary>
    /// <param name="xeParent">XML-Element das einen AX_LagebezeichnungOhneHausnummer repräsentiert.</param>
    public override void FromXml(XElement xeParent)
    {
      base.FromXml(xeParent);
      foreach (XElement xe in xeParent.Elements())
      {
        if      (xe.Name.LocalName == "zusatzZurLagebezeichnung") // Zeichenkette
          zlb = xe.Value;
        else if (xe.Name.LocalName == "ortsteil") // Zeichenkette
          ort = xe.Value;
        else if (xe.Name.LocalName == "gehoertZu") // Relation
          Alkis.AddRel(ref r_ghz, Alkis.Attribute(xe, "href"));
        else if (xe.Name.LocalName == "beschreibt") // Relation
          Alkis.AddRel(ref r_bs, Alkis.Attribute(xe, "href"));
      }
    }


    /// <summary>
    /// Schreibt ein AX_LagebezeichnungOhneHausnummer in einen XML-Knoten.
    /// </summary>
    /// <param name="xeParent">XML-Element das AX_LagebezeichnungOhneHausnummer aufnehmen soll.</param>
    public override void FillXml(XElement xeParent)
    {
      base.FillXml(xeParent);
      if (!Undef.Is(zlb)) // Zeichenkette
        xeParent.Add(Alkis.Element("zusatzZurLagebezeichnung", zlb));
      if (!Undef.Is(ort)) // Zeichenkette
        xeParent.Add(Alkis.Element("ortsteil", ort));
      // Each relation is written back as link elements by Gml.ElementLinks, only when it is
      // defined.
      if (!Undef.Is(r_ghz)) // Relation
        Gml.ElementLinks(xeParent, "gehoertZu", r_ghz);
      if (!Undef.Is(r_bs)) // Relation
        Gml.ElementLinks(xeParent, "beschreibt", r_bs);
    }
  }
}
