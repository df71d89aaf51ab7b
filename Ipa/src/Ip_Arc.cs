using System;
using System.Windows;
using System.Windows.Media;

namespace Ipa
{
    /// <summary>
    /// The circle through the start, a point on the arc and the end of a GML arc, as an
    /// ArcSegment needs it. Three points on a line give radius 0, which draws a straight line.
    /// </summary>
    public class Ip_Arc
    {
        public double Radius;
        public bool IsLargeArc;
        private bool m_clockwise;

        public Ip_Arc(Point start, Point onArc, Point end)
        {
            double ax = onArc.X - start.X, ay = onArc.Y - start.Y;
            double bx = end.X - start.X, by = end.Y - start.Y;
            // Twice the signed area of the triangle: positive when start, onArc, end run toward
            // growing angles.
            double d = ax * by - ay * bx;
            if (d == 0)
            {
                Radius = 0;
                return;
            }

            double a2 = ax * ax + ay * ay, b2 = bx * bx + by * by;
            double cx = (by * a2 - ay * b2) / (2 * d);
            double cy = (ax * b2 - bx * a2) / (2 * d);
            Radius = Math.Sqrt(cx * cx + cy * cy);
            m_clockwise = d > 0;
            // The arc through onArc is the larger one when the centre lies on the side of the
            // chord where onArc is.
            IsLargeArc = (bx * cy - by * cx) * (bx * ay - by * ax) > 0;
        }

        /// <summary>
        /// Clockwise is the direction of growing angles, from +X toward +Y.
        /// </summary>
        public SweepDirection Direction
        {
            get { return m_clockwise ? SweepDirection.Clockwise : SweepDirection.Counterclockwise; }
        }
    }
}
