using System.Windows;

namespace VallaRia
{
    /// <summary>
    /// The view of the GeoRef window: the points in geo coordinates (easting as X, north up),
    /// fitted to their bounds. A linked map follows a rectangle zoom.
    /// </summary>
    public class GeoView : MapView
    {
        public GeoView(GraphCanvas canvas) : base(canvas, true)
        {
        }

        public void ZoomInByRect(Rect rect, GeoMap map)
        {
            double scale;
            Vector shift;
            if (ZoomInStep(rect, out scale, out shift)) ZoomWithMap(scale, CenterOf(rect), shift, map);
        }

        public void ZoomOutByRect(Rect rect, GeoMap map)
        {
            double scale;
            Vector shift;
            if (ZoomOutStep(rect, out scale, out shift)) ZoomWithMap(scale, CanvasCenter, shift, map);
        }

        private void ZoomWithMap(double scale, Point center, Vector shift, GeoMap map)
        {
            ZoomStep(scale, center, shift);
            if (map != null)
            {
                map.SaveLastTrans();
                map.ScaleBy(scale, center);
                map.TranslateBy(shift.X, shift.Y);
            }
        }
    }
}
