/*
 * Records a point identifier that no longer exists, together with a type code chosen from a list
 * in the property grid. The fields start undefined through Init, are filled from matching child
 * elements in FromXml, and are written back by FillXml only when they are defined.
 */
using System.Windows;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
public class  AX_PunktkennungUntergegangen : AA_Objekt
  {
  string  pkn; //punktkennung
  string  m_art; //art

  public AX_PunktkennungUntergegangen() { Init(); }

  public AX_PunktkennungUntergegangen(XElement xeParent) { Init(); FromXml(xeParent); }

  public override void Init()
    {
    base.Init();
    Undef.Set(out pkn);
    Undef.Set(out m_art);
    }

  [System.ComponentModel.Category("AX_PunktkennungUntergegangen")] public string punktkennung { get { return pkn; } set { pkn = value; } }
  [System.ComponentModel.Category("AX_PunktkennungUntergegangen"), System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))] public string art { get { return m_art; } set { m_art = value; } }

  public override bool IsUndef()
    {
    // True only when both own fields and all inherited fields are still undefined.
    return base.IsUndef() && Undef.Is(pkn) && Undef.Is(m_art);
    }

  public override void FromXml(XElement xeParent)
    {
    base.FromXml(xeParent);
    foreach (XElement xe in xeParent.Elements())
      {
      string name = xe.Name.LocalName;
      if (name == "punktkennung") pkn = xe.Value;
      else
        if (name == "art") m_art = xe.Value;
      }
    }

  public override void FillXml(XElement xeParent)
    {
    base.FillXml(xeParent);
    if (!Undef.Is(pkn)) xeParent.Add(Alkis.Element("punktkennung", pkn));
    // The art property returns m_art directly, so this test checks the same field that is written.
    if (!Undef.Is(art)) xeParent.Add(Alkis.Element("art", m_art));
    }
  }
}
