/*
 * Edits surface boundaries made of curve segments. Routed commands bound to the main window start
 * Replace, Insert, Append, Delete or Cancel on the curve collection shown in the graph, and points
 * then arrive through AddPoint. Each start command stores the segments around the edit position in
 * m_priorSegment, m_currentSegment and m_nextSegment, draws them into the reusable m_editGeom
 * overlay and sets the state. AddPoint reads those fields to check for duplicates and to change
 * the curve. After each change the collection geometry, the graph and the segment tree are
 * refreshed, and Clear resets all fields, the overlay and the state to None.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Linq;
using System.Collections.Generic;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// Behandlung der Flächengeometrie (Override)
    /// </summary>
    public class GeomSurface : GeomBase
    {
        /// <summary>
        /// One PathGeometry with one PathFigure is created once and reused: ShowEdit clears and
        /// refills the figure's segments instead of building new geometry.
        /// </summary>
        private PathGeometry m_editGeom;
        private PathFigure m_figure;

        private Gml_CurveCollection m_selCurveCol;
        private Gml_Curve m_selCurve;
        private Gml_CurveSegment m_currentSegment;
        private Gml_CurveSegment m_priorSegment;
        private Gml_CurveSegment m_nextSegment;

        public GeomSurface() : base()
        {
            m_editGeom = new PathGeometry();
            m_figure = new PathFigure();
            m_editGeom.Figures.Add(m_figure);
            m_selCurveCol = null;
            m_currentSegment = null;
            m_priorSegment = null;
            m_nextSegment = null;
        }

        public override void SetControls(TreeView tvSegment, GraphView grView, IpObjGeom objGeom)
        {
            var win = Application.Current.MainWindow;
            base.SetControls(tvSegment, grView, objGeom);
            // All five commands share CanExecute, which tells them apart by the command's name.
            win.CommandBindings.Add(new CommandBinding(IpaCommands.GraphReplace,
                new ExecutedRoutedEventHandler(ReplaceExecute), new CanExecuteRoutedEventHandler(CanExecute)));
            win.CommandBindings.Add(new CommandBinding(IpaCommands.GraphInsert,
                new ExecutedRoutedEventHandler(InsertExecute), new CanExecuteRoutedEventHandler(CanExecute)));
            win.CommandBindings.Add(new CommandBinding(IpaCommands.GraphAppend,
                new ExecutedRoutedEventHandler(AppendExecute), new CanExecuteRoutedEventHandler(CanExecute)));
            win.CommandBindings.Add(new CommandBinding(IpaCommands.GraphDelete,
                new ExecutedRoutedEventHandler(DeleteExecute), new CanExecuteRoutedEventHandler(CanExecute)));
            win.CommandBindings.Add(new CommandBinding(IpaCommands.GraphCancel,
                new ExecutedRoutedEventHandler(CancelExecute), new CanExecuteRoutedEventHandler(CanExecute)));
        }


        ////Edit-Menü öffnet sich: Menüpunkte gemäß aktuellem Zustand anzeigen
        public override void popmi_Opened(IEnumerable<MenuItem> items)
        {
        }
        private void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            bool execute = false;
            // Nothing is enabled unless the graph shows curves. Browsing means state Off or
            // Browse, and cursorD means the graph found a point under the cursor. Replace and
            // Delete need such a point, Insert and Append need a selected element, Cancel needs an
            // edit in progress, and GraphClose needs one of the states New, Append or Insert.
            if (m_grView.Content == GraphContent.Curve)
            {
                bool selected = m_grView.Selected != null;
                bool cursorD = m_grView.FoundPt.Pt != null;
                bool browse = m_state == IpGeomState.Off || m_state == IpGeomState.Browse;
                var name = (e.Command as RoutedUICommand).Name;
                if (name == "GraphReplace")
                    execute = browse && cursorD;
                else if (name == "GraphInsert")
                    execute = browse && selected;
                else if (name == "GraphAppend")
                    execute = browse && selected;
                else if (name == "GraphCancel")
                    execute = !browse;
                else if (name == "GraphClose")
                    execute = m_state == IpGeomState.New || m_state == IpGeomState.Append || m_state == IpGeomState.Insert;
                else if (name == "GraphDelete")
                    execute = browse && cursorD;
            }
            e.CanExecute = execute;
        }
        /// <summary>
        /// Both setters call Clear first, so any running edit is dropped and the state returns to
        /// None. SelCurve then takes the collection from the curve's Parent, or null for a null
        /// curve.
        /// </summary>
        public Gml_CurveCollection SelCurveCol { get { return m_selCurveCol; } set { Clear(); m_selCurveCol = value; m_selCurve = null; } }
        public Gml_Curve SelCurve { get { return m_selCurve; } set { Clear(); m_selCurve = value; m_selCurveCol = (m_selCurve == null) ? null : m_selCurve.Parent; } }

        //Aktion des Menüpunktes 'Ersetzen'
        private void ReplaceExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // The segments before and after the found point are kept for AddPoint, which passes
            // them to ReplaceNode together with the new point.
            m_figure.Segments.Clear();
            m_priorSegment = m_grView.FoundPt.PriorSegment;
            m_nextSegment = m_grView.FoundPt.NextSegment;
            ShowEdit(m_priorSegment, m_nextSegment);
            SetState(IpGeomState.Replace);
        }
        //Aktion des Menüpunktes 'Anfügen'
        private void AppendExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Appending continues from the last segment of the selected curve. The following
            // segment in the collection is kept so that AddPoint can detect a click on its start
            // point.
            m_selCurve = SelectCurve;
            m_selCurveCol = m_selCurve.Parent;
            m_currentSegment = m_selCurve.LastSegment();
            m_nextSegment = m_selCurveCol.NextSegment(m_currentSegment);
            HideSelect();
            ShowEdit(m_currentSegment);
            SetState(IpGeomState.Append);
        }
        //Aktion des Menüpunktes 'Einfügen'
        private void InsertExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Without a selected segment no edit geometry is prepared, but the state still becomes
            // Insert.
            if (SelectSegment != null)
            {
                m_selCurve = SelectCurve;
                m_selCurveCol = m_selCurve.Parent;
                m_currentSegment = SelectSegment;
                m_nextSegment = m_selCurveCol.NextSegment(m_currentSegment);
                HideSelect();
                ShowEdit(m_currentSegment);
            }
            SetState(IpGeomState.Insert);
        }
        //Aktion des Menüpunktes 'Löschen'
        private void DeleteExecute(object sender, ExecutedRoutedEventArgs e)
        {
            if (IpaMessage.ConfirmOkCancel("Wollen Sie den Punkt wirklich löschen?"))
            {
                m_priorSegment = m_grView.FoundPt.PriorSegment;
                m_nextSegment = m_grView.FoundPt.NextSegment;
                // The point is removed through its neighbouring segments. Geometry, graph and tree
                // are then rebuilt before Clear, ClearSelect and the editor state Edit end the
                // action.
                DeleteNode(m_priorSegment, m_nextSegment);
                m_selCurveCol.RefreshGeometry();
                m_grView.Refresh();
                RefreshSegement();
                Clear();
                ClearSelect();
                AxObjEditor.SetState(IpEditState.Edit);
            }
        }

        //Aktion des Menüpunktes 'Abbruch'
        private void CancelExecute(object sender, ExecutedRoutedEventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// Punkt aus Seite 'Punkt' des Frame "Grenzpunkte bemaßen/koordinieren" entgegennehmen
        /// </summary>
        /// <param name="id">Punkt-Nr.</param>
        /// <param name="x">Rechtswert</param>
        /// <param name="y">Hochwert</param>
        public override void AddPoint(string id, double x, double y)
        {
            // isFound marks a point already in the geometry, isAdded marks that the edit ends
            // after this point, and isReplaced marks a Replace that changed the curve.
            var isFound = false;
            var isAdded = false;
            var isReplaced = false;
            var crossp0 = new Geo_Point(id, new Point(x, y));
            Gml_LineSegment curNew = null;
            FoundPoint fp = new FoundPoint();
            if (m_state == IpGeomState.New || m_state == IpGeomState.Insert || m_state == IpGeomState.Append || m_state == IpGeomState.Replace)
            {
                // A point equal to the start of the next segment is accepted only while appending.
                // A point equal to the first point of the collection is accepted only for New or
                // Append. Any other existing point shows a message and changes nothing. For
                // example, clicking the collection's first point in the Append state sets isAdded,
                // appends the closing line and ends the edit through Clear.
                if (m_nextSegment != null && m_nextSegment.CheckExist(crossp0, ref fp))
                {
                    isFound = true;
                    if (fp.PointType == FoundType.Startpoint)
                        isAdded = m_state == IpGeomState.Append;
                }
                if (isFound == false && m_selCurveCol.CheckExist(crossp0, ref fp))
                {
                    isFound = true;
                    if (fp.PointType == FoundType.FirstPoint)
                        isAdded = m_state == IpGeomState.New || m_state == IpGeomState.Append;
                }
                if (isFound && !isAdded)
                {
                    MessageBox.Show("Der Punkt ist bereits in der Geometrie enthalten!");
                    return;
                }
            }
            if (m_state == IpGeomState.New)
            {
                var priorCurve = m_selCurveCol.PriorCurve(m_selCurve);
                curNew = m_selCurve.AppendLine(crossp0, priorCurve); ;
            }
            else if (m_state == IpGeomState.Append)
            {
                // The current segment, shown as edit geometry, is removed before the line to the
                // new point is appended to the curve.
                if (m_currentSegment != null)
                {
                    ClearEdit();
                    m_currentSegment.Remove();
                    m_currentSegment = null;
                }
                curNew = m_selCurve.AppendLine(crossp0, null);
            }
            else if (m_state == IpGeomState.Insert)
            {
                ClearEdit();
                curNew = m_selCurve.InsertLine(m_currentSegment, crossp0);
                isAdded = true;
            }
            else if (m_state == IpGeomState.Replace)
            {
                ReplaceNode(m_priorSegment, m_nextSegment, crossp0);
                isReplaced = true;
                isAdded = true;
            }
            if (curNew != null | isReplaced)
            {
                m_selCurveCol.RefreshGeometry();
                m_grView.Refresh();
                RefreshSegement();
            }
            // A fresh point in New or Append leaves isAdded false, so the state stays and the next
            // point continues the same curve. Insert and Replace end after one point.
            if (isAdded)
            {
                Clear();
            }
        }
        /// <summary>
        /// Segmente als Bearbeitungsgeometrie im Grafikfenster anzeigen
        /// </summary>
        /// <param name="segments">anzuzeigende Segmente</param>
        public void ShowEdit(params Gml_CurveSegment[] segments)
        {
            // Null entries are skipped. base.ShowEdit runs only when at least one segment was
            // drawn, so an empty overlay is never shown.
            m_figure.Segments.Clear();
            foreach (var segment in segments)
            {
                if (segment != null)
                    segment.FillGeometry(m_figure);
            }
            if (m_figure.Segments.Count() > 0)
                base.ShowEdit(m_editGeom);
        }
        public void RefreshSegement()
        {
            // GeomEditor.EventEnabled stays false while the tree is cleared and refilled from the
            // whole collection, and is set true again afterwards.
            GeomEditor.EventEnabled = false;
            m_tvSegment.Items.Clear();
            if (m_selCurveCol != null)
            {
               m_selCurveCol.FillSegmentGeometry(m_tvSegment, null);
                m_tvSegment.FullExpand();
            }   
            GeomEditor.EventEnabled = true;
        }

        public void SelectSegmentItem(object selCur)
        {
            TreeViewItem selItem = null;
            // Only top-level tree items are searched, and Tag is compared by reference. With no
            // match nothing gets selected, yet events are still switched off and on again.
            foreach (TreeViewItem item in m_tvSegment.Items)
            {
                if (item.Tag == selCur)
                {
                    selItem = item;
                    break;
                }
            }
            GeomEditor.EventEnabled = false;
            if (selItem != null)
                selItem.IsSelected = true;
            GeomEditor.EventEnabled = true;
        }

        public override void Clear()
        {
            // Resetting removes the overlay, all stored segments and the selection, shows the
            // selection highlight again and returns the state to None.
            ClearEdit();
            m_figure.Segments.Clear();
            m_currentSegment = null;
            m_priorSegment = null;
            m_nextSegment = null;
            m_selCurve = null;
            m_selCurveCol = null;
            ShowSelect();
            m_state = IpGeomState.None;
        }
    }
}
