/*
 * Describes an AX_Flugverkehr use on top of AX_TatsaechlicheNutzung, with five string codes and a
 * nested AX_Lagebezeichnung for the name. Init sets the strings to Undef and the nested object to
 * null, and the name getter creates an empty one on first access. FromXml reads each known child
 * element into its field. FillXml writes the fields back after the base elements in the order
 * funktion, art, name, bezeichnung, nutzung, zustand, skipping every undefined value.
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
	// Objektbeschreibung aus Tabelle 'Flugverkehr'
	public class AX_Flugverkehr : AX_TatsaechlicheNutzung
	{
		public AX_Flugverkehr() { Init(); }
		public AX_Flugverkehr(System.Xml.Linq.XElement xeParent) { Init(); FromXml(xeParent); }
		
		public override void Init() {
		  base.Init();
		  Undef.Set(out fkt) ;
		  Undef.Set(out m_art) ;
		  nam = null ;
		  Undef.Set(out bez) ;
		  Undef.Set(out ntz) ;
		  Undef.Set(out zus) ;
		}

		
		string fkt;
		string m_art;
		/// <summary>
		/// Stays null until needed. IsUndef and FillXml handle null and an instance whose IsUndef
		/// is true the same way.
		/// </summary>
		AX_Lagebezeichnung nam;
		string bez;
		string ntz;
		string zus;
		
		#region common Properties
		
		[Category("AX_Flugverkehr")]
		[Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string funktion { get { return fkt; } set { fkt = value; } }
		
		[Category("AX_Flugverkehr")]
		[Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string art { get { return m_art; } set { m_art = value; } }
		
		[Category("AX_Flugverkehr")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Lagebezeichnung name { get { if (nam == null) nam = new AX_Lagebezeichnung(); return nam; } set { nam = value; } }
		
		[Category("AX_Flugverkehr")]
		public string bezeichnung { get { return bez; } set { bez = value; } }
		
		[Category("AX_Flugverkehr")]
		[Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string nutzung { get { return ntz; } set { ntz = value; } }
		
		[Category("AX_Flugverkehr")]
		[Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string zustand { get { return zus; } set { zus = value; } }
		#endregion
		
		/// <summary>
		/// This is true only when the base and all six own values are undefined; a single set code,
		/// such as zustand alone, makes the whole object count as defined.
		/// </summary>
		public override bool IsUndef() {
		  return base.IsUndef()
		  && Undef.Is(fkt)
		  && Undef.Is(m_art)
		  && (nam == null || nam.IsUndef())
		  && Undef.Is(bez)
		  && Undef.Is(ntz)
		  && Undef.Is(zus)
		 ;
		}
		public override void FromXml(XElement xeParent) {
		  base.FromXml(xeParent) ;
		  
		  foreach (XElement xe in xeParent.Elements()) {
		    string en=xe.Name.LocalName;
		    if (en=="funktion")
		      fkt = xe.Value;
		    else if (en=="art")
		      m_art = xe.Value;
		    else if (en=="name") {
		      // The element is passed to the existing instance's FromXml instead of building a new
		      // one, so any object already attached through the setter or the getter is kept.
		      if (nam == null) nam = new AX_Lagebezeichnung(xe);
		      else nam.FromXml(xe);
		    }
		    else if (en=="bezeichnung")
		      bez = xe.Value;
		    else if (en=="nutzung")
		      ntz = xe.Value;
		    else if (en=="zustand")
		      zus = xe.Value;
		  }
		}
		public override void FillXml(XElement xeParent) {
		  base.FillXml(xeParent);
		  if (!Undef.Is(fkt))
		    xeParent.Add(Alkis.Element("funktion", fkt));
		  if (!Undef.Is(m_art))
		    xeParent.Add(Alkis.Element("art", m_art));
		  if (nam != null && !nam.IsUndef())
		    xeParent.Add(nam.ToXml("name"));
		  if (!Undef.Is(bez))
		    xeParent.Add(Alkis.Element("bezeichnung", bez));
		  if (!Undef.Is(ntz))
		    xeParent.Add(Alkis.Element("nutzung", ntz));
		  if (!Undef.Is(zus))
		    xeParent.Add(Alkis.Element("zustand", zus));
		}
	}
}
