/*
 * Adds no attributes of its own to AG_Linienobjekt. Init, IsUndef, FromXml and FillXml each call
 * the base, so all reading, writing and the undefined test come from the base class.
 */
using System.Linq;
using System.Xml.Linq;

using CydaTo;

/*
 * Created from 'Alkis-Klassen 0.5', 04.06.2014 08:26:02
 */

namespace Ipa
{
	// Objektbeschreibung aus Tabelle 'LinienMitBesondererBedeutung'
	public class AX_Firstlinie : AG_Linienobjekt
	{
		public AX_Firstlinie() { Init(); }
		public AX_Firstlinie(System.Xml.Linq.XElement xeParent) { Init(); FromXml(xeParent); }
		
		public override void Init() {
		  base.Init();
		}

		
		#region common Properties
		#endregion
		
		public override bool IsUndef() {
		  return base.IsUndef()
		 ;
		}
		public override void FromXml(XElement xeParent) {
		  base.FromXml(xeParent) ;
		  
		  foreach (XElement xe in xeParent.Elements()) {
		    string en=xe.Name.LocalName;
		  }
		}
		public override void FillXml(XElement xeParent) {
		  base.FillXml(xeParent);
		}
	}
}
