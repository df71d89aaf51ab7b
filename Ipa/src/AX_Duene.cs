/*
 * Holds the attributes of an AX_Duene object on top of its AU_Flaechenobjekt base: a name string
 * and an optional nested AX_DQMitDatenerhebung. Both constructors run Init before FromXml, so
 * fields without a matching child element stay undefined, and FillXml writes only what is defined.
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
	// Objektbeschreibung aus Tabelle 'Deme'
	public class AX_Duene : AU_Flaechenobjekt
	{
		public AX_Duene() { Init(); }
		public AX_Duene(System.Xml.Linq.XElement xeParent) { Init(); FromXml(xeParent); }
		
		public override void Init() {
		  base.Init();
		  Undef.Set(out nam) ;
		  daq = null ;
		}

		
		string nam;
		AX_DQMitDatenerhebung daq;
		
		#region common Properties
		
		[Category("AX_Duene")]
		public string name { get { return nam; } set { nam = value; } }
		
		/// <summary>
		/// Reading this property creates an empty instance on demand, but IsUndef and FillXml treat
		/// a null block and one that reports IsUndef alike, so merely reading it adds nothing to
		/// the XML.
		/// </summary>
		[Category("AX_Duene")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_DQMitDatenerhebung qualitaetsangaben { get { if (daq == null) daq = new AX_DQMitDatenerhebung(); return daq; } set { daq = value; } }
		#endregion
		
		public override bool IsUndef() {
		  return base.IsUndef()
		  && Undef.Is(nam)
		  && (daq == null || daq.IsUndef())
		 ;
		}
		public override void FromXml(XElement xeParent) {
		  base.FromXml(xeParent) ;
		  
		  foreach (XElement xe in xeParent.Elements()) {
		    string en=xe.Name.LocalName;
		    if (en=="name")
		      nam = xe.Value;
		    else if (en=="qualitaetsangaben") {
		      if (daq == null) daq = new AX_DQMitDatenerhebung(xe);
		      else daq.FromXml(xe);
		    }
		  }
		}
		public override void FillXml(XElement xeParent) {
		  base.FillXml(xeParent);
		  if (!Undef.Is(nam))
		    xeParent.Add(Alkis.Element("name", nam));
		  if (daq != null && !daq.IsUndef())
		    xeParent.Add(daq.ToXml("qualitaetsangaben"));
		}
	}
}
