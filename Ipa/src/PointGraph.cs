/*
 * Holds a reference point as an id plus a Gml_Point position and serves it through IGraph, so it
 * can be drawn, labelled, measured and listed in a tree view. Its WPF Geometry is built from the
 * shared GraphData.PointLayer and cached. Draw clears that cache so each redraw rebuilds the
 * geometry from the current coordinates. Next lets points be chained to one another.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ipa
{
    public class PointGraph : IGraph
    {
        string m_id;
        Gml_Point m_pnt;
        Geometry geometry;
        protected GraphLayer layer;

        public PointGraph Next;

        public PointGraph()
        {
            Init();
        }

        /// <summary>
        /// Arguments arrive as y then x and are stored into Y and X respectively.
        /// </summary>
        public PointGraph(string id, double y, double x)
        {
            m_id = id;
            m_pnt = new Gml_Point();
            m_pnt.X = x;
            m_pnt.Y = y;
            geometry = null;
        }

        public void Init()
        {
            m_id = "";
            m_pnt = null;
            geometry = null;
        }

        public string PntId
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// The getter creates an empty Gml_Point when none is set, so after Init, reading position
        /// turns IsUndef from a null test into Gml_Point.IsUndef.
        /// </summary>
        public Gml_Point position
        {
            get
            {
                if (m_pnt == null)
                    m_pnt = new Gml_Point();

                return m_pnt; 
             }
            set 
            { 
                m_pnt = value; 
            }
        } 

        public bool IsUndef() { return m_pnt == null || m_pnt.IsUndef(); }

        public IpGeomType GeomType => IpGeomType.GeoPoint;

        public bool HasGeometry => m_pnt.HasGeometry;

        /// <summary>
        /// Only Draw clears this cache, so a moved point keeps its old geometry until it is
        /// redrawn.
        /// </summary>
        public Geometry Geometry 
        { 
            get 
            { 
                if (geometry == null) 
                    geometry = GraphData.PointLayer.PointGeometry(m_pnt.x, m_pnt.y);

                return geometry;
            }
        }

        public Geometry GetGeometry()
        {
            return Geometry;
        }

        public Rect Bounds
        {
            get
            {
                 // The transform is cleared first so Bounds is measured in the point's own,
                 // untransformed coordinates.
                 Geometry.Transform = null;
                 return Geometry.Bounds;
            }
        }

        public void Draw(GraphView grView, bool selected)
        {
            geometry = null;
            grView.DrawRefPoint(GraphData.PointLayer, Geometry);
        }

        public void TextOut(GraphView grView)
        {
            // The label is the id formatted by the layer's text settings, anchored at the point's
            // x and y.
            grView.TextOutRefPoint(GraphData.PointLayer.TextDef.FormatText(m_id), new Point(m_pnt.x, m_pnt.y));
        }

        public TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent)
        {
            return m_pnt.FillGeometry(tvGeometry, parent);
        }

        public TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type)
        {
            return null;
        }

        public void CollectCurve(List<IGraph> curves)
        {
        }

        public Gml_Point GetPoint()
        {
            return null;
        }

        public void RefreshGeometry(GraphView grView)
        {
            grView.RefreshRefPoint(Geometry, m_pnt);
        }
    }
}
