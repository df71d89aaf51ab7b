/****************************************************************************/
/*                        AU_Punktobjekt.cs                                 */
/*                                                                          */
/*--------------------------------------------------------------------------*/
/* Aufgabe:                                                                 */
/*   Basisklasse für alle Objekte mit einer punktförmigen position          */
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
    public class AU_Punktobjekt : AA_Objekt_G
    {
        /// <summary>
        /// Point-only counterpart of AU_Objekt; the geometry field caches the drawable point symbol
        /// built from m_pnt.
        /// </summary>
        private Gml_Point m_pnt;
        private Geometry geometry;
        // Konstruktoren
        // =============
        /// <summary>
        /// Konstruktor ohne Parameter
        /// </summary>
        public AU_Punktobjekt()
        {
            Init();
        }

        /// <summary>
        /// Konstruktor mit Parametern
        /// </summary>
        public AU_Punktobjekt(XElement xeParent)
        {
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
            geometry = null;
        }
        #region referenzierte Member mit Get, Set

        /// <summary>
        /// liefert Koordinaten des Objekts
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Gml_Point position
        {
            get 
            {
                // Creates an empty point on first access so the property grid and callers never
                // receive null; this means reading position alone makes m_pnt non-null.
                if (m_pnt == null)
                    m_pnt = new Gml_Point();
                return m_pnt; 
            }
            set { m_pnt = value; }
        }
        /// <summary>
        /// prüft ob die referenzierten Member undef sind
        /// </summary>
        public override bool IsUndef()
        {
            // Undefined only when the base is undefined and the point is missing or empty.
            return (base.IsUndef() && (m_pnt == null || m_pnt.IsUndef()));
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
                if (xeChild.Name.LocalName == "position")
                {
                    // Each position element refills the same point, so with several position
                    // elements the last one wins.
                    if (m_pnt == null)
                        m_pnt = new Gml_Point(xeChild);
                    else
                        m_pnt.FromXml(xeChild);
                }
            }
        }

        /// <summary>
        /// schreibt Wert der referenzierten Member in ein XElement
        /// </summary>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (m_pnt != null && !m_pnt.IsUndef())
                xeParent.Add(m_pnt.ToXml("position"));
        }
        /// <summary>
        /// gibt IpGeomType Point zurück
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override IpGeomType GeomType
        {
            get { return IpGeomType.Point; }
        }
        /// <summary>
        /// gibt Geometry vorhanden oder nicht wieder
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool HasGeometry
        {
            // Checks the point directly instead of building the cached geometry.
            get { return (m_pnt != null && m_pnt.HasGeometry); }
        }
        /// <summary>
        /// wandelt m_pnt zu geometry
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Geometry Geometry
        {
            get {
                if (geometry == null)
                {
                    // Assumes m_pnt is set; with no point the access to its coordinates throws.
                    GraphData.GetAxLayer(this, false, ref layer);
                    geometry = layer.PointGeometry(m_pnt.x, m_pnt.y);
                }
                return geometry; }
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
            // The cache is dropped on every draw so the symbol is rebuilt from the current
            // coordinates and layer, which may differ when the object is selected.
            geometry = null;
            grView.DrawAxObjPoint(GraphData.GetAxLayer(this, selected, ref layer), Geometry);
        }
        /// <summary>
        /// die Geometry des Objekts in den InfoView einfügen
        /// gibt eine ggf. vorhandene Geometry zurück
        /// </summary>
        /// <param name="tvGeometry">die TreeView Control die gefüllt werden soll</param>
        /// <param name="parent">der TreeView parent</param>
        public override System.Windows.Controls.TreeViewItem FillGeometry(System.Windows.Controls.TreeView tvGeometry, System.Windows.Controls.TreeViewItem parent)
        {
            // Throws when no point has been loaded or created; NewGeometry or the position getter
            // creates one.
            return m_pnt.FillGeometry(tvGeometry, parent);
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

            // Creates an empty point only if none exists; the type argument is ignored and null is
            // returned if a point is already present.
            if (m_pnt == null)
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
        }
        /// <summary>
        /// Geometry lokal suchen
        /// </summary>
        /// <returns>
        /// Eigenschaft in der die Point-Geometry liegt
        /// </returns>
        public override Gml_Point GetPoint()
        {
            return m_pnt;
        }
    }
}
