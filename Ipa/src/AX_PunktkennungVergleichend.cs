/*
 * Pairs a provisional point identifier with its final one, along with a type code and an
 * application number. Init marks all four fields undefined, FromXml copies any matching child
 * elements after the base class has read its part, and FillXml writes only the fields that hold
 * values. The result is that a round trip keeps absent elements absent.
 */
using System.Windows;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
public class  AX_PunktkennungVergleichend : AA_Objekt
  {
  string  vpk; //vorlaeufigePunktkennung
  string  epk; //endgueltigePunktkennung
  string  m_art; //art
  string  anr; //antragsnummer

  public AX_PunktkennungVergleichend() { Init(); }

  public AX_PunktkennungVergleichend(XElement xeParent) { Init(); FromXml(xeParent); }

  public override void Init()
    {
    base.Init();
    Undef.Set(out vpk);
    Undef.Set(out epk);
    Undef.Set(out m_art);
    Undef.Set(out anr);
    }

  [System.ComponentModel.Category("AX_PunktkennungVergleichend")] public string vorlaeufigePunktkennung { get { return vpk; } set { vpk = value; } }
  [System.ComponentModel.Category("AX_PunktkennungVergleichend")] public string endgueltigePunktkennung { get { return epk; } set { epk = value; } }
  [System.ComponentModel.Category("AX_PunktkennungVergleichend"), System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))] public string art { get { return m_art; } set { m_art = value; } }
  [System.ComponentModel.Category("AX_PunktkennungVergleichend")] public string antragsnummer { get { return anr; } set { anr = value; } }

  public override bool IsUndef()
    {
    return base.IsUndef() &&
      Undef.Is(vpk) && Undef.Is(epk) && Undef.Is(m_art) && Undef.Is(anr);
    }

  public override void FromXml(XElement xeParent)
    {
    base.FromXml(xeParent);
    // Children whose names match none of the four are left to the base class, which reads the same
    // element list in its own FromXml.
    foreach (XElement xe in xeParent.Elements())
      {
      string name = xe.Name.LocalName;
      if (name == "vorlaeufigePunktkennung") vpk = xe.Value;
      else
        if (name == "endgueltigePunktkennung") epk = xe.Value;
      else
        if (name == "art") m_art = xe.Value;
      else
        if (name == "antragsnummer") anr = xe.Value;
      }
    }

  /// <summary>
  /// Elements are written in a fixed order after the base elements, whatever order they were read
  /// in.
  /// </summary>
  public override void FillXml(XElement xeParent)
    {
    base.FillXml(xeParent);
    if (!Undef.Is(vpk)) xeParent.Add(Alkis.Element("vorlaeufigePunktkennung", vpk));
    if (!Undef.Is(epk)) xeParent.Add(Alkis.Element("endgueltigePunktkennung", epk));
    if (!Undef.Is(m_art)) xeParent.Add(Alkis.Element("art", m_art));
    if (!Undef.Is(anr)) xeParent.Add(Alkis.Element("antragsnummer", anr));
    }
  }
}
