/*
 * Loads a map bitmap from a file and wraps it in an ImageDrawing that spans its pixel size from
 * the origin, so one pixel is one unit; DigitView fits its view to Rect.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace VallaRia
{
    /// <summary>
    /// A map bitmap drawn in its pixel coordinates.
    /// </summary>
    public class ImageGraph
    {
        private Rect m_rect;
        private ImageDrawing m_drawing;

        public ImageGraph(string file)
        {
            BitmapImage bitmap = TransImage.LoadFromFile(Path.GetFullPath(file));
            // PixelWidth and PixelHeight, not Width and Height, so coordinates stay pixel indices
            // whatever DPI the file records.
            m_rect = new Rect(0, 0, bitmap.PixelWidth, bitmap.PixelHeight);
            m_drawing = new ImageDrawing(bitmap, m_rect);
        }

        public Rect Rect { get { return m_rect; } }

        public ImageDrawing Drawing { get { return m_drawing; } }
    }
}
