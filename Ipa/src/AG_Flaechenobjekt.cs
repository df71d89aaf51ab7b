/*
 * Extends the common object with one surface position, held in a Gml_Surface. Parsing and writing
 * chain onto AA_Objekt and then handle the position child. The graphics members delegate to the
 * surface's Geometry. The static PosFromXml returns that geometry straight from XML without
 * building the object.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class AG_Flaechenobjekt : AA_Objekt_G
    {
        private Gml_Surface m_sur;

        // Konstruktor
        public AG_Flaechenobjekt()
        {
          Init();
        }

        public AG_Flaechenobjekt(XElement xeParent)
        {
          Init();
          FromXml(xeParent);
        }

        // Initialisierung
        public override void Init()
        {
          base.Init();
          m_sur = null;
        }

        /// <summary>
        /// Reading this property creates an empty surface when none exists. After that, NewGeometry
        /// returns null, and HasGeometry depends on whether the empty surface has any Geometry.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Gml_Surface position { get { if (m_sur == null) m_sur = new Gml_Surface(); return m_sur; } set => m_sur = value; }

        public override bool IsUndef()
        {
          return base.IsUndef() && (m_sur == null || m_sur.IsUndef());
        }

        /// <summary>
        /// The base pass reads the shared fields. This second pass over the same children picks up
        /// only position, reusing an existing surface.
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
          base.FromXml(xeParent);
          foreach (XElement xeChild in xeParent.Elements())
          {
            if (xeChild.Name.LocalName == "position")
            {
              if (m_sur == null) m_sur = new Gml_Surface(xeChild); else m_sur.FromXml(xeChild);
            }
          }
        }

        /// <summary>
        /// Returns null when there is no position child. Otherwise a temporary Gml_Surface is
        /// parsed only to hand back its Geometry.
        /// </summary>
        public static Geometry PosFromXml(XElement xeParent)
        {
          XElement xePosition = Alkis.Element(xeParent, "position");
          Geometry geo = null;
          if (xePosition != null)
          {
            Gml_Surface sur = new Gml_Surface(xePosition);
            geo = sur.Geometry;
          }
          return geo;
        }

        public override void FillXml(XElement xeParent)
        {
          base.FillXml(xeParent);
          if (m_sur != null && !m_sur.IsUndef())
            xeParent.Add(m_sur.ToXml("position"));
        }

        [System.ComponentModel.Browsable(false)]
        public override IpGeomType GeomType { get => IpGeomType.Surface; }

        [System.ComponentModel.Browsable(false)]
        public override bool HasGeometry { get => (m_sur != null && m_sur.Geometry != null); }

        public override Geometry GetGeometry()
        {
          if (m_sur == null) return null;
          return m_sur.Geometry;
        }

        /// <summary>
        /// Clearing Transform on the surface's geometry before reading Bounds gives the
        /// untransformed extent, and the geometry stays without a transform afterwards.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Rect Bounds
        {
          get { m_sur.Geometry.Transform = null; return m_sur.Geometry.Bounds; }
        }

        /// <summary>
        /// The layer field goes by ref to GetAxLayer, so the layer chosen there is kept for later
        /// calls.
        /// </summary>
        public override void Draw(GraphView grView, bool selected)
        {
          grView.DrawAxObj(GraphData.GetAxLayer(this, selected, ref layer), m_sur.Geometry);
        }

        public override TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent)
        {
            return m_sur.FillGeometry(tvGeometry, parent);
        }

        /// <summary>
        /// Whatever type is passed, a surface is created and listed only when none exists.
        /// Otherwise null is returned and the current surface is kept.
        /// </summary>
        public override TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type)
        {
            TreeViewItem item = null;
            if (m_sur == null)
            {
                m_sur = new Gml_Surface();
                item = m_sur.FillGeometry(tvGeometry, parent);
            }
            return item;
        }

        public override void CollectCurve(List<IGraph> curves)
        {
            m_sur.CollectCurve(curves);
        }
    }

}
