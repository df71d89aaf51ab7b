/****************************************************************************/
/*                      AX_BauwerkImGewaesserbereich.cs                     */
/*                                                                          */
/*--------------------------------------------------------------------------*/
/* Aufgabe:                                                                 */
/*   Linienhaftes Bauwerk im Gewässerbereich.                               */
/*                                                                          */
/*--------------------------------------------------------------------------*/
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;
/****************************************************************************/
namespace Ipa
{
    // ************************************************************************
    /// <summary>
    /// AX_BauwerkImGewaesserbereich Linienhaftes Bauwerk im Gewässerbereich.
    /// </summary>
    public class AX_BauwerkImGewaesserbereich : AX_BauwerkeEinrichtungen_SA_AG_Objekt
    {
        /// <summary>
        /// All four attributes are plain strings with the Undef marker for "not set"; the numbers
        /// after the types are left as they stand.
        /// </summary>
        private string bwf;     // CharacterString 8000
        private string nam;     // CharacterString 4023
        private string bez;     // CharacterString 4020
        private string zus;     // CharacterString Auflistung AX_BauwerkImGewaesserbereich_Zustand_Werte 8001
        // Konstruktoren
        // =============
        /// <summary>
        /// Konstruktor ohne Parameter
        /// </summary>
        public AX_BauwerkImGewaesserbereich()
        {
            Init();
        }

        /// <summary>
        /// Konstruktor mit Parametern
        /// </summary>
        public AX_BauwerkImGewaesserbereich(XElement xeParent)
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
            Undef.Set(out bwf);
            Undef.Set(out nam);
            Undef.Set(out bez);
            Undef.Set(out zus);
        }

        #region referenzierte Member mit Get, Set
        #region Get, Set von AX_BauwerkImGewaesserbereich
        /// <summary>
        /// die Funktion des Bauwerks wird wie folgt codiert
        /// </summary>
        [Category("AX_BauwerkImGewaesserbereich")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string bauwerksfunktion
        {
            get { return bwf; }
            set { bwf = value; }
        }

        /// <summary>
        /// möglicher historischer oder touristischer oder amtlicher Name des Bauwerks
        /// </summary>
        [Category("AX_BauwerkImGewaesserbereich")]
        public string name
        {
            get { return nam; }
            set { nam = value; }
        }

        /// <summary>
        /// Bezeichnung des spezifischen Bauwerks
        /// </summary>
        [Category("AX_BauwerkImGewaesserbereich")]
        public string bezeichnung
        {
            get { return bez; }
            set { bez = value; }
        }

        /// <summary>
        /// Folgender Zustand des Bauwerks ist zu beachten
        /// </summary>
        [Category("AX_BauwerkImGewaesserbereich")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string zustand
        {
            get { return zus; }
            set { zus = value; }
        }

        #endregion
        /// <summary>
        /// prüft ob die referenzierten Member undef sind
        /// </summary>
        public override bool IsUndef()
        {
            // Undefined only when the base and all four own attributes are undefined.
            return (base.IsUndef() && Undef.Is(bwf) && Undef.Is(nam) && Undef.Is(bez) && Undef.Is(zus));
        }
        #endregion
        // Funktionen
        /// <summary>
        /// übernimmt Wert aus dem XElement
        /// ruft Init auf
        /// belastet folgende Propertys
        /// </summary>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xeChild in xeParent.Elements())
            {
                // Elements with other names are skipped here and left to the base class; a
                // repeated element overwrites the earlier value.
                if (xeChild.Name.LocalName == "bauwerksfunktion")
                    bwf = xeChild.Value;
                else if (xeChild.Name.LocalName == "name")
                    nam = xeChild.Value;
                else if (xeChild.Name.LocalName == "bezeichnung")
                    bez = xeChild.Value;
                else if (xeChild.Name.LocalName == "zustand")
                    zus = xeChild.Value;
            }
        }

        /// <summary>
        /// schreibt Wert in das XElement
        /// </summary>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Each attribute is written only when defined, so undefined values produce no element.
            if (!Undef.Is(bwf))
                xeParent.Add(Alkis.Element("bauwerksfunktion", bwf));
            if (!Undef.Is(nam))
                xeParent.Add(Alkis.Element("name", nam));
            if (!Undef.Is(bez))
                xeParent.Add(Alkis.Element("bezeichnung", bez));
            if (!Undef.Is(zus))
                xeParent.Add(Alkis.Element("zustand", zus));
        }
    }
}
