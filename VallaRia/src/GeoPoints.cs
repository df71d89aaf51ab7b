/*
 * Keeps a list of survey points read from a binary file and draws each one as a small circle with
 * a label into two container visuals on a GeoView. It also handles picking, highlighting, panning
 * and rescaling of those points. CreateVisual builds each circle together with its label and links
 * them, so later refreshes can reach the label from the circle. Both containers share one
 * translate transform: panning only shifts that offset, while Scale zeroes it and recomputes every
 * position from the view transform. At most one point is selected, held in m_singleSelect and
 * reported through ShowPkz, and DrawZoom repaints the points near a zoom window's centre into that
 * window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;

namespace VallaRia
{
    public class GeoPoints
    {
        readonly double m_pointRadius = 2.5;
        /// <summary>
        /// Pick tolerance in screen units. SelectSingle divides it by the view scale M11 to get a
        /// geo distance, e.g. 15 at M11 = 3 gives 5.
        /// </summary>
        double m_searchRadius = 15;

        List<Geo2dPoint> m_points;
        /// <summary>
        /// Bounding box of the loaded points in (Y, X) order. It stays Rect.Empty until LoadFile
        /// reads a point, then grows with each point read.
        /// </summary>
        Rect m_bounds;

        /// <summary>
        /// Shared pan offset for both containers. Positions are drawn with it subtracted, so the
        /// container transform adds it back and each point appears at its view-transformed spot.
        /// </summary>
        TranslateTransform m_translate;

        Pen m_pointPen;
        Pen m_selectPen;
        GeoView m_view;

        VisualElement m_singleSelect;
        VisualElement m_pointVisuals;
        VisualElement m_textVisuals;

        /// <summary>
        /// SetVisible hides a layer by shifting it 10000 units to the left rather than removing its
        /// children.
        /// </summary>
        readonly TranslateTransform m_transFarAway;
        GrTextDef m_textDef;
        public ShowSelectPkz ShowPkz;
        /// <summary>
        /// Ensures the containers are added to the view only once, even though DrawPoints runs
        /// again from ChangeColor.
        /// </summary>
        bool m_visualAdded;

        public GeoPoints(GeoView view)
        {
            m_view = view;
            m_points = new List<Geo2dPoint>();
            m_bounds = Rect.Empty;
            m_translate = new TranslateTransform(0, 0);
            m_pointPen = new Pen(new SolidColorBrush(ParamData.SelColor), 1);
            m_selectPen = new Pen(Brushes.Blue, 1);
            m_pointVisuals = new VisualElement(VisualType.VisualContainer) { Transform = m_translate };
            m_textVisuals = new VisualElement(VisualType.VisualContainer) { Transform = m_translate };
            m_textDef = new GrTextDef(ParamData.SelColor, "Tahoma", GrTextStyle.Normal, 10);
            m_singleSelect = null;
            m_transFarAway = new TranslateTransform(-10000, 0);
        }

        public List<Geo2dPoint> Points { get => m_points; }
        public VisualElement SelectPoint { get => m_singleSelect; }
        public Rect Bounds { get => m_bounds; }
        #region Create

        /// <summary>
        /// Scans linearly for a point whose three Pkz codes all match exactly; returns false when
        /// the list is empty.
        /// </summary>
        public bool PointExists(string pkz0, string pkz1, string pkz2)
        {
            bool bOk = false;
            foreach (var p in m_points)
            {
                if (p.Pkz0 == pkz0 && p.Pkz1 == pkz1 && p.Pkz2 == pkz2)
                {
                    bOk = true;
                    break;
                }
            }
            return bOk;
        }

        /// <summary>
        /// The point is passed as (Y, X), so its Y becomes the horizontal input. The result is a
        /// circle visual plus a separate label visual reached through ve.Link. The formatted label
        /// is cached in gp.FmtText for later redraws, and the caller adds both visuals to the
        /// containers.
        /// </summary>
        public VisualElement CreateVisual(Geo2dPoint gp)
        {
            var tfm = m_view.Transform;
            tfm.TryTransform(new Point(gp.Y, gp.X), out Point ptTf);
            ptTf.X -= m_translate.X;
            ptTf.Y -= m_translate.Y;
            EllipseGeometry ellipse = new EllipseGeometry(ptTf, m_pointRadius, m_pointRadius);
            VisualElement ve = new VisualElement(VisualType.DigitPoint, gp);
            using (DrawingContext dc = ve.RenderOpen())
                dc.DrawGeometry(null, m_pointPen, ellipse);
            gp.Visual = ve;
            VisualElement ve1 = new VisualElement(VisualType.DigitText, gp);
            using (DrawingContext dc = ve1.RenderOpen())
            {
                gp.FmtText = m_textDef.FormatText(gp.GetPnr());
                // The label sits 5 units right of and 7 units above the circle centre;
                // RefreshPoint and DrawZoom use the same offset.
                ptTf.X += 5;
                ptTf.Y -= 7;
                dc.DrawText(gp.FmtText, ptTf);
            }
            ve.Link = ve1;
            return ve;
        }

        /// <summary>
        /// Expects a visual built by CreateVisual, whose first drawing child holds the ellipse. It
        /// moves that ellipse's centre in place and redraws the linked label from the cached
        /// FmtText.
        /// </summary>
        public void RefreshPoint(VisualElement ve)
        {
            Geo2dPoint gp = ve.Data as Geo2dPoint;
            m_view.Transform.TryTransform(new Point(gp.Y, gp.X), out Point ptTf);
            ptTf.X -= m_translate.X;
            ptTf.Y -= m_translate.Y;
            GeometryDrawing gmp = ve.Drawing.Children[0] as GeometryDrawing;
            ((EllipseGeometry)gmp.Geometry).Center = ptTf;
            using (DrawingContext dc = (ve.Link as VisualElement).RenderOpen())
            {
                ptTf.X += 5;
                ptTf.Y -= 7;
                dc.DrawText(gp.FmtText, ptTf);
            }
        }
        #endregion
        #region Draw

        /// <summary>
        /// Creates fresh visuals for every point and appends them to the containers. Visuals
        /// already present stay unless ClearVisuals ran first.
        /// </summary>
        public void DrawPoints()
        {
            foreach (var p in m_points)
            {
                VisualElement ve = CreateVisual(p);
                m_pointVisuals.Children.Add(ve);
                VisualElement ve1 = ve.Link as VisualElement;
                m_textVisuals.Children.Add(ve1);
            }
            if (!m_visualAdded)
            {
                m_view.AddVisual(m_pointVisuals);
                m_view.AddVisual(m_textVisuals);
                m_visualAdded = true;
            }
        }

        public void DrawZoom(GeoZoom zoom, GeoMap map)
        {
            MatrixTransform tfm0 = zoom.Transform;
            var m21 = map.MapTrans.Matrix;
            m21.Invert();
            // Geo coordinates reach zoom coordinates in three steps: the view transform, then the
            // inverse of the map's MapTrans, then the zoom transform.
            Matrix tfm = Matrix.Multiply(Matrix.Multiply(m_view.Transform.Matrix, m21), tfm0.Matrix);
            m_view.Transform.Inverse.TryTransform(zoom.Center, out Point geoCenter);
            // Distances are compared in geo units against 68 divided by the zoom scale M11, e.g.
            // 17 when M11 = 4.
            double rad = 68 / tfm0.Matrix.M11;
            // Reopening the zoom's point visual replaces whatever it drew before, so each call
            // repaints it completely.
            DrawingContext dcCont = zoom.Points.RenderOpen();
            # region Zoom inside
            foreach (var gp in m_points)
            {
                double dx = gp.Y - geoCenter.X;
                double dy = gp.X - geoCenter.Y;
                if (Math.Sqrt(dx * dx + dy * dy) < rad)
                {
                    Point ptTf = tfm.Transform(new Point(gp.Y, gp.X));
                    EllipseGeometry ellipse = new EllipseGeometry(ptTf, m_pointRadius, m_pointRadius);
                    dcCont.DrawGeometry(null, m_pointPen, ellipse);
                    ptTf.X += 5;
                    ptTf.Y -= 7;
                    dcCont.DrawText(gp.FmtText, ptTf);
                }
            }
            #endregion

            dcCont.Close();
            // The zoom's selection is cleared and restored only when the selected point lies
            // within the same radius as the drawn points.
            zoom.Unselect();
            if (m_singleSelect != null)
            {
                Geo2dPoint sp = m_singleSelect.Data as Geo2dPoint;
                double dx = sp.Y - geoCenter.X;
                double dy = sp.X - geoCenter.Y;
                if (Math.Sqrt(dx * dx + dy * dy) < rad)
                {
                    zoom.Select(m_singleSelect);
                }
            }
        }
        #endregion
        #region Move

        /// <summary>
        /// Panning only shifts the shared transform; circles and labels keep their drawn
        /// coordinates.
        /// </summary>
        public void Move(double dx, double dy)
        {
            m_translate.X += dx;
            m_translate.Y += dy;
        }

        /// <summary>
        /// Meant for after the view transform changes: it zeroes the pan, then recomputes every
        /// circle and label from the new transform. The selected point is redrawn afterwards so it
        /// keeps its filled look.
        /// </summary>
        public void Scale()
        {
            m_translate.X = 0;
            m_translate.Y = 0;
            foreach (VisualElement ve in m_pointVisuals.Children)
            {
                if (ve.Type == VisualType.DigitPoint)
                    RefreshPoint(ve);
            }
            if (m_singleSelect != null) RedrawPoint(m_singleSelect);
        }

        /// <summary>
        /// Converts the click to geo coordinates and takes the first point in child order inside
        /// the search radius, which is not necessarily the nearest one. The current selection is
        /// always cleared first, raising ShowPkz(null). Returns the new selection or null.
        /// </summary>
        public VisualElement SelectSingle(Point pt, bool keep = false)
        {
            double dx, dy;
            double dist;
            double minDist = double.MaxValue;
            Point locPt;
            VisualElement veTemp = null;
            VisualElement veOld = m_singleSelect;
            UnselectSingle();
            double searchRadius = m_searchRadius / m_view.Transform.Matrix.M11;
            m_view.Transform.Inverse.TryTransform(pt, out locPt);
            foreach (VisualElement ve in m_pointVisuals.Children)
            {
                Geo2dPoint gp = ve.Data as Geo2dPoint;
                dx = gp.Y - locPt.X;
                dy = gp.X - locPt.Y;
                dist = Math.Sqrt(dx * dx + dy * dy);
                if (dist < minDist) minDist = dist;
                if (dist < searchRadius)
                {
                    veTemp = ve;
                    break;
                }
            }
            if (veTemp != null)
            {
                // Clicking the already selected point leaves it unselected, since UnselectSingle
                // ran above, but ShowPkz is still raised for it; with keep it is selected again.
                if (veTemp != veOld || keep)
                {
                    veTemp.Selected = true;
                    m_singleSelect = veTemp;
                    RedrawPoint(m_singleSelect);
                }
                if (ShowPkz != null) ShowPkz(veTemp);
            }
            return m_singleSelect;
        }

        /// <summary>
        /// Marks and redraws the given visual as selected without a hit test and without raising
        /// ShowPkz.
        /// </summary>
        public void SelectSingle(VisualElement veSel)
        {
            veSel.Selected = true;
            m_singleSelect = veSel;
            RedrawPoint(m_singleSelect);
        }

        /// <summary>
        /// Resets the flag and redraws the point as unselected before forgetting it. ShowPkz(null)
        /// is raised even when nothing was selected.
        /// </summary>
        public void UnselectSingle()
        {
            if (m_singleSelect != null)
            {
                m_singleSelect.Selected = false;
                RedrawPoint(m_singleSelect);
                m_singleSelect = null;
            }
            if (ShowPkz != null) ShowPkz(null);
        }

        /// <summary>
        /// Re-centres and repaints only the circle, not its label: it is filled blue when selected
        /// and outlined with the point pen otherwise. The ellipse is taken from the existing
        /// drawing before RenderOpen replaces it.
        /// </summary>
        public void RedrawPoint(VisualElement veSel)
        {
            Geo2dPoint gp = veSel.Data as Geo2dPoint;
            m_view.Transform.TryTransform(new Point(gp.Y, gp.X), out Point ptTf);
            ptTf.X -= m_translate.X;
            ptTf.Y -= m_translate.Y;
            GeometryDrawing gmp = veSel.Drawing.Children[0] as GeometryDrawing;
            EllipseGeometry ellipse = (gmp.Geometry as EllipseGeometry);
            ellipse.Center = ptTf;
            using (DrawingContext dc = veSel.RenderOpen())
            {
                if (veSel.Selected) dc.DrawGeometry(m_selectPen.Brush, m_selectPen, ellipse);
                else dc.DrawGeometry(null, m_pointPen, ellipse);
            }
        }
        #endregion
        #region Load_Save
        /// <summary>
        /// Reads records until the end of the stream and appends them to points already in the
        /// list, while the bounds restart empty. Any exception stops reading and shows its message;
        /// points read before the failure are kept.
        /// </summary>
        public void LoadFile(string fileName)
        {
            m_bounds = Rect.Empty;
            try
            {
                using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(fileName)))
                {
                    while (binaryReader.BaseStream.Position < binaryReader.BaseStream.Length)
                    {
                        Geo2dPoint gp = new Geo2dPoint();
                        gp.Read(binaryReader);
                        
                        m_points.Add(gp);
                        if (m_bounds.IsEmpty) m_bounds = new Rect(gp.Y, gp.X, 0, 0);
                        else m_bounds.Union(new Point(gp.Y, gp.X));
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public void SaveFile(string fileName)
        {
            // Only points with a negative Id or in Edit state are written. The file is created or
            // overwritten even when no point matches.
            var selectPoints = m_points.Where(p => (p.Id < 0) || (p.State == IpEditState.Edit));
            using (var writePoints = new BinaryWriter(File.Open(fileName, FileMode.Create)))
            {
                foreach (var p in selectPoints)
                {
                    p.Write(writePoints);
                    writePoints.Flush();
                }
            }
        }
        #endregion
        #region Visibility

        /// <summary>
        /// Showing a layer restores the shared pan transform, so it again follows Move.
        /// </summary>
        public void SetVisible(bool pointVisible, bool textVisible)
        {
            if (pointVisible) m_pointVisuals.Transform = m_translate;
            else m_pointVisuals.Transform = m_transFarAway;
            if (textVisible) m_textVisuals.Transform = m_translate;
            else m_textVisuals.Transform = m_transFarAway;
        }
        #endregion
        #region Attributes

        /// <summary>
        /// An empty string for a code matches any value, and results are ordered by PointComparer.
        /// The query is deferred, so it runs against m_points as they are when enumerated.
        /// </summary>
        public IEnumerable<Geo2dPoint> FilterPoints(string pkz0, string pkz1, string pkz2)
        {
            var comp = new PointComparer();
            var filtered = m_points.Where(p =>
            {
                if ((pkz0 == "" || p.Pkz0 == pkz0) && (pkz1 == "" || p.Pkz1 == pkz1) && (pkz2 == "" || p.Pkz2 == pkz2)) return true;
                return false;
            }).OrderBy(p => p, comp);
            return filtered;
        }

        public Geo2dPoint SelectGeo2d
        {
            get
            {
                return m_singleSelect.Data as Geo2dPoint;
            }
        }
        #endregion
        #region Init

        public void ClearVisuals()
        {
            // Unselecting first redraws the selected point and notifies ShowPkz before the visuals
            // are dropped.
            UnselectSingle();
            m_pointVisuals.Children.Clear();
            m_textVisuals.Children.Clear();
        }

        /// <summary>
        /// The pen and text definition are fixed into each drawing when it is created, so all point
        /// visuals are rebuilt to apply the new colour.
        /// </summary>
        public void ChangeColor(Color colNew)
        {
            ClearVisuals();
            m_pointPen = new Pen(new SolidColorBrush(colNew), 1);
            m_textDef = new GrTextDef(colNew, "Tahoma", GrTextStyle.Normal, 10);
            DrawPoints();
        }
        #endregion
    }
}
