/*
 * Adds an art code, an optional kilometerangabe and a name to the
 * AX_BauwerkeEinrichtungen_SA_AU_Objekt base. Init puts all three into the Undef state and FromXml
 * fills any of them found as direct child elements. FillXml then appends the defined ones after
 * the base's elements in the order art, kilometerangabe, name.
 */
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;

using CydaTo;

/*
 * Created from 'Alkis-Klassen 0.5', 04.06.2014 08:26:02
 */

namespace Ipa
{
	// Objektbeschreibung aus Tabelle 'EinrichtungenFSchiffsverk'
	public class AX_EinrichtungenFuerDenSchiffsverkehr : AX_BauwerkeEinrichtungen_SA_AU_Objekt
	{
		public AX_EinrichtungenFuerDenSchiffsverkehr() { Init(); }
		public AX_EinrichtungenFuerDenSchiffsverkehr(System.Xml.Linq.XElement xeParent) { Init(); FromXml(xeParent); }
		
		public override void Init() {
		  base.Init();
		  Undef.Set(out m_art) ;
		  Undef.Set(out kma) ;
		  Undef.Set(out nam) ;
		}

		
		string m_art;
		double kma;
		string nam;
		
		#region common Properties
		
		[Category("AX_EinrichtungenFuerDenSchiffsverkehr")]
		[Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string art { get { return m_art; } set { m_art = value; } }
		
		[Category("AX_EinrichtungenFuerDenSchiffsverkehr")]
		public double? kilometerangabe { get { return Undef.Is(kma) ? null : (double?)kma; } set { if (value == null) Undef.Set(out kma); else kma = value.Value; } }
		
		[Category("AX_EinrichtungenFuerDenSchiffsverkehr")]
		public string name { get { return nam; } set { nam = value; } }
		#endregion
		
		public override bool IsUndef() {
		  return base.IsUndef()
		  && Undef.Is(m_art)
		  && Undef.Is(kma)
		  && Undef.Is(nam)
		 ;
		}
		/// <summary>
		/// Fields are not reset first, so on an object that is already loaded, values whose
		/// elements are missing from xeParent keep their old content; only the constructors run
		/// Init before reading.
		/// </summary>
		public override void FromXml(XElement xeParent) {
		  base.FromXml(xeParent) ;
		  
		  foreach (XElement xe in xeParent.Elements()) {
		    string en=xe.Name.LocalName;
		    if (en=="art")
		      m_art = xe.Value;
		    else if (en=="kilometerangabe")
		      kma = Alkis.StrToDouble(xe.Value);
		    else if (en=="name")
		      nam = xe.Value;
		  }
		}
		public override void FillXml(XElement xeParent) {
		  base.FillXml(xeParent);
		  if (!Undef.Is(m_art))
		    xeParent.Add(Alkis.Element("art", m_art));
		  // The number is turned back into text with Alkis.DoubleToStr, the counterpart of the
		  // Alkis.StrToDouble call used when reading.
		  if (!Undef.Is(kma))
		    xeParent.Add(Alkis.Element("kilometerangabe", Alkis.DoubleToStr(kma)));
		  if (!Undef.Is(nam))
		    xeParent.Add(Alkis.Element("name", nam));
		}
	}
}
