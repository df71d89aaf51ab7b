/*
 * Holds an AX_Strassenverkehr land-use record: a function code, a name given as a location
 * designation object, a second name and a condition code. FromXml sets these from matching child
 * elements after the base AX_TatsaechlicheNutzung part is read. FillXml writes each one back only
 * while it is defined, and IsUndef is true only when all of them and the base part are unset.
 */
using System.Xml.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using CydaTo;

namespace Ipa
{
  /// <summary>
  /// ALKIS object AX_Strassenverkehr (road traffic)
  /// </summary>
public class AX_Strassenverkehr : AX_TatsaechlicheNutzung
{
  private string fkt;
  // ---- "benennung" acc. 3.1
  private AX_Lagebezeichnung nam;
  private string znm;
  // ----
  private string zus;

  public AX_Strassenverkehr()
  {
    Init();
  }

  public AX_Strassenverkehr(XElement xeParent)
  {
    Init();
    FromXml(xeParent);
  }

  public override void Init()
  {
    base.Init();
    Undef.Set(out fkt);
    // The name object starts null and is created lazily by the property or when a name element is
    // parsed.
    nam = null;
    Undef.Set(out znm);
    Undef.Set(out zus);
  }

  [Category("AX_Strassenverkehr")]
  [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
  public string funktion // function
  {
    get { return fkt; }
    set { fkt = value; }
  }
  [Category("AX_Strassenverkehr")]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public AX_Lagebezeichnung name
  {
    // Reading the property creates an empty AX_Lagebezeichnung; IsUndef and FillXml treat it the
    // same as null while it stays undefined.
    get { if (nam == null) nam = new AX_Lagebezeichnung(); return nam; }
    set { nam = value; }
  }
  [Category("AX_Strassenverkehr")]
  public string zweitname
  {
    get { return znm; }
    set { znm = value; }
  }
  [Category("AX_Strassenverkehr")]
  [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
  public string zustand // condition
  {
    get { return zus; }
    set { zus = value; }
  }

  public override bool IsUndef()
  {
    return
      base.IsUndef() &&
      Undef.Is(fkt) &&
      (nam == null || nam.IsUndef()) &&
      Undef.Is(znm) &&
      Undef.Is(zus);
  }

  public override void FromXml(XElement xeParent)
  {
    base.FromXml(xeParent);
    // Only direct children are matched, by local name; repeated text elements overwrite earlier
    // values, while a repeated name element is fed to the existing object's FromXml.
    foreach (XElement xe in xeParent.Elements()) {
      if (xe.Name.LocalName == "funktion") fkt = xe.Value;
      else if (xe.Name.LocalName == "name") {
        if (nam == null) nam = new AX_Lagebezeichnung(xe);
        else nam.FromXml(xe);
      }
      else if (xe.Name.LocalName == "zweitname") znm = xe.Value;
      else if (xe.Name.LocalName == "zustand") zus = xe.Value;
    }
  }

  public override void FillXml(XElement xeParent)
  {
    // Base elements come first, then function, name, second name and condition in this order; the
    // name is nested under a name element only when it has a value.
    base.FillXml(xeParent);
    if (!Undef.Is(fkt)) xeParent.Add(Alkis.Element("funktion", fkt));
    if (nam != null && !nam.IsUndef()) xeParent.Add(nam.ToXml("name"));
    if (!Undef.Is(znm)) xeParent.Add(Alkis.Element("zweitname", znm));
    if (!Undef.Is(zus)) xeParent.Add(Alkis.Element("zustand", zus));
  }
}
}
