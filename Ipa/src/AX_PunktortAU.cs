/*
 * Models a point location with one GML point position and shows it on the map as a point marker.
 * XML reading and writing handle only the position element beyond what the base class reads. A WPF
 * geometry built from the point's x and y is cached until Draw or Init discards it. Tree view
 * methods let the point be shown and created in the geometry editor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Media;

namespace Ipa
{
public class  AX_PunktortAU : AX_Punktort, IGraph
  {
  Gml_Point     m_pnt; //position
  Geometry      geometry;

  public AX_PunktortAU() { Init(); }

  public AX_PunktortAU(XElement xeParent) { Init(); FromXml(xeParent); }

  public override void Init()
    {
    base.Init();
    m_pnt = null;
    geometry = null;
    }

  /// <summary>
  /// The getter creates an empty point on first read, so touching the property changes m_pnt from
  /// null to an object.
  /// </summary>
  [Browsable(false)] public Gml_Point position { get { if (m_pnt == null) m_pnt = new Gml_Point(); return m_pnt; } set { m_pnt = value; } }

  public override bool IsUndef()
    {
    return base.IsUndef() &&
      (m_pnt == null || m_pnt.IsUndef());
    }

  public override void FromXml(XElement xeParent)
    {
    base.FromXml(xeParent);
    foreach (XElement xe in xeParent.Elements())
      {
      string name = xe.Name.LocalName;
      if (name == "position")
        {
        XNode nd = xe.FirstNode;
        if (m_pnt == null) m_pnt = new Gml_Point(xe);
        else m_pnt.FromXml(xe);
        }
      }
    }

  /// <summary>
  /// Uses the first descendant named position at any depth and returns a new point from it, or null
  /// when no such element is found. No instance field is touched.
  /// </summary>
  public static Gml_Point PntFromXml(XElement xeParent)
    {
    Gml_Point pos = null;
    XElement xe = Alkis.Element(xeParent, "position");
    if (xe != null)
      {
      pos = new Gml_Point(xe);
      }
    return pos;
    }

  public override void FillXml(XElement xeParent)
    {
    base.FillXml(xeParent);
    if (m_pnt != null && !m_pnt.IsUndef()) xeParent.Add(m_pnt.ToXml("position"));
    }

  [Browsable(false)] public override IpGeomType GeomType { get { return IpGeomType.Point; } }
  [Browsable(false)] public override bool HasGeometry { get { return m_pnt != null && m_pnt.HasGeometry; } }
  [Browsable(false)]
  public Geometry Geometry { get { if (geometry == null) { GraphData.GetAxLayer(this, false, ref layer); geometry = layer.PointGeometry(m_pnt.x, m_pnt.y); } return geometry; } }

  public override Geometry GetGeometry() { return Geometry; }

  /// <summary>
  /// The transform is reset before the bounds are read, so the rectangle is given in plain
  /// coordinates.
  /// </summary>
  [Browsable(false)] public override Rect Bounds { get { Geometry.Transform = null; return Geometry.Bounds; } }

  public override void Draw(GraphView grView, bool selected)
    {
    // The cache is dropped so that moving the point is reflected the next time the object is
    // drawn.
    geometry = null;
    grView.DrawAxObjPoint(GraphData.GetAxLayer(this, selected, ref layer), Geometry);
    }

  public override TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent)
    {
    // Needs m_pnt to be set. NewGeometry is the path that creates it when missing.
    return m_pnt.FillGeometry(tvGeometry, parent);
    }

  public override TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type)
    {
    TreeViewItem ti = null;
    // Only fills the tree when a new point had to be created, and otherwise returns null.
    if (m_pnt == null) { m_pnt = new Gml_Point(); ti = m_pnt.FillGeometry(tvGeometry, parent); }
    return ti;
    }

  public override void CollectCurve(List<IGraph> curves)
    {
    }

  public override Gml_Point GetPoint() { return m_pnt; }
  }
}
