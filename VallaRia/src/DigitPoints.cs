/*
 * Keeps the digitized points of a view and their WPF drawings. Each point gets a circle visual and
 * a linked label visual, placed in two container visuals that share one pan transform. Creating,
 * refreshing and redrawing a point all map its (Y, X) through the view transform and subtract the
 * current pan. Selection is either one point picked by a click radius or a set picked by a
 * geometry. Added, edited and deleted points are tracked, so SaveFile and SaveDeletePoints can
 * write only the changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace VallaRia
{
    public class DigitPoints
    {
        private List<Geo2dPoint> m_points;
        /// <summary>
        /// Pan offset shared by both container visuals. Move adds to it and Scale resets it, so
        /// every drawn position subtracts its value at draw time and lands correctly once the
        /// transform is applied.
        /// </summary>
        private TranslateTransform m_translate;
        private readonly double m_pointRadius = 2.5;
        public Pen m_pointPen;
        private Pen m_selectPen;
        private DigitView m_view;
        /// <summary>
        /// The one point chosen by click, or null. It is kept apart from m_selectVisuals, which
        /// holds the points chosen by SelectPoints.
        /// </summary>
        private VisualElement m_singleSelect;
        /// <summary>
        /// Containers whose children are the point circles and the labels. Each is added to the
        /// view once, by the first DrawPoints call.
        /// </summary>
        private VisualElement m_pointVisuals;
        private VisualElement m_textVisuals;
        private List<VisualElement> m_selectVisuals;
        /// <summary>
        /// Click tolerance in screen units; SelectSingle divides it by the view scale to get model
        /// units.
        /// </summary>
        private double m_searchRadius = 5;
        /// <summary>
        /// Swapped in by SetVisible to hide a container by shifting it far to the left instead of
        /// removing it.
        /// </summary>
        private readonly TranslateTransform m_transFarAway;
        /// <summary>
        /// Collects identifiers through CheckPkz and holds the counter that AddPoint decrements for
        /// new ids.
        /// </summary>
        private LastPkz m_lastPkz;
        /// <summary>
        /// Ids of deleted points that had a positive id, written out by SaveDeletePoints.
        /// </summary>
        private List<int> m_deletePoints;
        private bool m_visualAdded;
        private GrTextDef m_textDef;

        public DigitPoints(DigitView view)
        {
            m_view = view;
            m_points = new List<Geo2dPoint>();
            m_translate = new TranslateTransform(0, 0);
            m_pointPen = new Pen(new SolidColorBrush(ParamData.SelColor), 1);
            m_selectPen = new Pen(Brushes.Blue, 1);
            m_pointVisuals = new VisualElement(VisualType.Digit);
            m_pointVisuals.Transform = m_translate;
            m_textVisuals = new VisualElement(VisualType.Digit);
            m_textVisuals.Transform = m_translate;
            m_selectVisuals = new List<VisualElement>();
            m_textDef = new GrTextDef(ParamData.SelColor, "Tahoma", GrTextStyle.Normal, 10);
            m_singleSelect = null;
            m_transFarAway = new TranslateTransform(-10000, 0);
            m_lastPkz = new LastPkz();
            m_deletePoints = new List<int>();
        }

        /// <summary>
        /// Adds four fixed sample points to the model only; no visuals exist until DrawPoints runs.
        /// </summary>
        public void Test()
        {
            AddPoint(new Geo2dPoint(1, "1000", "1", "50", 300, 200));
            AddPoint(new Geo2dPoint(2, "2000", "2", "51", 600, 200));
            AddPoint(new Geo2dPoint(3, "3000", "3", "53", 300, 400));
            AddPoint(new Geo2dPoint(4, "4000", "4", "54", 600, 400));
        }

        public List<Geo2dPoint> Points { get { return m_points; } }

        public VisualElement SelectPoint { get { return m_singleSelect; } }

        public List<VisualElement> SelectVisuals { get { return m_selectVisuals; } }

        public void AddPoint(Geo2dPoint gp)
        {
            m_points.Add(gp);
        }

        /// <summary>
        /// Linear search by id; returns the first match, or null.
        /// </summary>
        public Geo2dPoint FindPoint(int pid)
        {
            Geo2dPoint gpFind = null;

            foreach (Geo2dPoint gp in m_points)
            {
                if (gp.Id == pid)
                {
                    gpFind = gp;
                    break;
                }
            }

            return gpFind;
        }

        public bool PointExists(string pkz0, string pkz1, string pkz2)
        {
            bool exists = false;

            foreach (Geo2dPoint gp in m_points)
            {
                if (gp.Pkz0 == pkz0 && gp.Pkz1 == pkz1 && gp.Pkz2 == pkz2)
                {
                    exists = true;
                    break;
                }
            }

            return exists;
        }

        public void GetLastPkz(out int pkz0, out int pkz1, out int pkz2)
        {
            pkz0 = m_lastPkz.Pkz0;
            pkz1 = m_lastPkz.Pkz1;
            pkz2 = m_lastPkz.Pkz2;
        }

        /// <summary>
        /// Builds the circle visual for gp and a label visual linked through Link, and stores the
        /// circle in gp.Visual. The caller adds both to the containers. Sets gp.FmtText, which
        /// DrawZoom and RefreshPoint later reuse.
        /// </summary>
        public VisualElement CreateVisual(Geo2dPoint gp)
        {
            Point ptFrom = new Point();
            // Model axes are swapped on the way in: gp.Y becomes the horizontal and gp.X the
            // vertical input of the view transform.
            m_view.Transform.TryTransform(new Point(gp.Y, gp.X), out ptFrom);
            // Subtracting the pan cancels the container's transform. With a pan of (20, 0), a
            // point mapping to (100, 50) is drawn at (80, 50) and shown at (100, 50).
            ptFrom.X -= m_translate.X;
            ptFrom.Y -= m_translate.Y;
            EllipseGeometry penPoint = new EllipseGeometry(ptFrom, m_pointRadius, m_pointRadius);

            VisualElement veVisual = new VisualElement(VisualType.DigitPoint, gp);

            using (DrawingContext dc = veVisual.RenderOpen())
            {
                dc.DrawGeometry(null, m_pointPen, penPoint);
            }

            gp.Visual = veVisual;

            VisualElement veText = new VisualElement(VisualType.DigitText, gp);

            using (DrawingContext dcText = veText.RenderOpen())
            {
                gp.FmtText = m_textDef.FormatText(gp.GetPnr());
                // The label sits 5 units right of and 7 units above the circle centre.
                ptFrom.X += 5;
                ptFrom.Y -= 7;
                dcText.DrawText(gp.FmtText, ptFrom);
            }

            veVisual.Link = veText;

            return veVisual;
        }

        /// <summary>
        /// Moves an existing circle to the current view transform and pan without rebuilding it,
        /// then redraws the label at the new place. Needs gp.FmtText and ve.Link set by
        /// CreateVisual.
        /// </summary>
        public void RefreshPoint(VisualElement ve)
        {
            Point ptFrom = new Point();

            Geo2dPoint gp = ve.Data as Geo2dPoint;
            m_view.Transform.TryTransform(new Point(gp.Y, gp.X), out ptFrom);
            ptFrom.X -= m_translate.X;
            ptFrom.Y -= m_translate.Y;

            DrawingVisual vePoint = ve as DrawingVisual;
            // The recorded drawing holds one GeometryDrawing around the ellipse, so changing that
            // ellipse's Center moves the drawn circle in place.
            GeometryDrawing gd = vePoint.Drawing.Children[0] as GeometryDrawing;
            EllipseGeometry ellPoint = gd.Geometry as EllipseGeometry;
            ellPoint.Center = ptFrom;

            DrawingVisual veText = ve.Link as DrawingVisual;

            using (DrawingContext dc = veText.RenderOpen())
            {
                ptFrom.X += 5;
                ptFrom.Y -= 7;
                dc.DrawText(gp.FmtText, ptFrom);
            }
        }

        /// <summary>
        /// Creates fresh visuals for every point and appends them. Existing children are kept, so
        /// calling it twice without ClearVisuals draws each point twice.
        /// </summary>
        public void DrawPoints()
        {
            foreach (Geo2dPoint gp in m_points)
            {
                VisualElement ve = CreateVisual(gp);
                m_pointVisuals.Children.Add(ve);
                VisualElement veText = ve.Link as VisualElement;
                m_textVisuals.Children.Add(veText);
            }

            // The containers go into the view only once; later calls just refill them.
            if (!m_visualAdded)
            {
                m_view.AddVisual(m_pointVisuals);
                m_view.AddVisual(m_textVisuals);
                m_visualAdded = true;
            }
        }

        /// <summary>
        /// Draws into the zoom's Points visual the points lying within a circle around the zoom
        /// centre. It uses the zoom's own transform, not the view's, then shows the single
        /// selection there if it falls inside.
        /// </summary>
        public void DrawZoom(DigitZoom zoom)
        {
            double dx, dy;
            Point ptcenter, ptFrom;
            MatrixTransform transTrans = zoom.Transform;
            // The centre is mapped back to model space so distances compare with gp coordinates.
            // The radius 68 is divided by the zoom scale M11, so at M11 = 4 it covers 17 model
            // units.
            transTrans.Inverse.TryTransform(zoom.Center, out ptcenter);
            double zoomRad = 68 / transTrans.Matrix.M11;
            DrawingContext dc = zoom.Points.RenderOpen();

            foreach (Geo2dPoint gp in m_points)
            {
                dx = gp.Y - ptcenter.X;
                dy = gp.X - ptcenter.Y;

                if (Math.Sqrt(dx * dx + dy * dy) < zoomRad)
                {
                    transTrans.TryTransform(new Point(gp.Y, gp.X), out ptFrom);
                    EllipseGeometry penPoint = new EllipseGeometry(ptFrom, m_pointRadius, m_pointRadius);
                    dc.DrawGeometry(null, m_pointPen, penPoint);
                    ptFrom.X += 5;
                    ptFrom.Y -= 7;
                    // FmtText comes from CreateVisual, so points need visuals before a zoom is
                    // drawn.
                    dc.DrawText(gp.FmtText, ptFrom);
                }
            }

            dc.Close();

            zoom.Unselect();

            if (m_singleSelect != null)
            {
                Geo2dPoint gp = m_singleSelect.Data as Geo2dPoint;
                dx = gp.Y - ptcenter.X;
                dy = gp.X - ptcenter.Y;

                if (Math.Sqrt(dx * dx + dy * dy) < zoomRad)
                {
                    zoom.Select(m_singleSelect, false);
                }
            }
        }

        /// <summary>
        /// Pans both containers by changing the shared transform only; no child is redrawn.
        /// </summary>
        public void Move(double dx, double dy)
        {
            m_translate.X += dx;
            m_translate.Y += dy;
        }

        /// <summary>
        /// Resets the pan to zero and recomputes every circle and label straight from the view
        /// transform, so the offsets baked into the drawings match the zero translate.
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

            if (m_singleSelect != null)
            {
                RedrawPoint(m_singleSelect);
            }
        }

        /// <summary>
        /// Selects the first point within m_searchRadius screen units of pt, e.g. 2.5 model units
        /// at M11 = 2. ClearSelects drops every selection first, and a hit on the already selected
        /// point is not reselected, so clicking it toggles it off and null is returned. A miss also
        /// returns null.
        /// </summary>
        public VisualElement SelectSingle(Point pt)
        {
            VisualElement veSelect = null;
            VisualElement veSel = m_singleSelect;

            ClearSelects();
            double searchRad = m_searchRadius / m_view.Transform.Matrix.M11;
            Point ptcenter;
            m_view.Transform.Inverse.TryTransform(pt, out ptcenter);

            // Visuals are tested in the order added, so of two overlapping points the earlier one
            // wins.
            foreach (VisualElement ve in m_pointVisuals.Children)
            {
                Geo2dPoint gp = ve.Data as Geo2dPoint;
                double dx = gp.Y - ptcenter.X;
                double dy = gp.X - ptcenter.Y;

                if (Math.Sqrt(dx * dx + dy * dy) < searchRad)
                {
                    veSelect = ve;
                    break;
                }
            }

            if (veSelect != null && veSelect != veSel)
            {
                veSelect.Selected = true;
                m_singleSelect = veSelect;
                RedrawPoint(m_singleSelect);
            }

            return m_singleSelect;
        }

        /// <summary>
        /// Selects veSel regardless of position, after clearing every other selection.
        /// </summary>
        public void SelectSingle(VisualElement veSel)
        {
            ClearSelects();
            veSel.Selected = true;

            m_singleSelect = veSel;
            RedrawPoint(m_singleSelect);
        }

        public void UnselectSingle()
        {
            if (m_singleSelect != null)
            {
                m_singleSelect.Selected = false;
                RedrawPoint(m_singleSelect);
                m_singleSelect = null;
            }
        }

        /// <summary>
        /// Recomputes the circle centre as RefreshPoint does, then re-renders the visual. It is
        /// filled with the selection brush when Selected and outlined with the point pen otherwise.
        /// The label is left untouched.
        /// </summary>
        public void RedrawPoint(VisualElement veSel)
        {
            Point ptFrom;

            Geo2dPoint gp = veSel.Data as Geo2dPoint;
            m_view.Transform.TryTransform(new Point(gp.Y, gp.X), out ptFrom);
            ptFrom.X -= m_translate.X;
            ptFrom.Y -= m_translate.Y;

            DrawingVisual dv = veSel as DrawingVisual;
            GeometryDrawing gd = dv.Drawing.Children[0] as GeometryDrawing;
            EllipseGeometry ellPoint = gd.Geometry as EllipseGeometry;
            ellPoint.Center = ptFrom;

            // RenderOpen replaces the drawing, but the new content again wraps ellPoint as its
            // first child, so later RefreshPoint calls still find and move it.
            using (DrawingContext dc = veSel.RenderOpen())
            {
                if (veSel.Selected)
                {
                    dc.DrawGeometry(m_selectPen.Brush, m_selectPen, ellPoint);
                }

                else
                {
                    dc.DrawGeometry(null, m_pointPen, ellPoint);
                }
            }
        }

        /// <summary>
        /// Adds a point at screen position pt. It is converted to model space with the inverse view
        /// transform, takes its id from the decremented counter and is marked Append. It gets
        /// visuals at once, so it shows without DrawPoints.
        /// </summary>
        public void AddPoint(Point pt, string pkz0, string pkz1, string pkz2)
        {
            Point ptpoint;

            m_view.Transform.Inverse.TryTransform(pt, out ptpoint);

            // Pre-decrement: a counter at -3 gives the new point id -4.
            int pid = --m_lastPkz.AutoId;
            Geo2dPoint gp = new Geo2dPoint(pid , pkz0, pkz1, pkz2, ptpoint.X, ptpoint.Y);
            gp.State = IpEditState.Append;
            m_points.Add(gp);
            m_lastPkz.CheckPkz(gp.Pkz0, gp.Pkz1, gp.Pkz2);

            VisualElement ve = CreateVisual(gp);
            m_pointVisuals.Children.Add(ve);
            VisualElement veText = ve.Link as VisualElement;
            m_textVisuals.Children.Add(veText);
        }

        /// <summary>
        /// Removes one point and its two visuals. Only positive ids are remembered for
        /// SaveDeletePoints. It then unselects the single selection, whichever point that is.
        /// </summary>
        public void DeletePoint(VisualElement veSel)
        {
            Geo2dPoint gp = veSel.Data as Geo2dPoint;

            if (gp.Id > 0)
            {
                m_deletePoints.Add(gp.Id);
            }

            m_points.Remove(gp);
            m_textVisuals.Children.Remove(veSel.Link as VisualElement);
            m_pointVisuals.Children.Remove(veSel);
            UnselectSingle();
        }

        /// <summary>
        /// Moves the point to the screen position ptNew, writing the axes swapped back into gp
        /// (screen X into gp.Y), and marks it Edit so SaveFile writes it.
        /// </summary>
        public void EditPoint(VisualElement veSel, Point ptNew)
        {
            Point ptpoint;

            Geo2dPoint gp = veSel.Data as Geo2dPoint;
            m_view.Transform.Inverse.TryTransform(ptNew, out ptpoint);
            gp.Y = ptpoint.X;
            gp.X = ptpoint.Y;
            gp.FmtText = m_textDef.FormatText(gp.GetPnr());
            // A point added earlier turns from Append to Edit; SaveFile still writes it.
            gp.State = IpEditState.Edit;
            RefreshPoint(gp.Visual);
            UnselectSingle();
        }

        /// <summary>
        /// Sets the three identifiers, records them in m_lastPkz, rebuilds the label text and marks
        /// the point Edit.
        /// </summary>
        public void RenamePoint(VisualElement veSel, string nbz, string pat, string pnr)
        {
            Geo2dPoint gp = veSel.Data as Geo2dPoint;
            gp.Pkz0 = nbz;
            gp.Pkz1 = pat;
            gp.Pkz2 = pnr;
            m_lastPkz.CheckPkz(gp.Pkz0, gp.Pkz1, gp.Pkz2);
            gp.FmtText = m_textDef.FormatText(gp.GetPnr());
            gp.State = IpEditState.Edit;
            RefreshPoint(gp.Visual);
            UnselectSingle();
        }

        /// <summary>
        /// Appends records from a binary file until the stream ends, each read by Geo2dPoint.Read.
        /// No visuals are made, so DrawPoints must follow. On any error the message is shown, and
        /// points read so far stay in the list.
        /// </summary>
        public void LoadFile(string fileName)
        {
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
                {
                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        Geo2dPoint gp = new Geo2dPoint();
                        gp.Read(reader);
                        m_points.Add(gp);
                        m_lastPkz.CheckPkz(gp.Pkz0, gp.Pkz1, gp.Pkz2);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Writes only points with a negative id or in Edit state; untouched loaded points are left
        /// out. FileMode.Create truncates an existing file.
        /// </summary>
        public void SaveFile(string fileName)
        {
            IEnumerable<Geo2dPoint> pits = m_points.Where(p => p.Id < 0 || p.State == IpEditState.Edit);

            using (BinaryWriter writer = new BinaryWriter(File.Open(fileName, FileMode.Create)))
            {
                foreach (Geo2dPoint gp in pits)
                {
                    gp.Write(writer);
                    writer.Flush();
                }
            }
        }

        /// <summary>
        /// Writes each remembered id as a 4-byte integer, in deletion order; an empty list yields
        /// an empty file.
        /// </summary>
        public void SaveDeletePoints(string fileName)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Open(fileName, FileMode.Create)))
            {
                foreach (int id in m_deletePoints)
                {
                    writer.Write(id);
                }

                writer.Flush();
            }
        }

        public int Count
        {
            get { return m_points.Count; }
        }

        /// <summary>
        /// Unselects the single point and every point in m_selectVisuals, redrawing each in the
        /// normal style, then empties the list.
        /// </summary>
        public void ClearSelects()
        {
            UnselectSingle();

            foreach (VisualElement ve in m_selectVisuals)
            {
                ve.Selected = false;
                RedrawPoint(ve);
            }

            m_selectVisuals.Clear();
        }

        /// <summary>
        /// Selects every point whose screen position (view transform, without the pan) lies inside
        /// selGeom when sideIn is true, or outside it when false. Uses gp.Visual, so all points
        /// need visuals.
        /// </summary>
        public void SelectPoints(Geometry selGeom, bool sideIn)
        {
            ClearSelects();

            foreach (Geo2dPoint gp in m_points)
            {
                Point pt;
                m_view.Transform.TryTransform(new Point(gp.Y, gp.X), out pt);

                if (sideIn == selGeom.FillContains(pt))
                {
                    VisualElement ve = gp.Visual;
                    ve.Selected = true;
                    RedrawPoint(ve);
                    m_selectVisuals.Add(ve);
                }
            }
        }

        public void DeleteSelectPoints()
        {
            foreach (VisualElement ve in m_selectVisuals)
            {
                DeletePoint(ve);
            }
        }

        /// <summary>
        /// Hides a container by giving it the far-away transform. Showing restores the shared pan
        /// transform, which Move kept updating, so the current pan reappears.
        /// </summary>
        public void SetVisible(bool pointVisible, bool textVisible)
        {
            if (pointVisible)
                m_pointVisuals.Transform = m_translate;
            else
                m_pointVisuals.Transform = m_transFarAway;

            if (textVisible)
                m_textVisuals.Transform = m_translate;
            else
                m_textVisuals.Transform = m_transFarAway;
        }

        /// <summary>
        /// Returns the points matching every non-empty argument, sorted by PointComparer; an empty
        /// string is a wildcard for its field. The query is deferred, so it reflects m_points when
        /// enumerated.
        /// </summary>
        public IEnumerable<Geo2dPoint> FilterPoints(string pkz0, string pkz1, string pkz2)
        {
            PointComparer pitCompare = new PointComparer();

            return m_points.Where(p =>
            {
                if ((pkz0 == "" || p.Pkz0 == pkz0) &&
                    (pkz1 == "" || p.Pkz1 == pkz1) &&
                    (pkz2 == "" || p.Pkz2 == pkz2))
                    return true;
                else
                    return false;
            })
            .OrderBy(p => p, pitCompare);
        }

        /// <summary>
        /// Drops all selections and every child visual; the containers stay in the view.
        /// </summary>
        public void ClearVisuals()
        {
            ClearSelects();
            m_pointVisuals.Children.Clear();
            m_textVisuals.Children.Clear();
        }

        /// <summary>
        /// Rebuilds the pen and label font in the new colour, then redraws every point; the
        /// selection pen stays blue.
        /// </summary>
        public void ChangeColor(Color colNew)
        {
            ClearVisuals();
            m_pointPen = new Pen(new SolidColorBrush(colNew), 1);
            m_textDef = new GrTextDef(colNew, "Tahoma", GrTextStyle.Normal, 10);
            DrawPoints();
        }
    }
}
