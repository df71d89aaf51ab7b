/*
 * Represents a label position point, AX_PunktortTA, that both serialises to XML and draws itself.
 * The position is read from and written to a position child element. A display geometry is derived
 * from it through the object's layer and cached. Draw clears that cache so the geometry is rebuilt
 * with the layer for the current selection state. The tree-view methods show the point for
 * browsing and create one when none exists.
 */
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using System.Windows.Controls;
using Ipa;

namespace Ipa
{
  /// <summary>
  /// ALKIS object AX_PunktortTA (label)
  /// </summary>
public class AX_PunktortTA : AX_Punktort, IGraph
{
  //member variables and properties
  public Gml_Point m_pnt;

  private Geometry geometry = null;

  public AX_PunktortTA()
  {
    Init();
  }

  public AX_PunktortTA(XElement xeParent)
  {
    Init();
    FromXml(xeParent);
  }

  public override void Init()
  {
    base.Init();
    // The cached geometry is dropped along with the point so it cannot outlive the position it was
    // built from.
    m_pnt = null;
    geometry = null;
  }

  [Browsable(false)]
  public Gml_Point position  // position
  {
    get { if (m_pnt == null) m_pnt = new Gml_Point(); return m_pnt; }
    set { m_pnt = value; }
  }

  public override bool IsUndef()
  {
    return
      base.IsUndef() &&
      (m_pnt == null || m_pnt.IsUndef());
  }

  public override void FromXml(XElement xeParent)
  {
    base.FromXml(xeParent);
    foreach (XElement xe in xeParent.Elements()) {
      // Each position element replaces the point with a new Gml_Point, so the last one in the
      // element wins.
      if (xe.Name.LocalName == "position") m_pnt = new Gml_Point(xe); // position
    }
  }

  // point
  public static Gml_Point PntFromXml(XElement xeParent)
  {
    Gml_Point pnt = null;
    // Static helper that reads just the position of an element without building a whole object;
    // returns null when there is no position child.
    XElement xe = Alkis.Element(xeParent, "position");
    if (xe != null) pnt = new Gml_Point(xe);
    return pnt;
  }
  public override void FillXml(XElement xeParent)
  {
    base.FillXml(xeParent);
    // The position is written whenever a point object exists, without checking whether it is
    // undefined.
    if (m_pnt != null) xeParent.Add(m_pnt.ToXml("position"));
  }

  [Browsable(false)]
  public override IpGeomType GeomType
  {
    get { return IpGeomType.Point; }
  }

  [Browsable(false)]
  public override bool HasGeometry
  {
    get { return m_pnt != null && m_pnt.HasGeometry; }
  }

  [Browsable(false)]
  public Geometry Geometry  // in m
  {
    get {
      // The geometry is built once from the unselected layer and the point's x and y, then reused
      // until Init or Draw clears the cache.
      if (geometry == null) {
        GraphData.GetAxLayer(this, false, ref layer);
        geometry = layer.PointGeometry(m_pnt.x, m_pnt.y);
      }
      return geometry; }
  }
  public override Geometry GetGeometry()
  {
    return Geometry;
  }

  [Browsable(false)]
  public override Rect Bounds  // in m
  {
    get {
      // Clearing the transform on the cached geometry makes Bounds report its extent in basic
      // coordinates, not in any display transform set earlier.
      Geometry.Transform = null; // transform to basic coordinates
      return Geometry.Bounds; }
  }

  public override void Draw(GraphView grView, bool selected)
  {
    // Dropping the cache forces Geometry to be rebuilt, but the layer passed by reference here is
    // already the one chosen for the selected flag.
    geometry = null;
    grView.DrawAxObjPoint(GraphData.GetAxLayer(this, selected, ref layer), Geometry);
  }

  // geometry browse and edit
  public override TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent)
  {
    return m_pnt.FillGeometry(tvGeometry, parent);
  }

  public override TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type)
  {
    // A new point is created and shown only when none exists; otherwise nothing is added and null
    // is returned, and the type argument is not used.
    if (m_pnt == null) {
      m_pnt = new Gml_Point();
      return m_pnt.FillGeometry(tvGeometry, parent);
    }
    return null;
  }

  // geometry objects for relations
  public override void CollectCurve(List<IGraph> curves) {}

  // working point for relations
  public override Gml_Point GetPoint()
  {
    return m_pnt;
  }
}
}
