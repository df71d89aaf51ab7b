using System;

namespace VallaRia
{
    /// <summary>
    /// A measuring line of the orthogonal method. It runs in direction rot (azimuth in radians,
    /// from north X toward east Y); a point with ordinate o lies o to the right of the line. Pt0
    /// and PtL are the feet of the first and last point along the line.
    /// </summary>
    public class GmLine
    {
        private double m_y0, m_x0;
        private double m_dy, m_dx;
        private double m_aMin, m_aMax;

        public void Init(double y, double x, double ordi, double rot)
        {
            m_dy = Math.Sin(rot);
            m_dx = Math.Cos(rot);
            m_y0 = y - ordi * m_dx;
            m_x0 = x + ordi * m_dy;
            m_aMin = double.MaxValue;
            m_aMax = double.MinValue;
        }

        public void AddOrthoPoint(double y, double x)
        {
            double a = (y - m_y0) * m_dy + (x - m_x0) * m_dx;
            m_aMin = Math.Min(m_aMin, a);
            m_aMax = Math.Max(m_aMax, a);
        }

        public RmPoint Pt0 { get { return Foot(m_aMin); } }

        public RmPoint PtL { get { return Foot(m_aMax); } }

        private RmPoint Foot(double a)
        {
            return new RmPoint(m_y0 + a * m_dy, m_x0 + a * m_dx, CydaTo.Undef.D, "");
        }
    }
}
