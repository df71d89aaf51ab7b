/*
 * Extends the common object with a line position held in a Gml_CompositeCurve, reported as
 * IpGeomType.CurveCol. Reading and writing chain onto AA_Objekt and then handle the position
 * child. The drawing, bounds, tree-view and curve-collection members all delegate to that
 * composite curve or its Geometry.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AG_Linienobjekt : AA_Objekt_G
    {
        private Gml_CompositeCurve m_cur;

        // Konstruktor
        public AG_Linienobjekt()
        {
            Init();
        }

        public AG_Linienobjekt(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        // Initialisierung
        public override void Init()
        {
            base.Init();
            m_cur = null;
        }

        /// <summary>
        /// The getter creates an empty composite curve on first read. A later NewGeometry then sees
        /// a curve present and returns null.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Gml_CompositeCurve position { get { if (m_cur == null) m_cur = new Gml_CompositeCurve(); return m_cur; } set => m_cur = value; }

        public override bool IsUndef()
        {
            return base.IsUndef() && (m_cur == null || m_cur.IsUndef());
        }

        /// <summary>
        /// After the base reads the shared fields, the children are walked again for position only,
        /// and an existing curve is refilled rather than replaced.
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xeChild in xeParent.Elements())
            {
                if (xeChild.Name.LocalName == "position")
                {
                    if (m_cur == null) m_cur = new Gml_CompositeCurve(xeChild); else m_cur.FromXml(xeChild);
                }
            }
        }

        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // The position is left out when no curve exists or the curve reports itself undefined.
            if (m_cur != null && !m_cur.IsUndef())
                xeParent.Add(m_cur.ToXml("position"));
        }

        [System.ComponentModel.Browsable(false)]
        public override IpGeomType GeomType { get => IpGeomType.CurveCol; }

        [System.ComponentModel.Browsable(false)]
        public override bool HasGeometry { get => (m_cur != null && m_cur.Geometry != null); }

        public override Geometry GetGeometry()
        {
            if (m_cur == null) return null;
            return m_cur.Geometry;
        }

        /// <summary>
        /// The curve's geometry loses its Transform here, so the returned bounds are untransformed,
        /// and any later use of that geometry sees no transform either.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Rect Bounds
        {
            get { m_cur.Geometry.Transform = null; return m_cur.Geometry.Bounds; }
        }

        /// <summary>
        /// The layer field is passed by ref, so GetAxLayer can store the layer it picks for reuse.
        /// </summary>
        public override void Draw(GraphView grView, bool selected)
        {
            grView.DrawAxObj(GraphData.GetAxLayer(this, selected, ref layer), m_cur.Geometry);
        }

        public override TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent)
        {
            return m_cur.FillGeometry(tvGeometry, parent);
        }

        /// <summary>
        /// The type argument plays no part. A new curve is created and shown only when none exists,
        /// and null is returned otherwise.
        /// </summary>
        public override TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type)
        {
            TreeViewItem item = null;
            if (m_cur == null)
            {
                m_cur = new Gml_CompositeCurve();
                item = m_cur.FillGeometry(tvGeometry, parent);
            }
            return item;
        }

        /// <summary>
        /// Lets the composite curve add its own parts to the shared list.
        /// </summary>
        public override void CollectCurve(List<IGraph> curves)
        {
            m_cur.CollectCurve(curves);
        }
    }
}
