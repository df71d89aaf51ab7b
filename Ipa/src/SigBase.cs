/*
 * Reads area symbols and pens from a binary symbol stream, draws them with WPF, and computes
 * elliptical arc end points from azimuths in gon. The stream is a run of fixed-size fields with
 * optional blocks tagged by a single ASCII byte. Readers peek that byte and call BackStep when the
 * tag is absent, so the stream must be seekable and the read order must match the layout exactly.
 * SigArea.Init relies on SigBase.ReadColor and ReadPen. CalcuArc goes through one shared SigArc
 * instance whose fields Arc overwrites on every call.
 */
using System;
using System.Windows.Media;
using System.Windows;
using System.IO;

namespace Ipa
{
    public class SigArea
    {
        public Int16 SigNo;
        public Int16 DarPr;
        /// <summary>
        /// m_brush or m_pen may be null, meaning no fill or no outline.
        /// </summary>
        public SolidColorBrush m_brush;
        public Pen m_pen;

        public SigArea()
        {
        }

        /// <summary>
        /// Layout is Int16 SigNo, Int16 DarPr, four colour bytes, then an optional pen block
        /// starting with 'l'; a transparent colour leaves m_brush null.
        /// </summary>
        public void Init(BinaryReader br)
        {
            m_brush = null;
            m_pen = null;
            SigNo = br.ReadInt16();
            DarPr = br.ReadInt16();
            Color clr = SigBase.ReadColor(br);

            if (clr.A > 0)
            {
                m_brush = new SolidColorBrush(clr);
            }

            if (SigBase.IsHeadL(br.ReadByte()))
            {
                m_pen = SigBase.ReadPen(br);
            }
            else
            {
                m_pen = null;
                SigBase.BackStep(br);
            }
        }

        /// <summary>
        /// DrawGeometry accepts a null brush or pen and then skips the fill or the outline.
        /// </summary>
        public void Draw(DrawingContext dc, Geometry geom)
        {
            dc.DrawGeometry(m_brush, m_pen, geom);
        }
    }

    public class SigArc
    {
        private double m_a;
        private double m_b;
        private double m_x0;
        private double m_y0;
        /// <summary>
        /// Converts gon, 400 per full circle, to radians, e.g. 100 gon becomes π/2.
        /// </summary>
        private double m_gon = Math.PI / 200.0f;

        public SigArc()
        {
            m_a = 0;
            m_b = 0;
        }

        public void Init(System.Windows.Rect rt)
        {

            m_a = rt.Width / 2;
            m_b = rt.Height / 2;
            m_x0 = (rt.Left + rt.Right) / 2;
            m_y0 = (rt.Top + rt.Bottom) / 2;
        }

        /// <summary>
        /// Turns a clockwise azimuth from north into a counter-clockwise angle from the x axis,
        /// both in gon: azimuth 0 gives 100, and azimuth 150 gives -50, then 350. Only one 400 is
        /// added, so the result lies between 0 and 400 for azimuths from 0 to 400.
        /// </summary>
        public double AzimuthToAngle(double azimuth)
        {
            double angle = 100 - azimuth;

            if (angle < 0)
                angle += 400;

            return angle;
        }

        /// <summary>
        /// Takes radians and uses the polar form of the ellipse, radius 1/sqrt(cos²/a² + sin²/b²);
        /// for a circle with a = b = 10 the radius is 10. y is subtracted because screen y grows
        /// downward, and Init must already have set the centre and half-axes.
        /// </summary>
        public System.Windows.Point ArcPoint(double angle)
        {
            double cosw = Math.Cos(angle);
            double sinw = Math.Sin(angle);

            double p;
            double p1 = cosw / m_a;
            double p2 = sinw / m_b;
            p = Math.Sqrt(1.0f / (p1 * p1 + p2 * p2));

            return new System.Windows.Point(m_x0 + p * cosw, m_y0 - p * sinw);
        }

        public void Arc(System.Windows.Rect rt, double angStart, double angEnd, out System.Windows.Point ptStart, out System.Windows.Point ptEnd, out bool isLargeArc)
        {
            angStart = AzimuthToAngle(angStart) * m_gon;
            angEnd = AzimuthToAngle(angEnd) * m_gon;
            Init(rt);
            ptStart = ArcPoint(angStart);
            ptEnd = ArcPoint(angEnd);

            // The sweep runs from start to end with decreasing angle, i.e. clockwise by azimuth:
            // start 0 and end 300 gon give 100 and 200 gon, a difference of -100 wrapped to 300
            // gon, so isLargeArc is true.
            double ang = angStart - angEnd;

            if (ang < 0)
                ang += 2 * Math.PI;

            isLargeArc = (ang > Math.PI);
        }
    }
    
    public static class SigBase
    {
        /// <summary>
        /// Tag bytes marking blocks in the symbol stream.
        /// </summary>
        public static byte H_H = Convert.ToByte('H');
        public static byte H_F = Convert.ToByte('F');
        public static byte H_L = Convert.ToByte('L');
        public static byte H_T = Convert.ToByte('T');
        public static byte H_l = Convert.ToByte('l');
        public static byte H_s = Convert.ToByte('s');
        public static byte H_p = Convert.ToByte('p');
        public static byte F_E = Convert.ToByte('E');

        /// <summary>
        /// Scale turns stored Int16 widths and dash values into drawing units, e.g. width 25 gives
        /// 1.0.
        /// </summary>
        public static double Scale = 0.04;
        public static double PtPix = 4.0 / 3.0;
        public static SigArc m_sigArc = new SigArc();

        public static bool IsHeadH(byte b)
        {
            return (b == H_H);
        }

        public static bool IsHeadSF(byte b)
        {
            return (b == H_F);
        }

        public static bool IsHeadST(byte b)
        {
            return (b == H_T);
        }

        public static bool IsHeadSL(byte b)
        {
            return (b == H_L);
        }

        public static bool IsHeadL(byte b)
        {
            return (b == H_l);
        }

        public static bool IsHeadS(byte b)
        {
            return (b == H_s);
        }

        public static bool IsHeadP(byte b)
        {
            return (b == H_p);
        }

        public static bool IsEndOfFile(byte b)
        {
            return (b == F_E);
        }

        /// <summary>
        /// Undoes a one-byte peek and needs a seekable stream.
        /// </summary>
        public static void BackStep(BinaryReader br)
        {
            br.BaseStream.Seek(-1, SeekOrigin.Current);
        }

        /// <summary>
        /// Four bytes: an opacity flag, then R, G and B. FromRgb makes the colour opaque, and only
        /// a flag of 0 makes it fully transparent.
        /// </summary>
        public static Color ReadColor(BinaryReader br)
        {
            byte OPAQUE7 = br.ReadByte();
            byte R = br.ReadByte();
            byte G = br.ReadByte();
            byte B = br.ReadByte();

            Color clr = System.Windows.Media.Color.FromRgb(R, G, B);

            if (OPAQUE7 == 0)
            {
                clr.A = 0;
            }

            return clr;
        }

        /// <summary>
        /// Code 1 or any unknown code gives Flat, 2 gives Round and 3 gives Triangle.
        /// </summary>
        public static PenLineCap LineEnd(byte bt)
        {
            PenLineCap er = PenLineCap.Flat;
            if (bt == 1)
            {
                er = PenLineCap.Flat;
            }
            else if (bt == 2)
            {
                er = PenLineCap.Round;
            }
            if (bt == 3)
            {
                er = PenLineCap.Triangle;
            }
            return er;
        }

        /// <summary>
        /// Code 2 gives Round; every other code gives Miter.
        /// </summary>
        public static PenLineJoin LineJoin(byte bt)
        {
            PenLineJoin er = PenLineJoin.Miter;
            if (bt == 1)
            {
                er = PenLineJoin.Miter;
            }
            else if (bt == 2)
            {
                er = PenLineJoin.Round;
            }
            return er;              
        }

        /// <summary>
        /// One dash of length sl and one gap of length sa, starting at offset se, all scaled.
        /// </summary>
        public static DashStyle LineStyle(Int16 se, Int16 sl, Int16 sa)
        {
            return new DashStyle(new double[] { sl * Scale, sa * Scale}, se * Scale);        
        }

        public static Pen CreatePen(Int16 lb, byte la, byte ls, Color lc)
        {
            Pen pen = new Pen(new SolidColorBrush(lc), lb * Scale);
            pen.StartLineCap = LineEnd(la);
            pen.EndLineCap = pen.StartLineCap;
            pen.LineJoin = LineJoin(ls);
            return pen;
        }

        public static void AddDashStyle(Pen pen, Int16 se, Int16 sl, Int16 sa)
        {
            pen.DashStyle = LineStyle(se, sl, sa);
        }

        /// <summary>
        /// Layout is Int16 width, cap byte, join byte and colour, then an optional 's' block of
        /// three Int16 values (offset, dash, gap); the cap applies to both ends.
        /// </summary>
        public static Pen ReadPen(BinaryReader br)
        {
            Int16 lb = br.ReadInt16();
            byte la = br.ReadByte();
            byte ls = br.ReadByte();

            Color lc = ReadColor(br);
            Pen er = CreatePen(lb, la, ls, lc);          

            if (IsHeadS(br.ReadByte()))
            {
                Int16 se = br.ReadInt16();
                Int16 sl = br.ReadInt16();
                Int16 sa = br.ReadInt16();
                AddDashStyle(er, se, sl, sa);
            }
            else
            {
                BackStep(br);
            }

            return  er;
        }

        public static void CalcuArc(System.Windows.Rect rt, double angStart, double angEnd, out System.Windows.Point ptStart, out System.Windows.Point ptEnd, out bool isLargeArc)
        {
            m_sigArc.Arc(rt, angStart, angEnd, out ptStart, out ptEnd, out isLargeArc);
        }
    }
}
