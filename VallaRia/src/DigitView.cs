using System.Windows;
using System.Windows.Media;

namespace VallaRia
{
    /// <summary>
    /// The view of the Digit window: the scanned map in its pixel coordinates, Y down, with the
    /// points digitized on it.
    /// </summary>
    public class DigitView : MapView
    {
        private ImageGraph m_image;
        private VisualElement m_imageVisual;

        public DigitView(GraphCanvas canvas) : base(canvas, false)
        {
        }

        public VisualElement ImageVisual { get { return m_imageVisual; } }

        public ImageGraph Image { get { return m_image; } }

        public void AddBitmap(string groupId, ImageGraph image)
        {
            m_image = image;
            SourceRect = image.Rect;
        }

        /// <summary>
        /// Draws the map under all other visuals, fitted to the canvas on the first call.
        /// </summary>
        public void DrawBitmap()
        {
            if (!TransValid) CalcuTransform();

            m_imageVisual = new VisualElement(VisualType.Bitmap, m_image);
            using (DrawingContext dc = m_imageVisual.RenderOpen())
            {
                dc.DrawDrawing(m_image.Drawing);
            }
            m_imageVisual.Transform = Transform;
            InsertVisual(0, m_imageVisual);
        }

        /// <summary>
        /// Whether a canvas point lies on the map.
        /// </summary>
        public bool InsideRect(Point pt)
        {
            Point ptMap;
            return Transform.Inverse.TryTransform(pt, out ptMap) && m_image.Rect.Contains(ptMap);
        }
    }
}
