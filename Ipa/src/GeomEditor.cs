/*
 * Static hub that sends the shared graph view, segment tree and context menu to one of three
 * geometry editors (surface, curve, point), chosen by CurrType. SetControls must run first: it
 * gives the controls to all three editors, finds the context menu on the canvas or its parent, and
 * hooks tree selection, menu opening and the New sub-items. Callers then set CurrType and a
 * selection, and forward points and state changes to the current editor. The m_eventEnabled flag
 * lets the tree handler ignore selection changes made by code.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Windows.Media.Media3D;
using CydaTo;

namespace Ipa
{
    //####################################################################################

    static public class GeomEditor
    {
        static TreeView m_tvSegment;
        static GraphView m_grView;
        static IpObjGeom m_objGeom;

        static ContextMenu m_ctxMenu;
        static MenuItem m_miNew;
        static MenuItem m_miNewExterior;
        static MenuItem m_miNewInterior;
        static MenuItem m_miOpen;

        static GeomSurface m_surface;
        static GeomCurve m_curve;
        static GeomPoint m_point;
        /// <summary>
        /// Null until CurrType picks a geometry type, and again after Clear; State, AddPoint,
        /// SetState and popmiClose_Click need it set.
        /// </summary>
        static GeomBase m_currGeom;
        static IpGeomType m_currType;

        static bool m_eventEnabled;

        static GeomEditor()
        {
            // All three editors are created once and reused; only m_currGeom switches among them.
            m_surface = new GeomSurface();
            m_curve = new GeomCurve();
            m_point = new GeomPoint();

            m_currGeom = null;
            m_eventEnabled = true;
        }

        // =======================================================

        static public void SetControls(TreeView tvSegment, GraphView grView, IpObjGeom objGeom)
        {
            m_tvSegment = tvSegment;
            m_grView = grView;
            m_objGeom = objGeom;

            m_surface.SetControls(tvSegment, grView, objGeom);
            m_curve.SetControls(tvSegment, grView, objGeom);
            m_point.SetControls(tvSegment, grView, objGeom);

            // The menu is taken from the canvas, or else from its parent, which must then be a
            // FrameworkElement that has a context menu.
            if (m_grView.GrCanvas.ContextMenu == null)
            {
                m_ctxMenu = (m_grView.GrCanvas.Parent as FrameworkElement).ContextMenu;
            }
            else
            {
                m_ctxMenu = m_grView.GrCanvas.ContextMenu;
            }
            m_tvSegment.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(m_tvSegment_SelectedItemChanged);

            m_ctxMenu.Opened += new RoutedEventHandler(popmi_Opened);

            // The New item's first two sub-items are taken as Exterior and Interior; their clicks,
            // like New's own, go to the object geometry.
            foreach (MenuItem mi in m_ctxMenu.Items.OfType<MenuItem>())
            {
                if (mi.Name == "popmiGraphNew")
                {
                    m_miNew = mi;
                    mi.Click += new RoutedEventHandler(m_objGeom.miNew_Click);
                    m_miNewExterior = mi.Items[0] as MenuItem;
                    m_miNewExterior.Click += new RoutedEventHandler(m_objGeom.miNewExterior_Click);
                    m_miNewInterior = mi.Items[1] as MenuItem;
                    m_miNewInterior.Click += new RoutedEventHandler(m_objGeom.miNewInterior_Click);
                }
                else if (mi.Name == "popmiGraphOpen")
                {
                    m_miOpen = mi;
                }
            }
        }

        // ------------------------------------------------------
        
        static public IpGeomType CurrType
        {
            get { return m_currType; }
            set
            {
                m_currType = value;
                // Surface and CurveCol share the surface editor. Any other value, such as None,
                // leaves m_currGeom unchanged.
                if (m_currType == IpGeomType.Surface || m_currType == IpGeomType.CurveCol)
                {
                    m_currGeom = m_surface;
                }
                else if (m_currType == IpGeomType.Curve)
                {
                    m_currGeom = m_curve;
                }
                else if (m_currType == IpGeomType.Point)
                {
                    m_currGeom = m_point;
                }
            }
        }

        // ------------------------------------------------------

        static public IpGeomState State
        {
            get { return m_currGeom.State; }
            set { m_currGeom.State = value; }
        }

        static public bool IsModifying
        {
            get
            {
                // False when no editor is chosen; true in any state other than None and Browse,
                // for example Append.
                bool b = false;
                if (m_currGeom != null)
                {
                    if (State != IpGeomState.None && State != IpGeomState.Browse)
                    {
                        b = true;
                    }
                }
                return b;
            }
        }

        static public bool EventEnabled
        {
            set { m_eventEnabled = value; }
        }

        static public bool HasItems
        {
            // Requires SetControls to have run.
            get { return m_tvSegment.HasItems; }
        }

        // ====================

        static public Gml_CurveCollection SelCurveCol
        {
            get { return m_surface.SelCurveCol; }
            set { m_surface.SelCurveCol = value; }
        }

        static public Gml_Curve SelCurve
        {
            get { return m_curve.SelCurve; }
            set
            {
                Gml_Curve cur = value;
                // A curve with a Parent belongs to a curve collection and goes to the surface
                // editor. A standalone curve, or null, goes to the curve editor, where null clears
                // it.
                if (cur != null && cur.Parent != null)
                {
                    m_surface.SelCurve = cur;
                }
                else
                {
                    m_curve.SelCurve = value;
                }
            }
        }

        static public Gml_Point SelPoint
        {
            get { return m_point.SelPoint; }
            set { m_point.SelPoint = value; }
        }

        // =================================================

        static public Object Selected
        {
            get
            {
                // Returns the selection held by the current type's editor; null when the type is
                // None.
                Object o = null;
                if (m_currType == IpGeomType.Surface || m_currType == IpGeomType.CurveCol)
                {
                    o = m_surface.SelCurveCol;
                }
                else if (m_currType == IpGeomType.Curve)
                {
                    o = m_curve.SelCurve;
                }
                else if (m_currType == IpGeomType.Point)
                {
                    o = m_point.SelPoint;
                }
                return o;
            }
        }

        // =================================================

        static public void SetSelect(FoundPoint fpt)
        {
            // The prior segment is preferred; at a curve's first point only the next segment
            // exists.
            Gml_CurveSegment seg = fpt.PriorSegment;
            if (seg == null)
            {
                seg = fpt.NextSegment;
            }

            if (m_currType == IpGeomType.Surface || m_currType == IpGeomType.CurveCol)
            {
                if (seg != null)
                {
                    // In surface mode the segment's curve's collection is selected; in curve mode
                    // the curve itself. Point mode selects nothing.
                    SelCurveCol = seg.Parent.Parent;
                }
            }
            else if (m_currType == IpGeomType.Curve)
            {
                if (seg != null)
                {
                    SelCurve = seg.Parent;
                }
            }
        }

        static public void SetSelect(Gml_Curve cur)
        {
            if (m_currType == IpGeomType.Surface || m_currType == IpGeomType.CurveCol)
            {
                // In surface mode, a curve without a collection selects nothing.
                if (cur.Parent != null)
                {
                    SelCurveCol = cur.Parent;
                }
            }
            else if (m_currType == IpGeomType.Curve)
            {
                SelCurve = cur;
            }
        }

        static public void SetSelect(Gml_Point pnt)
        {
            if (m_currType == IpGeomType.Point)
            {
                SelPoint = pnt;
            }
        }

        static public void SetupSegments(object obj)
        {
            m_tvSegment.Items.Clear();
            // Any object other than a collection or a curve leaves the tree empty. Unlike
            // RefreshSegement, this does not switch events off.
            if (obj is Gml_CurveCollection)
            {
                (obj as Gml_CurveCollection).FillSegmentGeometry(m_tvSegment, null);
            }
            else if (obj is Gml_Curve)
            {
                (obj as Gml_Curve).FillSegmentGeometry(m_tvSegment, null);
            }
            if (m_tvSegment.Items.Count > 0)
            {
                CydaTo.CydaTo.FullExpand(m_tvSegment);
            }
        }

        // ##############################################################

        static void m_tvSegment_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Nothing to do while no type is chosen, since m_currGeom is null then.
            if (m_currGeom == null)
            {
                return;
            }
            IpGeomState state = m_currGeom.State;

            // Acts only on changes made by the user while the graph shows curves and no edit is
            // running. A tree item tagged with a curve selects that curve in the graph; any other
            // item clears the graph selection.
            if (m_eventEnabled)
            {
                if (m_grView.Content == GraphContent.Curve)
                {
                    if (state == IpGeomState.None || state == IpGeomState.Browse)
                    {
                        TreeViewItem tvi = m_tvSegment.SelectedItem as TreeViewItem;
                        if (tvi != null && tvi.Tag is Gml_Curve)
                        {
                            Gml_Curve cur = (tvi.Tag as Gml_Curve);
                            m_grView.Select(cur);
                        }
                        else
                        {
                            m_grView.ClearSelect();
                        }
                    }
                }
            }
        }

        // ------------------------------------------------------------------

        static public bool IsOutside(string miName)
        {
            // These items are handled here, and every per-type editor skips them when enabling its
            // own items.
            return miName == "popmiGraphNew" || miName == "popmiGraphOpen"
                || miName == "popmiGraphMaximize" || miName == "popmiGraphRefresh" || miName == "popmiGraphPntIds";
        }

        static void popmi_Opened(object sender, RoutedEventArgs e)
        {
            m_objGeom.SetPopmiNew(m_miNew, m_miNewExterior, m_miNewInterior);

            // Open is enabled only when the graph shows object content and something is selected.
            m_miOpen.IsEnabled = m_grView.Content == GraphContent.AxObj && m_grView.Selected != null;

            if (m_currGeom != null)
            {
                m_currGeom.popmi_Opened(m_ctxMenu.Items.OfType<MenuItem>());
            }
            else
            {
                // With no editor chosen, every item except the ones handled here is disabled.
                foreach (MenuItem mi in m_ctxMenu.Items.OfType<MenuItem>())
                {
                    if (IsOutside(mi.Name))
                    {
                        continue;
                    }
                    mi.IsEnabled = false;
                }
            }
        }

        static void popmiClose_Click(object sender, RoutedEventArgs e)
        {
            // Forwards to the current editor; the base CloseClick does nothing.
            m_currGeom.CloseClick();
        }

        static public void AddPoint(string id, double x, double y)
        {
            m_currGeom.AddPoint(id, x, y);
        }
        

        static public void Clear()
        {
            // Setting each editor's selection to null clears it; the curve editor's setter also
            // resets its state. Then no editor is current, and the tree is emptied.
            m_surface.SelCurveCol = null;
            m_curve.SelCurve = null;
            m_point.SelPoint = null;
            m_currGeom = null;
            m_currType = IpGeomType.None;

            m_tvSegment.Items.Clear();
        }

        static public void SetState(IpGeomState state)
        {
            m_currGeom.SetState(state);
        }

        static public void SelectSegmentItem(object selCur)
        {
            // Events are off so that selecting an item from code is not treated as a user choice.
            // For the CurveCol and Point types nothing is selected here.
            m_eventEnabled = false;
            if (m_currType == IpGeomType.Surface)
            {
                m_surface.SelectSegmentItem(selCur);
            }
            else if (m_currType == IpGeomType.Curve)
            {
                m_curve.SelectSegmentItem(selCur);
            }
            m_eventEnabled = true;
        }
    }
}
