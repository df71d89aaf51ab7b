/*
 * Defines the point and segment types that make up a GML curve. A Geo_Point carries an Id, a
 * coordinate and a back-reference to its segment, and each segment keeps an ordered point list and
 * a back-reference to its curve. Segments read their points from pos or posList children, write
 * them back through Gml helpers, draw themselves into a WPF PathFigure and add nodes to a
 * TreeView. Navigation runs over the Parent links: Prior, Next and Remove all go through the
 * owning curve, while the hit tests fill a shared FoundPoint with the matched point and its role
 * in the segment.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CydaTo;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ipa
{
    public class Geo_Point
    {
        public string Id;
        public Point Coord;
        /// <summary>
        /// Set by the segment that adds the point; the constructors leave it null.
        /// </summary>
        public Gml_CurveSegment Parent;
        /// <summary>
        /// A default point has an empty Id and the Undef.PT coordinate.
        /// </summary>
        public Geo_Point()
        {
            Id = "";
            Coord = Undef.PT;
        }
        public Geo_Point(string id, Point coord)
        {
            Id = id;
            Coord = coord;
        }
        /// <summary>
        /// Copies the Id and coordinate but not Parent, so the copy belongs to no segment.
        /// </summary>
        public Geo_Point(Geo_Point source)
        {
            Id = source.Id;
            Coord.X = source.Coord.X;
            Coord.Y = source.Coord.Y;
        }
        /// <summary>
        /// Like the copy constructor, the clone has no Parent.
        /// </summary>
        public Geo_Point Duplicate()
        {
            Point pt = new Point(Coord.X, Coord.Y);
            Geo_Point clone = new Geo_Point(Id, pt);
            return clone;
        }
    }
    /// <summary>
    /// Points are kept in drawing order, and the first and last points are where a segment meets
    /// its neighbours.
    /// </summary>
    public abstract class Gml_CurveSegment
    {
        public List<Geo_Point> Points;
        public Gml_Curve Parent;
        public Gml_CurveSegment()
        {
            Points = new List<Geo_Point>();
        }
        /// <summary>
        /// Only the first child node decides the format. With pos, every child element is parsed as
        /// a point; with posList, that one element supplies all points. Anything else, including a
        /// first node that is not an element, adds nothing. Points are appended, so any existing
        /// points stay.
        /// </summary>
        public void FromXml(XElement xeParent)
        {
            Geo_Point pt;
            XElement i = xeParent.FirstNode as XElement;
            if (i != null) {
                if (i.Name.LocalName == "pos") {
                    // <gml:pos  v="548165.96 5105325.79" u="dm"/>
                    // <gml:pos v="548181.15 5105332.97" u="dm"/> 
                    foreach (XElement pos in xeParent.Elements()) {
                        pt = Gml.XmlToPoint(pos);
                        pt.Parent = this;
                        Points.Add(pt);
                    }
                } else if (i.Name.LocalName == "posList") {
                    // <posList v="548172.41 5105332.3 548172.41 5105332.3 548172.57 5105332.25" u="dm"/>
                    List<Geo_Point> ptList = Gml.XmlToPointList(i);
                    foreach (Geo_Point po in ptList) {
                        pt = po;
                        pt.Parent = this;
                        Points.Add(pt);
                    }
                }
            }
        }
        // XML element factory
        public void FillXml(XElement xeParent)
        {
            for (int i = 0; i < Points.Count; i++) {
                xeParent.Add(Gml.PointToXml(Points[i]));
            }
        }
        /// <summary>
        /// Null on an empty segment, where the setter also does nothing. Unlike AddPoint, the
        /// setter does not set the new point's Parent.
        /// </summary>
        public Geo_Point FirstPoint
        {
            get {
                Geo_Point p = null;
                if (Points.Count > 0) {
                    p = Points[0];
                }
                return p;
            }
            set {
                if (Points.Count > 0) {
                    Points[0] = value;
                }
            }
        }
        public  Geo_Point LastPoint
        {
            get {
                Geo_Point p = null;
                if (Points.Count > 0) {
                    p = Points[Points.Count - 1];
                }
                return p;
            }
            set {
                if (Points.Count > 0) {
                    Points[Points.Count -1] = value;
                }
            }
        }
        /// <summary>
        /// Use this rather than Points.Add so the point can reach its segment.
        /// </summary>
        public void AddPoint(Geo_Point pnt)
        {
            pnt.Parent = this;
            Points.Add(pnt);
        }
        /// <summary>
        /// Returns the first point in list order lying less than r0 from p0 and records its role. A
        /// first-point hit sets NextSegment to this segment and a last-point hit sets PriorSegment,
        /// so the caller learns which side of the point this segment lies on. Example: with points
        /// (0,0), (5,0), (10,0), p0 (9.8,0) and r0 0.5, indexes 0 and 1 miss and index 2, 0.2 away,
        /// becomes Endpoint.
        /// </summary>
        public bool FindPoint(Point p0, double r0, ref FoundPoint found)
        {
            bool bFind = false;
            for (int i = 0; i < Points.Count; i++) {
                if (CydaTo.CydaTo.Distance(Points[i].Coord.X, Points[i].Coord.Y, p0.X, p0.Y) < r0) {
                    found.Pt = Points[i];
                    bFind = true;
                    // A one-point segment reports Startpoint, since index 0 is tested first.
                    if (i == 0) {
                        found.PointType = FoundType.Startpoint;
                        found.NextSegment = this;
                    } else if (i == Points.Count -1) {
                        found.PointType = FoundType.Endpoint;
                        found.PriorSegment = this;
                    } else {
                        found.PointType = FoundType.Midpoint;
                    }
                    break;
                }
            }
            return bFind;
        }
        /// <summary>
        /// Matches by Id when the searched point has a non-empty one, with no fallback to position;
        /// otherwise it matches by position within 0.001. Only a match at index 0 sets PointType;
        /// other matches leave PointType as it was.
        /// </summary>
        public bool CheckExist(Geo_Point point, ref FoundPoint found)
        {
            bool bFind = false;
            bool bUseId = point.Id != "";
            for (int i = 0; i < Points.Count; i++) {
                if (bUseId) {
                    bFind = Points[i].Id == point.Id;
                } else {
                    bFind = CydaTo.CydaTo.Distance(Points[i].Coord.X, Points[i].Coord.Y, point.Coord.X, point.Coord.Y) < 0.001;
                }
                if (bFind) {
                    found.Pt = Points[i];
                    if (i == 0) {
                        found.PointType = FoundType.Startpoint;
                    }
                    break;
                }
            }
            return bFind;
        }
        /// <summary>
        /// Needs a Parent curve. It detaches the segment from that curve's list but does not clear
        /// Parent.
        /// </summary>
        public void Remove()
        {
            Parent.Segments.Remove(this);
        }
        /// <summary>
        /// Null when the segment has no Parent; otherwise the neighbour that the curve reports.
        /// </summary>
        public Gml_CurveSegment Prior()
        {
            Gml_CurveSegment seg = null;
            if (Parent != null) {
                seg = Parent.PriorSegment(this);
            }
            return seg;
        }
        public Gml_CurveSegment Next()
        {
            Gml_CurveSegment seg = null;
            if (Parent != null) {
                seg = Parent.NextSegment(this);
            }
            return seg;
        }
        public abstract System.Xml.Linq.XElement ToXml();
        /// <summary>
        /// The subclasses here append to the figure and set its StartPoint only when it has no
        /// segments yet, so consecutive segments chain into one path.
        /// </summary>
        public abstract void FillGeometry(PathFigure figure);
        public abstract void FillGeometry(TreeView tvGeometry, TreeViewItem parent);
    }
    public class Gml_LineSegment : Gml_CurveSegment
    {
        public Gml_LineSegment()
        {
        }
        /// <summary>
        /// Adds both points without setting their Parent, unlike AddPoint.
        /// </summary>
        public Gml_LineSegment(Geo_Point pnt1, Geo_Point pnt2)
        {
            Points.Add(pnt1);
            Points.Add(pnt2);
        }
        public override String ToString()
        {
            return "LineSegment";
        }
        public override XElement ToXml()
        {
            XElement xel = Gml.Element("LineStringSegment");
            FillXml(xel);
            return xel;
        }
        /// <summary>
        /// Example: points A, B, C drawn into an empty figure give start A and lines to B and C. In
        /// a figure that already has segments, the lines continue from its current end and A is not
        /// drawn to.
        /// </summary>
        public override void FillGeometry(PathFigure figure)
        {
            if (figure.Segments.Count == 0) {
                figure.StartPoint = Points[0].Coord;
            }
            for (int i = 1; i < Points.Count; i++) {
                figure.Segments.Add(
                    new LineSegment(Points[i].Coord, true)
                );
            }
        }
        public override void FillGeometry(TreeView tvGeometry, TreeViewItem parent)
        {
            TreeViewItem item = new TreeViewItem();
            item.Header = this;
            // Tag holds the owning curve so a selected node leads back to it; the arc segment's
            // nodes get no Tag.
            item.Tag = Parent;
            if (parent == null) {
                tvGeometry.Items.Add(item);
            } else {
                parent.Items.Add(item);
            }
            TreeViewItem itemChild;
            for (int i = 0; i < Points.Count; i++) {
                itemChild = new TreeViewItem();
                itemChild.Header = new CoordItem(Points[i]);
                item.Items.Add(itemChild);
            }
        }
    }

    /// <summary>
    /// Draws one circular arc from the first three points, ending at the third.
    /// </summary>
    public class Gml_ArcSegement : Gml_CurveSegment
    {
        public override String ToString()
        {
            return "ArcString";
        }
        public override XElement ToXml()
        {
            XElement xel = Gml.Element("ArcString");
            FillXml(xel);
            return xel;
        }
        public override void FillGeometry(PathFigure figure)
        {
            // Needs at least three points, and points after the third are not drawn. Radius,
            // large-arc flag and sweep direction come from the Ip_Arc built from those three
            // points.
            Ip_Arc arc = new Ip_Arc(Points[0].Coord, Points[1].Coord, Points[2].Coord);
            if (figure.Segments.Count == 0) {
                figure.StartPoint = Points[0].Coord;
            }
            // Rotation is 0 because the radius is the same on both axes, and the final true
            // strokes the segment.
            ArcSegment segArc = new ArcSegment(
                 Points[2].Coord,
                 new System.Windows.Size(arc.Radius, arc.Radius),
                 0,
                 arc.IsLargeArc,
                 arc.Direction,
                 true
                 );
            figure.Segments.Add(segArc);
        }
        /// <summary>
        /// Uses the same tree layout as the line segment: one node for the segment and one per
        /// point.
        /// </summary>
        public override void FillGeometry(TreeView tvGeometry, TreeViewItem parent)
        {
            TreeViewItem item = new TreeViewItem();
            item.Header = this;
            if (parent == null) {
                tvGeometry.Items.Add(item);
            } else {
                parent.Items.Add(item);
            }
            TreeViewItem itemChild;
            for (int i = 0; i < Points.Count; i++) {
                itemChild = new TreeViewItem();
                itemChild.Header = new CoordItem(Points[i]);
                item.Items.Add(itemChild);
            }
        }
    }
    /// <summary>
    /// Written as an Arc element rather than ArcString.
    /// </summary>
    public class Gml_Arc : Gml_ArcSegement
    {
        public override String ToString()
        {
            return "Arc";
        }
        public override XElement ToXml()
        {
            XElement xel = Gml.Element("Arc");
            FillXml(xel);
            return xel;
        }
        /// <summary>
        /// Same drawing as the base class; ToXml differs only in the element name.
        /// </summary>
        public override void FillGeometry(PathFigure figure)
        {
            Ip_Arc arc = new Ip_Arc(Points[0].Coord, Points[1].Coord, Points[2].Coord);
            if (figure.Segments.Count == 0) {
                figure.StartPoint = Points[0].Coord;
            }
            ArcSegment segArc = new ArcSegment(
                 Points[2].Coord,
                 new System.Windows.Size(arc.Radius, arc.Radius),
                 0,
                 arc.IsLargeArc,
                 arc.Direction,
                 true
                 );
            figure.Segments.Add(segArc);
        }
    }


}
