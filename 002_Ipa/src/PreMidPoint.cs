using System.Collections.Generic;
using System.Windows;

using System.Xml.Linq;

namespace Ipa
{
    /// <summary>
    /// Centre point of an object's position geometry. It places symbols and texts that have no
    /// position of their own.
    /// </summary>
    public class PreMidPoint
    {
        public double X;
        public double Y;

        public PreMidPoint(XElement xePos)
        {
            List<Point> points = new List<Point>();
            PreBase.CollectPoins(xePos, points);
            CalcuMiddlePoint(points, out X, out Y);
        }

        /// <summary>
        /// Shoelace centroid. For each edge, a = x1*y2 - x2*y1; the halved sum of a is the signed
        /// area. Example: the square (0,0),(2,0),(2,2),(0,2) gives area 4 and xs = 24/(6*4) = 1, ys
        /// = 1. An empty list leaves 0,0.
        /// </summary>
        public void CalcuMiddlePoint(List<Point> points, out double xs, out double ys)
        {
            xs = 0;
            ys = 0;

            int i, n;
            Point p1;
            double x1, y1, x2, y2;
            if (points.Count == 1)
            {
                p1 = points[0];
                xs = p1.X;
                ys = p1.Y;
            }
            else if (points.Count > 1)
            {
                double area = 0; ;
                for (i = 0; i < points.Count; i++)
                {
                    p1 = points[i];
                    x1 = p1.X;
                    y1 = p1.Y;
                    // Wraps the last point to the first, so the closing edge is always included
                    // even when the ring is not repeated.
                    n = i < points.Count - 1 ? i + 1 : 0;
                    p1 = points[n];
                    x2 = p1.X;
                    y2 = p1.Y;
                    double a = x1 * y2 - x2 * y1;
                    area += a;
                    xs += (x1 + x2) * a;
                    ys += (y1 + y2) * a;
                }
                area /= 2;
                // The sign of the area cancels here, so clockwise and counter-clockwise rings give
                // the same point.
                xs /= (6 * area);
                ys /= (6 * area);
            }
        }
    }
}
