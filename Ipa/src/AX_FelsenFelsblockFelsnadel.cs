/*
 * Extends AU_Objekt with an objekthoehe number, a name and an optional nested
 * AX_DQMitDatenerhebung block. The block is held by reference and comes into being in one of three
 * ways: lazily in the qualitaetsangaben getter, in FromXml on the first matching element, or
 * through the setter. IsUndef, FromXml and FillXml all accept a null block.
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
	// Objektbeschreibung aus Tabelle 'Felsen'
	public class AX_FelsenFelsblockFelsnadel : AU_Objekt
	{
		public AX_FelsenFelsblockFelsnadel() { Init(); }
		public AX_FelsenFelsblockFelsnadel(System.Xml.Linq.XElement xeParent) { Init(); FromXml(xeParent); }
		
		public override void Init() {
		  base.Init();
		  Undef.Set(out hho) ;
		  Undef.Set(out nam) ;
		  daq = null ;
		}

		
		double hho;
		string nam;
		AX_DQMitDatenerhebung daq;
		
		#region common Properties
		
		[Category("AX_FelsenFelsblockFelsnadel")]
		public double? objekthoehe { get { return Undef.Is(hho) ? null : (double?)hho; } set { if (value == null) Undef.Set(out hho); else hho = value.Value; } }
		
		[Category("AX_FelsenFelsblockFelsnadel")]
		public string name { get { return nam; } set { nam = value; } }
		
		[Category("AX_FelsenFelsblockFelsnadel")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_DQMitDatenerhebung qualitaetsangaben { get { if (daq == null) daq = new AX_DQMitDatenerhebung(); return daq; } set { daq = value; } }
		#endregion
		
		public override bool IsUndef() {
		  return base.IsUndef()
		  && Undef.Is(hho)
		  && Undef.Is(nam)
		  && (daq == null || daq.IsUndef())
		 ;
		}
		public override void FromXml(XElement xeParent) {
		  base.FromXml(xeParent) ;
		  
		  foreach (XElement xe in xeParent.Elements()) {
		    string en=xe.Name.LocalName;
		    if (en=="objekthoehe")
		      hho = Alkis.StrToDouble(xe.Value);
		    else if (en=="name")
		      nam = xe.Value;
		    else if (en=="qualitaetsangaben") {
		      // An existing block is reloaded through its own FromXml rather than replaced, so an
		      // instance assigned through the setter stays in place and a second qualitaetsangaben
		      // element goes into the same instance.
		      if (daq == null) daq = new AX_DQMitDatenerhebung(xe);
		      else daq.FromXml(xe);
		    }
		  }
		}
		public override void FillXml(XElement xeParent) {
		  base.FillXml(xeParent);
		  if (!Undef.Is(hho))
		    xeParent.Add(Alkis.Element("objekthoehe", Alkis.DoubleToStr(hho)));
		  if (!Undef.Is(nam))
		    xeParent.Add(Alkis.Element("name", nam));
		  // The block is left out both when it is null and when it reports IsUndef, so the empty
		  // instance the getter creates on a plain read is never written.
		  if (daq != null && !daq.IsUndef())
		    xeParent.Add(daq.ToXml("qualitaetsangaben"));
		}
	}
}
