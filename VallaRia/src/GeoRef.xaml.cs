/*
 * Runs a WPF window for georeferencing a background image against survey points, with file names
 * taken from the parameter file loaded through ParamData. The constructor reads those names.
 * Window_Loaded builds one GeoView and hands it to the GeoMap, GeoZoom and GeoPoints it creates.
 * Window_Closing writes a return code back to the parameter file. The mouse handlers on gridDigit
 * send each gesture down a priority chain: reference picking, lens handle, lens body, lens level
 * area, rectangle or area selection, then point selection or panning. Panning and wheel scaling
 * move the points, the image or both, depending on m_map.IsLinked() and whether a point is
 * selected.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace VallaRia
{
    public partial class GeoRef : Window
    {
        /// <summary>
        /// Anchor of the current gesture, set on left button down; panning moves it forward after
        /// each step, but lens dragging leaves it fixed.
        /// </summary>
        private Point startPoint;
        /// <summary>
        /// Last pointer position seen by gridDigit_MouseMove, in gridDigit coordinates.
        /// </summary>
        private Point currentPoint;

        private GeoView m_view;                         // Anzeigeparameter
        private GeoMap m_map;                           // Hintergrundbild
        private GeoPoints m_geoPoints;                  // Punktkollektion

        private GeoZoom m_zoom;
        private string m_imgFile;
        private string m_pntFile;
        private string m_transFile;
        private bool m_isDraging;
        /// <summary>
        /// Lens center captured on left button down and after wheel zooming; MoveZoom adds its
        /// offsets to this snapshot rather than to the live center.
        /// </summary>
        private Point m_zoomPos;

        /// <summary>
        /// ParamData is static, so the file name must be set and the file loaded before any
        /// GetValue call; the three keys give the image, point and reference file paths.
        /// </summary>
        public GeoRef(string paramFile)
        {
            InitializeComponent();
            ParamData.FileName = paramFile;
            ParamData.LoadFromFile();
            m_imgFile = ParamData.GetValue("GraphFile");
            m_pntFile = ParamData.GetValue("PointFile");
            m_transFile = ParamData.GetValue("TransFile");
            ParamData.LoadPkzDef();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Every later object draws through m_view, so it is created first and passed into each
            // of them.
            ParamData.SetFormSize(this);
            ParamData.PkzDef.SetupPkz(paPkz, txbNbz, txbPat, txbPnr);
            m_view = new GeoView(gcaDigit);
            // Lade Hintergrundbild (georeferenziert ? um so besser)
            m_map = new GeoMap(m_imgFile, m_view);
            m_zoom = new GeoZoom(m_view, m_map);
            // Lade Punkte
            m_geoPoints = new GeoPoints(m_view);
            m_geoPoints.LoadFile(m_pntFile);
            // The initial view extent comes from the loaded points' bounds, so CalcuTransform must
            // run after LoadFile and before anything is drawn.
            m_view.SourceRect = m_geoPoints.Bounds;
            m_view.CalcuTransform();
            m_map.AddVisuals();
            m_geoPoints.DrawPoints();
            // lade Referenzierung
            if (File.Exists(m_transFile))
            {
                // A saved reference is applied only when its file exists; the hint appears only if
                // loading left the map in the Transformed state.
                m_map.LoadTrans(m_transFile);
                if (m_map.State == RefState.Transformed)
                {
                    ShowHint("georeferenziert");
                }
            }
            m_zoom.DrawZoom();
            m_view.Select.DrawSelect(m_view);
            // Hooks ShowPkz so that GeoPoints can report selection changes to the status text.
            m_geoPoints.ShowPkz = new ShowSelectPkz(ShowPkz);
            btnSymbol.IsChecked = true;
            btnText.IsChecked = true;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Return code written for the caller: 0 when the map is unmodified, 1 when modified
            // but not transformed, 2 when transformed and saved to the reference file.
            int Return = 0;
            if (m_map.Modified)
            {
                if (m_map.State == RefState.Transformed)
                {
                    m_map.SaveTrans(m_transFile);
                    Return = 2;
                }
                else
                {
                    Return = 1;
                }
            }
            ParamData.SetValue("Return", Return.ToString());
            ParamData.SaveToFile();
        }

        // Mouseradbewegung:
        // a) im RefMode: aktuellen Refpunkt versetzen
        // b) sonst: Bild skalieren
        private void gridDigit_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Nothing is scaled until the view has a transform.
            if (m_view.Transform != null)
            {
                Point pos = e.GetPosition(gridDigit);
                if (m_zoom.IsInsideZoom(pos))
                {
                    // zoome den Bildausschnitt in die Lupe
                    double scale = 1 + (double)e.Delta / 1000;
                    // Inside the lens a standard notch of 120 gives 1 + 120/1000 = 1.12, and −120
                    // gives 0.88; MoveZoom(0, 0) then redraws the lens at its current center.
                    if (scale > 0 && m_zoom.ScaleBy(scale))
                    {
                        m_zoomPos = m_zoom.Center;
                        MoveZoom(0, 0);
                    }
                }
                else
                {
                    // skaliere das visuelle Material
                    double scale = 1 + (double)e.Delta / 600;
                    // Outside the lens a notch gives 1 + 120/600 = 1.2, or 0.8 backwards; a scale
                    // below zero, reached only when Delta is below −600, falls back to 1, which
                    // leaves the size unchanged.
                    if (scale < 0) scale = 1;
                    // Linked: view, points and image scale together about the pointer. Otherwise a
                    // selected point scales only the view and symbols, and with no point selected
                    // only the image scales, and only when the pointer is over it.
                    if (m_map.IsLinked())
                    {
                        // links Bild, rechts Symbole Skalieren
                        if (m_view.ScaleBy(scale, pos))
                        {
                            m_geoPoints.Scale();
                            m_map.ScaleBy(scale, pos);
                        }
                    }
                    else if (m_geoPoints.SelectPoint != null)
                    {
                        // wenn Symbol selektiert ? um den Punkt zoomen
                        if (m_view.ScaleBy(scale, pos))
                        {
                            m_geoPoints.Scale();
                        }
                    }
                    else
                    {
                        // wenn Bild selektiert ? um die Mitte des Sichtfelds
                        if (m_map.IsInside(pos))
                        {
                            m_map.ScaleBy(scale, pos);
                        }
                    }
                    // Any change of scale outside the lens clears the lens selection and marks its
                    // content invalid.
                    m_zoom.Unselect();
                    m_zoom.Validate(false);
                }
            }
        }

        // Anderer Abarbeitung je nach Graphikmode
        // a) wenn ShowRefs: setze Referenzpunkt 
        // b) RectZoom, sonst Linke Mausbtn down: startPoint
        private void gridDigit_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // Clicks are ignored until the view transform is valid. The branches below are checked
            // in order, so reference picking wins over every lens area.
            if (m_view.TransValid)
            {
                startPoint = e.GetPosition(gridDigit);
                m_zoomPos = m_zoom.Center;
                // While a reference is being picked, a click links the currently selected point to
                // it through RefTrans; a click with no point selected cancels the pick.
                if (m_map.Selecting)
                {
                    ShowHint("");
                    if (m_geoPoints.SelectPoint != null)
                    {
                        m_map.RefTrans(m_geoPoints.SelectGeo2d);
                        if (m_map.State == RefState.Transformed)
                        {
                            ShowHint("georeferenziert");
                        }
                    }
                    else
                    {
                        m_map.CancelRef();
                    }
                }
                else if (m_zoom.IsInsideHandle(startPoint))
                {
                    // The lens handle starts a drag and captures the mouse so that moves outside
                    // gridDigit still arrive; capture is released on button up.
                    if (!m_isDraging)
                    {
                        m_isDraging = true;
                        gridDigit.CaptureMouse();
                    }
                }
                else if (m_zoom.IsInsideZoom(startPoint))
                {
                    // A click more than 15 px from the lens center nudges the lens toward the
                    // click. Each axis first loses the 15 px dead zone, then the result is divided
                    // by 20. Example: a click 55 px right and 5 px down gives X 40 and Y 5, which
                    // becomes a move of (2, 0.25).
                    double minDist = 15;
                    Vector dist = startPoint - m_zoomPos;
                    if (dist.Length > minDist)
                    {
                        if (dist.X < -minDist)
                        {
                            dist.X = dist.X + minDist;
                        }
                        else if (dist.X > minDist)
                        {
                            dist.X = dist.X - minDist;
                        }
                        if (dist.Y < -minDist)
                        {
                            dist.Y = dist.Y + minDist;
                        }
                        else if (dist.Y > minDist)
                        {
                            dist.Y = dist.Y - minDist;
                        }
                        MoveZoom(dist.X / 20, dist.Y / 20);
                    }
                    else
                    {
                        // A click within 15 px of the center selects the point under it in the
                        // lens, or clears the lens selection when none is hit.
                        VisualElement veSel = m_geoPoints.SelectSingle(startPoint);
                        m_view.Select.Clear();
                        if (veSel == null)
                        {
                            m_zoom.Unselect();
                        }
                        else
                        {
                            m_zoom.Select(veSel);
                        }
                    }
                }
                else if (m_zoom.IsInsideLevel(startPoint))
                {
                    // setze Zoomposition und Referenzierungspunkt
                    if (m_zoom.Valid && m_map.IsInside(m_zoomPos))
                    {
                        // A reference point is added at the lens center only while the map is not
                        // yet transformed. The returned count picks the prompt, and the lens is
                        // moved to the side so that the main view is free for the next click.
                        if (m_map.State != RefState.Transformed)
                        {
                            int ret = m_map.AddRefPoint(m_zoomPos);
                            gridDigit.CaptureMouse();
                            LaySideZoom();
                            if (ret == 1)
                            {
                                ShowHint("Klicken Sie auf den ersten Referenzpunkt.");
                            }
                            else if (ret == 2)
                            {
                                ShowHint("Klicken Sie auf den zweiten Referenzpunkt.");
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Die Lupe ist ungültig!");
                    }

                }
                else if (m_view.State == GraphState.RectZoomIn || m_view.State == GraphState.RectZoomOut
                    || m_view.State == GraphState.AreaSelect)
                {
                    // In rectangle zoom and area select modes, a press records the first corner;
                    // the release in gridDigit_MouseLeftButtonUp supplies the second.
                    m_view.Select.AddPoint(startPoint);
                }
                else
                {
                    // Default case: select the point under the cursor and capture the mouse, so
                    // that a following drag pans.
                    m_geoPoints.SelectSingle(startPoint);
                    gridDigit.CaptureMouse();
                }
                e.Handled = true;
            }
        }

        // Anderer Abarbeitung je nach Graphikmode
        // a) wenn ShowRefs: der Referenzpunkt wird displaced
        // b) sonst Bild wird displaced
        private void gridDigit_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
            currentPoint = e.GetPosition(gridDigit);
            // Da das graphische Element ein Styloprogramm ist setze zunächst Arrow-Cursor
            Cursor = Cursors.Arrow;
            // A drag is handled only while the button is held and gridDigit holds the capture,
            // which is set by the handle click or the default click in the down handler.
            if (e.LeftButton == MouseButtonState.Pressed && gridDigit.IsMouseCaptured)
            {
                Vector dist = currentPoint - startPoint;
                // Lens dragging uses the total offset since the press, added to m_zoomPos, so
                // startPoint is deliberately not advanced here. The lens follows only while the
                // pointer stays inside a frame 20 px in from the top left.
                if (m_isDraging)
                {
                    double offset = 20;
                    Rect area = new Rect(offset, offset, gridDigit.RenderSize.Width - offset, gridDigit.RenderSize.Height - offset);
                    if (area.Contains(currentPoint))
                    {
                        MoveZoom(dist.X, dist.Y);
                    }
                }
                else
                {
                    // Panning starts only after the system drag threshold is passed, so a plain
                    // click that moves slightly does not shift anything.
                    if (m_view.Transform != null)
                        if (Math.Abs(dist.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(dist.Y) > SystemParameters.MinimumVerticalDragDistance)
                        {
                            if (m_map.IsLinked())
                            {
                                // Hintergrundbild und Punkte
                                m_view.TranslateBy(dist.X, dist.Y);
                                m_geoPoints.Move(dist.X, dist.Y);
                                m_map.TranslateBy(dist.X, dist.Y);
                            }
                            else
                                if (m_geoPoints.SelectPoint != null)
                            {
                                // nur Symbol verschieben
                                m_view.TranslateBy(dist.X, dist.Y);
                                m_geoPoints.Move(dist.X, dist.Y);
                            }
                            else
                            {
                                // nur Hintergrundbild
                                m_map.TranslateBy(dist.X, dist.Y);
                            }
                            m_zoom.Unselect();
                            m_zoom.Validate(false);
                            // Advancing the anchor makes each pan step incremental; without it
                            // every move would add the whole offset since the press again.
                            startPoint = currentPoint;
                        }
                }
            }
            else if (m_view.State == GraphState.AreaSelect
                || m_view.State == GraphState.RectZoomIn
                || m_view.State == GraphState.RectZoomOut)
            {
                // While a selection shape is active, the free corner follows the pointer; this is
                // skipped before the first point has been placed.
                if (!m_view.Select.Starting)
                {
                    m_view.Select.MovePoint(currentPoint);
                }
            }
            else if (m_view.State == GraphState.SideSelect)
            {
                m_view.Select.MoveSide(currentPoint);
            }
            else if (m_map.Selecting)
            {
                // RefMove is given the raw pointer position while a reference is being picked.
                m_map.RefMove(currentPoint);
                // The point under the mouse stays selected, so the click can link it.
                m_geoPoints.SelectSingle(currentPoint, true);
            }
            else if (m_zoom.IsInsideHandle(currentPoint))
            {
                // Outside any drag, the cursor shows what a click would do: hand over the lens
                // handle, and inside the lens an arrow in its circle and a cross elsewhere.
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
            e.Handled = true;
        }

        // beende Abarbeitung des Drag-Events 
        private void gridDigit_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // A captured mouse means a lens drag or pan ends here; both flags are reset together,
            // so the next press starts clean.
            if (gridDigit.IsMouseCaptured)
            {
                m_isDraging = false;
                gridDigit.ReleaseMouseCapture();
                e.Handled = true;
            }
            else
            {
                if (m_view.State == GraphState.RectZoomIn || m_view.State == GraphState.RectZoomOut)
                {
                    Point endPoint = e.GetPosition(gridDigit);
                    m_view.Select.AddPoint(endPoint);
                    if (m_view.Select.Ending)
                    {
                        // The map is passed only when linked, so the rectangle zoom moves the
                        // image along with the points only in that case.
                        GeoMap map = m_map.IsLinked() ? m_map : null;
                        if (m_view.State == GraphState.RectZoomIn)
                        {
                            m_view.ZoomInByRect(m_view.Select.SelectRect, map);
                        }
                        else
                        {
                            m_view.ZoomOutByRect(m_view.Select.SelectRect, map);
                        }
                        m_geoPoints.Scale();
                        m_view.Select.Clear();
                        m_view.State = GraphState.None;
                        m_zoom.Unselect();
                        m_zoom.Validate(false);
                        // After a completed rectangle zoom the mode returns to None and one step
                        // of undo becomes available through btnRectZoomBack.
                        btnRectZoomBack.IsEnabled = true;
                    }
                }
                else if (m_view.State == GraphState.AreaSelect)
                {
                    SelectGeometryType selType = m_view.Select.SelType;
                    // For an area selection, only rectangle and circle shapes end on button
                    // release; other shape types are not finished in this handler.
                    if (selType == SelectGeometryType.Rectangle || selType == SelectGeometryType.Circle)
                    {
                        Point endPoint = e.GetPosition(gridDigit);
                        m_view.Select.AddPoint(endPoint);
                        if (m_view.Select.Ending)
                        {
                            m_view.EndSelect();
                        }
                    }
                }
            }
        }

        // Verschiebe die Zoomlupe
        private void MoveZoom(double dx, double dy)
        {
            // The new center is the snapshot in m_zoomPos plus the offset, so repeated calls
            // during a drag do not add up.
            Point newPos = new Point(m_zoomPos.X + dx, m_zoomPos.Y + dy);
            m_zoom.CalcuZoomTrans(newPos);
            m_zoom.Unselect();
            m_geoPoints.DrawZoom(m_zoom, m_map);
            ShowPosition(newPos);
        }

        // Anordnung der Zoomlupe auf der linken Seite
        private void LaySideZoom()
        {
            // Places the lens at a fixed (200, 200) in gridDigit coordinates while reference
            // points are being set.
            Point CenterPos = new Point(200, 200); // Mitte der Lupe 
            m_zoom.CalcuZoomTrans(CenterPos);
            m_zoom.Unselect();
            m_zoom.Validate(false);
            ShowPosition(CenterPos);
        }

        // Piktogramme
        // ----------------------------------------------------------

        private void cmDigit_Opened(object sender, RoutedEventArgs e)
        {
            // Releasing the reference makes sense only when the map is linked, so the menu entry
            // is enabled only in that case.
            miClearRef.IsEnabled = m_map.IsLinked();
        }

        private void btnFullSize_Click(object sender, RoutedEventArgs e)
        {
            m_view.Maximize();
            m_geoPoints.Scale();
            if (m_map.IsLinked())
            {
                // When linked, the image's window transform is recomputed so that it stays aligned
                // with the rescaled view.
                m_map.CalcuWinTrans();
            }
        }

        private void btnSymbol_Click(object sender, RoutedEventArgs e)
        {
            bool symbol = (bool)btnSymbol.IsChecked;
            bool text = (bool)btnText.IsChecked;
            // Labels are never left visible without symbols; turning symbols off also unchecks the
            // text button.
            if (text && !symbol)
            {
                btnText.IsChecked = false;
                text = false;
            }
            m_geoPoints.SetVisible(symbol, text);
        }

        private void btnText_Click(object sender, RoutedEventArgs e)
        {
            // Label visibility is applied only while symbols are shown, which keeps the rule from
            // btnSymbol_Click.
            if ((bool)btnSymbol.IsChecked)
            {
                m_geoPoints.SetVisible((bool)btnSymbol.IsChecked, (bool)btnText.IsChecked);
            }
        }

        private void btnSelColor_Click(object sender, RoutedEventArgs e)
        {
            if (IpsUtil.ColorDlg())
            {
                m_geoPoints.ChangeColor(IpsUtil.SelColor);
            }
        }

        private void sldScale_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider value is a percentage, so 150 becomes a scale of 1.5. The null check
            // covers ValueChanged firing before Window_Loaded has created m_view.
            double SliderValue = sldScale.Value / 100;
            if (m_view != null && m_view.NormalScale(SliderValue))
            {
                m_geoPoints.Scale();
                m_zoom.Unselect();
                m_zoom.Validate(false);
                txtScale.Text = string.Format("{0}%", (int)sldScale.Value);
                if (m_map.IsLinked())
                {
                    m_map.CalcuWinTrans();
                }
            }
        }

        private void btnRectZoomIn_Click(object sender, RoutedEventArgs e)
        {
            // Clears the single selection before entering rectangle zoom mode.
            m_geoPoints.UnselectSingle();
            m_view.StartZoomIn();
            m_geoPoints.Scale();
        }

        private void btnRectZoomOut_Click(object sender, RoutedEventArgs e)
        {
            m_geoPoints.UnselectSingle();
            m_view.StartZoomOut();
            m_geoPoints.Scale();
        }

        private void btnRectZoomBack_Click(object sender, RoutedEventArgs e)
        {
            m_zoom.Unselect();
            m_zoom.Validate(false);
            // TransBack restores the view; when linked, the image restores its own last transform
            // to match. The button is disabled again, so only one step back is offered.
            m_view.TransBack();
            m_geoPoints.Scale();
            if (m_map.IsLinked())
            {
                m_map.LoadLastTrans();
            }
            btnRectZoomBack.IsEnabled = false;
        }

        // Anzeigeparameter
        // -------------------------------------------------
        public void ShowPosition(Point pt)
        {
            Point ptView;
            // Maps a gridDigit position back into source coordinates through the inverse view
            // transform. The horizontal component is shown as Y and the vertical as X.
            m_view.Transform.Inverse.TryTransform(pt, out ptView);
            txbPos.Text = string.Format("Y={0:0.000}  X={1:0.000}", ptView.X, ptView.Y);
        }

        public void ShowPkz(VisualElement veSel)
        {
            if (veSel != null)
            {
                // The element's Data is shown through its ToString; a null element resets the text
                // to the default "PKZ" label.
                Geo2dPoint geo2d = veSel.Data as Geo2dPoint;
                txbPoint.Text = "Pkz: " + geo2d.ToString();
            }
            else
            {
                txbPoint.Text = "PKZ";
            }
        }

        public void ShowHint(string hint)
        {
            txbHint.Text = hint;
        }

        // Wertesuche in den Punkteigenschaften
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            // Filters on the three text boxes. A single match is selected at once, which triggers
            // lbxFilter_SelectionChanged to center and highlight it.
            lbxFilter.ItemsSource = m_geoPoints.FilterPoints(txbNbz.Text, txbPat.Text, txbPnr.Text);
            if (lbxFilter.Items.Count == 1)
            {
                lbxFilter.SelectedIndex = 0;
            }
        }

        // ausgewähltes Element aus der Liste
        private void lbxFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Geo2dPoint geo2d = lbxFilter.SelectedItem as Geo2dPoint;
            if (geo2d != null)
            {
                Vector move;
                DoubleAnimation enlarge = new DoubleAnimation();
                m_geoPoints.UnselectSingle();
                m_geoPoints.SelectSingle(geo2d.Visual);
                // When the view has to shift to center the point, the symbols follow, and the
                // image follows only if linked.
                if (m_view.TranslateToCenter(geo2d, out move))
                {
                    m_geoPoints.Move(move.X, move.Y);
                    if (m_map.IsLinked())
                    {
                        m_map.TranslateBy(move.X, move.Y);
                    }
                }
                // bewege den selektiertes Geo2dPoint zur Mitte des Fensters
                // mache das VisualElement dicker
                EllipseGeometry ellGeom = ((geo2d.Visual.Drawing.Children[0] as GeometryDrawing).Geometry as EllipseGeometry);
                enlarge.From = 2.5;
                enlarge.To = 10;
                enlarge.Duration = TimeSpan.FromSeconds(1); ;
                enlarge.AutoReverse = true;
                ellGeom.BeginAnimation(EllipseGeometry.RadiusXProperty, enlarge);
                ellGeom.BeginAnimation(EllipseGeometry.RadiusYProperty, enlarge);
            }
        }

        private void miClearRef_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Wollen Sie die Georeferenzierung wirklich freigeben?", "BRAVADOR", MessageBoxButton.YesNo, MessageBoxImage.Warning)
                == MessageBoxResult.Yes)
            {
                // Asks for confirmation first, then clears the reference and the status hint.
                m_map.ClearRef();
                ShowHint("");
            }
        }

        // Sichtbarkeit des Hintergrundbilds und der Opacity
        private void sldOpacity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (m_map != null)
            {
                // The slider sets transparency, so a value of 0.3 gives the image an opacity of
                // 0.7. The null check covers events that fire before m_map exists.
                m_map.MapVisual.Opacity = 1 - sldOpacity.Value;
                txtOpacity.Text = string.Format("{0:0.0}", sldOpacity.Value);
            }
        }
    }
}
