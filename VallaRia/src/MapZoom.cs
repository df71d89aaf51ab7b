using System;
using System.Windows;
using System.Windows.Media;

namespace VallaRia
{
    /// <summary>
    /// The magnifier that DigitZoom and GeoZoom share: a circle of radius 70 px on the canvas
    /// that shows the map around its centre, enlarged. Beside it sit the handle to drag it and the
    /// level square that sets a point at its centre. Transform maps the source coordinates of
    /// the map into the magnifier; after the view changes it is invalid until it is moved again.
    /// </summary>
    public abstract class MapZoom
    {
        public const double Radius = 70;
        private const double m_centerRadius = 15;
        private const double m_buttonSize = 16;

        private MapView m_view;
        private Point m_center;
        private double m_scale;
        private bool m_valid;
        private MatrixTransform m_transform;
        private EllipseGeometry m_clip;
        private VisualElement m_device;
        private VisualElement m_content;
        private VisualElement m_points;
        private VisualElement m_select;
        private VisualElement m_frame;

        protected MapZoom(MapView view)
        {
            m_view = view;
            m_scale = 4;
            m_center = new Point(Radius + 2 * m_buttonSize, Radius + 2 * m_buttonSize);
            m_transform = new MatrixTransform();
            m_clip = new EllipseGeometry(m_center, Radius, Radius);
            m_device = new VisualElement(VisualType.ZoomDevice);
            m_content = new VisualElement(VisualType.ZoomDevice) { Clip = m_clip };
            m_points = new VisualElement(VisualType.ZoomPoints) { Clip = m_clip };
            m_select = new VisualElement(VisualType.ZoomPoints) { Clip = m_clip };
            m_frame = new VisualElement(VisualType.ZoomDevice);
            m_device.Children.Add(m_content);
            m_device.Children.Add(m_points);
            m_device.Children.Add(m_select);
            m_device.Children.Add(m_frame);
        }

        /// <summary>
        /// Matrix from the source coordinates of the map to the canvas.
        /// </summary>
        protected abstract Matrix SourceMatrix { get; }

        /// <summary>
        /// The map drawing in source coordinates, shown through Transform.
        /// </summary>
        protected abstract Drawing ContentDrawing();

        /// <summary>
        /// Position of a point's symbol in the magnifier.
        /// </summary>
        protected abstract Point ToZoom(Geo2dPoint gp);

        public Point Center { get { return m_center; } }

        public MatrixTransform Transform { get { return m_transform; } }

        public DrawingVisual Points { get { return m_points; } }

        public bool Valid { get { return m_valid; } }

        public void DrawZoom()
        {
            using (DrawingContext dc = m_content.RenderOpen())
            {
                dc.DrawDrawing(ContentDrawing());
            }
            m_view.AddVisual(m_device);
            CalcuZoomTrans(m_center);
        }

        /// <summary>
        /// Moves the magnifier to center and takes the current view into it.
        /// </summary>
        public void CalcuZoomTrans(Point center)
        {
            m_center = center;
            m_clip.Center = center;
            Matrix mat = SourceMatrix;
            mat.ScaleAt(m_scale, m_scale, center.X, center.Y);
            m_transform.Matrix = mat;
            DrawFrame();
            Validate(true);
        }

        /// <summary>
        /// Enlarges the magnification by scale, within 1.5 to 20.
        /// </summary>
        public bool ScaleBy(double scale)
        {
            double newScale = m_scale * scale;
            if (newScale < 1.5 || newScale > 20) return false;

            m_scale = newScale;
            return true;
        }

        /// <summary>
        /// An invalid magnifier hides what it shows until it is moved again.
        /// </summary>
        public void Validate(bool valid)
        {
            m_valid = valid;
            double opacity = valid ? 1.0 : 0.0;
            m_content.Opacity = opacity;
            m_points.Opacity = opacity;
            m_select.Opacity = opacity;
        }

        protected void DrawSelect(VisualElement ve)
        {
            using (DrawingContext dc = m_select.RenderOpen())
            {
                dc.DrawEllipse(Brushes.Blue, new Pen(Brushes.Blue, 1), ToZoom(ve.Data as Geo2dPoint), 4, 4);
            }
        }

        public void Unselect()
        {
            m_select.RenderOpen().Close();
        }

        public bool IsInsideZoom(Point pt)
        {
            return (pt - m_center).Length <= Radius;
        }

        public bool IsInsideCircle(Point pt)
        {
            return (pt - m_center).Length <= m_centerRadius;
        }

        public bool IsInsideHandle(Point pt)
        {
            return ButtonRect(1).Contains(pt);
        }

        public bool IsInsideLevel(Point pt)
        {
            return ButtonRect(-1).Contains(pt);
        }

        /// <summary>
        /// The handle sits below right of the circle (side 1), the level square below left (-1).
        /// </summary>
        private Rect ButtonRect(int side)
        {
            double d = Radius * 0.85;
            return new Rect(m_center.X + side * d - m_buttonSize / 2, m_center.Y + d - m_buttonSize / 2, m_buttonSize, m_buttonSize);
        }

        private void DrawFrame()
        {
            Pen pen = new Pen(Brushes.DarkBlue, 2);
            using (DrawingContext dc = m_frame.RenderOpen())
            {
                dc.DrawEllipse(null, pen, m_center, Radius, Radius);
                dc.DrawEllipse(null, new Pen(Brushes.DarkBlue, 0.5), m_center, m_centerRadius, m_centerRadius);
                dc.DrawLine(pen, new Point(m_center.X - 5, m_center.Y), new Point(m_center.X + 5, m_center.Y));
                dc.DrawLine(pen, new Point(m_center.X, m_center.Y - 5), new Point(m_center.X, m_center.Y + 5));
                dc.DrawRectangle(Brushes.LightGray, pen, ButtonRect(1));
                dc.DrawRectangle(Brushes.LightGreen, pen, ButtonRect(-1));
            }
        }
    }
}
