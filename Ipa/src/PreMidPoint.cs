/*
 * Computes one midpoint for an object's position geometry at construction: points are gathered by
 * PreBase.CollectPoins and passed to CydaTo.CydaTo.CalcuMiddlePoint, which writes X and Y.
 */
using System.Collections.Generic;
using System.Windows;

using System.Xml.Linq;

namespace Ipa
{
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

        public void CalcuMiddlePoint(List<Point> points, out double xs, out double ys)
        {
            CydaTo.CydaTo.CalcuMiddlePoint(points, out xs, out ys);
        }
    }
}
