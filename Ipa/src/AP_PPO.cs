/*
 * Holds the two optional numeric attributes of an AP_PPO object, rotation angle in degrees and
 * scale, each stored as a double that starts undefined. An instance is built either empty or from
 * an XML element: Init marks both fields undefined, then FromXml fills those whose child elements
 * are present. FillXml writes back only defined fields, so attributes missing on input are not
 * emitted on output. The nullable properties show the same fields in a property grid, with null
 * meaning undefined.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

using System.Xml.Linq;
using System.Windows.Media.Animation;

using CydaTo;

namespace Ipa
{
public class AP_PPO // implements the Alkis ObjectType AP_PPO
  {
  // fields (attributes)

  public double dwi; // drehwinkel          Unit: Grad
  public double ska; // skalierung

  #region ctor-Methoden

  //-------------------------------------
  public AP_PPO()
  //-------------------------------------
    {
    Init();
    }

  //-------------------------------------
  public AP_PPO(XElement xeParent)
  //-------------------------------------
    {
    // Init must run before FromXml so that attributes missing from the XML stay undefined instead
    // of keeping the default 0.
    Init();
    FromXml(xeParent);
    }

  #endregion ctor-Methoden

  #region Methods

  //-------------------------------------
  public void Init()
  //-------------------------------------
    {
    Undef.Set(out dwi);       // double
    Undef.Set(out ska);       // double
    }

  #endregion Methods

  #region Attribut-Properties

  [Category("AP_PPO")]
  public double? drehwinkel // drehwinkel           Unit: Grad
      {
      get
        {
        // An undefined field reads as null rather than as its undefined marker value.
        return Undef.Is(dwi) ? null : (double?)dwi;
        }
      set
        {
        // Assigning null returns the field to the undefined state, so clearing the value in the
        // grid removes the attribute on the next FillXml.
        if (value != null)
          dwi = (double) value;
        else
          Undef.Set(out dwi);
        }
      }

  [Category("AP_PPO")]
  public double? skalierung // skalierung
      {
      get
        {
        return Undef.Is(ska) ? null : (double?)ska;
        }
      set
        {
        if (value != null)
          ska = (double)value;
        else
          Undef.Set(out ska);
        }
      }

  #endregion Attribut-Properties


  #region Object-Methods

  //-------------------------------------
  public bool IsUndef() // für *all* Fields
  //-------------------------------------
    {
    // True only when both fields are undefined; one defined field makes the object count as set.
    return Undef.Is(dwi)
        && Undef.Is(ska);
    }

  //-------------------------------------
  public void FromXml(XElement xeParent)
  //-------------------------------------
    {
    // Children with any other local name are ignored, and a repeated name overwrites the earlier
    // value, so the last one wins.
    foreach (XElement xe in xeParent.Elements())
      {
      if (xe.Name.LocalName == "drehwinkel")           dwi = xe.Value.StrToDouble();
      else if (xe.Name.LocalName == "skalierung")      ska = xe.Value.StrToDouble();
      }
    }

  //-------------------------------------
  public void FillXml(XElement xeParent)
  //-------------------------------------
    {
    // Each undefined field is skipped, so no empty element is produced for it.
    if (!Undef.Is(dwi)) xeParent.Add(Alkis.Element("drehwinkel", dwi.DoubleToStr()));
    if (!Undef.Is(ska)) xeParent.Add(Alkis.Element("skalierung", ska.DoubleToStr()));
    }
  #endregion Object-Methods
  }
}
