/*
 * Serves as the base for land-use objects whose geometry is a surface, adding a last-check date
 * and data-quality details to the common object data. XML is read child by child into these
 * fields, with nested objects reused when they already exist, and written back only where a value
 * is defined. The surface supplies the WPF geometry for drawing, bounds, curve collection and the
 * geometry tree. Most of these graphics members need the surface to be present.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Windows.Media;
using CydaTo;

namespace Ipa
{
public class  AX_TatsaechlicheNutzung : AA_Objekt_G
  {
  Gml_Surface     pos;
  DateTime        dlu; //datumDerLetztenUeberpruefung
  AX_DQMitDatenerhebung    daq;

  public AX_TatsaechlicheNutzung() { Init(); }

  public AX_TatsaechlicheNutzung(XElement xeParent) { Init(); FromXml(xeParent); }

  public override void Init()
    {
    base.Init();
    pos = null;
    Undef.Set(out dlu);
    daq = null;
    }

  [Browsable(false)]    public Gml_Surface position { get { if (pos == null) pos = new Gml_Surface(); return pos; } set { pos = value; } }
  /// <summary>
  /// Exposes the date as nullable for the editor. An undefined date reads as null, and setting null
  /// marks the field undefined again, so a cleared editor value is not written to XML.
  /// </summary>
  [Category("AX_TatsaechlicheNutzung"), Editor(typeof(DateTimeEditor), typeof(UITypeEditor))] public DateTime? datumDerLetztenUeberpruefung { get { if (Undef.Is(dlu)) return null; return dlu; }  set { if (value != null) { dlu = (DateTime)value; } else Undef.Set(out dlu); } }
  [Category("AX_TatsaechlicheNutzung"), TypeConverter(typeof(ExpandableObjectConverter))]        public AX_DQMitDatenerhebung    qualitaetsangaben { get { if(daq == null) daq = new AX_DQMitDatenerhebung(); return daq; } set { daq = value; } }

  public override bool IsUndef()
    {
    // Undefined only when the base data, the surface, the date and the quality details are all
    // undefined or absent.
    if (base.IsUndef() && (pos == null || pos.IsUndef()) && Undef.Is(dlu))
      return daq == null || daq.IsUndef();
    return false;
    }

  public override void FromXml(XElement xeParent)
    {
    base.FromXml(xeParent);
    foreach (XElement xe in xeParent.Elements())
      {
      string name = xe.Name.LocalName;
      if (name == "position") { if (pos == null) pos = new Gml_Surface(xe); else pos.FromXml(xe); }
      else
      if (name == "datumDerLetztenUeberpruefung") dlu = Alkis.StrToDateTime(xe.Value);
      else
        if (name == "qualitaetsangaben")
          {
          if (daq == null) daq = new AX_DQMitDatenerhebung(xe);
          else daq.FromXml(xe);
          }
      }
    }

  /// <summary>
  /// Builds a surface from the first descendant element named position and returns only its
  /// geometry, or null when there is none. The instance is not changed.
  /// </summary>
  public static Geometry PosFromXml(XElement xeParent)
    {
    XElement xePos = Alkis.Element(xeParent, "position");
    Geometry geometry = null;
    if (xePos != null)
      {
      Gml_Surface surface = new Gml_Surface(xePos);
      geometry = surface.Geometry;
      }
    return geometry;
    }

  public override void FillXml(XElement xeParent)
    {
    base.FillXml(xeParent);
    if (pos != null && !pos.IsUndef()) xeParent.Add(pos.ToXml("position"));
    // DateTimeToStr writes the sortable date-time text followed by "Z".
    if (!Undef.Is(dlu)) xeParent.Add(Alkis.Element("datumDerLetztenUeberpruefung", Alkis.DateTimeToStr(dlu)));
    if (daq != null && !daq.IsUndef()) xeParent.Add(daq.ToXml("qualitaetsangaben"));
    }

  [Browsable(false)] public override IpGeomType GeomType { get { return IpGeomType.Surface; } }
  /// <summary>
  /// A surface that exists but has no geometry yet counts as having no geometry.
  /// </summary>
  [Browsable(false)] public override bool HasGeometry { get { return pos != null && pos.Geometry != null; } }

  public override Geometry GetGeometry() { if (pos == null) return null; else return pos.Geometry; }

  /// <summary>
  /// The transform is reset before reading the bounds, so they are given in untransformed
  /// coordinates. This needs pos and its geometry to be present.
  /// </summary>
  [Browsable(false)] public override Rect Bounds { get { pos.Geometry.Transform = null; return pos.Geometry.Bounds; } }

  public override void Draw(GraphView grView, bool selected)
    {
    grView.DrawAxObj(GraphData.GetAxLayer(this, selected, ref layer), pos.Geometry);
    }

  public override TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent)
    {
    return pos.FillGeometry(tvGeometry, parent);
    }

  public override TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type)
    {
    TreeViewItem ti = null;
    if (pos == null) { pos = new Gml_Surface(); ti = pos.FillGeometry(tvGeometry, parent); }
    return ti;
    }

  /// <summary>
  /// Passes the call on to the surface, which adds its own curves to the list.
  /// </summary>
  public override void CollectCurve(List<IGraph> curves)
    {
    pos.CollectCurve(curves);
    }
  }
}
