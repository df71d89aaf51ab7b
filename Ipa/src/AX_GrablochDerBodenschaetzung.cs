using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
  /// <summary>
  /// Point object for a soil-survey pit; every attribute starts undefined and is only written to
  /// XML once it is set.
  /// </summary>
  public class AX_GrablochDerBodenschaetzung : AU_Punktobjekt
  {

    [Category("AX_GrablochDerBodenschaetzung")]
    [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
    public string bedeutung
    {
      get { return bed; }
      set { bed = value; }
    }
    string bed;

    [Category("AX_GrablochDerBodenschaetzung")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Gemarkung_Schluessel inGemarkung
    {
      // Creates an empty key on first read so the property editor can expand it; IsUndef and
      // FillXml still treat an empty key as absent.
      get { if (gmn == null) gmn = new AX_Gemarkung_Schluessel(); return gmn; }
      set { gmn = value; } 
    }
    AX_Gemarkung_Schluessel gmn;

    [Category("AX_GrablochDerBodenschaetzung")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_KennzifferGrabloch kennziffer
    {
      get { if (gkn == null) gkn = new AX_KennzifferGrabloch(); return gkn; }
      set { gkn = value; } 
    }
    AX_KennzifferGrabloch gkn;

    [Category("AX_GrablochDerBodenschaetzung")]
    public string bodenzahlOderGruenlandgrundzahl
    {
      get { return we1; }
      set { we1 = value; } 
    }
    string we1;

    [Category("AX_GrablochDerBodenschaetzung")]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_DQMitDatenerhebung qualitaetsangaben
    {
      get { if (daq == null) daq = new AX_DQMitDatenerhebung(); return daq; }
      set { daq = value; } 
    }
    AX_DQMitDatenerhebung daq;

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
    /// Initialisiert das Objekt mit Standardwerten
    /// </summary>
    public override void Init()
    {
      base.Init();
      // Init is virtual and runs from the constructors, so a subclass override also runs before
      // any XML is read.
      Undef.Set(out bed); // Aufzählung
      gmn = null; // Schlüssel
      gkn = null; // Struktur
      Undef.Set(out we1); // Zeichenkette
      daq = null; // DQMitDatenerhebung
      Undef.Set(out r_ghz); // Relation
    }


    /// <summary>
    /// Initialisiert den zu diesem Objekt gehörenden Teil der Relationen
    /// </summary>
    public override void InitRel()
    {
      base.InitRel();
      // Only the relation is reset here, so the plain attributes survive a relation reload.
      Undef.Set(out r_ghz); // Relation
    }


    /// <summary>
    /// Konstruktor mit Vorgabe eines XML-Knotens als Inhalt
    /// </summary>
    /// <param name="xeParent">XML-Knoten</param>
    public AX_GrablochDerBodenschaetzung(XElement xeParent)
    {
      // Init must come first so that elements missing from the XML stay undefined rather than
      // keeping default values.
      Init();
      FromXml(xeParent);
    }


    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    public AX_GrablochDerBodenschaetzung()
    {
      Init();
    }


    /// <summary>
    /// Prüft ob alle Attribute undefiniert sind
    /// </summary>
    /// <returns>wahr wenn alle Attribute undefiniert sind</returns>
    public override bool IsUndef()
    {
      // A nested object that was created but never filled still counts as undefined, so reading a
      // lazy property alone does not make the object non-empty.
      return base.IsUndef() &&
             Undef.Is(bed) && // Aufzählung
             (gmn == null || gmn.IsUndef()) && // Schlüssel
             (gkn == null || gkn.IsUndef()) && // Struktur
             Undef.Is(we1) && // Zeichenkette
             (daq == null || daq.IsUndef()) && // DQMitDatenerhebung
             Undef.Is(r_ghz); // Relation
    }


    /// <summary>
    /// Wandelt ein XML-Element vom Typ AX_GrablochDerBodenschaetzung in ein nativen Typ um.
    /// </summary>
    /// <param name="xeParent">XML-Element das einen AX_GrablochDerBodenschaetzung repräsentiert.</param>
    public override void FromXml(XElement xeParent)
    {
      base.FromXml(xeParent);
      // Element names are matched on local name only, so any namespace prefix is accepted; unknown
      // children are skipped without error.
      foreach (XElement xe in xeParent.Elements())
      {
        if      (xe.Name.LocalName == "bedeutung") // Aufzählung
          this.bedeutung = xe.Value;
        else if (xe.Name.LocalName == "inGemarkung") // Schlüssel
          if (this.gmn == null)
            this.gmn = new AX_Gemarkung_Schluessel(xe);
          else
            this.gmn.FromXml(xe);
        else if (xe.Name.LocalName == "kennziffer") // Struktur
          if (this.gkn == null)
            this.gkn = new AX_KennzifferGrabloch(xe);
          else
            this.gkn.FromXml(xe);
        else if (xe.Name.LocalName == "bodenzahlOderGruenlandgrundzahl") // Zeichenkette
          we1 = xe.Value;
        else if (xe.Name.LocalName == "qualitaetsangaben") // DQMitDatenerhebung
          if (this.daq == null)
            this.daq = new AX_DQMitDatenerhebung(xe);
          else
            this.daq.FromXml(xe);
        else if (xe.Name.LocalName == "gehoertZu") // Relation
          Alkis.AddRel(ref r_ghz, Alkis.Attribute(xe, "href"));
      }
    }


    /// <summary>
    /// Schreibt ein AX_GrablochDerBodenschaetzung in einen XML-Knoten.
    /// </summary>
    /// <param name="xeParent">XML-Element das AX_GrablochDerBodenschaetzung aufnehmen soll.</param>
    public override void FillXml(XElement xeParent)
    {
      // The base attributes are written before this type's own, so the output element order
      // follows the class hierarchy.
      base.FillXml(xeParent);
      if (!Undef.Is(bed)) // Aufzählung
        xeParent.Add(Alkis.Element("bedeutung", bed));
      if (gmn != null && !gmn.IsUndef()) // Schlüssel
        xeParent.Add(gmn.ToXml("inGemarkung"));
      if (gkn != null && !gkn.IsUndef()) // Struktur
        xeParent.Add(gkn.ToXml("kennziffer"));
      if (!Undef.Is(we1)) // Zeichenkette
        xeParent.Add(Alkis.Element("bodenzahlOderGruenlandgrundzahl", we1));
      if (daq != null && !daq.IsUndef()) // DQMitDatenerhebung
        xeParent.Add(daq.ToXml("qualitaetsangaben"));
      if (!Undef.Is(r_ghz)) // Relation
        Gml.ElementLinks(xeParent, "gehoertZu", r_ghz);
    }
  }
}
