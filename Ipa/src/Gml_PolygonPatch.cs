/*
 * Models a polygon surface patch as lists of exterior and interior rings: it loads them from XML,
 * writes them back, draws them as one WPF PathGeometry and shows them in a tree view. Both lists
 * stay null until a ring is read or added, or a property getter is touched, and every method that
 * walks them checks for null first. Rings are handled exteriors first, then interiors, in the XML
 * output, the geometry figures, the tree and the curve collection.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows.Media;
using System.Windows.Controls;

namespace Ipa
{
    public class Gml_PolygonPatch : Gml_SurfacePatch, IGml_Create
    {
        List<Gml_Ring>                  exteriors;
        List<Gml_Ring>                  interiors;

        PathGeometry                    geometry;

        /// <summary>
        /// Reading either property creates an empty list, after which IsUndef returns false even
        /// though no ring exists.
        /// </summary>
        public List<Gml_Ring> Exteriors {   get { if (exteriors == null) exteriors = new List<Gml_Ring>(); return exteriors; }
                                            set { exteriors = value; }
                                        }
        public List<Gml_Ring> Interiors {   get { if (interiors == null) interiors = new List<Gml_Ring>(); return interiors; }
                                            set { interiors = value; }
                                        }

        /// <summary>
        /// The path is built on first read and then cached, and only Init clears it, so rings added
        /// or removed afterwards do not appear in it.
        /// </summary>
        public override PathGeometry Geometry
        {   get {   if (geometry == null)
                    {   geometry = new PathGeometry();
                        if (exteriors != null)
                        {   foreach (Gml_Ring ringGml in exteriors)
                            {   geometry.Figures.Add(ringGml.Figure);
                            }
                        }
                        if (interiors != null)
                        {   foreach (Gml_Ring ringGml in interiors)
                            {   geometry.Figures.Add(ringGml.Figure);
                            }
                        }
                    }
                    return geometry;
                }
        }

        public void Init()
        {
            exteriors = null;
            interiors = null;
            geometry = null;
        }

        public override string ToString()
        {
            return "PolygonPatch";
        }

        public Gml_PolygonPatch() : base()
        {
            Init();
        }

        public Gml_PolygonPatch(XElement xeParent) : base()
        {
            Init();
            FromXml(xeParent);
        }

        public override bool IsUndef()
        {   if (exteriors == null && interiors == null)
            {   return true;
            }
            return false;
        }

        /// <summary>
        /// Appends to any existing lists instead of replacing them, so a second call with the same
        /// element duplicates every ring. A list is created only when at least one matching child
        /// exists, so IsUndef stays true for an element with no rings.
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            foreach (XElement xeElem in Alkis.Elements(xeParent, "exterior"))
            {   if (exteriors == null)
                {   exteriors = new List<Gml_Ring>();
                }
                exteriors.Add(new Gml_Ring(xeElem, "exterior"));
            }
            foreach (XElement xeElem in Alkis.Elements(xeParent, "interior"))
            {   if (interiors == null)
                {   interiors = new List<Gml_Ring>();
                }
                interiors.Add(new Gml_Ring(xeElem, "interior"));
            }
        }

        public override XElement ToXml()
        {
            XElement xeGml;

            // Null lists add nothing, so an undefined patch is written as an empty PolygonPatch
            // element.
            xeGml = new XElement(Gml.ns + "PolygonPatch");

            if (exteriors != null)
            {   foreach (Gml_Ring ringGml in exteriors)
                {   xeGml.Add(ringGml.ToXml("exterior"));
                }
            }
            if (interiors != null)
            {   foreach (Gml_Ring ringGml in interiors)
                {   xeGml.Add(ringGml.ToXml("interior"));
                }
            }

            return xeGml;
        }

        /// <summary>
        /// Adds a node for this patch under parent, hangs each ring's nodes beneath it and returns
        /// the patch node.
        /// </summary>
        public override TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent)
        {
            TreeViewItem        pl;

            pl = new TreeViewItem();
            pl.Header = this;
            parent.Items.Add(pl);

            if (exteriors != null)
            {   foreach (Gml_Ring ringGml in exteriors)
                {   ringGml.FillGeometry(tvGeometry, pl);
                }
            }
            if (interiors != null)
            {   foreach (Gml_Ring ringGml in interiors)
                {   ringGml.FillGeometry(tvGeometry, pl);
                }
            }

            return pl;
        }

        public TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type)
        {
            Gml_Ring        ring;
            TreeViewItem    tvi;

            ring = new Gml_Ring(type);
            // Any type other than exactly "exterior" is stored as an interior ring. The ring's
            // tree node goes directly under the given parent, not under a node for this patch.
            if (type == "exterior")
            {   if (exteriors == null)
                {   exteriors = new List<Gml_Ring>();
                }
                exteriors.Add(ring);
            }
            else
            {   if (interiors == null)
                {   interiors = new List<Gml_Ring>();
                }
                interiors.Add(ring);
            }

            tvi = ring.FillGeometry(tvGeometry, parent);

            return tvi;
        }

        /// <summary>
        /// Each ring appends its curves to the caller's list, which is never cleared here.
        /// </summary>
        public override void CollectCurve(List<IGraph> curves)
        {
            if (exteriors != null)
            {   foreach (Gml_Ring ringGml in exteriors)
                {   ringGml.CollectCurve(curves);
                }
            }
            if (interiors != null)
            {   foreach (Gml_Ring ringGml in interiors)
                {   ringGml.CollectCurve(curves);
                }
            }
        }

        /// <summary>
        /// Expects the exterior list to exist; while it is still null this throws
        /// NullReferenceException. Only the first entry equal to ringDel is removed, and nothing
        /// happens if there is none.
        /// </summary>
        public void DeleteExterior(Gml_Ring ringDel)
        {
            exteriors.Remove(ringDel);
        }

        /// <summary>
        /// The same rule applies to the interior list.
        /// </summary>
        public void DeleteInterior(Gml_Ring ringDel)
        {
            interiors.Remove(ringDel);
        }
    }
}
