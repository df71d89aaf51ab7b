/*
 * Describes a square or place as a kind of actual land use, adding a function code, a nested
 * location name and a second name. FromXml and FillXml first call the base class for the shared
 * surface, date and quality data, then handle only this class's own elements. The nested name
 * object is created lazily, so it stays null until the XML or the property editor needs it.
 */
using System.Drawing.Design;
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
public class  AX_Platz : AX_TatsaechlicheNutzung
  {
  string  fkt; //funktion
  AX_Lagebezeichnung nam; //name
  string  znm; //zweitname

  public AX_Platz() { Init(); }

  public AX_Platz(XElement xeParent) { Init(); FromXml(xeParent); }

  public override void Init()
    {
    base.Init();
    Undef.Set(out fkt);
    nam = null;
    Undef.Set(out znm);
    }

  [Category("AX_Platz"), Editor(typeof(SelectEditor), typeof(UITypeEditor))] public string funktion { get { return fkt; } set { fkt = value; } }
  /// <summary>
  /// Reading the property creates an empty name object if there is none, so the property grid
  /// always has something to expand. FillXml still skips a name that is undefined.
  /// </summary>
  [Category("AX_Platz"), TypeConverter(typeof(ExpandableObjectConverter))] public AX_Lagebezeichnung name { get { if (nam == null) nam = new AX_Lagebezeichnung(); return nam; } set { nam = value; } }
  [Category("AX_Platz")] public string zweitname { get { return znm; } set { znm = value; } }

  public override bool IsUndef()
    {
    // The object counts as undefined only when the base data, the function code and the second
    // name are undefined and the name is either absent or itself undefined.
    if (base.IsUndef() && Undef.Is(fkt))
      if (nam == null || nam.IsUndef())
        return Undef.Is(znm);
    return false;
    }

  public override void FromXml(XElement xeParent)
    {
    base.FromXml(xeParent);
    foreach (XElement xe in xeParent.Elements())
      {
      string name = xe.Name.LocalName;
      if (name == "funktion") fkt = xe.Value;
      else
        if (name == "name")
          {
          // A second name element in the same XML is read into the existing object instead of
          // replacing it.
          if (nam == null) nam = new AX_Lagebezeichnung(xe);
          else nam.FromXml(xe);
          }
        else
          if (name == "zweitname") znm = xe.Value;
      }
    }

  public override void FillXml(XElement xeParent)
    {
    base.FillXml(xeParent);
    if (!Undef.Is(fkt)) xeParent.Add(Alkis.Element("funktion", fkt));
    // A name object that exists only because the property getter created it stays undefined, so no
    // empty name element is written.
    if (nam != null && !nam.IsUndef())
      xeParent.Add(nam.ToXml("name"));
    if (!Undef.Is(znm)) xeParent.Add(Alkis.Element("zweitname", znm));
    }
  }
}
