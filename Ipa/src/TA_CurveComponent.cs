/****************************************************************************/
/*                          TA_CurveComponent.cs                            */
/*                                                                          */
/*--------------------------------------------------------------------------*/
/* Aufgabe:                                                                 */
/*   Basisklasse für für abgeleitete Klassen und Themenklassen              */
/*   Zerlegung einer Kurve in Geraden und Bögen                             */
/*   Plangrafiklinie und Grundbuchbezug                                     */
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
    /// Basisklasse für für abgeleitete Klassen und Themenklassen
    /// Zerlegung einer Kurve in Geraden und Bögen
    /// Plangrafiklinie und Grundbuchbezug
    /// </summary>
    public class TA_CurveComponent : AA_Objekt_G
    {
        /// <summary>
        /// Single curve geometry; unlike AU_Objekt there is no cached geometry, each access goes to
        /// m_cur.Geometry.
        /// </summary>
        private Gml_Curve m_cur;
        // Konstruktoren
        // =============
        /// <summary>
        /// Konstruktor ohne Parameter
        /// </summary>
        public TA_CurveComponent()
        {
            Init();
        }

        /// <summary>
        /// Konstruktor mit Parametern
        /// </summary>
        public TA_CurveComponent(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        /// <summary>
        /// alle Member undef setzen
        /// </summary>
        public override void Init()
        {
            base.Init();
            m_cur = null;
        }
        #region referenzierte Member mit Get, Set
        /// <summary>
        /// liefert die Kurve des Objekts
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Gml_Curve position
        {
            get 
            {
                // Creates an empty curve on first access so callers never get null; reading the
                // property therefore makes m_cur non-null.
                if (m_cur == null)
                    m_cur = new Gml_Curve();
                return m_cur; 
            }
            set { m_cur = value; }
        }
        /// <summary>
        /// prüft ob die referenzierten Member undef sind
        /// </summary>
        public override bool IsUndef()
        {
            // Undefined only when the base is undefined and the curve is missing or empty.
            return (base.IsUndef() && (m_cur == null || m_cur.IsUndef()));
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
                    // Each position element refills the same curve, so with several position
                    // elements the last one wins.
                    if (m_cur == null)
                        m_cur = new Gml_Curve(xeChild);
                    else
                        m_cur.FromXml(xeChild);
                }
            }
        }

        /// <summary>
        /// schreibt Wert der referenzierten Member in ein XElement
        /// </summary>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (m_cur != null && !m_cur.IsUndef())
                xeParent.Add(m_cur.ToXml("position"));
        }
        /// <summary>
        /// gibt IpGeomType Curve zurück
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override IpGeomType GeomType
        {
            get { return IpGeomType.Curve; }
        }
        /// <summary>
        /// gibt Geometry vorhanden oder nicht wieder
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool HasGeometry
        {
            // False when the curve exists but has produced no geometry, for example a newly
            // created empty curve.
            get { return (m_cur != null && (m_cur.Geometry != null)); }
        }
        /// <summary>
        /// gibt PathGeometry zurück
        /// </summary>
        public override Geometry GetGeometry()
        {
            if (m_cur == null)
                return null;
            return m_cur.Geometry;
        }

        /// <summary>
        /// gibt ein umschließendes Quadrat des Objekts zurück
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override System.Windows.Rect Bounds
        {
            get 
            {
                // Clears the transform on the curve's own geometry so Bounds gives the
                // untransformed extent; this assumes m_cur is set and its geometry is not null.
                m_cur.Geometry.Transform = null;
                return m_cur.Geometry.Bounds;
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
            // Assumes m_cur is set; unlike GetGeometry there is no null check here.
            grView.DrawAxObj(GraphData.GetAxLayer(this, selected, ref layer), m_cur.Geometry);
        }
        /// <summary>
        /// die Geometry des Objekts in den InfoView einfügen
        /// gibt eine ggf. vorhandene Geometry zurück
        /// </summary>
        /// <param name="tvGeometry">die TreeView Control die gefüllt werden soll</param>
        /// <param name="parent">der TreeView parent</param>
        public override System.Windows.Controls.TreeViewItem FillGeometry(System.Windows.Controls.TreeView tvGeometry, System.Windows.Controls.TreeViewItem parent)
        {
            // Throws when no curve exists; NewGeometry or the position getter creates one.
            return m_cur.FillGeometry(tvGeometry, parent);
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

            // Creates an empty curve only if none exists; the type argument is ignored and null is
            // returned otherwise.
            if (m_cur == null)
            {
                m_cur = new Gml_Curve();
                tb = m_cur.FillGeometry(tvGeometry, parent);
            }
            return tb;
        }
        /// <summary>
        /// fügt Geometry von Curves der Liste hinzu
        /// </summary>
        /// <param name="curves">Geometry der Curve</param>
        public override void CollectCurve(List<IGraph> curves)
        {
            // Assumes m_cur is set; with no curve this throws.
            m_cur.CollectCurve(curves);
        }
    }
}
