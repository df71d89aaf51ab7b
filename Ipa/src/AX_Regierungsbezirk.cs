/*
 * Catalogue entry for an administrative district, AX_Regierungsbezirk, whose only own field is a
 * nested key object. That key is parsed, written and checked for being undefined alongside the
 * base AX_Katalogeintrag part.
 */
using System.Xml.Linq;
using System.Windows.Controls;
using System.ComponentModel;

namespace Ipa
{
  /// <summary>
  /// ALKIS object AX_Regierungsbezirk (administrative unit)
  /// </summary>
public class AX_Regierungsbezirk : AX_Katalogeintrag
{
  private AX_Regierungsbezirk_Schluessel sll;

  public AX_Regierungsbezirk()
  {
    Init();
  }

  public AX_Regierungsbezirk(XElement xeParent)
  {
    Init();
    FromXml(xeParent);
  }

  public override void Init()
  {
    base.Init();
    sll = null;
  }

  [Category("AX_Regierungsbezirk")]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public AX_Regierungsbezirk_Schluessel schluessel // digital indicator
  {
    // Reading the property creates an empty key on demand; an undefined key is not written by
    // FillXml.
    get { if (sll == null) sll = new AX_Regierungsbezirk_Schluessel(); return sll; }
    set { sll = value; }
  }

  public override bool IsUndef()
  {
    return base.IsUndef() && (sll == null || sll.IsUndef());
  }

  public override void FromXml(XElement xeParent)
  {
    base.FromXml(xeParent);
    foreach (XElement xe in xeParent.Elements()) {
      // The else belongs to the inner if, so a schluessel element either creates the key or
      // refills the existing one, and any other element does nothing.
      if (xe.Name.LocalName == "schluessel")
      if (sll == null) sll = new AX_Regierungsbezirk_Schluessel(xe);
      else sll.FromXml(xe);
    }
  }

  public override void FillXml(XElement xeParent)
  {
    base.FillXml(xeParent);
    if (sll != null && !sll.IsUndef()) xeParent.Add(sll.ToXml("schluessel"));
  }
}
}
