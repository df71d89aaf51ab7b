/*
 * Wraps a GML surface as a list of surface patches with an optional reference system and id.
 * FromXml reads PolygonPatch children from a patches or polygonPatches container, and ToXml always
 * writes them under polygonPatches. The combined drawing geometry is a group of the patch
 * geometries, built on first access and cached. The tree view, curve and point collection methods
 * pass the work down to each patch, and from there to its curves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// Class implementing a GML Surface
    /// </summary>
    public class Gml_Surface : IGml_Create
    {
        private String sys;
        private string m_id;
        /// <summary>
        /// Null means undefined; the Patches getter, FromXml and NewGeometry all create the list on
        /// demand.
        /// </summary>
        List<Gml_SurfacePatch> patches;
        /// <summary>
        /// Cached group of the patch geometries; nothing in this class resets it once built.
        /// </summary>
        GeometryGroup geometry;

        /// <summary>
        /// Konstruktur
        /// </summary>
        /// 
        public Gml_Surface()
        {
            Init();
        }

        public Gml_Surface(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }
        public void Init()
        {
            Undef.Set(out sys);
            Undef.Set(out m_id);
            patches = null;
            geometry = null;
        }

        public override string ToString()
        {
            return "Surfce";
        }
        public List<Gml_SurfacePatch> Patches
        {
            get
            {
                // Reading Patches creates an empty list, which also makes IsUndef return false
                // afterwards.
                if (patches == null)
                    patches = new List<Gml_SurfacePatch>();
                return patches;
            }
            set { patches = value; }
        }
        public String srsName
        {
            get
            {
                return sys;
            }
            set
            {
                sys = value;
            }
        }
        public string id
        {
            get 
            { 
                return m_id; 
            }
            set 
            {
                m_id = value; 
            }
        }
        public GeometryGroup Geometry
        {
            get
            {
                // The group holds the patches present at first access; patches added later do not
                // appear in it.
                if (geometry == null)
                {
                    geometry = new GeometryGroup();
                    foreach (Gml_SurfacePatch patch in Patches)
                        geometry.Children.Add(patch.Geometry);
                }
                return geometry;
            }
        }
        public bool IsUndef()
        {
            // Only a never-initialised patch list counts as undefined; an empty list does not.
            return patches == null;
        }

        /// <summary>
        /// Initialisieren der Fläche als XML-Element 
        /// </summary>
        /// <param name="xeParent">einzuordnendes Parent</param>
        public void FromXml(XElement xeParent)
        {
            XElement xeSurface = Alkis.Element(xeParent, "Surface");
            XElement xeSurfacePatches = null;
            // Creating the list even when no patches element is found means a surface read from
            // XML is never undefined.
            if (patches == null)
                patches = new List<Gml_SurfacePatch>();
            sys = Alkis.Attribute(xeSurface, "srsName");
            m_id = Alkis.Attribute(xeSurface, "id");
            xeSurfacePatches = Alkis.Element(xeSurface, "patches");
            if (xeSurfacePatches == null)
                xeSurfacePatches = Alkis.Element(xeSurface, "polygonPatches");
            if (xeSurfacePatches != null)
            {
                foreach (XElement xe in xeSurfacePatches.Elements())
                {
                    // Only PolygonPatch children become patches; any other child element is
                    // skipped.
                    if (xe.Name.LocalName == "PolygonPatch")
                        patches.Add(new Gml_PolygonPatch(xe));
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            XElement xeSurface = new XElement(Gml.ns + "Surface");
            if (!Undef.Is(sys))
                xeSurface.Add(new XAttribute("srsName", sys));
            else
                Alkis.AddKooSys(xeSurface);
            if (!Undef.Is(m_id))
                xeSurface.Add(new XAttribute(Gml.ns + "id", m_id));
            // The container is always written as polygonPatches, even when the source used
            // patches, and even when it is empty.
            XElement xeSurfacePatches = new XElement(Gml.ns + "polygonPatches");
            if (patches != null)
            {
                foreach (Gml_SurfacePatch patch in patches)
                {
                    // Only Gml_PolygonPatch instances are written; other patch types are left out
                    // of the output.
                    if (patch is Gml_PolygonPatch)
                    {
                        Gml_PolygonPatch surfacePatch = patch as Gml_PolygonPatch;
                        xeSurfacePatches.Add(surfacePatch.ToXml());
                    }
                }
            }
            xeSurface.Add(xeSurfacePatches);
            return Alkis.Element(strParent, xeSurface);
        }
        public TreeViewItem FillGeometry(System.Windows.Controls.TreeView tvGeometry, TreeViewItem parent)
        {
            TreeViewItem item = new TreeViewItem();
            item.Header = this;
            if (parent == null)
                tvGeometry.Items.Add(item);
            else
                parent.Items.Add(item);
            // Each patch adds its own subtree below this surface's item.
            if (patches != null)
            {
                foreach (Gml_SurfacePatch patch in patches)
                {
                    patch.FillGeometry(tvGeometry, item);
                }
            }
            return item;
        }
        public System.Windows.Controls.TreeViewItem NewGeometry(System.Windows.Controls.TreeView tvGeometry, System.Windows.Controls.TreeViewItem parent, string type)
		{
            // The type argument is not used; a new empty polygon patch is always appended.
            Gml_PolygonPatch patch = new Gml_PolygonPatch();                                     // new patch
            if (patches == null)
                patches = new List<Gml_SurfacePatch>();
            patches.Add(patch);
            // The returned item is the patch's, placed under the given parent rather than under
            // this surface's item.
            return patch.FillGeometry(tvGeometry, parent);
        }

        public void CollectCurve(List<IGraph> curves)
        {
            if (patches != null)
            {
                foreach (Gml_SurfacePatch patch in patches)
                {
                    // Patches append their outer and inner rings to the shared list, so callers
                    // see the curves of every patch in order.
                    patch.CollectCurve(curves);                                                 // alle Outer- und Inner-Rings rekursiv abarbeiten
                }
            }
        }

        public void DeletePatch(Gml_SurfacePatch patchDel)
        {
            patches.Remove(patchDel);
        }

        public void CollectPoins(List<Geo_Point> points)
        {
            int iFirst = 0;
            List<IGraph> curves = new List<IGraph>();

            // The point list is cleared first, so it holds only this surface's points afterwards.
            points.Clear();
            CollectCurve(curves);                                                   // Collect all curves in the polygon
            foreach (Gml_Curve curve in curves)
            {                                                                       // collect all points inthis curve
                // The first curve is passed 0 and every later curve 1, so CollectPoint can treat
                // the first curve differently from the rest.
                curve.CollectPoint(points, iFirst);
                if (iFirst == 0)
                    iFirst = 1;
            }
        }
   
}
}
