/*
 * Holds a person group: a name plus references to the group's members, read from and written to
 * XML elements. Both constructors call Init first, so every field starts undefined and only
 * elements present in the XML get set. FillXml writes back only the defined fields.
 */
using System;
using System.Windows;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
public class  AX_Personengruppe : AA_Objekt
  {
  string  pgr;  //nameDerPersonengruppe
  string  r_ba; //<<bestehtAus>>

  public AX_Personengruppe() { Init(); }

  public AX_Personengruppe(XElement xeParent) { Init(); FromXml(xeParent); }

  public override void Init()
    {
    base.Init();
    Undef.Set(out pgr);
    Undef.Set(out r_ba);
    }
  /// <summary>
  /// Clears only the member references and keeps the group name, so relations can be rebuilt
  /// without losing attribute data.
  /// </summary>
  public override void InitRel()
    {
    base.InitRel();
    Undef.Set(out r_ba);
    }

  [System.ComponentModel.Category("AX_Personengruppe")]
  public string nameDerPersonengruppe { get { return pgr; } set { pgr = value; } }
  [System.ComponentModel.Category("Relationen"),  System.ComponentModel.Browsable(false)]
  public string bestehtAus { get { return r_ba; } set { r_ba = value; } }

  public override bool IsUndef()
    {
    return base.IsUndef() &&
      Undef.Is(pgr) && Undef.Is(r_ba);
    }

  public override void FromXml(XElement xeParent)
    {
    base.FromXml(xeParent);
    foreach (XElement xe in xeParent.Elements())
      {
      string name = xe.Name.LocalName;
      if (name == "nameDerPersonengruppe") pgr = xe.Value;
      else
        if (name == "bestehtAus") Alkis.AddRel(ref r_ba, Alkis.Attribute(xe, "href"));
      }
    }

  public override void FillXml(XElement xeParent)
    {
    base.FillXml(xeParent);
    if (!Undef.Is(pgr)) xeParent.Add(Alkis.Element("nameDerPersonengruppe", pgr));
    if (!Undef.Is(r_ba)) Gml.ElementLinks(xeParent, "bestehtAus", r_ba);
    }
  }
}
