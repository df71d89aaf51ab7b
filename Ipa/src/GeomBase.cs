/*
 * Shared base for the per-type geometry editors. It holds the segment tree, graph view and
 * object-geometry controls passed in by SetControls, plus the current edit state. Its helpers hand
 * selection and edit-preview display to the GraphView. ReplaceNode and DeleteNode rewire the curve
 * segments on either side of a node. SetControls must be called before any member that uses
 * m_grView.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ipa
{
    //################################################################################

    public abstract class GeomBase
    {
        // ------- Controls ---------------

        protected TreeView m_tvSegment;

        protected GraphView m_grView;

        protected IpObjGeom m_objGeom;

        // --------------------------------

        protected IpGeomState m_state;

        public GeomBase()
        {
            // Editors treat None like Browse, as not modifying.
            m_state = IpGeomState.None;
        }

        public virtual void SetControls(TreeView tvSegment, GraphView grView, IpObjGeom objGeom)
        {
            m_tvSegment = tvSegment;
            m_grView = grView;
            m_objGeom = objGeom;
        }

        public IpGeomState State
        {
            get { return m_state; }
            set { m_state = value; }
        }
        
        public abstract void popmi_Opened(IEnumerable<MenuItem> items);

        public virtual void CloseClick()
        {}

        public abstract void AddPoint(string id, double x, double y);

        //-------------------------------------------

        public Gml_Curve SelectCurve
        {
            // Null when nothing is selected or when the selection is not a curve.
            get { return m_grView.Selected as Gml_Curve; }
        }

        public Gml_CurveSegment SelectSegment
        {
            get { return m_grView.SelectedSegment; }
        }

        public void ShowSelect()
        {
          m_grView.ShowSelect();
        }

        public void HideSelect()
        {
            m_grView.HideSelect();
        }

        public void ClearSelect()
        {
            m_grView.ClearFoundPoint();
            m_grView.ClearSelect();
        }

        // -------------------------------------------

        public virtual void ShowEdit(Geometry geom)
        {
            // The preview takes the graph view's current transform so it lines up with the
            // geometry already drawn.
            geom.Transform = m_grView.Transform;
            m_grView.ShowEdit(geom);
        }

        public void ClearEdit()
        {
            m_grView.ClearEdit();
        }
        
        public abstract void Clear();

        public void ReplaceNode(Gml_CurveSegment priorSegment, Gml_CurveSegment nextSegment, Geo_Point point)
        {
            // A node is the end of the prior segment and the start of the next segment. Both get
            // the same point so the curve stays connected. At an open curve's ends one side is
            // null and is skipped.
            if (priorSegment != null)
            {
                priorSegment.LastPoint = point;
            }
            if (nextSegment != null)
            {
                nextSegment.FirstPoint = point;
            }
        }

        /// <summary>
        /// Merges the two segments: prior now ends where next ended and next is removed. At the
        /// first or last point of an open curve one side is null, and the other segment is removed.
        /// </summary>
        public void DeleteNode(Gml_CurveSegment priorSegment, Gml_CurveSegment nextSegment)
        {
            if (priorSegment != null && nextSegment != null)
                priorSegment .LastPoint = nextSegment.LastPoint;
            (nextSegment ?? priorSegment).Remove();
        }

        public void SetState(IpGeomState state)
        {
            // Besides storing the state, this puts AxObjEditor into its Edit state.
            m_state = state;
            if (state != IpGeomState.None || state != IpGeomState.Browse)
            {
                AxObjEditor.SetState(IpEditState.Edit);
            }
        }
    }
}
