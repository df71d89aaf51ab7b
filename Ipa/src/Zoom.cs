/*
 * Magnifier that copies a square block of source pixels, centred on a given point, into a fixed
 * size WriteableBitmap shown in an Image control. The constructor creates the bitmap and copy
 * buffer once, using the source's format, DPI and palette, and each Fill call reuses them.
 */
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace Ipa
{
    public class Zoom
    {
        public Zoom(int size, BitmapSource source, Image zoom)
        {
            m_size = size;
            m_bmpSource = source;
            m_imgZoom = zoom;

            // Bits per pixel rounded up to whole bytes: 32 gives 4, 24 gives 3, 1 gives 1.
            m_bytesperpixel = (m_bmpSource.Format.BitsPerPixel + 7) / 8;
            int width = m_size * m_bytesperpixel;
            m_pixels = new byte[m_size * width];
            m_wb = new WriteableBitmap(m_size, m_size, m_bmpSource.DpiX, m_bmpSource.DpiY, m_bmpSource.Format, m_bmpSource.Palette);

            m_whitePixels = new byte[width];
            // One row of the new bitmap's initial content is kept for blanking rows before a
            // clipped copy.
            m_wb.CopyPixels(new Int32Rect(0, 0, m_size, 1), m_whitePixels, width, 0);
        }
        private int m_size;
        private BitmapSource m_bmpSource;
        private Image m_imgZoom;

        private WriteableBitmap m_wb;
        private int m_bytesperpixel;
        private byte[] m_pixels;
        private byte[] m_whitePixels;

        public void Fill(Point point)
        {
            // Top left corner of the window; any part beyond the source is clipped. With size 100
            // and point (20,30) in a 1000 by 800 image: x is -30, y is -20, right 70, bottom 80;
            // then nx becomes 30, ny 20 and x and y 0, so a 70 by 80 block lands at (30,20).
            int x = (int)point.X - m_size / 2;
            int y = (int)point.Y - m_size / 2;
            int nx = 0;
            int ny = 0;
            int right = System.Math.Min(x + m_size, m_bmpSource.PixelWidth);
            int bottom = System.Math.Min(y + m_size, m_bmpSource.PixelHeight);

            if (x < 0)
            {
                nx = -x;
                x = 0;
            }
            if (y < 0)
            {
                ny = -y;
                y = 0;
            }

            int width = right - x;
            int height = bottom - y;

            //Fill White
            if (width < m_size || height < m_size)
            {
                // Runs only when the copy is clipped. Every row is blanked first so pixels from an
                // earlier position do not remain around the copied block.
                Int32Rect rect = new Int32Rect(0, 0, m_size, 1);
                int nwidth = m_size * m_bytesperpixel;
                for (int i = 0; i < m_size; i++)
                {
                    rect.Y = i;
                    m_wb.WritePixels(rect, m_whitePixels, nwidth, 0);
                }
            }

            // The copy is packed at width × bytes per pixel, which fits in m_pixels because width
            // and height never exceed size.
            int stride = width * m_bytesperpixel;
            m_bmpSource.CopyPixels(new Int32Rect(x, y, width, height), m_pixels, stride, 0);
            m_wb.WritePixels(new Int32Rect(nx, ny, width, height), m_pixels, stride, 0);
            m_imgZoom.Source = m_wb;
        }
    }
}
