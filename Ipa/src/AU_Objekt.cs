/****************************************************************************/
/*                            AU_Objekt.cs                                  */
/*                                                                          */
/*--------------------------------------------------------------------------*/
/* Aufgabe:                                                                 */
/*   Basisklasse für alle Objekte mit einer positon                         */
/*                                                                          */
/*--------------------------------------------------------------------------*/
using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows.Media;
/****************************************************************************/
namespace Ipa
{
    // ************************************************************************
    /// <summary>
    /// AA_Objekt mit Basisklasse für alle Objekte mit einer position
    /// </summary>
    public class AU_Objekt : AA_Objekt_G, IGml_Change
    {
        /// <summary>
        /// At most one of m_pnt, m_cur and m_sur is meant to be active; ChangeGeometry clears all
        /// three before setting one, but FromXml can fill more than one if several position
        /// elements are present.
        /// </summary>
        private Gml_Point m_pnt;
        private Gml_Curve m_cur;
        private Gml_Surface m_sur;
        /// <summary>
        /// Cached WPF geometry built lazily by the Geometry getter; it must be reset to null
        /// whenever the source geometry is replaced, or the old shape keeps being drawn.
        /// </summary>
        private Geometry geometry;
        // Konstruktoren
        // =============
        /// <summary>
        /// Konstruktor ohne Parameter
        /// </summary>
        public AU_Objekt()
        {
            Init();
        }

        /// <summary>
        /// Konstruktor mit Parametern
        /// </summary>
        public AU_Objekt(XElement xeParent)
        {
            // Init runs before FromXml so every member starts undefined; FromXml itself never
            // clears members, so values absent from the XML stay undefined.
            Init();
            FromXml(xeParent);
        }

        /// <summary>
        /// alle Member undef setzen
        /// die Member der von dieser Klasse abgeleiteten Klassen einzeln undef setzen
        /// </summary>
        public override void Init()
        {
            base.Init();
            m_pnt = null;
            m_cur = null;
            m_sur = null;
            geometry = null;
        }
        
        /// <summary>
        /// prüft ob die referenzierten Member undef sind
        /// </summary>
        public override bool IsUndef()
        {
            // The object counts as undefined only if the base is undefined and none of the three
            // geometry kinds holds data; a null member counts the same as an undefined one.
            if (base.IsUndef())
            {
                if (m_pnt == null || m_pnt.IsUndef())
                {
                    if (m_cur == null || m_cur.IsUndef())
                    {
                        if (m_sur == null || m_sur.IsUndef())
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// übernimmt Wert der referenzierten Member aus einem XElement
        /// ruft ggf. bei Bedarf vorher Init auf
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xeChild in xeParent.Elements())
            {
                // Only the first child node of a position element picks the geometry kind; if that
                // node is whitespace or a comment rather than an element, the cast yields null and
                // the property access throws.
                if (xeChild.Name.LocalName == "position")
                {
                    if ((xeChild.FirstNode as XElement).Name.LocalName == "Point")
                    {
                        // An existing member is refilled in place rather than replaced, so
                        // references held elsewhere keep pointing at the loaded data.
                        if (m_pnt == null)
                            m_pnt = new Gml_Point(xeChild);
                        else
                            m_pnt.FromXml(xeChild);
                    }
                    else if ((xeChild.FirstNode as XElement).Name.LocalName == "Curve")
                    {
                        if (m_cur == null)
                            m_cur = new Gml_Curve(xeChild);
                        else
                            m_cur.FromXml(xeChild);
                    }
                    else if ((xeChild.FirstNode as XElement).Name.LocalName == "Surface")
                    {
                        if (m_sur == null)
                            m_sur = new Gml_Surface(xeChild);
                        else
                            m_sur.FromXml(xeChild);
                    }
                }
            }
        }

        /// <summary>
        /// schreibt Wert der referenzierten Member in ein XElement
        /// </summary>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Only one position is written, with priority point, then curve, then surface; if more
            // than one is set, the lower-priority ones are dropped on save.
            if (m_pnt != null && !m_pnt.IsUndef())
                xeParent.Add(m_pnt.ToXml("position"));
            else if (m_cur != null && !m_cur.IsUndef())
                xeParent.Add(m_cur.ToXml("position"));
            else if (m_sur != null && !m_sur.IsUndef())
                xeParent.Add(m_sur.ToXml("position"));
        }

        /// <summary>
        /// übernimmt position aus einem XElement
        /// </summary>
        public static Geometry PosFromXml(XElement xeParent)
        {
            // Static helper that builds a geometry without an object; point positions are not
            // handled here and yield null, as does a missing position element.
            XElement xePos = Alkis.Element(xeParent, "position");
            Geometry geom = null;
            if (xePos != null)
            {
                if ((xePos.FirstNode as XElement).Name.LocalName == "Curve")
                {
                    Gml_Curve m_cur = new Gml_Curve(xePos);
                    geom = m_cur.Geometry;
                }
                else if ((xePos.FirstNode as XElement).Name.LocalName == "Surface")
                {
                    Gml_Surface m_sur = new Gml_Surface(xePos);
                    geom = m_sur.Geometry;
                }
            }
            return geom;
        }
        #region referenzierte Member mit Get, Set
        /// <summary>
        /// wandelt m_cur, m_sur oder m_pnt zu Geometry
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Geometry Geometry
        {
            get {
                // Computed once and then cached; later changes to the point or curve coordinates
                // are not seen until geometry is reset to null.
                if (geometry == null)
                {
                    // A point needs a layer to turn its coordinates into a drawable symbol, so the
                    // layer is fetched first; curves and surfaces carry their own geometry.
                    if (m_pnt != null && m_pnt.HasGeometry)
                    {
                        GraphData.GetAxLayer(this, false, ref layer);
                        geometry = layer.PointGeometry(m_pnt.x, m_pnt.y);
                    }
                    else if (m_cur != null)
                        geometry = m_cur.Geometry;
                    else if (m_sur != null)
                        geometry = m_sur.Geometry;
                }
                return geometry; }
        }
        /// <summary>
        /// gibt IpGeomType m_cur->Curve,  m_sur->Surface oder m_pnt->Point
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override IpGeomType GeomType
        {
            get {
                // With no geometry member set, the type falls back to Surface, which matches
                // NewGeometry creating a surface when none exists.
                IpGeomType type = IpGeomType.Surface;

                if (m_pnt != null)
                    type = IpGeomType.Point;
                else if (m_cur != null)
                    type = IpGeomType.Curve;
                else if (m_sur != null)
                    type = IpGeomType.Surface;
                return type;
            }
        }
        /// <summary>
        /// gibt Geometry vorhanden oder nicht wieder
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool HasGeometry
        {
            // Goes through the Geometry getter, so asking this property can build and cache the
            // geometry as a side effect.
            get { return (Geometry != null); }
        }
        /// <summary>
        /// gibt Geometry zurück
        /// </summary>
        public override Geometry GetGeometry()
        {
            return Geometry;
        }
        /// <summary>
        /// gibt ein umschließendes Quadrat des Objekts zurück
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override System.Windows.Rect Bounds
        {
            get 
            {
                // Clearing the transform makes Bounds report the untransformed extent; this
                // changes the shared cached geometry, so any transform set while drawing is lost.
                Geometry.Transform = null;
                return Geometry.Bounds;
            }
        }
        #endregion
        // Funktionen
        /// <summary>
        /// das Objekt auf den GraphView zeichnen
        /// </summary>
        /// <param name="grView">der Grafikbereich</param>
        public override void Draw(GraphView grView, bool selected = false)
        {
            grView.DrawAxObj(GraphData.GetAxLayer(this, selected, ref layer), Geometry);
        }

        /// <summary>
        /// die Geometry des Objekts in den InfoView einfügen
        /// gibt eine ggf. vorhandene Geometry zurück
        /// </summary>
        /// <param name="tvGeometry">die TreeView Control die gefüllt werden soll</param>
        /// <param name="parent">der TreeView parent</param>
        /// <returns>das TreeViewItem der Geometry</returns>
        public override System.Windows.Controls.TreeViewItem FillGeometry(System.Windows.Controls.TreeView tvGeometry, System.Windows.Controls.TreeViewItem parent)
        {
            System.Windows.Controls.TreeViewItem tvi = null;
            // Same priority as Geometry: point only when it has coordinates, otherwise curve, then
            // surface; returns null when nothing is set.
            if (m_pnt != null && m_pnt.HasGeometry)
                tvi = m_pnt.FillGeometry(tvGeometry, parent);
            else if (m_cur != null)
                tvi = m_cur.FillGeometry(tvGeometry, parent);
            else if (m_sur != null)
                tvi = m_sur.FillGeometry(tvGeometry, parent);
            return tvi;
        }
        /// <summary>
        /// fügt Geometry bei Bedarf hinzu
        /// </summary>
        /// <param name="tvGeometry">die TreeView Control die gefüllt werden soll</param>
        /// <param name="parent">der TreeView parent</param>
        /// <returns>das neue TreeViewItem</returns>
        public override System.Windows.Controls.TreeViewItem NewGeometry(System.Windows.Controls.TreeView tvGeometry, System.Windows.Controls.TreeViewItem parent, string type)
        {
            System.Windows.Controls.TreeViewItem tb = null;

            // Only adds a new empty surface when none exists; the type argument is ignored, and a
            // call on an object that already has a surface returns null.
            if (m_sur == null)
            {
                m_sur = new Gml_Surface();
                tb = m_sur.FillGeometry(tvGeometry, parent);
            }
            return tb;
        }
        #region öffentliche Funktionen
        /// <summary>
        /// fügt Geometry hinzu oder ändert sie
        /// </summary>
        /// <param name="tvGeometry">die TreeView Control die gefüllt werden soll</param>
        /// <param name="parent">der TreeView parent</param>
        /// <param name="type">Geometry Typ</param>
        /// <returns>das neue TreeViewItem</returns>
        public System.Windows.Controls.TreeViewItem ChangeGeometry(System.Windows.Controls.TreeView tvGeometry,
                                                                    System.Windows.Controls.TreeViewItem parent, IpGeomType type)
        {
            System.Windows.Controls.TreeViewItem tb = null;

            // All three members and the cache are cleared first so that exactly one geometry kind
            // remains and the old shape is not drawn from the cache.
            m_sur = null;
            m_cur = null;
            m_pnt = null;
            geometry = null;
            if (type == IpGeomType.Surface)
            {
                m_sur = new Gml_Surface();
                tb = m_sur.FillGeometry(tvGeometry, parent);
            }
            else if (type == IpGeomType.Curve)
            {
                m_cur = new Gml_Curve();
                tb = m_cur.FillGeometry(tvGeometry, parent);
            }
            else if (type == IpGeomType.Point)
            {
                m_pnt = new Gml_Point();
                tb = m_pnt.FillGeometry(tvGeometry, parent);
            }
            return tb;
        }
        /// <summary>
        /// fügt Geometry von Curves der Liste hinzu
        /// </summary>
        /// <param name="curves">Geometry der Curve</param>
        public override void CollectCurve(List<IGraph> curves)
        {
            // Points contribute no curves; a curve takes priority over a surface if both are set.
            if (m_cur != null)
                m_cur.CollectCurve(curves);
            else if (m_sur != null)
                m_sur.CollectCurve(curves);
        }
        /// <summary>
        /// Geometry lokal suchen
        /// </summary>
        /// <returns>
        /// Eigenschaft in der die Point-Geometry liegt
        /// </returns>
        public override Gml_Point GetPoint()
        {
            // Returns null for objects whose position is a curve or surface.
            return m_pnt;
        }
        #endregion
    }
}
