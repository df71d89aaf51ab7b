/****************************************************************************/
/*                            AX_Aufnahmepunkt.cs                           */
/*                                                                          */
/*--------------------------------------------------------------------------*/
/* Aufgabe:                                                                 */
/*   Aufnahmepunkt als Netzpunkt mit Relation hat                           */
/*                                                                          */
/*--------------------------------------------------------------------------*/
using System.Xml.Linq;
using CydaTo;
/****************************************************************************/
namespace Ipa
{
    // ************************************************************************
    /// <summary>
    /// AX_Aufnahmepunkt Aufnahmepunkt als Netzpunkt mit Relation hat
    /// </summary>
    public class AX_Aufnahmepunkt : AX_Netzpunkt
    {
        /// <summary>
        /// The hat relation is held as a single string that collects the href values; Alkis.AddRel
        /// merges each new reference into it.
        /// </summary>
        private string r_hat;
        // Konstruktoren
        // =============
        /// <summary>
        /// Konstruktor ohne Parameter
        /// </summary>
        public AX_Aufnahmepunkt()
        {
            Init();
        }

        /// <summary>
        /// Konstruktor mit Parametern
        /// </summary>
        public AX_Aufnahmepunkt(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// alle Member und Relationen undef setzen
        /// </summary>
        public override void Init()
        {
            base.Init();
            // Set in both Init and InitRel so that clearing only the relations also clears hat.
            Undef.Set(out r_hat);
        }

        /// <summary>
        /// alle Relationen undef setzen
        /// </summary>
        public override void InitRel()
        {
            base.InitRel();
            Undef.Set(out r_hat);
        }
        #region Relationen mit Get, Set
        /// <summary>
        /// liefert Liste von Relationsobjekten
        /// </summary>
        [System.ComponentModel.Category("Relationen")]
        [System.ComponentModel.Browsable(false)]
        public string hat
        {
            get { return r_hat; }
            set { r_hat = value; }
        }
        /// <summary>
        /// prüft ob die referenzierten Member undef sind
        /// </summary>
        public override bool IsUndef()
        {
            // Undefined only when the base is undefined and hat holds no reference.
            return (base.IsUndef() && Undef.Is(r_hat));
        }
        #endregion
        // Funktionen
        /// <summary>
        /// holt Relationsobjekte von xeParent
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (var xeChild in xeParent.Elements())
            {
                // Every hat element adds its href, so several references are gathered into r_hat
                // rather than the last one replacing the others.
                if (xeChild.Name.LocalName == "hat")
                {
                    Alkis.AddRel(ref r_hat, Alkis.Attribute(xeChild, "href"));
                }
            }
        }

        /// <summary>
        /// schreibt Relationsobjekte in xeParent
        /// </summary>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Gml.ElementLinks writes hat elements from the collected references, and nothing is
            // written when no reference was read or set.
            if (!Undef.Is(r_hat))
            {
                Gml.ElementLinks(xeParent, "hat", r_hat);
            }
        }
    }

}
