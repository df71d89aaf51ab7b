using System;
using System.Windows;
using System.Windows.Media;

namespace VallaRia
{
    /// <summary>
    /// The view over a GraphCanvas that DigitView and GeoView share: the transform from world
    /// coordinates (easting as X) to the canvas, fitted to SourceRect with a 10 px margin, pan,
    /// zoom by wheel, slider and rectangle, one step back, and the state of the selection shape.
    /// </summary>
    public class MapView
    {
        private GraphCanvas m_canvas;
        private MatrixTransform m_transform;
        private Matrix m_lastMatrix;
        private GraphSelect m_select;
        private Rect m_sourceRect;
        private bool m_mirrorY;
        private double m_normalScale;
        private bool m_transValid;
        public GraphState State;

        /// <summary>
        /// Bounds of the scale relative to the fitted scale.
        /// </summary>
        private const double m_minScale = 0.1;
        private const double m_maxScale = 40;

        /// <summary>
        /// mirrorY turns the Y axis up, as geo coordinates need; bitmap pixels keep it down.
        /// </summary>
        public MapView(GraphCanvas canvas, bool mirrorY)
        {
            m_canvas = canvas;
            m_mirrorY = mirrorY;
            m_transform = new MatrixTransform();
            m_lastMatrix = Matrix.Identity;
            m_select = new GraphSelect();
            m_sourceRect = Rect.Empty;
            State = GraphState.None;
        }

        public MatrixTransform Transform { get { return m_transform; } }

        public bool TransValid { get { return m_transValid; } }

        public GraphSelect Select { get { return m_select; } }

        public Rect SourceRect { get { return m_sourceRect; } set { m_sourceRect = value; } }

        public Size RenderSize { get { return m_canvas.RenderSize; } }

        public void AddVisual(VisualElement visual)
        {
            m_canvas.AddVisual(visual);
        }

        public void InsertVisual(int index, VisualElement visual)
        {
            m_canvas.InsertVisual(index, visual);
        }

        /// <summary>
        /// Fits SourceRect into the canvas.
        /// </summary>
        public void CalcuTransform()
        {
            CalcuTransform(m_sourceRect, ref m_transform, m_mirrorY);
            m_normalScale = m_transform.Matrix.M11;
            m_transValid = true;
        }

        /// <summary>
        /// Centres ext in the canvas at the largest scale that leaves a 10 px margin; an empty or
        /// flat extent is widened to 200 units. mirrorY flips the Y axis about the canvas.
        /// </summary>
        public void CalcuTransform(Rect ext, ref MatrixTransform trans, bool mirrorY)
        {
            double margin = 10;
            Size size = RenderSize;
            Matrix mat = Matrix.Identity;

            if (ext.IsEmpty) ext = new Rect(0, 0, 0, 0);
            if (ext.Width == 0)
            {
                ext.Width = 200;
                ext.X -= ext.Width / 2;
            }
            if (ext.Height == 0)
            {
                ext.Height = 200;
                ext.Y -= ext.Height / 2;
            }

            mat.Translate(size.Width / 2 - ext.X - ext.Width / 2, size.Height / 2 - ext.Y - ext.Height / 2);
            double scale = Math.Min((size.Width - 2 * margin) / ext.Width, (size.Height - 2 * margin) / ext.Height);
            if (scale <= 0) scale = 1;
            mat.ScaleAt(scale, scale, size.Width / 2, size.Height / 2);
            if (mirrorY)
            {
                mat.M22 = -mat.M22;
                mat.OffsetY = size.Height - mat.OffsetY;
            }

            if (trans == null) trans = new MatrixTransform();
            trans.Matrix = mat;
        }

        public void Maximize()
        {
            CalcuTransform();
        }

        /// <summary>
        /// Scales about pt; false when the scale would leave the bounds, and the view then stays.
        /// </summary>
        public bool ScaleBy(double scale, Point pt)
        {
            Matrix mat = m_transform.Matrix;
            mat.ScaleAt(scale, scale, pt.X, pt.Y);
            double ratio = mat.M11 / m_normalScale;
            if (!m_transValid || ratio < m_minScale || ratio > m_maxScale) return false;

            m_transform.Matrix = mat;
            return true;
        }

        /// <summary>
        /// Sets the scale to ratio times the fitted scale, about the canvas centre.
        /// </summary>
        public bool NormalScale(double ratio)
        {
            if (!m_transValid) return false;

            Size size = RenderSize;
            return ScaleBy(ratio * m_normalScale / m_transform.Matrix.M11, new Point(size.Width / 2, size.Height / 2));
        }

        public void TranslateBy(double dx, double dy)
        {
            Matrix mat = m_transform.Matrix;
            mat.Translate(dx, dy);
            m_transform.Matrix = mat;
        }

        /// <summary>
        /// Pans the point to the canvas centre; delta is the pan in canvas pixels.
        /// </summary>
        public bool TranslateToCenter(Geo2dPoint gp, out Vector delta)
        {
            Size size = RenderSize;
            Point pt = m_transform.Transform(new Point(gp.Y, gp.X));
            delta = new Point(size.Width / 2, size.Height / 2) - pt;
            if (delta.Length == 0) return false;

            TranslateBy(delta.X, delta.Y);
            return true;
        }

        public void StartZoomIn()
        {
            m_select.BeginGeom(SelectGeometryType.Rectangle);
            State = GraphState.RectZoomIn;
        }

        public void StartZoomOut()
        {
            m_select.BeginGeom(SelectGeometryType.Rectangle);
            State = GraphState.RectZoomOut;
        }

        /// <summary>
        /// The canvas area in rect fills the canvas.
        /// </summary>
        public void ZoomInByRect(Rect rect)
        {
            double scale;
            Vector shift;
            if (ZoomInStep(rect, out scale, out shift)) ZoomStep(scale, CenterOf(rect), shift);
        }

        /// <summary>
        /// The whole canvas shrinks into rect.
        /// </summary>
        public void ZoomOutByRect(Rect rect)
        {
            double scale;
            Vector shift;
            if (ZoomOutStep(rect, out scale, out shift)) ZoomStep(scale, CanvasCenter, shift);
        }

        protected bool ZoomInStep(Rect rect, out double scale, out Vector shift)
        {
            Size size = RenderSize;
            scale = 0;
            shift = CanvasCenter - CenterOf(rect);
            if (rect.IsEmpty || rect.Width < 1 || rect.Height < 1) return false;

            scale = Math.Min(size.Width / rect.Width, size.Height / rect.Height);
            return true;
        }

        protected bool ZoomOutStep(Rect rect, out double scale, out Vector shift)
        {
            Size size = RenderSize;
            scale = 0;
            shift = CenterOf(rect) - CanvasCenter;
            if (rect.IsEmpty || rect.Width < 1 || rect.Height < 1) return false;

            scale = Math.Min(rect.Width / size.Width, rect.Height / size.Height);
            return true;
        }

        /// <summary>
        /// Keeps the view for TransBack, scales about center, then pans by shift.
        /// </summary>
        protected void ZoomStep(double scale, Point center, Vector shift)
        {
            m_lastMatrix = m_transform.Matrix;
            Matrix mat = m_transform.Matrix;
            mat.ScaleAt(scale, scale, center.X, center.Y);
            mat.Translate(shift.X, shift.Y);
            m_transform.Matrix = mat;
        }

        protected Point CanvasCenter
        {
            get { return new Point(RenderSize.Width / 2, RenderSize.Height / 2); }
        }

        protected static Point CenterOf(Rect rect)
        {
            return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        public void TransBack()
        {
            m_transform.Matrix = m_lastMatrix;
        }

        public void StartSelect(SelectGeometryType type)
        {
            m_select.BeginGeom(type);
            State = GraphState.AreaSelect;
        }

        /// <summary>
        /// The shape is closed; the next click picks its inside or outside.
        /// </summary>
        public void EndSelect()
        {
            m_select.EndGeom();
            State = GraphState.SideSelect;
        }

        public void EndSelectSide(Point pt)
        {
            m_select.EndSide(pt);
            State = GraphState.None;
        }

        public void ClearSelect()
        {
            m_select.Clear();
            State = GraphState.None;
        }
    }
}
