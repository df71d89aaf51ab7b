/*
 * Adds an art code and an optional kilometerangabe to the AX_BauwerkeEinrichtungen_SA_AG_Objekt
 * base. FromXml reads both from child elements, and FillXml writes them back after the base's own
 * elements. Init marks both as undefined, and the object counts as undefined only while the base
 * and both fields are.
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
	// Objektbeschreibung aus Tabelle 'EinrichtungenOeffBereich'
	public class AX_EinrichtungInOeffentlichenBereichen : AX_BauwerkeEinrichtungen_SA_AG_Objekt
	{
		public AX_EinrichtungInOeffentlichenBereichen() { Init(); }
		public AX_EinrichtungInOeffentlichenBereichen(System.Xml.Linq.XElement xeParent) { Init(); FromXml(xeParent); }
		
		public override void Init() {
		  base.Init();
		  Undef.Set(out m_art) ;
		  Undef.Set(out kma) ;
		}

		
		string m_art;
		double kma;
		
		#region common Properties
		
		[Category("AX_EinrichtungInOeffentlichenBereichen")]
		[Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string art { get { return m_art; } set { m_art = value; } }
		
		/// <summary>
		/// The double is exposed as nullable: null stands for the Undef marker, so setting null
		/// calls Undef.Set, and an unset field reads back as null rather than as the stored marker.
		/// </summary>
		[Category("AX_EinrichtungInOeffentlichenBereichen")]
		public double? kilometerangabe { get { return Undef.Is(kma) ? null : (double?)kma; } set { if (value == null) Undef.Set(out kma); else kma = value.Value; } }
		#endregion
		
		public override bool IsUndef() {
		  return base.IsUndef()
		  && Undef.Is(m_art)
		  && Undef.Is(kma)
		 ;
		}
		public override void FromXml(XElement xeParent) {
		  base.FromXml(xeParent) ;
		  
		  foreach (XElement xe in xeParent.Elements()) {
		    string en=xe.Name.LocalName;
		    // Matching uses the local name only, so a namespace on the element does not matter.
		    // Unknown elements are skipped here, and a repeated element overwrites the earlier
		    // value.
		    if (en=="art")
		      m_art = xe.Value;
		    else if (en=="kilometerangabe")
		      kma = Alkis.StrToDouble(xe.Value);
		  }
		}
		public override void FillXml(XElement xeParent) {
		  base.FillXml(xeParent);
		  if (!Undef.Is(m_art))
		    xeParent.Add(Alkis.Element("art", m_art));
		  if (!Undef.Is(kma))
		    xeParent.Add(Alkis.Element("kilometerangabe", Alkis.DoubleToStr(kma)));
		}
	}
}
