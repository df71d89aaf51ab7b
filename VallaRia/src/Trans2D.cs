/*
 * Builds a two-dimensional similarity transform (scale, rotation, translation) from two source
 * points and their two matching target points, then maps coordinates with it. SetBase, run by the
 * eight-argument constructor or called directly, derives every coefficient, while the
 * parameterless constructor leaves them unset through Undef until SetBase is called. Trans applies
 * scale, rotation and shift; Rotate and RotateDiff skip the scale.
 */
using System;
using CydaTo;

namespace VallaRia
{
    public class Trans2D
    {
        private double a;
        private double o;
        private double ty;
        private double tx;

        private double m;

        private double rot;
        private double cs;
        private double ss;
        private double ry;
        private double rx;

        public Trans2D()
        {
            Init();
        }

        public Trans2D(double yq1, double xq1, double yq2, double xq2,
            double yz1, double xz1, double yz2, double xz2)
        {
            SetBase(yq1, xq1, yq2, xq2, yz1, xz1, yz2, xz2);
        }

        public void Init()
        {
            Undef.Set(out a);
            Undef.Set(out o);
            Undef.Set(out ty);
            Undef.Set(out tx);

            Undef.Set(out m);

            Undef.Set(out rot);
            Undef.Set(out cs);
            Undef.Set(out ss);
            Undef.Set(out ry);
            Undef.Set(out rx);
        }

        public void SetBase(double yq1, double xq1, double yq2, double xq2,
            double yz1, double xz1, double yz2, double xz2)
        {
            double azq = IpMath.GeoAzimuth(yq1, xq1, yq2, xq2);
            double azz = IpMath.GeoAzimuth(yz1, xz1, yz2, xz2);
            rot = azq - azz;
            // A negative azimuth difference is shifted up by a full turn.
            if (rot < 0.0)
                rot += 2.0 * Math.PI;
            double dq = IpMath.Distance(yq1, xq1, yq2, xq2);
            double dz = IpMath.Distance(yz1, xz1, yz2, xz2);
            // Scale is the target length over the source length, so distances of 200 and 100 give
            // m = 2.
            m = dz / dq;
            cs = Math.Cos(rot);
            ss = Math.Sin(rot);
            a = m * cs;
            o = m * ss;
            // These offsets make the first source point map exactly onto the first target point,
            // in Trans here and in Rotate below.
            ty = yz1 - yq1 * a + xq1 * o;
            tx = xz1 - yq1 * o - xq1 * a;
            ry = yz1 - yq1 * cs + xq1 * ss;
            rx = xz1 - yq1 * ss - xq1 * cs;
        }

        public double GetRotation()
        {
            return rot;
        }

        public double GetInvRot()
        {
            // The opposite rotation as a positive angle; a rot of 0 gives 2π.
            return 2.0 * Math.PI - rot;
        }

        public void Trans(double yq, double xq, out double yz, out double xz)
        {
            yz = yq * a - xq * o + ty;
            xz = yq * o + xq * a + tx;
        }

        public void Rotate(double yq, double xq, out double yz, out double xz)
        {
            yz = yq * cs - xq * ss + ry;
            xz = yq * ss + xq * cs + rx;
        }

        /// <summary>
        /// Turns a coordinate difference without any offset.
        /// </summary>
        public void RotateDiff(double dyq, double dxq, out double dyz, out double dxz)
        {
            dyz = dyq * cs - dxq * ss;
            dxz = dyq * ss + dxq * cs;
        }
    }
}
