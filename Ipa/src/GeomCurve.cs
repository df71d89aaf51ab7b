/*
 * Edits a single curve: inserts, appends, replaces and deletes points, previews the affected
 * segments, and keeps the segment tree in step. A command handler takes the selected curve and its
 * neighbouring segments from the graph view, shows them in the edit figure and sets the state. The
 * next AddPoint then acts by that state and rebuilds the curve geometry, the graph and the tree.
 * The segment fields are shared by the handlers, AddPoint and Clear, so a command must come before
 * AddPoint, and Clear returns everything to state None.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Ipa
{
    //#################################################################################

    public class GeomCurve : GeomBase
    {
        /// <summary>
        /// One PathGeometry with one figure is reused for every preview; ShowEdit refills the
        /// figure instead of building new geometry.
        /// </summary>
        PathGeometry m_editGeom;
        PathFigure m_figure;
        Gml_Curve m_selCurve;
        /// <summary>
        /// Segment being appended to or split. m_priorSegment and m_nextSegment are the segments
        /// around the node being replaced or deleted; Append and Insert also fill m_nextSegment.
        /// </summary>
        Gml_CurveSegment m_currentSegment;
        Gml_CurveSegment m_priorSegment;
        Gml_CurveSegment m_nextSegment;

        public GeomCurve() : base()
        {
            m_editGeom = new PathGeometry();
            m_figure = new PathFigure();
            m_editGeom.Figures.Add(m_figure);
            m_currentSegment = null;
            m_priorSegment = null;
            m_nextSegment = null;
        }

        // -------------------------------------------------------
        
        public override void SetControls(TreeView tvSegment, GraphView grView, IpObjGeom objGeom)
        {
            base.SetControls(tvSegment, grView, objGeom);
        }

        // -------------------------------------------------------

        public override void popmi_Opened(IEnumerable<MenuItem> items)
        {
            // Replace needs a point found under the cursor as well as a non-editing state, while
            // Cancel is offered only during an edit.
            bool isFoundPoint = m_grView.FoundPt.Pt != null;
            bool isBrowse = m_state == IpGeomState.None || m_state == IpGeomState.Browse;

            foreach(MenuItem mi in items)
            {
                // Items that GeomEditor manages itself are left alone. Every other item is
                // disabled first, and only Replace and Cancel can be re-enabled here, and only
                // while the graph shows curves.
                if (GeomEditor.IsOutside(mi.Name))
                {
                    continue;
                }

                mi.IsEnabled = false;

                if (m_grView.Content == GraphContent.Curve)
                {
                    if (mi.Name == "popmiGraphReplace")
                    {
                        mi.IsEnabled = isBrowse & isFoundPoint;
                    }
                    else if (mi.Name == "popmiGraphCancel")
                    {
                        mi.IsEnabled = !isBrowse;
                    }
                }
            }
        }

        // -------------------------------------------------------
        
        public Gml_Curve SelCurve
        {
            get { return m_selCurve; }
            set
            {
                // Clear runs first and itself nulls m_selCurve and resets the state; the new curve
                // is then stored and the tree rebuilt. Setting null just empties the tree.
                Clear();
                m_selCurve = value;
                RefreshSegement();
            }
        }

        // =======================================================

        void ReplaceExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // The preview shows both segments that touch the found point, which are the two edges
            // that will move.
            m_figure.Segments.Clear();
            m_selCurve = SelectCurve;

            m_priorSegment = m_grView.FoundPt.PriorSegment;
            m_nextSegment = m_grView.FoundPt.NextSegment;
            ShowEdit(m_priorSegment, m_nextSegment);
            SetState(IpGeomState.Replace);
        }

        void AppendExecute(object sender, ExecutedRoutedEventArgs e)
        {
            m_selCurve = SelectCurve;
            // In Append state, AddPoint removes this last segment before appending a line to the
            // new point.
            m_currentSegment = m_selCurve.LastSegment();
            m_nextSegment = m_selCurve.NextSegment(m_currentSegment);

            HideSelect();
            ShowEdit(m_currentSegment);
            SetState(IpGeomState.Append);
        }

        void InsertExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Without a selected segment, only the state changes.
            if (SelectSegment != null)
            {
                m_selCurve = SelectCurve;
                
                m_currentSegment = SelectSegment;
                m_nextSegment = m_selCurve.NextSegment(m_currentSegment);

                HideSelect();
                ShowEdit(m_currentSegment);
            }
            SetState(IpGeomState.Insert);
        }

        void DeleteExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // Nothing changes if the user cancels the confirmation.
            if (IpaMessage.ConfirmOkCancel("Wollen Sie den Punkt wirklich löschen?"))
            {
                m_selCurve = SelectCurve;
                m_priorSegment = m_grView.FoundPt.PriorSegment;
                m_nextSegment = m_grView.FoundPt.NextSegment;
                DeleteNode(m_priorSegment, m_nextSegment);

                // Geometry, graph and tree are rebuilt before Clear, because Clear nulls
                // m_selCurve. AxObjEditor is set directly because Clear resets the state without
                // calling SetState.
                m_selCurve.RefreshGeometry();
                m_grView.Refresh();
                RefreshSegement();
                Clear();
                ClearSelect();
                AxObjEditor.SetState(IpEditState.Edit);
            }
        }

        // =======================================================
        
        override public void AddPoint(string id, double x, double y)
        {
            // clear1 ends the edit after this point, since Insert and Replace take one point.
            // force makes Replace refresh even though it creates no new line.
            bool clear1 = false;
            bool force = false;

            Geo_Point point = new Geo_Point(id, new Point(x, y));

            Gml_LineSegment line = null;

            FoundPoint foundPt = new FoundPoint();

            // In these states m_selCurve must be set. A point already in the curve is rejected
            // with a message, and nothing else happens.
            if (m_state == IpGeomState.New || m_state == IpGeomState.Insert || m_state == IpGeomState.Append || m_state == IpGeomState.Replace)
            {
                if (m_selCurve.CheckExist(point, ref foundPt))
                {
                    MessageBox.Show("Der Punkt ist bereits in der Geometrie enthalten!");
                    return;
                }
            }

            if (m_state == IpGeomState.New)
            {
                // New and Append keep their state afterwards, so further points go on appending.
                line = m_selCurve.AppendLine(point, null);
            }
            else if (m_state == IpGeomState.Append)
            {
                if (m_currentSegment != null)
                {
                    ClearEdit();
                    m_currentSegment.Remove();
                    m_currentSegment = null;
                }
                line = m_selCurve.AppendLine(point, null);
            }
            else if (m_state == IpGeomState.Insert)
            {
                ClearEdit();
                line = m_selCurve.InsertLine(m_currentSegment, point);
                clear1 = true;
            }
            else if (m_state == IpGeomState.Replace)
            {
                ReplaceNode(m_priorSegment, m_nextSegment, point);
                force = true;
                clear1 = true;
            }

            // Refresh only when something changed; in None or Browse state a point has no effect.
            if ((line != null || force))
            {
                m_selCurve.RefreshGeometry();
                m_grView.Refresh();
                RefreshSegement();
            }

            if (clear1)
            {
                Clear();
            }
        }

        // ####################################################################################################

        public void ShowEdit(params Gml_CurveSegment[] segments)
        {
            // Null segments are skipped, so callers can pass both neighbours at a curve end. The
            // preview is shown only if at least one segment was added; otherwise the view is left
            // alone.
            m_figure.Segments.Clear();
            foreach (Gml_CurveSegment segment in segments)
            {
                if (segment != null)
                {
                    segment.FillGeometry(m_figure);
                }
            }
            if (m_figure.Segments.Count > 0)
            {
                base.ShowEdit(m_editGeom);
            }
        }
 
        // ---------------------------------------------------------

        public void RefreshSegement()
        {
            // Events are turned off while the tree is rebuilt, so selection changes caused by
            // clearing and filling it do not reach GeomEditor's handler.
            GeomEditor.EventEnabled = false;
            m_tvSegment.Items.Clear();

            if (m_selCurve != null)
            {
                m_selCurve.FillSegmentGeometry(m_tvSegment, null);
                CydaTo.CydaTo.FullExpand(m_tvSegment);
            }
            GeomEditor.EventEnabled = true;
        }

        // ---------------------------------------------------------

        public void SelectSegmentItem(object selCur)
        {
            TreeViewItem selItem = null;

            // Only top-level items are searched, matched by reference on Tag; if none matches, the
            // selection stays as it was.
            foreach (TreeViewItem tvi in m_tvSegment.Items)
            {
                if (tvi.Tag == selCur)
                {
                    selItem = tvi;
                    break;
                }
            }
            GeomEditor.EventEnabled = false;
            if (selItem != null)
            {
                selItem.IsSelected = true;
            }
            GeomEditor.EventEnabled = true;
        }

        // ---------------------------------------------------------

        public override void Clear()
        {
            // ShowSelect brings back the graph selection hidden by Append and Insert. The state is
            // set directly, without SetState, so AxObjEditor is not notified.
            ClearEdit();
            m_figure.Segments.Clear();

            m_currentSegment = null;
            m_priorSegment = null;
            m_nextSegment = null;
            m_selCurve = null;
            ShowSelect();
            m_state = IpGeomState.None;
        }
    }
}
