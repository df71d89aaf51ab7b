/*
 * Loads a map image and georeferences it. Reference points are clicked in window coordinates,
 * stored in map pixel coordinates, and linked to geographic points. m_mapTrans maps map pixels to
 * the window. Point circles sit under a separate translate, so panning moves them without
 * redrawing; scaling, restoring or recomputing the map transform zeroes that translate and redraws
 * every circle. One linked point gives a pure translation, and two give a
 * translate-rotate-uniform-scale transform from Y-flipped map pixels to geo coordinates, which
 * SaveTrans and LoadTrans write to and read from a binary file. AddVisuals must be called after
 * construction to put the visuals into the view.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.Generic;

namespace VallaRia
{
    public class GeoMap
    {
        #region Fields

        // Map bitmap info
        private BitmapSource m_bmpSource;
        /// <summary>
        /// Supplies AddVisual, CalcuTransform, and the Transform that carries geo coordinates into
        /// window coordinates.
        /// </summary>
        private GeoView m_view;
        /// <summary>
        /// Pixel size of the bitmap placed at the origin; used for hit testing and for flipping Y
        /// between pixel rows and an upward axis.
        /// </summary>
        private Rect m_mapRect;

        // Map visuals and transform
        private VisualElement m_mapVisual;
        /// <summary>
        /// From Y-flipped map pixels to geo coordinates; identity until CalcuGeoTrans or LoadTrans
        /// sets it.
        /// </summary>
        private Matrix m_geoTrans;
        /// <summary>
        /// From map pixels to window coordinates; also the transform applied to m_mapVisual.
        /// </summary>
        private MatrixTransform m_mapTrans;
        /// <summary>
        /// Snapshot taken by SaveLastTrans and restored by LoadLastTrans.
        /// </summary>
        private Matrix m_lastTrans;

        // Reference point list and visuals
        private List<RefPoint> m_points;
        private VisualElement m_pointVisuals;
        /// <summary>
        /// Pan offset accumulated since the circles were last redrawn. Circle centres are stored as
        /// window position minus this offset, so whenever it is reset to zero every circle must be
        /// recomputed.
        /// </summary>
        private TranslateTransform m_pointTrans;

        // Reference line visual
        private LineGeometry m_refLine;
        private VisualElement m_refVisual;
        /// <summary>
        /// Parking spot that keeps the reference line off screen while no point is being linked.
        /// </summary>
        private readonly Point m_FarAway = new Point(-100000, 0);

        // Point visual settings
        private readonly double m_pointRadius = 10.0;
        /// <summary>
        /// Shared by the point circles and the reference line, so the dash style set in the
        /// constructor applies to both.
        /// </summary>
        private Pen m_pointPen = new Pen(Brushes.Red, 1);

        // Map visual for zoom in and out
        private DrawingGroup m_zoomDrawing;

        // Map reference state
        private RefState m_state;
        /// <summary>
        /// True from AddRefPoint until RefTrans, RefReset or CancelRef; CancelRef relies on it to
        /// know the last point is still unlinked.
        /// </summary>
        public bool Selecting;
        public bool Modified;
        #endregion

        public GeoMap(string file, GeoView view)
        {
            // Initialization
            m_view = view;
            // Must exist before LoadMap, which renders the bitmap into it.
            m_mapVisual = new VisualElement(VisualType.GeoMap);
            LoadMap(file);
            m_mapTrans = new MatrixTransform();
            m_mapTrans.Matrix = Matrix.Identity;
            m_mapVisual.Transform = m_mapTrans;
            m_geoTrans = new Matrix();
            m_geoTrans.SetIdentity();
            m_lastTrans = new Matrix();
            m_lastTrans.SetIdentity();

            // Reference points
            m_points = new List<RefPoint>();
            m_pointTrans = new TranslateTransform(0, 0);
            m_pointVisuals = new VisualElement(VisualType.RefPoint);
            m_pointVisuals.Transform = m_pointTrans;

            // Zoom drawing
            m_zoomDrawing = new DrawingGroup();
            DrawingContext dc = m_zoomDrawing.Open();
            // A separate drawing of the same image whose transform is set independently through
            // TransZoom.
            dc.DrawImage(m_bmpSource, m_mapRect);
            dc.Close();

            // Reference line pen
            m_pointPen.DashStyle = new DashStyle(new double[] { 5.0, 5.0 }, 0.0);

            // Reference line
            m_refLine = new LineGeometry(m_FarAway, m_FarAway);
            m_refVisual = new VisualElement(VisualType.RefLine);
            // Rendered once; later changes to m_refLine's endpoints move the drawn line without
            // re-rendering.
            dc = m_refVisual.RenderOpen();
            dc.DrawGeometry(null, m_pointPen, m_refLine);
            dc.Close();
        }

        /// <summary>
        /// Load geo map visual
        /// </summary>
        private void LoadMap(string file)
        {
            BitmapImage img = new BitmapImage();

            img = new BitmapImage();
            img.BeginInit();
            // OnLoad decodes the image at EndInit, so PixelWidth and PixelHeight are ready on the
            // next lines.
            img.CacheOption = BitmapCacheOption.OnLoad;
            // The path is taken as relative; an absolute path makes the Uri constructor throw.
            img.UriSource = new Uri(file, UriKind.Relative);
            img.EndInit();
            m_bmpSource = img;

            // Uses pixel counts, not device-independent size: a 1200x800 image gives the rect
            // (0,0,1200,800).
            m_mapRect = new Rect(new Size(m_bmpSource.PixelWidth, m_bmpSource.PixelHeight));

            using (DrawingContext dc = m_mapVisual.RenderOpen())
            {
                dc.DrawImage(m_bmpSource, m_mapRect);
            }

            m_state = RefState.None;
            Modified = false;
        }


        #region Public properties

        public Rect MapRect
        {
            get
            {
                return m_mapRect;
            }
        }

        public Drawing ZoomDrawing
        {
            get
            {
                return m_zoomDrawing;
            }
        }

        public BitmapSource Bitmap
        {
            get
            {
                return m_bmpSource;
            }
        }

        public MatrixTransform MapTrans
        {
            get
            {
                return m_mapTrans;
            }
        }

        public VisualElement MapVisual
        {
            get
            {
                return m_mapVisual;
            }
        }

        public RefState State
        {
            get
            {
                return m_state;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Add all visuals to parent visual nodes
        /// </summary>
        public void AddVisuals()
        {
            m_view.AddVisual(m_mapVisual);
            m_view.AddVisual(m_refVisual);
            m_view.AddVisual(m_pointVisuals);
            // Asks the view to compute the initial map-to-window transform for the map rectangle.
            m_view.CalcuTransform(m_mapRect, ref m_mapTrans, false);
        }

        /// <summary>
        /// Create a new geo reference point
        /// </summary>
        /// <param name="rp"></param>
        public VisualElement CreatePointVisual(RefPoint rp)
        {
            // The centre is the point's window position minus the current pan offset, because the
            // parent's translate adds it back. Example: Pos maps to (300,200) and the offset is
            // (50,0), so the centre is (250,200) and it shows at 300.
            Point pt;
            m_mapTrans.TryTransform(rp.Pos, out pt);
            pt.X -= m_pointTrans.X;
            pt.Y -= m_pointTrans.Y;
            EllipseGeometry ellipse = new EllipseGeometry(pt, m_pointRadius, m_pointRadius);

            VisualElement ve = new VisualElement(VisualType.GeoPoint, rp);
            using (DrawingContext dc = ve.RenderOpen())
            {
                dc.DrawGeometry(null, m_pointPen, ellipse);
            }

            rp.Visual = ve;

            return ve;
        }
        /// <summary>
        /// Translate current map
        /// </summary>
        public void TranslateBy(double dx, double dy)
        {
            // The map matrix and the point offset move by the same amount, so the circles follow
            // the map without being redrawn.
            Matrix m = m_mapTrans.Matrix;
            m.Translate(dx, dy);
            m_mapTrans.Matrix = m;

            m_pointTrans.X += dx;
            m_pointTrans.Y += dy;
        }

        /// <summary>
        /// Scale map visual at point
        /// </summary>
        public bool ScaleBy(double scale, Point pt)
        {
            bool bRet = false;
            Matrix m = m_mapTrans.Matrix;
            // Scales about pt, which is in window coordinates, so the point under pt stays fixed.
            m.ScaleAt(scale, scale, pt.X, pt.Y);

            // Rejects a zoom that would leave the map under 200 units wide by M11. Example: width
            // 1000 and M11 0.19 give 190, so nothing changes and false is returned.
            if (m_mapRect.Width * m.M11 > 200)
            {
                m_mapTrans.Matrix = m;
                bRet = true;

                // After scaling, the pan offset is folded into freshly computed centres.
                m_pointTrans.X = 0;
                m_pointTrans.Y = 0;
                foreach (VisualElement ve in m_pointVisuals.Children)
                {
                    RefreshPoint(ve);
                }
            }

            return bRet;
        }

        public void SaveLastTrans()
        {
            m_lastTrans = m_mapTrans.Matrix;
        }

        public void LoadLastTrans()
        {
            m_mapTrans.Matrix = m_lastTrans;

            m_pointTrans.X = 0;
            m_pointTrans.Y = 0;
            foreach (VisualElement ve in m_pointVisuals.Children)
            {
                RefreshPoint(ve);
            }
        }

        /// <summary>
        /// Refresh geo point visual
        /// </summary>
        public void RefreshPoint(VisualElement ve)
        {
            // Needs ve.Data to be a RefPoint and the drawing's first child to be the ellipse made
            // by CreatePointVisual; the existing ellipse is moved rather than re-rendered.
            Point pt;
            RefPoint rp = ve.Data as RefPoint;
            m_mapTrans.TryTransform(rp.Pos, out pt);
            pt.X -= m_pointTrans.X;
            pt.Y -= m_pointTrans.Y;
            ((((ve.Drawing.Children[0]) as GeometryDrawing).Geometry) as EllipseGeometry).Center = pt;
        }

        public void TransZoom(MatrixTransform trans)
        {
            m_zoomDrawing.Transform = trans;
        }
        /// <summary>
        /// Whether point is on map or not
        /// </summary>
        public bool IsInside(Point pt)
        {
            Point pt1;
            // Maps the window point back to map pixels before testing it against the pixel
            // rectangle.
            m_mapTrans.Inverse.TryTransform(pt, out pt1);

            return m_mapRect.Contains(pt1);
        }

        public Rect Bounds
        {
            get
            {
                // Bounds of the drawn content in the visual's own space, before m_mapTrans is
                // applied.
                return m_mapVisual.ContentBounds;
            }
        }

        /// <summary>
        /// Add this geo reference point
        /// </summary>
        public int AddRefPoint(Point pt)
        {
            Point pt1;

            // The click is stored in map pixels, so the point stays attached to the map through
            // later pans and zooms.
            m_mapTrans.Inverse.TryTransform(pt, out pt1);
            RefPoint rp = new RefPoint(pt1);
            rp.State = IpEditState.Append;

            m_points.Add(rp);

            VisualElement ve = CreatePointVisual(rp);
            m_pointVisuals.Children.Add(ve);
            // Anchors the rubber-band line at the click; RefMove then stretches its end.
            m_refLine.StartPoint = pt;
            m_refLine.EndPoint = pt;

            Selecting = true;

            // The count after adding, which is the new point's 1-based position.
            return m_points.Count;
        }

        public void RefMove( Point pt)
        {
            m_refLine.EndPoint = pt;
        }

        /// <summary>
        /// Returns a matrix that sends ptSo0 to ptDe0 and turns and stretches the So vector onto
        /// the De vector. It translates first, then rotates and scales about ptDe0. Example: So
        /// (0,0)-(10,0) and De (5,5)-(5,25) give a shift of (5,5), an angle of 90 and a scale of 2.
        /// The point (10,0) goes to (15,5), then (5,15), then (5,25). If the source points
        /// coincide, the length is zero and the scale is infinite or NaN.
        /// </summary>
        public Matrix CalcuTrans(Point ptSo0, Point ptSo1, Point ptDe0, Point ptDe1)
        {
            double dRot, dScale;
            Matrix transForm = Matrix.Identity;
            Vector vecSo = ptSo1 - ptSo0;
            Vector vecDe = ptDe1 - ptDe0;

            transForm.Translate(ptDe0.X - ptSo0.X, ptDe0.Y - ptSo0.Y);
            dRot = Vector.AngleBetween(vecSo, vecDe);
            dScale = vecDe.Length / vecSo.Length;
            transForm.RotateAt(dRot, ptDe0.X, ptDe0.Y);
            transForm.ScaleAt(dScale, dScale, ptDe0.X, ptDe0.Y);

            return transForm;
        }

        /// <summary>
        /// Calculate transform from map to world geo coordinate
        /// </summary>
        public void CalcuGeoTrans()
        {
            // Needs at least two points with Link set; only the first two are used.
            Point ptMap0, ptMap1, ptGeo0, ptGeo1;

            RefPoint rp0 = m_points[0];
            RefPoint rp1 = m_points[1];
            ptMap0 = rp0.Pos;
            // Flips Y so it runs upward from the bottom edge: with height 800, a pixel Y of 100
            // becomes 700.
            ptMap0.Y = m_mapRect.Height - ptMap0.Y;
            ptMap1 = rp1.Pos;
            ptMap1.Y = m_mapRect.Height - ptMap1.Y;

            // The link's Y becomes the x coordinate and its X the y coordinate.
            ptGeo0 = new Point(rp0.Link.Y, rp0.Link.X);
            ptGeo1 = new Point(rp1.Link.Y, rp1.Link.X);
            m_geoTrans = CalcuTrans(ptMap0, ptMap1, ptGeo0, ptGeo1);
        }

        /// <summary>
        /// Sends the first two points through the geo transform and then the view transform to get
        /// their window positions. It then fits m_mapTrans to them, using unflipped pixel positions
        /// because m_mapTrans works on raw pixels.
        /// </summary>
        public void CalcuWinTrans()
        {
            Point pt0, pt1, winPt;

            Point ptMap = m_points[0].Pos;
            ptMap.Y = m_mapRect.Height - ptMap.Y;
            pt0 = m_geoTrans.Transform(ptMap);
            m_view.Transform.TryTransform(pt0, out winPt);

            ptMap = m_points[1].Pos;
            ptMap.Y = m_mapRect.Height - ptMap.Y;
            pt0 = m_geoTrans.Transform(ptMap);
            m_view.Transform.TryTransform(pt0, out pt1);

            m_mapTrans.Matrix = CalcuTrans(m_points[0].Pos, m_points[1].Pos, winPt, pt1);

            m_pointTrans.X = 0;
            m_pointTrans.Y = 0;
            foreach (VisualElement ve in m_pointVisuals.Children)
            {
                RefreshPoint(ve);
            }
        }

        /// <summary>
        /// Reference geo map to Geo point
        /// </summary>
        public void RefTrans(Geo2dPoint gpDest)
        {
            Point pt1;

            // The destination's window position, with the same Y-to-x swap used elsewhere.
            m_view.Transform.TryTransform(new Point(gpDest.Y, gpDest.X), out pt1);
            Point ptMap0;

            RefPoint rp0 = m_points[0];
            m_mapTrans.TryTransform(rp0.Pos, out ptMap0);

            // With one point, the map is only shifted so that point lands on the destination, with
            // no rotation or scale.
            if (m_points.Count == 1)
            {
                Vector vec = pt1 - ptMap0;
                TranslateBy(vec.X, vec.Y);
                rp0.Link = gpDest;
                m_state = RefState.Translated;

                RefReset();
                
            }
            else
            {
                // Otherwise the second point takes the link, and any points past the second are
                // ignored by the transforms.
                RefPoint rp1 = m_points[1];
                rp1.Link = gpDest;

                CalcuGeoTrans();

                Point ptGeo0;
                m_view.Transform.TryTransform(new Point(rp0.Link.Y, rp0.Link.X), out ptGeo0);
                Point ptGeo1;
                m_view.Transform.TryTransform(new Point(rp1.Link.Y, rp1.Link.X), out ptGeo1);
                // Fits the window transform straight from both linked points in window
                // coordinates, rather than through CalcuWinTrans.
                m_mapTrans.Matrix = CalcuTrans(rp0.Pos, rp1.Pos, ptGeo0, ptGeo1);

                m_pointTrans.X = 0;
                m_pointTrans.Y = 0;
                foreach (VisualElement ve in m_pointVisuals.Children)
                {
                    RefreshPoint(ve);
                }

                m_state = RefState.Transformed;

                RefReset();
            }

            Modified = true;
        }

        public bool IsLinked()
        {
            return (m_state == RefState.Translated || m_state == RefState.Transformed);
        }

        /// <summary>
        /// Reset reference point selecting
        /// </summary>
        public void RefReset()
        {
            Selecting = false;
            m_refLine.StartPoint = m_FarAway;
            m_refLine.EndPoint = m_FarAway;
        }

        /// <summary>
        /// Cancel ref point insertion
        /// </summary>
        public void CancelRef()
        {
            // Only a point still being linked is removed; linked points survive a cancel.
            if (Selecting && m_points.Count > 0)
            {
                RefPoint rp = m_points[m_points.Count - 1];
                m_pointVisuals.Children.Remove(rp.Visual);
                m_points.Remove(rp);
            }

            RefReset();

            // The geo transform is reset even when no point was removed.
            m_geoTrans.SetIdentity();
        }

        public void ClearRef()
        {
            RefReset();

            m_pointVisuals.Children.Clear();
            m_points.Clear();

            // Returns the map to the view's initial fit.
            m_view.CalcuTransform(m_mapRect, ref m_mapTrans, false);

            m_pointTrans.X = 0;
            m_pointTrans.Y = 0;

            m_geoTrans.SetIdentity();
            m_state = RefState.None;
            Modified = true;
        }

        /// <summary>
        /// Needs at least two points. Writes 10 doubles (80 bytes): the six geo matrix values in
        /// the order M11, M21, M12, M22, OffsetX, OffsetY, then both points' Y-flipped positions.
        /// Links are not written.
        /// </summary>
        public void SaveTrans(string transFile)
        {
            Point pt0, pt1;

            RefPoint p0, p1;
            p0 = m_points[0];
            p1 = m_points[1];
            pt0 = p0.Pos;
            pt0.Y = m_mapRect.Height - pt0.Y;
            pt1 = p1.Pos;
            pt1.Y = m_mapRect.Height - pt1.Y;

            using (BinaryWriter bw = new BinaryWriter(File.Open(transFile, FileMode.Create)))
            {
                bw.Write(m_geoTrans.M11);
                bw.Write(m_geoTrans.M21);
                bw.Write(m_geoTrans.M12);
                bw.Write(m_geoTrans.M22);
                bw.Write(m_geoTrans.OffsetX);
                bw.Write(m_geoTrans.OffsetY);
                bw.Write(pt0.X);
                bw.Write(pt0.Y);
                bw.Write(pt1.X);
                bw.Write(pt1.Y);

                bw.Flush();
            }
        }

        public void LoadTrans(string transFile)
        {
            using (BinaryReader br = new BinaryReader(File.Open(transFile, FileMode.Open)))
            {
                // Reads in the same order SaveTrans writes.
                m_geoTrans.M11 = br.ReadDouble();
                m_geoTrans.M21 = br.ReadDouble();
                m_geoTrans.M12 = br.ReadDouble();
                m_geoTrans.M22 = br.ReadDouble();
                m_geoTrans.OffsetX = br.ReadDouble();
                m_geoTrans.OffsetY = br.ReadDouble();

                for (int i = 0; i < 2; i++)
                {
                    Point pt0;

                    RefPoint rp;
                    // C# evaluates arguments left to right, so X is read before Y; Y is flipped
                    // back to pixel rows.
                    pt0 = new Point(br.ReadDouble(), m_mapRect.Height - br.ReadDouble());
                    rp = new RefPoint(pt0);
                    m_points.Add(rp);

                    VisualElement ve = CreatePointVisual(rp);
                    m_pointVisuals.Children.Add(ve);
                }
            }

            // With no links stored, the window transform is rebuilt from the loaded geo matrix and
            // the first two entries of m_points.
            CalcuWinTrans();

            m_state = RefState.Transformed;
        }
        #endregion
    }
}
