/*
 * Builds small marker geometries for points: circles, crosses and regular polygons of a given size
 * around a centre. For Triangle and Rectangle types the constructor precomputes vertices on the
 * unit circle once, and GetPolygon scales and moves those vertices on each call.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Ipa
{
    public class PointSymbol
    {
        public GrPointType PointType;
        public bool        Solid        = false;
        /// <summary>
        /// Polygon vertex count: 3 for Triangle, 4 for Rectangle, 0 for any other type.
        /// </summary>
        public int         SideCount    = 0;

        private PointCollection points;
        private bool calculated = false;

        public PointSymbol(GrPointType type, bool solid)
        {
            PointType = type;
            Solid = solid;
            if (PointType == GrPointType.Triangle)
            {
                SideCount = 3;
            }
            else if (PointType == GrPointType.Rectangle)
            {
                SideCount = 4;
            }
            else
            {
                SideCount = 0;
            }

            calculated = false;
            // Only polygon types get a vertex list, so GetPolygon must not be called for Circle or
            // Cross symbols.
            if (SideCount > 2) //Polygon
            {
                points = new PointCollection();
                UnitPolygon();
            }
        }

        /// <summary>
        /// Types without a case return null.
        /// </summary>
        public Geometry GetSymbol(Point center, double size)
        {
            Geometry geom = null;
            switch (PointType)
            {
                case GrPointType.Circle:
                    geom = GetCircle(center, size);
                    break;
                case GrPointType.Triangle:
                case GrPointType.Rectangle:
                    geom = GetPolygon(center, size, Solid);
                    break;
                case GrPointType.Cross:
                    geom = GetCross(center, size);
                    break;
            }
            return geom;
        }

        //Polygon
        void UnitPolygon()
        {
            int i;
            // Vertices are spaced a = 2π/n apart, starting at (π - a)/2. A triangle starts at 30°
            // and gets 30°, 150° and 270°; with screen y pointing down, the 270° vertex lies above
            // the centre, so the apex points up. A rectangle gets 45°, 135°, 225° and 315°, an
            // axis aligned square with a half diagonal of 1.
            double a = Math.PI * 2.0 / SideCount;
            double phi = Math.PI - a;
            phi /= 2;

            for (i = 0; i < SideCount; i++)
            {
                Point pt;
                pt = new Point();
                pt.X = Math.Cos(phi);
                pt.Y = Math.Sin(phi);
                points.Add(pt);
                phi += a;
            }
            if (points.Count == SideCount)
            {
                calculated = true;
            }
        }

        /// <summary>
        /// Each unit vertex is scaled by size and moved to center. The figure closes back to the
        /// first vertex and is filled only when solid is true.
        /// </summary>
        public StreamGeometry GetPolygon(Point center, double size, bool solid)
        {
            int i;
            Point vp0, vp;
            vp = new Point();

            StreamGeometry geom = new StreamGeometry();
            using (StreamGeometryContext gc = geom.Open())
            {
                for (i = 0; i < points.Count; i++)
                {
                    vp0 = points[i];
                    vp.X = center.X + vp0.X * size;
                    vp.Y = center.Y + vp0.Y * size;
                    if (i == 0)
                    {
                        gc.BeginFigure(vp, solid, true);
                    }
                    else
                    {
                        gc.LineTo(vp, true, false);
                    }
                }
            }
            return geom;
        } //PolygonSymbol

        /// <summary>
        /// Two unfilled strokes through the centre, horizontal then vertical, each 2 × size long.
        /// </summary>
        public StreamGeometry GetCross(Point center, double size)
        {
            Point pt;
            pt = new Point();
            StreamGeometry geom = new StreamGeometry();
            using (StreamGeometryContext gc = geom.Open())
            {
                pt.X = center.X - size;
                pt.Y = center.Y;
                gc.BeginFigure(pt, false, true);
                pt.X = center.X + size;
                gc.LineTo(pt, true, true);

                pt.X = center.X;
                pt.Y = center.Y - size;
                gc.BeginFigure(pt, false, false);
                pt.Y = center.Y + size;
                gc.LineTo(pt, true, true);
            }

            return geom;
        }

        /// <summary>
        /// size is the radius in both directions.
        /// </summary>
        public EllipseGeometry GetCircle(Point center, double size)
        {
            return new EllipseGeometry(center, size, size);
        }
    }
}
