/*
 * Holds one AX_Namensnummer record: several string attributes, an optional share object, an
 * optional folio page number and four relation references, all starting as undefined. An object is
 * built empty or from an XML element. FromXml fills only the fields whose child elements appear,
 * and FillXml writes back only the fields that are still defined. IsUndef reports whether nothing
 * at all is set. Each of these methods first hands the base-class part to the AA_Objekt override.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using CydaTo;

namespace Ipa
{
  /// <summary>
  /// ALKIS object AX_Namensnummer (number of a legal relation)
  /// </summary>
  public class AX_Namensnummer : AA_Objekt
  {
    private string lnr;
    private string nmr;
    private AX_Anteil ant;
    private string arg;
    private string brg;
    private string art;
    private int snr;
    private string r_ibv; // relations
    private string r_ben;
    private string r_bar;
    private string r_hvg;

  public AX_Namensnummer()
  {
    // Every field starts undefined so that values never set later count as absent in IsUndef and
    // FillXml.
    Init();
  }

  public AX_Namensnummer(XElement xeParent)
  {
    Init();
    // Init must run before FromXml because FromXml only overwrites fields whose elements are
    // present; any element missing from xeParent leaves its field undefined.
    FromXml(xeParent);
  }

  public override void Init()
  {
    base.Init();
    Undef.Set(out lnr);
    Undef.Set(out nmr);
    ant = null;
    Undef.Set(out arg);
    Undef.Set(out brg);
    Undef.Set(out art);
    Undef.Set(out snr);
    Undef.Set(out r_ibv); // relations
    Undef.Set(out r_ben);
    Undef.Set(out r_bar);
    Undef.Set(out r_hvg);
  }

  public override void InitRel()
  {
    // Only the four relation references are reset here, after the base class resets its own;
    // attributes and the share keep their values.
    base.InitRel();
    Undef.Set(out r_ibv); // relations
    Undef.Set(out r_ben);
    Undef.Set(out r_bar);
    Undef.Set(out r_hvg);
  }

  [Category("AX_Namensnummer")]
  public string laufendeNummerNachDIN1421 // number according to DIN 1421 (in book)
  {
    get { return lnr; }
    set { lnr = value; }
  }
  [Category("AX_Namensnummer")]
  public string nummer // legal relation number (hhyymmcss)
  {
    get { return nmr; }
    set { nmr = value; }
  }
  [Category("AX_Namensnummer")]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public AX_Anteil anteil // fractional share of the owner
  {
    // Reading the property creates an empty AX_Anteil on demand. IsUndef and FillXml treat a null
    // share and an undefined one alike, so this lazy creation does not change the written XML.
    get { if (ant==null) ant = new AX_Anteil(); return ant; }
    set { ant = value; }
  }
  [Category("AX_Namensnummer")]
  [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
  public string artDerRechtsgemeinschaft // group of people
  {
    get { return arg; }
    set { arg = value; }
  }
  [Category("AX_Namensnummer")]
  public string beschriebDerRechtsgemeinschaft // description of group of people
  {
    get { return brg; }
    set { brg = value; }
  }
  [Category("AX_Namensnummer")]
  [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
  public string eigentuemerart // type of owner
  {
    get { return art; }
    set { art = value; }
  }
  [Category("AX_Namensnummer")]
  public int? strichblattnummer // page number in folio
  {
    // Maps the undefined marker to null and back, so callers and the property grid see no value
    // instead of the marker; assigning null stores the marker again.
    get { if (Undef.Is(snr)) return null; return snr; }
    set { if (value.HasValue) snr = value.Value; else Undef.Set(out snr); }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string istBestandteilVon  // relation
  { 
    get { return r_ibv; }
    set { r_ibv = value; }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string benennt // relation
  { 
    get { return r_ben; }
    set { r_ben = value; }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string bestehtAusRechtsverhaeltnissenZu // relation
  { 
    get { return r_bar; }
    set { r_bar = value; }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string hatVorgaenger  // relation
  { 
    get { return r_hvg; }
    set { r_hvg = value; }
  }

  public override bool IsUndef()
  {
    // True only when the base object and every field here are undefined; the share counts as
    // undefined when it is null or its own IsUndef is true.
    return
      base.IsUndef() &&
      Undef.Is(lnr) &&
      Undef.Is(nmr) &&
      (ant == null || ant.IsUndef()) &&
      Undef.Is(arg) &&
      Undef.Is(brg) &&
      Undef.Is(art) &&
      Undef.Is(snr) &&
      Undef.Is(r_ibv) &&
      Undef.Is(r_ben) &&
      Undef.Is(r_bar) &&
      Undef.Is(r_hvg);
  }

  public override void FromXml(XElement xeParent)
  {
    base.FromXml(xeParent);
    // Only direct children are visited, and they are matched by local name, so the namespace
    // prefix does not matter; children with other names are skipped by this chain.
    foreach (XElement xe in xeParent.Elements()) {
      // Plain attributes take the element text, so a later element of the same name overwrites an
      // earlier one. Relation elements instead pass their href attribute to Alkis.AddRel with the
      // field by reference. The page number is converted through Alkis.StrToInt.
      if (xe.Name.LocalName == "laufendeNummerNachDIN1421") lnr = xe.Value;
      else if (xe.Name.LocalName == "nummer") nmr = xe.Value;
      else if (xe.Name.LocalName == "anteil") {
      // An existing share object receives the element through its own FromXml instead of being
      // replaced.
      if (ant == null) ant = new AX_Anteil(xe);
      else ant.FromXml(xe); }
      else if (xe.Name.LocalName == "artDerRechtsgemeinschaft") arg = xe.Value;
      else if (xe.Name.LocalName == "beschriebDerRechtsgemeinschaft") brg = xe.Value;
      else if (xe.Name.LocalName == "eigentuemerart") art = xe.Value;
      else if (xe.Name.LocalName == "strichblattnummer") snr = Alkis.StrToInt(xe.Value);
      else if (xe.Name.LocalName == "istBestandteilVon") Alkis.AddRel(ref r_ibv, Alkis.Attribute(xe, "href")); // relation
      else if (xe.Name.LocalName == "benennt") Alkis.AddRel(ref r_ben, Alkis.Attribute(xe, "href"));
      else if (xe.Name.LocalName == "bestehtAusRechtsverhaeltnissenZu") Alkis.AddRel(ref r_bar, Alkis.Attribute(xe, "href"));
      else if (xe.Name.LocalName == "hatVorgaenger") Alkis.AddRel(ref r_hvg, Alkis.Attribute(xe, "href"));
    }
  }

  public override void FillXml(XElement xeParent)
  {
    // Base elements are added first, then this class's fields in the fixed order below, which sets
    // the child order in the output.
    base.FillXml(xeParent);
    if (!Undef.Is(lnr)) xeParent.Add(Alkis.Element("laufendeNummerNachDIN1421", lnr));
    if (!Undef.Is(nmr)) xeParent.Add(Alkis.Element("nummer", nmr));
    // The share is written as a nested anteil element only when it holds some value.
    if (ant != null && !ant.IsUndef()) xeParent.Add(ant.ToXml("anteil"));
    if (!Undef.Is(arg)) xeParent.Add(Alkis.Element("artDerRechtsgemeinschaft", arg));
    if (!Undef.Is(brg)) xeParent.Add(Alkis.Element("beschriebDerRechtsgemeinschaft", brg));
    if (!Undef.Is(art)) xeParent.Add(Alkis.Element("eigentuemerart", art));
    if (!Undef.Is(snr)) xeParent.Add(Alkis.Element("strichblattnummer", snr));
    // Each relation string is handed whole to Gml.ElementLinks under its element name.
    if (!Undef.Is(r_ibv)) Gml.ElementLinks(xeParent, "istBestandteilVon", r_ibv);
    if (!Undef.Is(r_ben)) Gml.ElementLinks(xeParent, "benennt", r_ben);
    if (!Undef.Is(r_bar)) Gml.ElementLinks(xeParent, "bestehtAusRechtsverhaeltnissenZu", r_bar);
    if (!Undef.Is(r_hvg)) Gml.ElementLinks(xeParent, "hatVorgaenger", r_hvg);
  }
}
}
