/*
 * Models a curve as an ordered list of segments (line strings, arc strings and arcs) that it reads
 * from and writes to XML. It turns them into a cached WPF PathFigure and PathGeometry for drawing,
 * bounds and hit testing, and it edits them interactively. Parsing fills the segment list and sets
 * each segment's Parent. Figure and Geometry are built lazily on first access, and RefreshGeometry
 * rebuilds the figure in place after edits. Neighbouring curves are reached through the Parent
 * collection, while point walks skip the first point of every segment after the first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class Gml_Curve : IGraph
    {
        /// <summary>
        /// Coordinate system name from the srsName attribute; while it is still undefined, ToXml
        /// writes the default system through Alkis.AddKooSys instead.
        /// </summary>
        private string sys;
        private string m_id;
        /// <summary>
        /// Stays null until first needed; IsUndef tests exactly this null, so even reading
        /// Segments, which creates an empty list, changes IsUndef's answer.
        /// </summary>
        private List<Gml_CurveSegment> segments;
        /// <summary>
        /// Built once by the Figure getter, so later segment edits show only after RefreshGeometry
        /// refills it.
        /// </summary>
        private PathFigure figure;
        /// <summary>
        /// Holds the same PathFigure object as the figure field, so RefreshGeometry refilling that
        /// figure in place also updates this geometry.
        /// </summary>
        private PathGeometry geometry;
        /// <summary>
        /// Passed by ref to GraphData.GetAxLayer in Draw, so that call can read or replace it.
        /// </summary>
        protected GraphLayer layer;

        // Back reference pointer to the CurveMember
        public Gml_CurveCollection Parent;

        // Reference to starting point in case the curve contains no segments yet
        private Geo_Point StartPoint;

        public Gml_Curve()
        {
            Init();
        }

        public Gml_Curve(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        /// <summary>
        /// Init must run before Segments.Add because Init resets the list to null, which would drop
        /// a segment added earlier.
        /// </summary>
        public Gml_Curve(Geo_Point pnt1, Geo_Point pnt2)
        {
            Gml_LineSegment segment = new Gml_LineSegment(pnt1, pnt2);
            Init();
            Segments.Add(segment);
        }

        /// <summary>
        /// Returns the curve to its undefined state; called on a filled curve it discards segments,
        /// caches and any pending start point.
        /// </summary>
        public void Init()
        {
            segments = null;
            Undef.Set(out sys);
            Undef.Set(out m_id);
            figure = null;
            geometry = null;
            StartPoint = null;
        }

        public override string ToString()
        {
            return "Curve id=" + m_id;
        }

        public List<Gml_CurveSegment> Segments
        {
            get
            {
                if (segments == null) {
                    segments = new List<Gml_CurveSegment>();
                }

                return segments;
            }
            set { segments = value; }
        }

        public string srsName
        {
            get { return sys; }
            set { sys = value; }
        }

        public string id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Only a never-created list counts as undefined; a created but empty list makes this
        /// false, while IsEmpty still returns true.
        /// </summary>
        public bool IsUndef()
        {
            return segments == null;
        }

        public PathFigure Figure {
            get {
                if (figure == null) {
                    figure = new PathFigure();
                    foreach (Gml_CurveSegment segment in Segments) {
                        segment.FillGeometry(figure);
                    }
                }

                return figure;
            }
        }

        public PathGeometry Geometry {
            get {
                if (geometry == null) {
                    geometry = new PathGeometry();
                    geometry.Figures.Add(Figure);
                }
                return geometry;
            }
        }

        /// <summary>
        /// Appends to any existing segments rather than replacing them, and it always leaves the
        /// list created, even when no segments element is found.
        /// </summary>
        public void FromXml(XElement xeParent)
        {
            XElement xeCurve = Alkis.Element(xeParent, "Curve");
            XElement xeSegs = null;

            if (segments == null) {
                segments = new List<Gml_CurveSegment>();
            }

            sys = Alkis.Attribute(xeCurve, "srsName");
            m_id = Alkis.Attribute(xeCurve, "id");
            xeSegs = Alkis.Element(xeCurve, "segments");
            if (xeSegs != null) {
                foreach (XElement xeElement in xeSegs.Elements()) {
                    Gml_CurveSegment segment = null;
                    // Dispatch goes by local name only, so the namespace is ignored; child
                    // elements with any other name are skipped silently.
                    if (xeElement.Name.LocalName == "LineStringSegment") {
                        Gml_LineSegment line = new Gml_LineSegment();
                        line.FromXml(xeElement);
                        segment = line;
                    } else {
                        if (xeElement.Name.LocalName == "ArcString") {
                            Gml_ArcSegement ars = new Gml_ArcSegement();
                            ars.FromXml(xeElement);
                            segment = ars;
                        } else {
                            if (xeElement.Name.LocalName == "Arc") {
                                Gml_Arc arc = new Gml_Arc();
                                arc.FromXml(xeElement);
                                segment = arc;
                            }
                        }
                    }

                    if (segment != null) {
                        segment.Parent = this;
                        segments.Add(segment);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the Curve element in an element of the Gml namespace named by strParent, so
        /// ToXml("baseCurve") yields baseCurve, then Curve, then segments.
        /// </summary>
        public XElement ToXml(string strParent)
        {
            XElement xeCurve = new XElement(Gml.ns + "Curve");

            if (!Undef.Is(sys)) {
                xeCurve.Add(new XAttribute("srsName", sys));
            } else {
                Alkis.AddKooSys(xeCurve);
            }

            if (!Undef.Is(m_id)) {
                xeCurve.Add(new XAttribute(Gml.ns + "id", m_id));
            }

            XElement xeSegs = new XElement(Gml.ns + "segments");

            foreach (Gml_CurveSegment segment in segments) {
                xeSegs.Add(segment.ToXml());
            }

            xeCurve.Add(xeSegs);

            return new XElement(Gml.ns + strParent, xeCurve);
        }

        [Browsable(false)]
        public IpGeomType GeomType {
            get { return IpGeomType.Curve; }
        }

        [Browsable(false)]
        public virtual bool HasGeometry {
            get { return true; }
        }

        public Geometry GetGeometry()
        {
            return Geometry;
        }

        /// <summary>
        /// Returns Rect.Empty when there are no segments and skips building the geometry in that
        /// case.
        /// </summary>
        public Rect Bounds {
            get {
                Rect bounds = Rect.Empty;

                if (segments != null && segments.Count > 0) {
                    // Clears any transform set on the shared geometry so that the bounds come out
                    // in model coordinates rather than view coordinates.
                    Geometry.Transform = null;
                    bounds = Geometry.Bounds;
                }

                return bounds;
            }
        }

        public void Draw(GraphView grView, bool selected)
        {
            GraphLayer gr = GraphData.GetAxLayer(this, selected, ref layer);
            grView.DrawAxObj(gr, Geometry);
        }

        public TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type)
        {
            return null;
        }

        /// <summary>
        /// The node's header is the curve itself, so the tree shows its ToString text "Curve id=…";
        /// with no parent, the node goes to the tree's root.
        /// </summary>
        public TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent)
        {
            TreeViewItem item = new TreeViewItem();
            item.Header = this;
            if (parent == null) {
                tvGeometry.Items.Add(item);
            } else {
                  parent.Items.Add(item);
            }

            return item;
        }

        public void FillSegmentGeometry(TreeView tvSegment, TreeViewItem parent)
        {
            foreach (Gml_CurveSegment segment in Segments) {
                segment.FillGeometry(tvSegment, parent);
            }
        }

        /// <summary>
        /// Rebuilds the cached figure in place rather than replacing it, so the cached PathGeometry
        /// that holds it stays valid.
        /// </summary>
        public void RefreshGeometry()
        {
            if (figure == null) {
                    figure = new PathFigure();
            } else {
                figure.Segments.Clear();
            }
            figure.StartPoint = Undef.PT;
            foreach (Gml_CurveSegment segment in Segments) {
                segment.FillGeometry(figure);
            }
        }

        public void CollectCurve(List<IGraph> curves)
        {
            curves.Add(this);
        }

        /// <summary>
        /// startPos is the first index taken from the first segment, and later segments start at
        /// index 1. For example, segments [A,B,C] and [C,D] give A,B,C,D with startPos 0 and B,C,D
        /// with startPos 1.
        /// </summary>
        public void CollectPoint(List<Geo_Point> points, int startPos)
        {
            int seg;
            int nr = startPos;

            for (seg = 0; seg < Segments.Count; seg++) {
                Gml_CurveSegment curveSeg = Segments[seg];

                for (int i = nr; i < curveSeg.Points.Count; i++) {
                    points.Add(curveSeg.Points[i]);
                }

                nr = 1;
            }
        }

        /// <summary>
        /// Returns null both when the list was never created and when it is empty, without creating
        /// it.
        /// </summary>
        public Gml_CurveSegment FirstSegment()
        {
            Gml_CurveSegment segment = null;

            if (segments != null && segments.Count > 0) {
                segment = segments[0];
            }

            return segment;
        }

        public Gml_CurveSegment LastSegment()
        {
            Gml_CurveSegment segment = null;

            if (segments != null && segments.Count > 0) {
                segment = segments[segments.Count - 1];
            }

            return segment;
        }

        public Gml_Point GetPoint()
        {
            return null;
        }
        
        public bool IsEmpty()
        {
            return segments == null || segments.Count == 0;
        }

        /// <summary>
        /// Null when there are no segments; otherwise it is the first segment's FirstPoint.
        /// </summary>
        public Geo_Point FirstPoint()
        {
            Geo_Point point = null;
            Gml_CurveSegment segment = FirstSegment();

            if (segment != null) {
                point = segment.FirstPoint;
            }

            return point;
        }

        public Geo_Point LastPoint()
        {
            Geo_Point point = null;
            Gml_CurveSegment csegment = LastSegment();

            if (csegment != null) {
                point = csegment.LastPoint;
            }

            return point;
        }

        /// <summary>
        /// Segments that are not in the list leave it unchanged.
        /// </summary>
        public void RemoveSegment(Gml_CurveSegment segment)
        {
            if (Segments.Count > 0) {
                Segments.Remove(segment);
            }
        }

        /// <summary>
        /// Detaches the curve from the CurveMembers list of its owning collection.
        /// </summary>
        public void Remove()
        {
            Parent.CurveMembers.Remove(this);
        }

        /// <summary>
        /// Stops at the first segment reporting a hit. If that hit sets only PriorSegment and
        /// another segment follows, the next segment is filled in so the caller gets both
        /// neighbours across the segment boundary.
        /// </summary>
        public bool FindPoint(Point p0, double r0, ref FoundPoint found)
        {
            bool bFound = false;

            for (int seg = 0; seg < Segments.Count; seg++) {
                if (Segments[seg].FindPoint(p0, r0, ref found)) {
                    bFound = true;
                    if (found.PriorSegment != null && found.NextSegment == null && seg < Segments.Count-1) {
                        found.NextSegment = Segments[seg + 1];
                    }
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Skips index 0 of every segment after the first, like CollectPoint; break only leaves the
        /// inner loop, so later segments are still scanned, but the result stays true once set.
        /// </summary>
        public bool PointExist(Point p0, double r0)
        {
            bool bFound = false;
            Geo_Point pt;
            int nr = 0;

            foreach (Gml_CurveSegment curveSeg in Segments) {
                for (int i = nr; i < curveSeg.Points.Count; i++) {
                    pt = curveSeg.Points[i];
                    if (CydaTo.CydaTo.Distance(pt.Coord.X, pt.Coord.Y, p0.X, p0.Y) < r0) {
                        bFound = true;
                        break;
                    }
                }

                if (nr == 0) {
                    nr = 1;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Uses local geometry and figure objects that shadow the cached fields, so the view
        /// transform applied here never touches the cached geometry.
        /// </summary>
        public Gml_CurveSegment Select(Point point, Transform trans)
        {
            Gml_CurveSegment found = null;
            PathGeometry geometry = new PathGeometry();
            PathFigure figure = new PathFigure();
            geometry.Transform = trans;
            geometry.Figures.Add(figure);

            // Tests one segment at a time, clearing the figure between tests, so each stroke hit
            // test with SelectPen and tolerance 1 sees only that segment and the first hit wins.
            foreach (Gml_CurveSegment curveSeg in Segments) {
                curveSeg.FillGeometry(figure);
                if (geometry.StrokeContains(GraphData.SelectPen, point, 1, ToleranceType.Absolute)) {
                    found = curveSeg;
                    break;
                }
                figure.Segments.Clear();
            }

            return found;
        }

        /// <summary>
        /// A Startpoint reported by any segment is relabelled FirstPoint before returning.
        /// </summary>
        public bool CheckExist(Geo_Point point, ref FoundPoint found)
        {
            bool bFound = false;

            for (int seg = 0; seg < Segments.Count; seg++) {
                if (Segments[seg].CheckExist(point, ref found)) {
                    if (found.PointType == FoundType.Startpoint) {
                        found.PointType = FoundType.FirstPoint;
                    }
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// IndexOf gives -1 for a segment not in the list, and both this method and NextSegment
        /// then return null.
        /// </summary>
        public Gml_CurveSegment PriorSegment(Gml_CurveSegment segment)
        {
            int pos = Segments.IndexOf(segment);
            Gml_CurveSegment cs = null;

            if (pos > 0) {
                cs = Segments[pos - 1];
            }

            return cs;
        }

        public Gml_CurveSegment NextSegment(Gml_CurveSegment segment)
        {
            int pos = Segments.IndexOf(segment);
            Gml_CurveSegment cs = null;

            if (pos >= 0 && pos < Segments.Count - 1) {
                cs = Segments[pos + 1];
            }

            return cs;
        }

        /// <summary>
        /// Null when the curve has no owning collection; otherwise the collection decides the
        /// neighbour.
        /// </summary>
        public Gml_Curve Prior()
        {
            Gml_Curve curve = null;

            if (Parent != null) {
                curve = Parent.PriorCurve(this);
            }

            return curve;
        }

        public Gml_Curve Next()
        {
            Gml_Curve curve = null;
            if (Parent != null) {
                curve = Parent.NextCurve(this);
            }

            return curve;
        }

        /// <summary>
        /// Picks the line's start from the last point of this curve or of curPrior, or else from a
        /// stored start point. On an empty curve with no prior curve, the first call only stores P1
        /// and returns null, and the second call with P2 adds P1→P2 and clears the stored point.
        /// </summary>
        public Gml_LineSegment AppendLine(Geo_Point point, Gml_Curve curPrior)
        {
            Gml_LineSegment line = null;
            Geo_Point ptBeg = null;

            if (Segments.Count == 0) {
                if (curPrior == null) {
                    if (StartPoint == null) {
                        StartPoint = point;
                    } else {
                        ptBeg = StartPoint;
                        StartPoint = null;
                    }
                } else {
                    ptBeg = curPrior.LastPoint();
                }
            } else {
                ptBeg = LastPoint();
            }

            if (ptBeg != null) {
                line = new Gml_LineSegment(ptBeg, point);
                line.Parent = this;
                Segments.Add(line);
            }

            return line;
        }

        /// <summary>
        /// Splits the curve in front of cs: with cs going from A to B, inserting P yields A→P
        /// followed by P→B. The segment cs must already be in the list, because List.Insert throws
        /// ArgumentOutOfRangeException for the -1 that IndexOf returns otherwise.
        /// </summary>
        public Gml_LineSegment InsertLine(Gml_CurveSegment cs, Geo_Point point)
        {
            int pos = Segments.IndexOf(cs);
            Gml_LineSegment line = null;
            line = new Gml_LineSegment(cs.FirstPoint, point);
            line.Parent = this;
            Segments.Insert(pos, line);
            // Moves cs's start so it begins where the new line ends, keeping the two segments
            // joined at point.
            cs.FirstPoint = point;
            return line;
        }
    }
}
