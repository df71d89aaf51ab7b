/*
 * Holds an AX_Forstrecht record on an AG_Flaechenobjekt base: three strings plus two nested
 * objects, the ausfuehrendeStelle key and the qualitaetsangaben block. Both nested objects start
 * as null in Init and are created lazily by their getters or by FromXml. They are written by
 * calling their own ToXml with the element name this class chooses. The undefined test, reading
 * and writing all handle the fields in the same order.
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
	// Objektbeschreibung aus Tabelle 'Forstrechte'
	public class AX_Forstrecht : AG_Flaechenobjekt
	{
		public AX_Forstrecht() { Init(); }
		public AX_Forstrecht(System.Xml.Linq.XElement xeParent) { Init(); FromXml(xeParent); }
		
		public override void Init() {
		  base.Init();
		  Undef.Set(out adf) ;
		  Undef.Set(out bfu) ;
		  afs = null ;
		  Undef.Set(out bez) ;
		  daq = null ;
		}

		
		string adf;
		string bfu;
		AX_Dienststelle_Schluessel afs;
		string bez;
		AX_DQMitDatenerhebung daq;
		
		#region common Properties
		
		[Category("AX_Forstrecht")]
		[Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string artDerFestlegung { get { return adf; } set { adf = value; } }
		
		[Category("AX_Forstrecht")]
		[Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string besondereFunktion { get { return bfu; } set { bfu = value; } }
		
		/// <summary>
		/// The ExpandableObjectConverter lets a property grid open the nested key's own properties;
		/// opening it calls the getter and so creates an empty instance.
		/// </summary>
		[Category("AX_Forstrecht")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Dienststelle_Schluessel ausfuehrendeStelle { get { if (afs == null) afs = new AX_Dienststelle_Schluessel(); return afs; } set { afs = value; } }
		
		[Category("AX_Forstrecht")]
		public string bezeichnung { get { return bez; } set { bez = value; } }
		
		[Category("AX_Forstrecht")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_DQMitDatenerhebung qualitaetsangaben { get { if (daq == null) daq = new AX_DQMitDatenerhebung(); return daq; } set { daq = value; } }
		#endregion
		
		/// <summary>
		/// A nested object counts as undefined when it is null or reports IsUndef, so the empty
		/// instances made by the getters do not make the record defined.
		/// </summary>
		public override bool IsUndef() {
		  return base.IsUndef()
		  && Undef.Is(adf)
		  && Undef.Is(bfu)
		  && (afs == null || afs.IsUndef())
		  && Undef.Is(bez)
		  && (daq == null || daq.IsUndef())
		 ;
		}
		public override void FromXml(XElement xeParent) {
		  base.FromXml(xeParent) ;
		  
		  foreach (XElement xe in xeParent.Elements()) {
		    string en=xe.Name.LocalName;
		    if (en=="artDerFestlegung")
		      adf = xe.Value;
		    else if (en=="besondereFunktion")
		      bfu = xe.Value;
		    else if (en=="ausfuehrendeStelle") {
		      // The whole element is handed to the nested class's constructor or FromXml, so its
		      // children are parsed there, not in this loop.
		      if (afs == null) afs = new AX_Dienststelle_Schluessel(xe);
		      else afs.FromXml(xe);
		    }
		    else if (en=="bezeichnung")
		      bez = xe.Value;
		    else if (en=="qualitaetsangaben") {
		      if (daq == null) daq = new AX_DQMitDatenerhebung(xe);
		      else daq.FromXml(xe);
		    }
		  }
		}
		public override void FillXml(XElement xeParent) {
		  base.FillXml(xeParent);
		  if (!Undef.Is(adf))
		    xeParent.Add(Alkis.Element("artDerFestlegung", adf));
		  if (!Undef.Is(bfu))
		    xeParent.Add(Alkis.Element("besondereFunktion", bfu));
		  if (afs != null && !afs.IsUndef())
		    xeParent.Add(afs.ToXml("ausfuehrendeStelle"));
		  if (!Undef.Is(bez))
		    xeParent.Add(Alkis.Element("bezeichnung", bez));
		  if (daq != null && !daq.IsUndef())
		    xeParent.Add(daq.ToXml("qualitaetsangaben"));
		}
	}
}
