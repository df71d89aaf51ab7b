/*
 * Holds an ordered list of GML curves read from curveMember children and writes them back the same
 * way. The CurveMembers property creates the list lazily. The same list feeds a WPF tree of the
 * geometry, WPF path geometry in the composite and multi-curve subclasses, and point hit tests
 * that step across curve boundaries. Segment navigation treats the members as a ring: after the
 * last curve's last segment comes the first curve's first segment, and a start-point hit on the
 * first curve looks at the last curve for the segment before it. Gml_Ring adds a named wrapper
 * that reads and writes one Ring element around the curve members.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using CydaTo;

namespace Ipa
{
    // GML 3: AbstractCurve 
    public class Gml_CurveCollection : IGml_Create
    {
        // GML 3: AbstractCurve > SegmentArray
        //                        ^^^^^^^^^^^^
        public List<Gml_Curve> curveMembers;
        public Geo_Point StartPoint;
        public Gml_CurveCollection()
        {
            Init();
        }
        public Gml_CurveCollection(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Resets to the undefined state. Subclasses override it to clear their cached drawing
        /// objects too, so calling it drops both the members and any cache.
        /// </summary>
        public virtual void Init()
        {
            curveMembers = null;
            StartPoint = null;
        }
        public override String ToString()
        {
            return "Curve collection";
        }
        /// <summary>
        /// Creates an empty list on first read, so callers never get null. Reading it also turns an
        /// undefined collection into an empty one, which is why IsUndef, FillGeometry and
        /// CollectCurve test the field instead.
        /// </summary>
        public List<Gml_Curve> CurveMembers
        {
            get {
                if (curveMembers == null) {
                    curveMembers = new List<Gml_Curve>();
                }
                return curveMembers;
            }
            set {
                curveMembers = value;
            }
        }
        public virtual bool IsUndef()
        {
            // Treats a list that was never created and an empty list alike as undefined.
            return curveMembers == null || curveMembers.Count == 0;
        }
        /// <summary>
        /// Appends rather than replaces, so calling it twice with the same element doubles the
        /// members. Each curve gets this collection as Parent so it can reach back to it.
        /// </summary>
        public virtual void FromXml(XElement xeParent)
        {
            if (curveMembers == null) {
                curveMembers = new List<Gml_Curve>();
            }
            Gml_Curve curve;
            foreach (XElement xelem in Alkis.Elements(xeParent, "curveMember")) {
                curve = new Gml_Curve(xelem);
                curve.Parent = this;
                curveMembers.Add(curve);
            }
        }

        /// <summary>
        /// Writes one element named strParent in the Gml namespace, with one curveMember child per
        /// curve in list order. An empty collection gives an empty element.
        /// </summary>
        public virtual XElement ToXml(string strParent)
        {
            XElement xelPoint = new XElement(Gml.ns + strParent);
            foreach (Gml_Curve curve in CurveMembers) {
                xelPoint.Add(curve.ToXml("curveMember"));
            }
            return xelPoint;
        }
        /// <summary>
        /// Adds a node for the collection, at the tree root when parent is null, and lets every
        /// curve add its own nodes beneath it. Returns the new node so callers can extend or select
        /// it.
        /// </summary>
        public virtual TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent)
        {
            TreeViewItem itemChild = new TreeViewItem();
            itemChild.Header = this;
            if (parent == null) {
                tvGeometry.Items.Add(itemChild);
            } else {
                parent.Items.Add(itemChild);
            }
            if (curveMembers != null) {
                foreach (Gml_Curve curve in curveMembers) {
                    curve.FillGeometry(tvGeometry, itemChild);
                }
            }
            return itemChild;
        }
        /// <summary>
        /// Unlike FillGeometry, adds no node of its own: each curve's segment nodes go straight
        /// under parent.
        /// </summary>
        public void FillSegmentGeometry(TreeView tvSegment, TreeViewItem parent)
        {
            foreach (Gml_Curve curve in CurveMembers) {
                curve.FillSegmentGeometry(tvSegment, parent);
            }
        }
        /// <summary>
        /// Appends a new empty curve at the end of the list and returns the tree node built for it
        /// under parent.
        /// </summary>
        public virtual TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type)
        {
            Gml_Curve curve = new Gml_Curve();
            if (curveMembers == null) {
                curveMembers = new List<Gml_Curve>();
            }
            curve.Parent = this;
            curveMembers.Add(curve);
            return curve.FillGeometry(tvGeometry, parent);
        }
        public void RefreshGeometry()
        {
            foreach (Gml_Curve curve in CurveMembers) {
                curve.RefreshGeometry();
            }
        }
        /// <summary>
        /// Adds the curves themselves, not copies, to the caller's list, and leaves that list
        /// unchanged when no member list exists.
        /// </summary>
        public void CollectCurve(List<IGraph> curves)
        {
            if (curveMembers != null) {
                foreach (Gml_Curve curve in curveMembers) {
                    curves.Add(curve);
                }
            }
        }
        /// <summary>
        /// Needs more than two curves, and the first curve's first point must lie less than 0.01
        /// from the last curve's last point by CydaTo.Distance. Example: three curves starting at
        /// (0,0) and ending at (0.005,0) give 0.005 &lt; 0.01, so closed; two curves never count as
        /// closed here, whatever their ends.
        /// </summary>
        public bool IsClosed()
        {
            bool ret = false;
            if (CurveMembers.Count > 2) {
                Geo_Point f = CurveMembers[0].FirstPoint();
                Geo_Point l = CurveMembers[CurveMembers.Count - 1].LastPoint();
                ret = CydaTo.CydaTo.Distance(f.Coord.X, f.Coord.Y, l.Coord.X, l.Coord.Y) < 0.01;
            }
            return ret;
        }
        /// <summary>
        /// Stops at the first curve that reports a hit within r0 of p0, then fills in the missing
        /// neighbour. A hit that leaves PriorSegment unset is looked up again in the preceding
        /// curve, and one that leaves NextSegment unset in the following curve.
        /// </summary>
        public bool FindPoint(Point p0, double r0, ref FoundPoint found)
        {
            bool bFind = false;
            for (int i = 0; i < CurveMembers.Count; i++) {
                if( curveMembers[i].FindPoint(p0, r0, ref found) ) {
                    bFind = true;
                    // The hit was a start point, so the segment before it sits at the end of the
                    // preceding curve; the first curve's is the last curve, as in a ring.
                    if (found.PriorSegment == null) {
                        // With three curves, i = 0 gives index (3) - 1 = 2 and i = 2 gives index
                        // 1.
                        CurveMembers[(i > 0 ? i : CurveMembers.Count) - 1].FindPoint(p0, r0, ref found);
                    }
                    // There is no wrap-around on this side: a hit on the last curve keeps
                    // NextSegment as that curve reported it.
                    if (found.NextSegment == null) {
                        if (i < CurveMembers.Count - 1) {
                            CurveMembers[i + 1].FindPoint(p0, r0, ref found);
                        }
                    }
                    break;
                }
            }
            return bFind;
        }
        /// <summary>
        /// Null when the list is empty; reading CurveMembers creates the list if needed.
        /// </summary>
        public Gml_Curve FirstCurve()
        {
            Gml_Curve curve = null;
            if (CurveMembers.Count > 0) {
                curve = CurveMembers[0];
            }
            return curve;
        }
        public Gml_Curve LastCurve()
        {
            Gml_Curve curve = null;
            if (CurveMembers.Count > 0) {
                curve = CurveMembers[CurveMembers.Count - 1];
            }
            return curve;
        }
        /// <summary>
        /// Null for the first curve and for a curve not in the list, since IndexOf then gives 0 or
        /// -1.
        /// </summary>
        public Gml_Curve PriorCurve(Gml_Curve cur)
        {
            int index = CurveMembers.IndexOf(cur);
            Gml_Curve curvePrior = null;
            if (index > 0) {
                curvePrior = CurveMembers[index - 1];
            }
            return curvePrior;
        }
        /// <summary>
        /// Null for the last curve and for a curve not in the list. Unlike NextSegment below, it
        /// does not wrap around.
        /// </summary>
        public Gml_Curve NextCurve(Gml_Curve cur)
        {
            int index = CurveMembers.IndexOf(cur);
            Gml_Curve curveNext = null;
            if (index >= 0 && index < CurveMembers.Count - 1) {
                curveNext = CurveMembers[index + 1];
            }
            return curveNext;
        }
        /// <summary>
        /// Walks forward within the segment's own curve first. At that curve's end it moves to the
        /// first segment of the curve returned by segment.Parent.Next, and after the last curve it
        /// wraps to the first curve. The segment needs a Parent for the step across curves.
        /// </summary>
        public Gml_CurveSegment NextSegment(Gml_CurveSegment segment)
        {
            Gml_CurveSegment segmentNext = null;
            segmentNext = segment.Next();
            if (segmentNext == null) {
                Gml_Curve cur = segment.Parent.Next();
                if (cur == null) {
                    cur = FirstCurve();
                }
                if (cur != null) {
                    segmentNext = cur.FirstSegment();
                }
            }
            return segmentNext;
        }
        /// <summary>
        /// Returns at the first curve that reports the point by Id or by position. A FirstPoint
        /// result from any curve but the first is relabelled Startpoint, so only the collection's
        /// very first point keeps the FirstPoint type.
        /// </summary>
        public bool CheckExist(Geo_Point point, ref FoundPoint found)
        {
            bool bFind = false;
            for (int i = 0; i < CurveMembers.Count; i++) {
                if (CurveMembers[i].CheckExist(point, ref found)) {
                    bFind = true;
                    if (found.PointType == FoundType.FirstPoint && i > 0) {
                        found.PointType = FoundType.Startpoint;
                    }
                    break;
                }
            }
            return bFind;
        }
    }
    /// <summary>
    /// Joins all member curves into one continuous WPF figure.
    /// </summary>
    public class Gml_CompositeCurve : Gml_CurveCollection
    {
        // GML 3: AbstractCurve > Composite
        public PathFigure figure;
        public PathGeometry geometry;
        public Gml_CompositeCurve()
            : base()
        {
            Init();
        }
        public Gml_CompositeCurve(XElement xeParent) :
                base()
        {
            // Calls the base FromXml explicitly, so an override such as Gml_Ring's is not used by
            // this constructor.
            Init();
            base.FromXml(xeParent);
        }
        public override void Init()
        {
            base.Init();
            figure = null;
            geometry = null;
        }
        public override String ToString()
        {
            return "Composite curve";
        }
        /// <summary>
        /// Built on first read and cached in the field, so later changes to the members show only
        /// after the field is set back to null, as Init does. The start point comes from the first
        /// curve, and every curve's segments are appended in order, so each curve is drawn on from
        /// wherever the previous one ended.
        /// </summary>
        public PathFigure Figure
        {
            get {
                if (figure == null) {
                    int index = 0;
                    figure = new PathFigure();
                    foreach (Gml_Curve curve in CurveMembers) {
                        if (index == 0) {
                            figure.StartPoint = curve.Figure.StartPoint;
                        }
                        foreach(PathSegment seg in curve.Figure.Segments) {
                            figure.Segments.Add(seg);
                        }
                        ++index;
                    }
                }
                return figure;
            }
        }
        /// <summary>
        /// Wraps the single cached Figure in a cached PathGeometry, so both caches must be cleared
        /// together to force a rebuild.
        /// </summary>
        public PathGeometry Geometry
        {
            get {
                if (geometry == null) {
                    geometry = new PathGeometry();
                    geometry.Figures.Add(Figure);
                }
                return geometry;
            }
        }
    }
    /// <summary>
    /// Keeps each member curve as its own figure, so the curves need not connect.
    /// </summary>
    public class Gml_MultiCurve : Gml_CurveCollection
    {
        public PathGeometry geometry;
        public Gml_MultiCurve()
            : base()
        {
            Init();
        }
        public Gml_MultiCurve(XElement xeParent) :
               base()
        {
            Init();
            base.FromXml(xeParent);
        }
        public override void Init()
        {
            base.Init();
            geometry = null;
        }
        public override String ToString()
        {
            return "Multicurve";
        }
        /// <summary>
        /// Built once and cached, with one figure per curve and each figure keeping its own start
        /// point. It reads the field rather than CurveMembers, so the list must already exist.
        /// </summary>
        public PathGeometry Geometry
        {
            get {
                if (geometry == null) {
                    geometry = new PathGeometry();
                    foreach (Gml_Curve curve in curveMembers) {
                        geometry.Figures.Add(curve.Figure);
                    }
                }
                return geometry;
            }
        }
    }
    //Ring
    public class Gml_Ring : Gml_CompositeCurve
    {
        /// <summary>
        /// Returned by ToString, so this is the label the geometry tree shows for the ring.
        /// </summary>
        private string m_name;
        public Gml_Ring(string name) 
        {
            m_name = name;
            Init();
        }
        /// <summary>
        /// Calls the overriding FromXml, which expects xeParent to be the element around the Ring,
        /// not the Ring itself.
        /// </summary>
        public Gml_Ring(XElement xeParent, string name)
        {
            m_name = name;
            Init();
            FromXml(xeParent);
        }
        public override void Init()
        {
            base.Init();
        }
        public override String ToString()
        {
            return m_name;
        }
        /// <summary>
        /// Reads the curveMember children of the Ring child, not those of xeParent.
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            // <gml:Ring gml:id="SD378A2L">
            XElement xelem = Alkis.Element( xeParent, "Ring");
            base.FromXml(xelem);
        }
        /// <summary>
        /// Mirrors FromXml by producing strParent &gt; Ring &gt; curveMember elements.
        /// </summary>
        public override XElement ToXml(string strParent)
        {
            return new XElement(Gml.ns + strParent, base.ToXml("Ring"));
        }
    }
}
