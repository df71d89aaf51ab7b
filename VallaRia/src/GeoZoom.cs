using System.Windows;
using System.Windows.Media;

namespace VallaRia
{
    /// <summary>
    /// The magnifier of the GeoRef window over the map; it follows the map's own transform, so
    /// reference points can be set on the map before it is linked to the points.
    /// </summary>
    public class GeoZoom : MapZoom
    {
        private GeoView m_view;
        private GeoMap m_map;

        public GeoZoom(GeoView view, GeoMap map) : base(view)
        {
            m_view = view;
            m_map = map;
        }

        protected override Matrix SourceMatrix { get { return m_map.MapTrans.Matrix; } }

        protected override Drawing ContentDrawing()
        {
            m_map.TransZoom(Transform);
            return m_map.ZoomDrawing;
        }

        /// <summary>
        /// Geo point to canvas, back into map pixels, then into the magnifier, as
        /// GeoPoints.DrawZoom draws the points.
        /// </summary>
        protected override Point ToZoom(Geo2dPoint gp)
        {
            Matrix mapInv = m_map.MapTrans.Matrix;
            mapInv.Invert();
            Matrix mat = Matrix.Multiply(Matrix.Multiply(m_view.Transform.Matrix, mapInv), Transform.Matrix);
            return mat.Transform(new Point(gp.Y, gp.X));
        }

        public void Select(VisualElement ve)
        {
            DrawSelect(ve);
        }
    }
}
