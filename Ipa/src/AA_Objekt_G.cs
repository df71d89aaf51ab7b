/*
 * Base for objects that carry drawable geometry. It adds the layer an object is drawn on and the
 * graphics and tree-view hooks of IGraph. Every hook here except Layer and Bounds only shows a
 * message box naming the member and returns a neutral value such as null, false or
 * IpGeomType.None. The geometry-bearing subclasses override these hooks.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ipa
{
    public class AA_Objekt_G : AA_Objekt, IGraph
    {
        /// <summary>
        /// Subclasses pass this field by ref to GraphData.GetAxLayer, so that call can set it while
        /// drawing.
        /// </summary>
        protected GraphLayer layer;

        [System.ComponentModel.Browsable(false)]
        public GraphLayer Layer { get => layer; set => layer = value; }

        [System.ComponentModel.Browsable(false)]
        public virtual IpGeomType GeomType { get { MessageBox.Show("The property 'GeomType' is not defined!"); return IpGeomType.None; } }

        [System.ComponentModel.Browsable(false)]
        public virtual bool HasGeometry { get { MessageBox.Show("The property 'HasGeometry' is not defined!"); return false; } }

        public virtual Geometry GetGeometry()
        {
            MessageBox.Show("The methode 'GetGeometry' is not defined!");
            return null;
        }

        /// <summary>
        /// Yields a zero-size rectangle at the origin without any message when a subclass does not
        /// override it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual Rect Bounds { get => new Rect(); }

        public virtual void Draw(GraphView grView, bool selected)
        {
            MessageBox.Show("The methode 'Draw' is not defined!");
        }

        public virtual TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent)
        {
            MessageBox.Show("The methode 'FillGeometry' is not defined!");
            return null;
        }

        public virtual TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type)
        {
            MessageBox.Show("The methode 'NewGeometry' is not defined!");
            return null;
        }

        public virtual void CollectCurve(List<IGraph> curves)
        {
            MessageBox.Show("The methode 'CollectCurve' is not defined!");
        }

        public virtual Gml_Point GetPoint()
        {
            MessageBox.Show("The methode 'GetPoint' is not defined!");
            return null;
        }

    }
}
