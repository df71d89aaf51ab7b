/*
 * Shows a map image from a parameter-named file in a window and overlays editable points loaded
 * from a second file. The constructor reads the parameter file, and Window_Loaded builds one
 * DigitView that the DigitZoom magnifier and the DigitPoints collection both draw on. Mouse
 * handlers act first on where a click lands relative to the zoom (handle, interior, level), then
 * on m_view.State, and otherwise pan the map with the mouse captured. Whenever the view transform
 * changes, the points are rescaled or moved and the zoom is unselected and invalidated so its
 * content matches the map again. Closing saves the parameters, the points and the deleted points.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;

namespace VallaRia
{
    /// <summary>
    /// Interaction logic for DigitMap.xaml
    /// </summary>
    public partial class DigitMap : Window
    {
        #region private Fields 

        /// <summary>
        /// Mouse position at the last press; during panning it is reset after each step, so each
        /// pan moves only by the distance since the previous step.
        /// </summary>
        private Point startPoint;
        private Point currentPoint;
        /// <summary>
        /// Shared by m_zoom and m_digitPoints, which both receive it in Window_Loaded, so all three
        /// must exist before any mouse or slider handler does real work.
        /// </summary>
        private DigitView m_view;
        private DigitPoints m_digitPoints;
        private DigitZoom m_zoom;
        private string m_imgFile;
        private string m_pntFile;
        /// <summary>
        /// True only while the zoom handle is being dragged with the mouse captured;
        /// MouseLeftButtonUp clears it.
        /// </summary>
        private bool m_isDraging;
        /// <summary>
        /// Zoom center taken at the mouse press or wheel step; MoveZoom offsets from this snapshot
        /// rather than from the live center.
        /// </summary>
        private Point m_zoomPos;
        /// <summary>
        /// Created once and reused for adding, showing and renaming; its Saving flag after the
        /// dialog decides whether a change is applied.
        /// </summary>
        private PointProperty m_properyPoint;

        #endregion

        #region Constructors 

        /// <summary>
        /// ParamData is static and FileName must be set before LoadFromFile. The image and point
        /// file names are read here but are used only when the window loads and closes.
        /// </summary>
        public DigitMap(string paramFile)
        {
            InitializeComponent();

            ParamData.FileName = paramFile;
            ParamData.LoadFromFile();
            m_imgFile = ParamData.GetValue("GraphFile");
            m_pntFile = ParamData.GetValue("PointFile");
            ParamData.LoadPkzDef();
        }

        #endregion

        /// <summary>
        /// Order matters here: the view must exist before the zoom and points, which take it in
        /// their constructors, and the bitmap is drawn before the points so that they appear above
        /// it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ParamData.SetFormSize(this);
            ParamData.PkzDef.SetupPkz(paPkz, txbNbz, txbPat, txbPnr);

            // init Member Fields
            m_view = new DigitView(gcaDigit);
            // Created here but kept only through the view's bitmap list under the key "Map".
            ImageGraph img = new ImageGraph(m_imgFile);
            m_zoom = new DigitZoom(m_view);
            m_digitPoints = new DigitPoints(m_view);

            // Image Data
            m_view.AddBitmap("Map", img);
            m_view.DrawBitmap();

            // Point slect
            m_digitPoints.LoadFile(m_pntFile);
            m_digitPoints.DrawPoints();

            // Zoom
            m_zoom.DrawZoom();
            m_view.Select.DrawSelect(m_view);
            // The dialog gets the PointExists and GetLastPkz methods of m_digitPoints as
            // delegates, so it can check and suggest codes against the loaded points.
            m_properyPoint = new PointProperty();
            m_properyPoint.Owner = this;
            m_properyPoint.m_pkzExist = m_digitPoints.PointExists;
            m_properyPoint.m_lastPkz = m_digitPoints.GetLastPkz;
            m_properyPoint.SetAutoSave();

            // Show Point Pkz
            m_zoom.ShowPkz = ShowPkz;
            // Setting IsChecked from code does not raise Click, so SetVisible is not called here
            // and the points keep their initial visibility.
            btnSymbol.IsChecked = true;
            btnText.IsChecked = true;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Read before SaveToFile; points are written back to the same file they were loaded
            // from.
            string deleteFile = ParamData.GetValue("DeleteFile");
            ParamData.SaveToFile();

            m_digitPoints.SaveFile(m_pntFile);
            m_digitPoints.SaveDeletePoints(deleteFile);
        }

        /// <summary>
        /// Does nothing until the view has a transform. A wheel notch usually has a Delta of 120,
        /// which gives a scale factor of 1.12 inside the zoom (120/1000) and 1.2 on the map
        /// (120/600), or 0.88 and 0.8 when scrolling the other way. The scale &gt; 0 check drops a
        /// Delta large enough to make the factor zero or negative.
        /// </summary>
        private void gcaDigit_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (null != m_view.Transform)
            {
                Point pnt = e.GetPosition(gcaDigit);
                double scale;
                if (m_zoom.IsInsideZoom(pnt))
                {   // scale zoom
                    scale = 1.0 + e.Delta / 1000.0;
                    if (scale > 0 && m_zoom.ScaleBy(scale))
                    {
                        // After a successful rescale, MoveZoom(0, 0) redraws the zoom content at
                        // its unchanged center.
                        m_zoomPos = m_zoom.Center;
                        MoveZoom(0.0, 0.0);
                    }
                }
                else
                {   // scale map
                    scale = 1.0 + e.Delta / 600.0;
                    if (scale > 0 && m_view.ScaleBy(scale, pnt))
                    {
                        // Point visuals follow the new map scale, and the zoom is invalidated
                        // because its magnified content no longer matches.
                        m_digitPoints.Scale();
                        m_zoom.Unselect();
                        m_zoom.Validate(false);
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to presses on the GraphCanvas itself once the view transform is valid.
        /// Checks run in a fixed order (zoom handle, zoom interior, zoom level, then view state),
        /// and the first match wins; anything else captures the mouse for panning.
        /// </summary>
        private void gcaDigit_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            if (e.Source is GraphCanvas && m_view.TransValid)
            {
                startPoint = e.GetPosition(gcaDigit);
                m_zoomPos = m_zoom.Center;

                if (m_zoom.IsInsideHandle(startPoint))
                {   // Drag Zoom
                    if (!m_isDraging)
                    {
                        m_isDraging = true;
                        // Capturing keeps MouseMove and MouseLeftButtonUp arriving even if the
                        // pointer leaves the canvas during the drag.
                        gcaDigit.CaptureMouse();
                    }
                }
                else if (m_zoom.IsInsideZoom(startPoint))
                {   // Move Zoom Center / Select Point
                    // A click within 15 px of the zoom center selects a point; a click farther out
                    // nudges the zoom toward it. Each axis first loses a 15 px dead zone, and the
                    // rest is divided by 20. Example: an offset of (40, -10) has a length of about
                    // 41.2, so X becomes 25 while Y stays -10, and the zoom moves by (1.25, -0.5).
                    double MoveStep = 15;
                    Vector moveVector = startPoint - m_zoomPos;
                    if (moveVector.Length > MoveStep)
                    {
                        if (moveVector.X < -MoveStep)
                        {
                            moveVector.X += MoveStep;
                        }
                        else if (moveVector.X > MoveStep)
                        {
                            moveVector.X -= MoveStep;
                        }
                        if (moveVector.Y < -MoveStep)
                        {
                            moveVector.Y += MoveStep;
                        }
                        else if (moveVector.Y > MoveStep)
                        {
                            moveVector.Y -= MoveStep;
                        }
                        MoveZoom(moveVector.X / 20, moveVector.Y / 20);
                    }
                    else
                    {
                        VisualElement ve = m_digitPoints.SelectSingle(startPoint);
                        // Any area selection on the view is discarded before the single hit is
                        // applied to the zoom.
                        m_view.Select.Clear();
                        if (null == ve)
                        {
                            m_zoom.Unselect();
                        }
                        else
                        {
                            m_zoom.Select(ve, true);
                        }
                    }
                }
                else if (m_zoom.IsInsideLevel(startPoint))
                {   // Add Point
                    // A point is added only when the zoom is valid and its center lies inside the
                    // view. With auto-save on and a passing CheckPkz, the buffered codes are saved
                    // without showing the dialog; otherwise the dialog opens. In both cases Saving
                    // then decides whether the point is added at the zoom center.
                    if (m_zoom.Valid && m_view.InsideRect(m_zoomPos))
                    {
                        m_properyPoint.LoadBuffer();
                        if (true == m_properyPoint.cbAutoSave.IsChecked)
                        {
                            if (m_properyPoint.CheckPkz())
                            {
                                m_properyPoint.SaveBuffer(true);
                                m_properyPoint.Saving = true;
                            }
                            else
                            {
                                ShowPointProp(PointEditType.Append);
                                m_properyPoint.SetState(false);
                            }
                        }
                        else
                        {
                            ShowPointProp(PointEditType.Append);
                        }
                        if (m_properyPoint.Saving)
                        {
                            PkzPoint pkzPnt = m_properyPoint.Point;
                            m_digitPoints.AddPoint(m_zoomPos, pkzPnt.Pkz0, pkzPnt.Pkz1, pkzPnt.Pkz2);
                            m_digitPoints.DrawZoom(m_zoom);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Die Lupe ist ungültig!");
                    }
                }
                else if (m_view.State == GraphState.RectZoomIn || m_view.State == GraphState.RectZoomOut)
                {   // Zoom In Rectangle
                    // The first rectangle corner is set on press; MouseLeftButtonUp adds the
                    // second corner and performs the zoom.
                    m_view.Select.AddPoint(startPoint);
                }
                else if (m_view.State == GraphState.AreaSelect)
                {   // Add Select Rectangle
                    // Each press adds a vertex; the selection is finished as soon as Select
                    // reports Ending.
                    m_view.Select.AddPoint(startPoint);
                    if (m_view.Select.Ending)
                    {
                        m_view.EndSelect();
                    }
                }
                else if (m_view.State == GraphState.SideSelect)
                {   // Select Point with Side
                    // Completes the side selection at the click and marks the points that lie on
                    // the chosen side of the geometry.
                    m_view.EndSelectSide(startPoint);
                    m_digitPoints.SelectPoints(m_view.Select.SelGeometry, m_view.Select.SideIn);
                }
                else
                {
                    // Panning happens only while the canvas holds capture, which MouseMove checks.
                    gcaDigit.CaptureMouse();
                }
                e.Handled = true;
            }
        }

        private void gcaDigit_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
            currentPoint = e.GetPosition(gcaDigit);
            // Reset on every move; the branches below may switch it to a hand or cross.
            this.Cursor = Cursors.Arrow;
            // While the button is pressed and captured, the move is either a zoom drag or a map
            // pan.
            if (e.LeftButton == MouseButtonState.Pressed && gcaDigit.IsMouseCaptured)
            {
                Vector moveVector = currentPoint - startPoint;
                if (m_isDraging)
                {
                    // The drag rectangle starts 20 px in from the left and top. Its size is the
                    // grid size minus 20, so it ends at the grid's right and bottom edges.
                    double extend = 20;
                    Rect rect = new Rect(extend, extend, gridDigit.RenderSize.Width - extend,
                        gridDigit.RenderSize.Height - extend);
                    if (rect.Contains(currentPoint))
                    {
                        // startPoint and m_zoomPos both stay fixed from the press, so the zoom
                        // center follows the pointer's total offset rather than accumulating
                        // steps.
                        MoveZoom(moveVector.X, moveVector.Y);
                    }
                }
                else if (null != m_view.Transform &&
                    (Math.Abs(moveVector.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(moveVector.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    // Panning starts only past the system minimum drag distance. Points are moved
                    // by the same delta, and the zoom is invalidated because the map moved under
                    // it.
                    m_view.TranslateBy(moveVector.X, moveVector.Y);
                    m_digitPoints.Move(moveVector.X, moveVector.Y);
                    m_zoom.Unselect();
                    m_zoom.Validate(false);
                    startPoint = currentPoint;
                }
            }
            else if (m_view.State == GraphState.AreaSelect ||
                m_view.State == GraphState.RectZoomIn || m_view.State == GraphState.RectZoomOut)
            {
                // After the first point is placed, the rubber-band shape follows the pointer.
                if (!m_view.Select.Starting)
                {
                    m_view.Select.MovePoint(currentPoint);
                }
            }
            else if (m_view.State == GraphState.SideSelect)
            {
                m_view.Select.MoveSide(currentPoint);
            }
            else
            {
                // Cursor feedback when no mode is active: a hand over the handle, an arrow inside
                // the zoom circle and a cross in the rest of the zoom area.
                if (m_zoom.IsInsideHandle(currentPoint))
                {
                    this.Cursor = Cursors.Hand;
                }
                else if (m_zoom.IsInsideZoom(currentPoint))
                {
                    if (m_zoom.IsInsideCircle(currentPoint))
                    {
                        this.Cursor = Cursors.Arrow;
                    }
                    else
                    {
                        this.Cursor = Cursors.Cross;
                    }
                }
            }
            e.Handled = true;
        }

        private void gcaDigit_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // Ends either a pan or a zoom drag; both were started with capture.
            if (gcaDigit.IsMouseCaptured)
            {
                m_isDraging = false;
                gcaDigit.ReleaseMouseCapture();
                e.Handled = true;
            }
            else if (m_view.State == GraphState.RectZoomIn || m_view.State == GraphState.RectZoomOut)
            {   // Zoom By Rect
                Point pnt = e.GetPosition(gcaDigit);
                m_view.Select.AddPoint(pnt);
                // The second corner completes the rectangle, and the view zooms in or out to it.
                if (m_view.Select.Ending)
                {
                    if (m_view.State == GraphState.RectZoomIn)
                    {
                        m_view.ZoomInByRect(m_view.Select.SelectRect);
                    }
                    else
                    {
                        m_view.ZoomOutByRect(m_view.Select.SelectRect);
                    }
                    m_digitPoints.Scale();
                    m_view.Select.Clear();
                    // Rectangle zoom is one-shot: the state returns to None, and the back button
                    // is enabled until btnRectZoomBack_Click uses it once.
                    m_view.State = GraphState.None;
                    m_zoom.Unselect();
                    m_zoom.Validate(false);
                    btnRectZoomBack.IsEnabled = true;
                }
            }
            else if (m_view.State == GraphState.AreaSelect)
            {   // End rect/circle Select
                SelectGeometryType st = m_view.Select.SelType;
                // Only rectangles and circles finish on release; polylines finish through presses
                // in MouseLeftButtonDown.
                if (st == SelectGeometryType.Rectangle || st == SelectGeometryType.Circle)
                {
                    Point endPnt = e.GetPosition(gcaDigit);
                    m_view.Select.AddPoint(endPnt);
                    if (m_view.Select.Ending)
                    {
                        m_view.EndSelect();
                    }
                }
            }
        }

        #region Member Functions 

        /// <summary>
        /// Offsets are applied to the m_zoomPos snapshot. Example: with m_zoomPos at (200, 150),
        /// MoveZoom(5, 0) places the zoom at (205, 150), however often it is called during the same
        /// drag.
        /// </summary>
        private void MoveZoom(double dx, double dy)
        {
            Point newPos = new Point(m_zoomPos.X + dx, m_zoomPos.Y + dy);
            m_zoom.CalcuZoomTrans(newPos);
            m_zoom.Unselect();
            m_digitPoints.DrawZoom(m_zoom);
            ShowPosition(newPos);
        }

        /// <summary>
        /// Maps a canvas point back to map coordinates through the inverse view transform. The
        /// label shows the X value as "Y=" and the Y value as "X=".
        /// </summary>
        public void ShowPosition(Point pt)
        {
            Point showPnt;
            m_view.Transform.Inverse.TryTransform(pt, out showPnt);
            txbPos.Text = String.Format("Y={0:0.0}  X={1:0.0}", showPnt.X, showPnt.Y);
        }

        /// <summary>
        /// Places the dialog in screen coordinates 80 px right of and 80 px above the zoom center,
        /// and switches it to the left if it would pass the work area width. Example: with the
        /// center at screen X 1800, a width of 300 and a work area of 1920, 1880 + 300 exceeds
        /// 1920, so Left becomes 1880 − 455 = 1425, ending 75 px left of the center. ShowDialog
        /// blocks until the dialog closes.
        /// </summary>
        public void ShowPointProp(PointEditType editType)
        {
            Point zoomPos = PointToScreen(m_zoom.Center);
            zoomPos.X += 80;
            if (zoomPos.X + m_properyPoint.Width > SystemParameters.WorkArea.Width)
            {
                zoomPos.X -= m_properyPoint.Width + 155;
            }
            m_properyPoint.Left = zoomPos.X;
            m_properyPoint.Top = zoomPos.Y - 80;
            m_properyPoint.EditType = editType;
            m_properyPoint.ShowDialog();
        }

        #endregion

        #region Context Menu 

        private void cmDigit_Opened(object sender, RoutedEventArgs e)
        {
            // Delete works for one selected point or for a multi-selection; Edit and Rename need a
            // single selected point.
            bool result = (null != m_digitPoints.SelectPoint);
            miDelete.IsEnabled = result || m_digitPoints.SelectVisuals.Count > 0;
            miEdit.IsEnabled = result;
            miRename.IsEnabled = result;
            miClear.IsEnabled = (SelectGeometryType.None != m_view.Select.SelType);
        }

        private void miShowProp_Click(object sender, RoutedEventArgs e)
        {
            // The buffer is loaded before display and written back afterward with
            // SaveBuffer(false).
            m_properyPoint.LoadBuffer();
            ShowPointProp(PointEditType.ShowProp);
            m_properyPoint.SaveBuffer(false);
        }

        private void miDelete_Click(object sender, RoutedEventArgs e)
        {
            // A single selected point takes precedence over a multi-selection, and each case asks
            // for its own confirmation.
            if (null != m_digitPoints.SelectPoint)
            {
                MessageBoxResult result = MessageBox.Show("Wollen Sie diesen Punkt wirklich löschen?",
                    "BRAVADOR", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (MessageBoxResult.Yes == result)
                {
                    m_digitPoints.DeletePoint(m_digitPoints.SelectPoint);
                    m_digitPoints.DrawZoom(m_zoom);
                }
            }
            else if (m_digitPoints.SelectVisuals.Count > 0)
            {
                MessageBoxResult result = MessageBox.Show("Wollen Sie die selektierten Punkte wirklich löschen?",
                    "BRAVADOR", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (MessageBoxResult.Yes == result)
                {
                    m_digitPoints.DeleteSelectPoints();
                    m_digitPoints.DrawZoom(m_zoom);
                }
            }
        }

        private void miEdit_Click(object sender, RoutedEventArgs e)
        {
            // Passes the current zoom center along with the selected point, then redraws the zoom.
            m_digitPoints.EditPoint(m_digitPoints.SelectPoint, m_zoom.Center);
            m_digitPoints.DrawZoom(m_zoom);
        }

        private void miRename_Click(object sender, RoutedEventArgs e)
        {
            // Relies on the context menu enabling Rename only when SelectPoint is set. The current
            // codes are copied into the dialog's point, and after the dialog the same object holds
            // the new codes.
            Geo2dPoint geoPoint = m_digitPoints.SelectPoint.Data as Geo2dPoint;
            PkzPoint pnt = m_properyPoint.Point;
            pnt.Pkz0 = geoPoint.Pkz0;
            pnt.Pkz1 = geoPoint.Pkz1;
            pnt.Pkz2 = geoPoint.Pkz2;
            ShowPointProp(PointEditType.Rename);
            m_properyPoint.SetState(false);
            if (m_properyPoint.Saving)
            {
                m_digitPoints.RenamePoint(m_digitPoints.SelectPoint, pnt.Pkz0, pnt.Pkz1, pnt.Pkz2);
                m_digitPoints.DrawZoom(m_zoom);
            }
        }

        #endregion

        #region Operate Button 

        private void btnFullSize_Click(object sender, RoutedEventArgs e)
        {
            m_view.Maximize();
            m_digitPoints.Scale();
        }

        private void btnSelRect_Click(object sender, RoutedEventArgs e)
        {
            m_digitPoints.ClearSelects();
            m_zoom.Unselect();
            m_view.StartSelect(SelectGeometryType.Rectangle);
        }

        private void btnSelCircle_Click(object sender, RoutedEventArgs e)
        {
            m_zoom.Unselect();
            m_digitPoints.ClearSelects();
            m_view.StartSelect(SelectGeometryType.Circle);
        }

        private void btnSelPoly_Click(object sender, RoutedEventArgs e)
        {
            m_zoom.Unselect();
            m_digitPoints.ClearSelects();
            m_view.StartSelect(SelectGeometryType.Polyline);
        }

        private void btnSymbol_Click(object sender, RoutedEventArgs e)
        {
            // Text cannot stay visible without symbols: turning symbols off also unchecks text.
            // Turning symbols back on does not restore text.
            bool bolSym = (true == btnSymbol.IsChecked);
            bool bolTxt = (true == btnText.IsChecked);
            if (bolTxt && !bolSym)
            {
                btnText.IsChecked = false;
                bolTxt = false;
            }
            m_digitPoints.SetVisible(bolSym, bolTxt);
        }

        private void btnText_Click(object sender, RoutedEventArgs e)
        {
            // While symbols are off, the text toggle only changes its own checked state; the
            // effect is applied at the next symbol click.
            if (true == btnSymbol.IsChecked)
            {
                m_digitPoints.SetVisible(true == btnSymbol.IsChecked, true == btnText.IsChecked);
            }
        }

        private void btnSelColor_Click(object sender, RoutedEventArgs e)
        {
            if (IpsUtil.ColorDlg())
            {
                m_digitPoints.ChangeColor(IpsUtil.SelColor);
            }
        }

        private void sldOpacity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Can fire while InitializeComponent runs, before m_view exists, hence the null check.
            // The image opacity is the inverse of the slider: a slider value of 0.3 gives 0.7.
            if (null != m_view && m_view.TransValid)
            {
                m_view.ImageVisual.Opacity = 1.0 - sldOpacity.Value;
                txtOpacity.Text = String.Format("{0:0.0}", sldOpacity.Value);
            }
        }

        private void sldScale_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider is in percent: a value of 150 gives a ratio of 1.5. Points, zoom and
            // label update only when NormalScale accepts the ratio.
            double ratio = sldScale.Value / 100;
            if (null != m_view && m_view.NormalScale(ratio))
            {
                m_digitPoints.Scale();
                m_zoom.Unselect();
                m_zoom.Validate(false);
                txtScale.Text = String.Format("{0}%", (int)sldScale.Value);
            }
        }

        #region Zoom Operate 

        private void btnRectZoomIn_Click(object sender, RoutedEventArgs e)
        {
            // Clears the point selection before the view enters rectangle zoom-in mode; the zoom
            // itself is performed on mouse release.
            m_digitPoints.ClearSelects();
            m_view.StartZoomIn();
            m_digitPoints.Scale();
        }

        private void btnRectZoomOut_Click(object sender, RoutedEventArgs e)
        {
            // Clears the point selection before the view enters rectangle zoom-out mode; the zoom
            // itself is performed on mouse release.
            m_digitPoints.ClearSelects();
            m_view.StartZoomOut();
            m_digitPoints.Scale();
        }

        private void btnRectZoomBack_Click(object sender, RoutedEventArgs e)
        {
            // Invalidates the zoom and rescales the points after the view reverts its transform,
            // then disables the button until the next rectangle zoom.
            m_zoom.Unselect();
            m_zoom.Validate(false);
            m_view.TransBack();
            m_digitPoints.Scale();
            btnRectZoomBack.IsEnabled = false;
        }

        #endregion

        #region Find Point

        public void ShowPkz(VisualElement veSel)
        {
            if (veSel != null)
            {
                Geo2dPoint pkzPoint = veSel.Data as Geo2dPoint;
                // Shows the point's ToString() text; null resets the label.
                txbPoint.Text = "Pkz: " + pkzPoint.ToString();
            }
            else
            {
                txbPoint.Text = "PKZ";
            }
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            // A single match is selected automatically, which raises SelectionChanged and centers
            // that point.
            lbxFilter.ItemsSource = m_digitPoints.FilterPoints(txbNbz.Text, txbPat.Text, txbPnr.Text);
            if (lbxFilter.Items.Count == 1)
            {
                lbxFilter.SelectedIndex = 0;
            }
        }

        private void lbxFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Geo2dPoint pkzPoint = lbxFilter.SelectedItem as Geo2dPoint;
            if (pkzPoint != null)
            {
                // Selects the point, shifts the map so the point is centered, and moves the point
                // visuals by the same delta.
                m_digitPoints.SelectSingle(pkzPoint.Visual);
                Vector pntDelt;
                DoubleAnimation da = new DoubleAnimation();

                if (m_view.TranslateToCenter(pkzPoint, out pntDelt))
                {
                    m_digitPoints.Move(pntDelt.X, pntDelt.Y);
                }

                // Relies on the visual's first drawing child being a GeometryDrawing with an
                // EllipseGeometry. Both radii grow from 2.5 to 10 over one second and, with
                // AutoReverse, shrink back, for two seconds in total.
                EllipseGeometry elli = ((pkzPoint.Visual.Drawing.Children[0] as GeometryDrawing).Geometry as EllipseGeometry);
                da.From = 2.5;
                da.To = 10.0;
                da.Duration = TimeSpan.FromSeconds(1);
                da.AutoReverse = true;
                elli.BeginAnimation(EllipseGeometry.RadiusXProperty, da);
                elli.BeginAnimation(EllipseGeometry.RadiusYProperty, da);
            }
        }
        #endregion

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape cancels only an area or side selection in progress.
            if (m_view.State == GraphState.AreaSelect || m_view.State == GraphState.SideSelect)
            {   // Clear Selection
                if (e.Key == Key.Escape)
                {
                    m_view.ClearSelect();
                }
            }
        }

        private void miClear_Click(object sender, RoutedEventArgs e)
        {
            // Clears both the point selection and the view's selection geometry, but only when a
            // geometry exists.
            if (SelectGeometryType.None != m_view.Select.SelType)
            {
                m_digitPoints.ClearSelects();
                m_view.ClearSelect();
            }
        }
        #endregion

    }
}
