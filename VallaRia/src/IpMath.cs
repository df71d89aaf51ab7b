using System;
using System.Collections.Generic;
using System.Windows;

namespace VallaRia
{
    public static class IpMath
    {
        public const double GradPi = 0.015707963267948967;  //PI / 200

        /// <summary>
        /// Azimuth from point 1 to point 2 in radians, 0 toward north X and growing toward east Y,
        /// in the range 0 to 2π.
        /// </summary>
        public static double GeoAzimuth(double y1, double x1, double y2, double x2)
        {
            double az = Math.Atan2(y2 - y1, x2 - x1);
            if (az < 0.0) az += 2.0 * Math.PI;
            return az;
        }

        public static double Distance(double y1, double x1, double y2, double x2)
        {
            return CydaTo.CydaTo.Distance(y1, x1, y2, x2);
        }

        public static double GonToRad(double gon)
        {
            return gon * GradPi;
        }

        public static void CalcuMiddlePoint(List<Point> points, out double xs, out double ys)
        {
            CydaTo.CydaTo.CalcuMiddlePoint(points, out xs, out ys);
        }
    }
}
