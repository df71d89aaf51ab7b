/****************************************************************************/
/*                            AX_Bauteil.cs                                 */
/*                                                                          */
/*--------------------------------------------------------------------------*/
/* Aufgabe:                                                                 */
/*   Bauteil eines Gebäudes                                                 */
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
    /// AX_Bauteil Bauteil eines Gebäudes
    /// </summary>
    public class AX_Bauteil : AG_Flaechenobjekt
    {
        /// <summary>
        /// The trailing numbers on these fields stay as they are; the value codes are held as
        /// strings and are not checked against any list.
        /// </summary>
        private string bat;     // AX_Bauart_Wert  16002
        private string ofl;     // AX_LageZurErdoberflaeche_Wert 45977
        private double dhu;     // AA_Meter 4037
        private string daf;     // AX_Dachform_Wert 47037
        private int aog;        // Integer 44101
        private int bja;        // AA_JJJJ 4085
        // Konstruktoren
        // =============
        /// <summary>
        /// Konstruktor ohne Parameter
        /// </summary>
        public AX_Bauteil()
        {
            Init();
        }

        /// <summary>
        /// Konstruktor mit Parametern
        /// </summary>
        public AX_Bauteil(XElement xeParent)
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
            Undef.Set(out bat);
            Undef.Set(out ofl);
            // Numbers have no null, so out-parameter Undef.Set writes a marker value that the
            // nullable properties turn into null.
            Undef.Set(out dhu);
            Undef.Set(out daf);
            Undef.Set(out aog);
            Undef.Set(out bja);
        }
        #region referenzierte Member mit Get, Set
        #region Get, Set von AX_Bauteil
        /// <summary>
        /// die Bauart des Bauwerks wird wie folgt codiert
        /// </summary>
        [Category("AX_Bauteil")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string bauart
        {
            get { return bat; }
            set { bat = value; }                
        }

        /// <summary>
        /// die Lage des Bauteils zur Erdoberfläche
        /// </summary>
        [Category("AX_Bauteil")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string lageZurErdoberflaeche
        {
            get { return ofl; }
            set { ofl = value; }                
        }

        /// <summary>
        /// der Abstand zwischen OK Durchfahrt und UK Brücke
        /// </summary>
        [Category("AX_Bauteil")]
        public double? durchfahrtshoehe
        {
            get 
            {
                // The grid shows null for the undefined marker; clearing the field in the grid
                // stores the marker again.
                if (Undef.Is(dhu)) return null;
                return dhu; 
            }
            set 
            { 
                if (value.HasValue)
                    dhu = value.Value; 
                else 
                    Undef.Set(out dhu); 
            }                
        }

        /// <summary>
        /// die Dachform des Bauwerks wird wie folgt codiert
        /// </summary>
        [Category("AX_Bauteil")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string dachform
        {
            get { return daf; }
            set { daf = value; }                
        }

        /// <summary>
        /// die Anzahl der oberirdischen Geschosse des Bauteils
        /// </summary>
        [Category("AX_Bauteil")]
        public int? anzahlDerOberirdischenGeschosse
        {
            get 
            {
                if (Undef.Is(aog)) return null;
                return aog; 
            }
            set 
            { 
                if (value.HasValue)
                    aog = value.Value; 
                else 
                    Undef.Set(out aog); 
            }                
        }

        /// <summary>
        /// die Jahreszahl des Baus bzw. der Grundsteinlegung
        /// </summary>
        [Category("AX_Bauteil")]
        public int? baujahr
        {
            get 
            {
                if (Undef.Is(bja)) return null;
                return bja; 
            }
            set 
            { 
                if (value.HasValue)
                    bja = value.Value; 
                else 
                    Undef.Set(out bja); 
            }                
        }
        #endregion
        /// <summary>
        /// prüft ob die referenzierten Member undef sind
        /// </summary>
        public override bool IsUndef()
        {
            // Undefined only when the base and every Bauteil field are undefined.
            return (base.IsUndef() && Undef.Is(bat) && Undef.Is(ofl)
                && Undef.Is(dhu) && Undef.Is(daf) && Undef.Is(aog) && Undef.Is(bja));
        }

        #endregion
        //    Funktionen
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
                // Numbers are parsed with the Alkis converters; text codes are stored as read.
                if (xeChild.Name.LocalName == "bauart")
                    bat = xeChild.Value;
                else if (xeChild.Name.LocalName == "lageZurErdoberflaeche")
                    ofl = xeChild.Value;
                else if (xeChild.Name.LocalName == "durchfahrtshoehe")
                    dhu = Alkis.StrToDouble(xeChild.Value);
                else if (xeChild.Name.LocalName == "dachform")
                    daf = xeChild.Value;
                else if (xeChild.Name.LocalName == "anzahlDerOberirdischenGeschosse")
                    aog = Alkis.StrToInt(xeChild.Value);
                else if (xeChild.Name.LocalName == "baujahr")
                    bja = Alkis.StrToInt(xeChild.Value);
            }
        }

        /// <summary>
        /// schreibt Wert in das XElement
        /// </summary>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (!Undef.Is(bat))
                xeParent.Add(Alkis.Element("bauart", bat));
            if (!Undef.Is(ofl))
                xeParent.Add(Alkis.Element("lageZurErdoberflaeche", ofl));
            // Only defined values are written, so an element that was missing on load stays
            // missing on save.
            if (!Undef.Is(dhu))
                xeParent.Add(Alkis.Element("durchfahrtshoehe", Alkis.DoubleToStr(dhu)));
            if (!Undef.Is(daf))
                xeParent.Add(Alkis.Element("dachform", daf));
            // Integers are passed to Alkis.Element directly, while the double goes through
            // DoubleToStr for its text form.
            if (!Undef.Is(aog))
                xeParent.Add(Alkis.Element("anzahlDerOberirdischenGeschosse", aog));
            if (!Undef.Is(bja))
                xeParent.Add(Alkis.Element("baujahr", bja));
        }
    }
}
