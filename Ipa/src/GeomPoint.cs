/*
 * Edits a single point geometry: one selected Gml_Point is held, shown in the segment tree and
 * overwritten by the coordinates that arrive through the AddPoint callback. SelPoint's setter
 * calls Clear first, which resets the state to None, and then shows the new point. AddPoint acts
 * only in the New or Replace state, which SetState on the base must have set beforehand. After a
 * point is written, the graph and the tree are refreshed and Clear ends the edit.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// Behandlung der Punktgeometrie (Override)
    /// </summary>
    public class GeomPoint : GeomBase
    {
        private Gml_Point m_selPoint;

        public GeomPoint() : base() { m_selPoint = null; }
        public override void SetControls(TreeView tvSegment, GraphView grView, IpObjGeom objGeom)
        {
            base.SetControls(tvSegment, grView, objGeom);
        }

        ////Edit-Menü öffnet sich: Menüpunkte gemäß aktuellem Zustand anzeigen
        public override void popmi_Opened(IEnumerable<MenuItem> items)
        {
            bool selPoint = m_selPoint != null;
            bool browse = m_state == IpGeomState.Off || m_state == IpGeomState.Browse;
            foreach (var mi in items)
            {
                // Items not handled outside the editor are disabled first. With curves shown,
                // Replace then needs browsing plus a selected point, and Cancel needs an edit in
                // progress.
                if (!GeomEditor.IsOutside(mi.Name))
                {
                    mi.IsEnabled = false;
                    if (m_grView.Content == GraphContent.Curve)
                    {
                        if (mi.Name == "popmiGraphReplace")
                            mi.IsEnabled = browse && selPoint;
                        else if (mi.Name == "popmiGraphCancel")
                            mi.IsEnabled = !browse;
                    }
                }
            }
        }

        public Gml_Point SelPoint { get { return m_selPoint; } set { Clear(); m_selPoint = value; RefreshSegement(m_selPoint); } }

        private void ReplaceExecute(object sender, ExecutedRoutedEventArgs e)
        {
            SetState(IpGeomState.Replace);
        }
        ////Aktion des Menüpunktes 'Löschen'
        public void DeleteClick()
        {
        }

        public override void AddPoint(string id, double x, double y)    //Callback
        {
            if (m_state == IpGeomState.New)
            {
                m_selPoint.id = id;
                m_selPoint.x = x;
                m_selPoint.y = y;
            }
            else if (m_state == IpGeomState.Replace)
            {
                m_selPoint.id = id;
                m_selPoint.x = x;
                m_selPoint.y = y;
            }
            if (m_state == IpGeomState.New || m_state == IpGeomState.Replace)
            {
                m_selPoint.RefreshGeometry();
                // The point is added to the curve layer only when that layer is empty, so a
                // replaced point is not drawn twice. Clear afterwards drops the selection and
                // returns the state to None.
                if (m_grView.IsCurveEmpty())
                    m_grView.AddPoint("Curve", m_selPoint);
                m_grView.Refresh();
                RefreshSegement(m_selPoint);
                Clear();
            }
        }

        public void RefreshSegement(Gml_Point pnt)
        {
            GeomEditor.EventEnabled = false;
            m_tvSegment.Items.Clear();
            // The tree stays empty for a null point or for one with an undefined x or y.
            if (pnt != null && !Undef.Is(pnt.x) && !Undef.Is(pnt.y))
            {
                pnt.FillPointGeometry(m_tvSegment, null);
                m_tvSegment.FullExpand();
            }
            GeomEditor.EventEnabled = true;
        }


        public override void Clear()
        {
            m_selPoint = null;
            m_state = IpGeomState.None;
        }
    }
}
