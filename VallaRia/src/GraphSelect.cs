/*
 * Lets the user draw a circle, rectangle or closed polygon as a dashed selection shape, then pick
 * which side of it counts. BeginGeom records the new geometry, a marker circle and a guide line
 * into one visual. AddPoint, MovePoint, MoveSide and EndSide then change those geometry objects in
 * place, and WPF redraws them because the drawing refers to them. The calls run in order:
 * BeginGeom, AddPoint for the first click, MovePoint while moving, AddPoint until Ending is true,
 * EndGeom, then MoveSide and EndSide. After that, SideIn and SelGeometry describe the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace VallaRia
{
    public class GraphSelect
    {
        VisualElement m_select;
        SelectGeometryType m_selType;
        EllipseGeometry m_selEllipse;
        RectangleGeometry m_selRectangle;
        PathGeometry m_selPath;
        PathFigure m_selPathFigure;
        EllipseGeometry m_clickGeom;
        LineGeometry m_clickLine;
        /// <summary>
        /// m_start is true only until the first AddPoint after BeginGeom; m_end turns true once the
        /// shape is complete.
        /// </summary>
        bool m_start;
        bool m_end;
        Point m_startPoint;
        bool m_sideIn;
        /// <summary>
        /// Parking place that moves the marker and guide line out of sight.
        /// </summary>
        readonly Point m_farAway;
        /// <summary>
        /// Radius of the marker around a polygon's start point; a click inside it closes the
        /// polygon.
        /// </summary>
        readonly double m_clickRadius = 7;

        public GraphSelect()
        {
            m_select = new VisualElement(VisualType.Select);
            m_selType = SelectGeometryType.None;
            m_selPathFigure = null;
            m_clickGeom = null;
            m_clickLine = null;
            m_farAway = new Point(-10000, 0);
        }

        public void DrawSelect(DigitView view)
        {
            view.AddVisual(m_select);
        }

        public void DrawSelect(GeoView view)
        {
            view.AddVisual(m_select);
        }

        public SelectGeometryType SelType
        {
            get { return m_selType; }
        }

        public Geometry SelGeometry
        {
            get
            {
                switch(m_selType)
                {
                    case SelectGeometryType.Circle:
                        return m_selEllipse;

                    case SelectGeometryType.Rectangle:
                        return m_selRectangle;

                    case SelectGeometryType.Polyline:
                        return m_selPath;
                }

                return null;
            }
        }

        public bool Starting
        {
            get { return m_start; }
        }

        public bool Ending
        {
            get { return m_end; }
        }

        public bool SideIn
        {
            get { return m_sideIn; }
        }

        public Rect SelectRect
        {
            get { return m_selRectangle.Rect; }
        }

        /// <summary>
        /// Empties the visual and forgets all geometry, clearing the path's segments and figures
        /// before dropping it.
        /// </summary>
        public void Clear()
        {
            DrawingContext dc = m_select.RenderOpen();
            dc.Close();

            m_selEllipse = null;
            m_selRectangle = null;
            
            if (m_selPath != null)
            {
                m_selPathFigure.Segments.Clear();
                m_selPath.Figures.Clear();
                m_selPathFigure = null;
                m_selPath = null;
            }

            m_clickGeom = null;
            m_clickLine = null;
            m_selType = SelectGeometryType.None;
        }

        /// <summary>
        /// Clears any previous shape, then records the empty geometry for type with a dashed blue
        /// pen, plus the marker ellipse and the guide line, into the single visual. An unknown type
        /// shows a message, draws nothing and leaves m_start unchanged.
        /// </summary>
        public void BeginGeom(SelectGeometryType type)
        {
            Geometry geom = null;
            Pen penSelect = new Pen(Brushes.Blue, 0.8);

            Clear();

            penSelect.DashStyle = new DashStyle(new double[] { 5, 5 }, 0);

            m_selType = type;
            
            using (DrawingContext dc = m_select.RenderOpen())
            {
                switch (m_selType)
                {
                    case SelectGeometryType.Circle:
                        geom = m_selEllipse = new EllipseGeometry();
                        break;

                    case SelectGeometryType.Rectangle:
                        geom = m_selRectangle = new RectangleGeometry();
                        break;

                    case SelectGeometryType.Polyline:
                        geom = m_selPath = new PathGeometry();
                        m_selPathFigure = new PathFigure();
                        m_selPath.Figures.Add(m_selPathFigure);
                        break;

                    default:
                        System.Windows.MessageBox.Show("Unbekannter Geometrietyp!");
                        break;
                }

                if (geom != null)
                {
                    dc.DrawGeometry(null, penSelect, geom);
                    m_clickGeom = new EllipseGeometry();
                    dc.DrawGeometry(penSelect.Brush, penSelect, m_clickGeom);
                    m_clickLine = new LineGeometry();
                    dc.DrawGeometry(null, penSelect, m_clickLine);
                    m_start = true;
                    m_end = false;
                }
            }
        }

        /// <summary>
        /// Circle: the first click sets the centre and the second the radius; centre (10, 10) and a
        /// click at (13, 14) give radius 5. Rectangle: the first click fixes a corner and the
        /// second the opposite one. Polyline: each click fixes the trailing segment and adds a new
        /// one, until a click lands inside the marker around the start point.
        /// </summary>
        public void AddPoint(Point pt)
        {
            Rect selRect;
            double dx, dy;
            Point selPoint;

            switch (m_selType)
            {
                case SelectGeometryType.Circle:
                    if (m_start)
                        m_selEllipse.Center = pt;
                    else
                    {
                        dx = pt.X - m_selEllipse.Center.X;
                        dy = pt.Y - m_selEllipse.Center.Y;
                        m_selEllipse.RadiusX = Math.Sqrt(dx * dx + dy * dy);
                        m_selEllipse.RadiusY = m_selEllipse.RadiusX;
                        m_end = true;
                    }
                    break;

                case SelectGeometryType.Rectangle:
                    if (m_start)
                    {
                        selRect = new Rect(pt.X, pt.Y, 0, 0);
                        m_startPoint = pt;
                    }
                    else
                    {
                        selRect = new Rect(m_startPoint, pt);
                        m_end = true;
                    }

                    m_selRectangle.Rect = selRect;
                    break;

                case SelectGeometryType.Polyline:
                    if (m_start)
                    {
                        m_selPathFigure.StartPoint = pt;
                        // This segment's end follows the cursor in MovePoint; the next click fixes
                        // it as the first real vertex.
                        m_selPathFigure.Segments.Add(new LineSegment(pt, true));

                        m_clickGeom.Center = pt;
                        m_clickGeom.RadiusX = m_clickRadius;
                        m_clickGeom.RadiusY = m_clickRadius;
                    }
                    else if (m_clickGeom.FillContains(pt))
                    {
                        m_end = true;
                    }
                    else
                    {
                        LineSegment ln = m_selPathFigure.Segments.Last() as LineSegment;

                        if (ln != null)
                            ln.Point = pt;

                        m_selPathFigure.Segments.Add(new LineSegment(pt, true));
                    }
                    break;
            }

            // Once complete, the marker and guide line are placed at the finishing click, or at a
            // polygon's start point, as the anchor from which MoveSide drags.
            if (m_end)
            {
                if(m_selType == SelectGeometryType.Polyline)
                {
                    pt = selPoint = m_selPathFigure.StartPoint;
                    m_clickLine.StartPoint = selPoint;
                }

                m_clickLine.StartPoint = pt;
                m_clickLine.EndPoint = pt;
                m_clickGeom.Center = pt;
                m_clickGeom.RadiusX = m_clickRadius;
                m_clickGeom.RadiusY = m_clickRadius;
            }

            m_start = false;
        }

        /// <summary>
        /// Rubber-band update between clicks. It sets the circle radius to the cursor distance,
        /// stretches the rectangle from the first corner to the cursor, or moves the end of the
        /// polygon's trailing segment.
        /// </summary>
        public void MovePoint(Point pt)
        {
            double dx, dy;
            LineSegment ln;
            Rect selRect;

            switch(m_selType)
            {
                case SelectGeometryType.Circle:
                    dx = pt.X - m_selEllipse.Center.X;
                    dy = pt.Y - m_selEllipse.Center.Y;
                    m_selEllipse.RadiusX = Math.Sqrt(dx * dx + dy * dy);
                    m_selEllipse.RadiusY = m_selEllipse.RadiusX;
                    break;

                case SelectGeometryType.Rectangle:
                    selRect = new Rect(m_startPoint, pt);
                    m_selRectangle.Rect = selRect;
                    break;

                case SelectGeometryType.Polyline:
                    if (m_selPathFigure.Segments.Count > 0)
                    {
                        ln = m_selPathFigure.Segments.Last() as LineSegment;

                        if (ln != null)
                            ln.Point = pt;
                    }
                    break;
            }
        }

        /// <summary>
        /// Drops the trailing segment, whose end follows the cursor, and closes the figure back to
        /// the start point.
        /// </summary>
        public void EndGeom()
        {
            if(m_selType == SelectGeometryType.Polyline)
            {
                if(m_selPathFigure.Segments.Count > 0)
                {
                    LineSegment ln = m_selPathFigure.Segments.Last() as LineSegment;
                    m_selPathFigure.Segments.Remove(ln);
                    m_selPathFigure.IsClosed = true;
                }
            }
        }

        public void MoveSide(Point pt)
        {
            m_clickGeom.Center = pt;
            m_clickLine.EndPoint = pt;
        }

        /// <summary>
        /// SideIn records whether pt lies inside the finished shape; the marker and guide line are
        /// then moved out of sight.
        /// </summary>
        public void EndSide(Point pt)
        {
            m_sideIn = (SelGeometry.FillContains(pt));
            m_clickGeom.Center = m_farAway;
            m_clickLine.StartPoint = m_farAway;
            m_clickLine.EndPoint = m_farAway;
        }
    }
}
