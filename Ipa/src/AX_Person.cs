/*
 * Holds one AX_Person record: name and address strings, a birth date, an optional quality-metadata
 * object and eight reverse relation references. An object is built empty or from an XML element.
 * FromXml overwrites only the fields whose child elements it finds, and FillXml writes only the
 * fields that are defined, so a read followed by a write drops nothing that was read. Every field
 * starts at the undefined marker set by Init. IsUndef is true only while no field here or in the
 * AA_Objekt base holds a value. InitRel clears just the relations.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using CydaTo;

namespace Ipa
{
  /// <summary>
  ///ALKIS object AX_Person (legal entity or natural person)
  /// </summary>
public class AX_Person : AA_Objekt
{
  private string nof;
  private string anr;
  private string vna;
  private string nba;
  private string akd;
  private string gna;
  /// <summary>
  /// Birth date, stored with an undefined marker rather than as a nullable value; the geburtsdatum
  /// property converts between the two.
  /// </summary>
  private DateTime geb;
  private string wos;
  private string ber;
  private string sos;
  private string hlg;
  private AX_DQOhneDatenerhebung qag;
  private string r_hat; //reverse relations
  private string r_ghz;
  private string r_wvv;
  private string r_za;
  private string r_ben;
  private string r_uea;
  private string r_wa;
  private string r_bsi;

  public AX_Person()
  {
    // Init sets every field to undefined, so an object built this way writes no elements of its
    // own in FillXml.
    Init();
  }

  public AX_Person(XElement xeParent)
  {
    Init();
    // Init runs before FromXml so that any element absent from xeParent leaves its field undefined
    // rather than holding a leftover value.
    FromXml(xeParent);
  }

  public override void Init()
  {
    // The base class is reset first, then this class's attributes, the quality object and the
    // relations.
    base.Init();
    Undef.Set(out nof);
    Undef.Set(out anr);
    Undef.Set(out vna);
    Undef.Set(out nba);
    Undef.Set(out akd);
    Undef.Set(out gna);
    Undef.Set(out geb);
    Undef.Set(out wos);
    Undef.Set(out ber);
    Undef.Set(out sos);
    Undef.Set(out hlg);
    // The quality object is left null and only created when the property is read or a
    // qualitaetsangaben element is parsed.
    qag = null;
    Undef.Set(out r_hat); //reverse relations
    Undef.Set(out r_ghz);
    Undef.Set(out r_wvv);
    Undef.Set(out r_za);
    Undef.Set(out r_ben);
    Undef.Set(out r_uea);
    Undef.Set(out r_wa);
    Undef.Set(out r_bsi);
  }

  public override void InitRel()
  {
    // Resets only the reverse relations and the base class's relations; the personal attributes
    // and quality data stay as they are.
    base.InitRel();
    Undef.Set(out r_hat); //reverse relations
    Undef.Set(out r_ghz);
    Undef.Set(out r_wvv);
    Undef.Set(out r_za);
    Undef.Set(out r_ben);
    Undef.Set(out r_uea);
    Undef.Set(out r_wa);
    Undef.Set(out r_bsi);
  }

  [Category("AX_Person")]
  public string nachnameOderFirma // name or firm
  {
    get { return nof; }
    set { nof = value; }
  }
  [Category("AX_Person")]
  [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
  public string anrede  // form of address
  {
    get { return anr; }
    set { anr = value; }
  }
  [Category("AX_Person")]
  public string vorname  // first name
  {
    get { return vna; }
    set { vna = value; }
  }
  [Category("AX_Person")]
  public string namensbestandteil  // prefix/suffix/title
  {
    get { return nba; }
    set { nba = value; }
  }
  [Category("AX_Person")]
  public string akademischerGrad  // academic degree
  {
    get { return akd; }
    set { akd = value; }
  }
  [Category("AX_Person")]
  public string geburtsname  // maiden name
  {
    get { return gna; }
    set { gna = value; }
  }
  [Category("AX_Person")]
  [Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
  public DateTime? geburtsdatum  // date of birth
  {
    // Returns null while the marker is stored and the date otherwise; assigning null puts the
    // marker back, so FillXml then leaves out geburtsdatum.
    get { if (Undef.Is(geb)) return null; return geb; }
    set { if (value.HasValue) geb = value.Value; else Undef.Set(out geb); }
  }
  [Category("AX_Person")]
  public string wohnortOderSitz // place of residence or location
  {
    get { return wos; }
    set { wos = value; }
  }
  [Category("AX_Person")]
  public string beruf // occupation
  {
    get { return ber; }
    set { ber = value; }
  }
  [Category("AX_Person")]
  public string sonstigeEigenschaften  // other properties
  {
    get { return sos; }
    set { sos = value; }
  }
  [Category("AX_Person")]
  public string haushaltsstelleLandesgrundbesitz // budget position of land ownership
  {
    get { return hlg; }
    set { hlg = value; }
  }
  [Category("AX_Person")]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public AX_DQOhneDatenerhebung qualitaetsangaben // quality metadata without data collection
  {
    // Reading the property in the grid creates an empty AX_DQOhneDatenerhebung. IsUndef and
    // FillXml ignore a quality object that is itself undefined, so this does not add an element.
    get { if (qag == null) qag = new AX_DQOhneDatenerhebung(); return qag; }
    set { qag = value; }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string hat  //reverse relations
  { 
    // The relation properties hide from the property grid but still expose the stored reference
    // string, which FromXml builds through Alkis.AddRel and FillXml writes through
    // Gml.ElementLinks.
    get { return r_hat; }
    set { r_hat = value; }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string gehoertZu
  { 
    get { return r_ghz; }
    set { r_ghz = value; }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string wirdVertretenVon
  { 
    get { return r_wvv; }
    set { r_wvv = value; }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string zeigtAuf
  { 
    get { return r_za; }
    set { r_za = value; }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string benennt
  { 
    get { return r_ben; }
    set { r_ben = value; }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string uebtAus
  { 
    get { return r_uea; }
    set { r_uea = value; }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string weistAuf
  { 
    get { return r_wa; }
    set { r_wa = value; }
  }
  [Category("Relationen")]
  [Browsable(false)]
  public string besitzt
  { 
    get { return r_bsi; }
    set { r_bsi = value; }
  }

  public override bool IsUndef()
  {
    // Every one of the attributes, the birth date, the quality object and all eight relations must
    // be undefined, together with the base object, for this to be true; a quality object counts
    // when null or itself undefined.
    return
      base.IsUndef() &&
      Undef.Is(nof) &&
      Undef.Is(anr) &&
      Undef.Is(vna) &&
      Undef.Is(nba) &&
      Undef.Is(akd) &&
      Undef.Is(gna) &&
      Undef.Is(geb) &&
      Undef.Is(wos) &&
      Undef.Is(ber) &&
      Undef.Is(sos) &&
      Undef.Is(hlg) &&
      (qag == null || qag.IsUndef()) &&
      Undef.Is(r_hat) && //relations
      Undef.Is(r_ghz) &&
      Undef.Is(r_wvv) &&
      Undef.Is(r_za) &&
      Undef.Is(r_ben) &&
      Undef.Is(r_uea) &&
      Undef.Is(r_wa) &&
      Undef.Is(r_bsi);
  }

  public override void FromXml(XElement xeParent)
  {
    // The base class reads its elements from the same parent first; this loop then looks only at
    // direct children, matched by local name.
    base.FromXml(xeParent);
    foreach (XElement xe in xeParent.Elements()) {
      // Text attributes take the element value as is, and a repeated element overwrites the
      // earlier value. The birth date goes through Alkis.StrToDateTime. Relation elements pass
      // their href attribute to Alkis.AddRel with the field by reference.
      if (xe.Name.LocalName == "nachnameOderFirma") nof = xe.Value;
      else if (xe.Name.LocalName == "anrede") anr = xe.Value;
      else if (xe.Name.LocalName == "vorname") vna = xe.Value;
      else if (xe.Name.LocalName == "namensbestandteil") nba = xe.Value;
      else if (xe.Name.LocalName == "akademischerGrad") akd = xe.Value;
      else if (xe.Name.LocalName == "geburtsname") gna = xe.Value;
      else if (xe.Name.LocalName == "geburtsdatum") geb = Alkis.StrToDateTime(xe.Value);
      else if (xe.Name.LocalName == "wohnortOderSitz") wos = xe.Value;
      else if (xe.Name.LocalName == "beruf") ber = xe.Value;
      else if (xe.Name.LocalName == "sonstigeEigenschaften") sos = xe.Value;
      else if (xe.Name.LocalName == "haushaltsstelleLandesgrundbesitz") hlg = xe.Value;
      else if (xe.Name.LocalName == "qualitaetsangaben") {
      // A second qualitaetsangaben element is passed to the existing object's FromXml rather than
      // creating a new one.
      if (qag == null) qag = new AX_DQOhneDatenerhebung(xe);
      else qag.FromXml(xe); }
      else if (xe.Name.LocalName == "hat") Alkis.AddRel(ref r_hat, Alkis.Attribute(xe, "href")); //relations
      else if (xe.Name.LocalName == "gehoertZu") Alkis.AddRel(ref r_ghz, Alkis.Attribute(xe, "href"));
      else if (xe.Name.LocalName == "wirdVertretenVon") Alkis.AddRel(ref r_wvv, Alkis.Attribute(xe, "href"));
      else if (xe.Name.LocalName == "zeigtAuf") Alkis.AddRel(ref r_za, Alkis.Attribute(xe, "href"));
      else if (xe.Name.LocalName == "benennt") Alkis.AddRel(ref r_ben, Alkis.Attribute(xe, "href"));
      else if (xe.Name.LocalName == "uebtAus") Alkis.AddRel(ref r_uea, Alkis.Attribute(xe, "href"));
      else if (xe.Name.LocalName == "weistAuf") Alkis.AddRel(ref r_wa, Alkis.Attribute(xe, "href"));
      else if (xe.Name.LocalName == "besitzt") Alkis.AddRel(ref r_bsi, Alkis.Attribute(xe, "href"));
    }
  }

  public override void FillXml(XElement xeParent)
  {
    // Output order is base elements, then the attributes, the quality data and the relations in
    // the sequence below.
    base.FillXml(xeParent);
    if (!Undef.Is(nof)) xeParent.Add(Alkis.Element("nachnameOderFirma", nof));
    if (!Undef.Is(anr)) xeParent.Add(Alkis.Element("anrede", anr));
    if (!Undef.Is(vna)) xeParent.Add(Alkis.Element("vorname", vna));
    if (!Undef.Is(nba)) xeParent.Add(Alkis.Element("namensbestandteil", nba));
    if (!Undef.Is(akd)) xeParent.Add(Alkis.Element("akademischerGrad", akd));
    if (!Undef.Is(gna)) xeParent.Add(Alkis.Element("geburtsname", gna));
    // The date is written through Alkis.DateToStr, the counterpart of the StrToDateTime call used
    // when reading.
    if (!Undef.Is(geb)) xeParent.Add(Alkis.Element("geburtsdatum", Alkis.DateToStr(geb)));
    if (!Undef.Is(wos)) xeParent.Add(Alkis.Element("wohnortOderSitz", wos));
    if (!Undef.Is(ber)) xeParent.Add(Alkis.Element("beruf", ber));
    if (!Undef.Is(sos)) xeParent.Add(Alkis.Element("sonstigeEigenschaften", sos));
    if (!Undef.Is(hlg)) xeParent.Add(Alkis.Element("haushaltsstelleLandesgrundbesitz", hlg));
    // The quality object appears as a nested qualitaetsangaben element only when it holds some
    // value.
    if (qag != null && !qag.IsUndef()) xeParent.Add(qag.ToXml("qualitaetsangaben"));
    // Each relation string is passed whole to Gml.ElementLinks, which adds the link elements under
    // the given name.
    if (!Undef.Is(r_hat)) Gml.ElementLinks(xeParent, "hat", r_hat); // relations
    if (!Undef.Is(r_ghz)) Gml.ElementLinks(xeParent, "gehoertZu", r_ghz);
    if (!Undef.Is(r_wvv)) Gml.ElementLinks(xeParent, "wirdVertretenVon", r_wvv);
    if (!Undef.Is(r_za)) Gml.ElementLinks(xeParent, "zeigtAuf", r_za);
    if (!Undef.Is(r_ben)) Gml.ElementLinks(xeParent, "benennt", r_ben);
    if (!Undef.Is(r_uea)) Gml.ElementLinks(xeParent, "uebtAus", r_uea);
    if (!Undef.Is(r_wa)) Gml.ElementLinks(xeParent, "weistAuf", r_wa);
    if (!Undef.Is(r_bsi)) Gml.ElementLinks(xeParent, "besitzt", r_bsi);
  }

}
}
