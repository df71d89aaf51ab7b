/*
 * Holds a position that may be a point, a curve or a surface, chosen by the geometry element
 * inside the position child. FromXml and ChangeGeometry normally set one of the three fields.
 * Where more than one is set, point wins over curve and curve over surface when writing XML,
 * building Geometry and filling the tree view. The drawable Geometry is cached in a field, built
 * on first access and cleared only by Init and ChangeGeometry. ChangeGeometry, from IGml_Change,
 * switches the position to another kind.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AG_Objekt : AA_Objekt_G, IGml_Change
    {
        private Gml_Point m_pnt;
        private Gml_Curve m_cur;
        private Gml_Surface m_sur;
        /// <summary>
        /// Cache behind the Geometry property. It stays null until the first read and is reset by
        /// Init and ChangeGeometry.
        /// </summary>
        private Geometry geometry;

        // Konstruktor
        public AG_Objekt()
        {
            Init();
        }

        public AG_Objekt(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        // Initialisierung
        public override void Init()
        {
            base.Init();
            m_pnt = null;
            m_cur = null;
            m_sur = null;
            geometry = null;
        }

        public override bool IsUndef()
        {
            return base.IsUndef() && (m_pnt == null || m_pnt.IsUndef()) && (m_cur == null || m_cur.IsUndef()) && (m_sur == null || m_sur.IsUndef());
        }

        /// <summary>
        /// The kind comes from the local name of the first node inside position. Point, Curve and
        /// Surface each fill their own field, reusing an existing one, and any other name is
        /// skipped. The whole position element, not the inner geometry element, is handed to the
        /// Gml constructor or FromXml.
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xeChild in xeParent.Elements())
            {
                if (xeChild.Name.LocalName == "position")
                {
                    XElement xeGeo = (xeChild.FirstNode as XElement);
                    if (xeGeo.Name.LocalName == "Point")
                    {
                        if (m_pnt == null) m_pnt = new Gml_Point(xeChild); else m_pnt.FromXml(xeChild);
                    }
                    else if (xeGeo.Name.LocalName == "Curve")
                    {
                        if (m_cur == null) m_cur = new Gml_Curve(xeChild); else m_cur.FromXml(xeChild);
                    }
                    else if (xeGeo.Name.LocalName == "Surface")
                    {
                        if (m_sur == null) m_sur = new Gml_Surface(xeChild); else m_sur.FromXml(xeChild);
                    }
                }
            }
        }

        /// <summary>
        /// Handles only Curve and Surface, so a point position or a missing position returns null.
        /// </summary>
        public static Geometry PosFromXml(XElement xeParent)
        {
            XElement xePosition = Alkis.Element(xeParent, "position");
            Geometry geo = null;
            if (xePosition != null)
            {
                XElement xeGeo = (xePosition.FirstNode as XElement);
                if (xeGeo.Name.LocalName == "Curve")
                {
                    Gml_Curve cur = new Gml_Curve(xePosition);
                    geo = cur.Geometry;
                }
                else if (xeGeo.Name.LocalName == "Surface")
                {
                    Gml_Surface sur = new Gml_Surface(xePosition);
                    geo = sur.Geometry;
                }
            }
            return geo;
        }

        /// <summary>
        /// Only one position is written: the first defined of point, curve and surface, in that
        /// order.
        /// </summary>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (m_pnt != null && !m_pnt.IsUndef())
                xeParent.Add(m_pnt.ToXml("position"));
            else if (m_cur != null && !m_cur.IsUndef())
                xeParent.Add(m_cur.ToXml("position"));
            else if (m_sur != null && !m_sur.IsUndef())
                xeParent.Add(m_sur.ToXml("position"));
        }

        [System.ComponentModel.Browsable(false)]
        public Geometry Geometry
        {
            get
            {
                if (geometry == null)
                {
                    if (m_pnt != null && m_pnt.HasGeometry)
                    {
                        // A point has no drawable shape of its own, so GetAxLayer runs first to
                        // fill the layer field, and the layer then builds the point's geometry
                        // from x and y. Curves and surfaces supply their own Geometry, even when
                        // it is null.
                        GraphData.GetAxLayer(this, false, ref layer);
                        geometry = layer.PointGeometry(m_pnt.x, m_pnt.y);
                    }
                    else if (m_cur != null)
                        geometry = m_cur.Geometry;
                    else if (m_sur != null)
                        geometry = m_sur.Geometry;
                }
                return geometry;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override IpGeomType GeomType
        {
            get
            {
                // Starts as Surface, so an object with no position at all reports Surface.
                // Example: with m_pnt null and m_cur set, the result is Curve.
                IpGeomType type = IpGeomType.Surface;
                if (m_pnt != null)
                    type = IpGeomType.Point;
                else if (m_cur != null)
                    type = IpGeomType.Curve;
                else if (m_sur != null)
                    type = IpGeomType.Surface;
                return type;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override bool HasGeometry { get => (Geometry != null); }

        public override Geometry GetGeometry()
        {
            return Geometry;
        }

        /// <summary>
        /// Goes through the cached Geometry and clears its Transform first, so the extent read is
        /// untransformed.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Rect Bounds
        {
            get { Geometry.Transform = null; return Geometry.Bounds; }
        }

        public override void Draw(GraphView grView, bool selected)
        {
            grView.DrawAxObj(GraphData.GetAxLayer(this, selected, ref layer), Geometry);
        }

        /// <summary>
        /// A point is listed only when it has geometry. Otherwise the curve is tried, then the
        /// surface, and null is returned when none applies.
        /// </summary>
        public override TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent)
        {
            TreeViewItem item = null;
            if (m_pnt != null && m_pnt.HasGeometry)
                item = m_pnt.FillGeometry(tvGeometry, parent);
            else if (m_cur != null)
                item = m_cur.FillGeometry(tvGeometry, parent);
            else if (m_sur != null)
                item = m_sur.FillGeometry(tvGeometry, parent);
            return item;
        }

        /// <summary>
        /// Whatever type is passed, only a surface is created, and only when none exists; otherwise
        /// null is returned. ChangeGeometry is the member that picks the kind from its argument.
        /// </summary>
        public override TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type)
        {
            TreeViewItem item = null;
            if (m_sur == null)
            {
                m_sur = new Gml_Surface();
                item = m_sur.FillGeometry(tvGeometry, parent);
            }
            return item;
        }

        /// <summary>
        /// Drops every current position and the cached Geometry before creating an empty position
        /// of the requested kind, so the next Geometry read rebuilds it. A type other than Surface,
        /// Curve or Point leaves the object with no position and returns null.
        /// </summary>
        public TreeViewItem ChangeGeometry(TreeView tvGeometry, TreeViewItem parent, IpGeomType type)
        {
            TreeViewItem item = null;
            m_sur = null;
            m_cur = null;
            m_pnt = null;
            geometry = null;
            if (type == IpGeomType.Surface)
            {
                m_sur = new Gml_Surface();
                item = m_sur.FillGeometry(tvGeometry, parent);
            }
            else if (type == IpGeomType.Curve)
            {
                m_cur = new Gml_Curve();
                item = m_cur.FillGeometry(tvGeometry, parent);
            }
            else if (type == IpGeomType.Point)
            {
                m_pnt = new Gml_Point();
                item = m_pnt.FillGeometry(tvGeometry, parent);
            }
            return item;
        }

        /// <summary>
        /// Points contribute nothing here, and a curve is used in preference to a surface when both
        /// are set.
        /// </summary>
        public override void CollectCurve(List<IGraph> curves)
        {
            if (m_cur != null)
                m_cur.CollectCurve(curves);
            else if (m_sur != null)
                m_sur.CollectCurve(curves);
        }

        /// <summary>
        /// Returns null when the position is a curve, a surface or absent.
        /// </summary>
        public override Gml_Point GetPoint() { return m_pnt; }
    }
}
