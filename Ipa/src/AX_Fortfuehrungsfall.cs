/*
 * Carries one AX_Fortfuehrungsfall on top of AA_Objekt: two integer counts, seven strings and a
 * nested AX_FGraphik referenced by verweistAuf. The integers are stored as plain int holding an
 * Undef marker when unset and are exposed through int? properties, where null maps to that marker.
 * FromXml converts the two number elements with Alkis.StrToInt and copies the rest as text.
 * FillXml emits each defined field in declaration order after the base elements.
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
	// Objektbeschreibung aus Tabelle 'Fortfuehrungsfall'
	public class AX_Fortfuehrungsfall : AA_Objekt
	{
		public AX_Fortfuehrungsfall() { Init(); }
		public AX_Fortfuehrungsfall(System.Xml.Linq.XElement xeParent) { Init(); FromXml(xeParent); }
		
		public override void Init() {
		  base.Init();
		  Undef.Set(out ffn) ;
		  Undef.Set(out lfd) ;
		  Undef.Set(out uiv) ;
		  Undef.Set(out zdf) ;
		  Undef.Set(out afp) ;
		  Undef.Set(out anm) ;
		  Undef.Set(out bem) ;
		  Undef.Set(out zaa) ;
		  Undef.Set(out zan) ;
		  vwa = null ;
		}

		
		/// <summary>
		/// Stored as int, so an unset number is not null but whatever Undef.Set writes; test it
		/// with Undef.Is or read it through the int? property.
		/// </summary>
		int ffn;
		string lfd;
		string uiv;
		int zdf;
		string afp;
		string anm;
		string bem;
		string zaa;
		string zan;
		AX_FGraphik vwa;
		
		#region common Properties
		
		/// <summary>
		/// Setting 5 stores 5 and reads back as 5. Setting null calls Undef.Set, and the getter
		/// then returns null rather than the stored marker.
		/// </summary>
		[Category("AX_Fortfuehrungsfall")]
		public int? fortfuehrungsfallnummer { get { return Undef.Is(ffn) ? null : (int?)ffn; } set { if (value == null) Undef.Set(out ffn); else ffn = value.Value; } }
		
		[Category("AX_Fortfuehrungsfall")]
		public string laufendeNummer { get { return lfd; } set { lfd = value; } }
		
		[Category("AX_Fortfuehrungsfall")]
		[Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ueberschriftImFortfuehrungsnachweis { get { return uiv; } set { uiv = value; } }
		
		[Category("AX_Fortfuehrungsfall")]
		public int? anzahlDerFortfuehrungsmitteilungen { get { return Undef.Is(zdf) ? null : (int?)zdf; } set { if (value == null) Undef.Set(out zdf); else zdf = value.Value; } }
		
		[Category("AX_Fortfuehrungsfall")]
		public string fortfuehrungsmitteilungAnEigentuemerAntragsteller { get { return afp; } set { afp = value; } }
		
		[Category("AX_Fortfuehrungsfall")]
		public string anmerkungFuerDenNotar { get { return anm; } set { anm = value; } }
		
		[Category("AX_Fortfuehrungsfall")]
		public string bemerkung { get { return bem; } set { bem = value; } }
		
		[Category("AX_Fortfuehrungsfall")]
		public string zeigtAufAltesFlurstueck { get { return zaa; } set { zaa = value; } }
		
		[Category("AX_Fortfuehrungsfall")]
		public string zeigtAufNeuesFlurstueck { get { return zan; } set { zan = value; } }
		
		[Category("AX_Fortfuehrungsfall")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_FGraphik verweistAuf { get { if (vwa == null) vwa = new AX_FGraphik(); return vwa; } set { vwa = value; } }
		#endregion
		
		/// <summary>
		/// Eleven checks must all hold, the base plus ten own fields; any single defined field,
		/// even bemerkung alone, makes the case defined.
		/// </summary>
		public override bool IsUndef() {
		  return base.IsUndef()
		  && Undef.Is(ffn)
		  && Undef.Is(lfd)
		  && Undef.Is(uiv)
		  && Undef.Is(zdf)
		  && Undef.Is(afp)
		  && Undef.Is(anm)
		  && Undef.Is(bem)
		  && Undef.Is(zaa)
		  && Undef.Is(zan)
		  && (vwa == null || vwa.IsUndef())
		 ;
		}
		public override void FromXml(XElement xeParent) {
		  base.FromXml(xeParent) ;
		  
		  foreach (XElement xe in xeParent.Elements()) {
		    string en=xe.Name.LocalName;
		    // The string comparison is exact and case-sensitive, so a child named Bemerkung would
		    // be skipped; a repeated element overwrites the earlier value.
		    if (en=="fortfuehrungsfallnummer")
		      ffn = Alkis.StrToInt(xe.Value);
		    else if (en=="laufendeNummer")
		      lfd = xe.Value;
		    else if (en=="ueberschriftImFortfuehrungsnachweis")
		      uiv = xe.Value;
		    else if (en=="anzahlDerFortfuehrungsmitteilungen")
		      zdf = Alkis.StrToInt(xe.Value);
		    else if (en=="fortfuehrungsmitteilungAnEigentuemerAntragsteller")
		      afp = xe.Value;
		    else if (en=="anmerkungFuerDenNotar")
		      anm = xe.Value;
		    else if (en=="bemerkung")
		      bem = xe.Value;
		    else if (en=="zeigtAufAltesFlurstueck")
		      zaa = xe.Value;
		    else if (en=="zeigtAufNeuesFlurstueck")
		      zan = xe.Value;
		    else if (en=="verweistAuf") {
		      // If verweistAuf is already present, the element is read into it through
		      // AX_FGraphik.FromXml; otherwise a new instance is built from the element.
		      if (vwa == null) vwa = new AX_FGraphik(xe);
		      else vwa.FromXml(xe);
		    }
		  }
		}
		public override void FillXml(XElement xeParent) {
		  base.FillXml(xeParent);
		  // The int fields are handed to Alkis.Element as int with no conversion here, whereas
		  // double fields elsewhere go through Alkis.DoubleToStr first.
		  if (!Undef.Is(ffn))
		    xeParent.Add(Alkis.Element("fortfuehrungsfallnummer", ffn));
		  if (!Undef.Is(lfd))
		    xeParent.Add(Alkis.Element("laufendeNummer", lfd));
		  if (!Undef.Is(uiv))
		    xeParent.Add(Alkis.Element("ueberschriftImFortfuehrungsnachweis", uiv));
		  if (!Undef.Is(zdf))
		    xeParent.Add(Alkis.Element("anzahlDerFortfuehrungsmitteilungen", zdf));
		  if (!Undef.Is(afp))
		    xeParent.Add(Alkis.Element("fortfuehrungsmitteilungAnEigentuemerAntragsteller", afp));
		  if (!Undef.Is(anm))
		    xeParent.Add(Alkis.Element("anmerkungFuerDenNotar", anm));
		  if (!Undef.Is(bem))
		    xeParent.Add(Alkis.Element("bemerkung", bem));
		  if (!Undef.Is(zaa))
		    xeParent.Add(Alkis.Element("zeigtAufAltesFlurstueck", zaa));
		  if (!Undef.Is(zan))
		    xeParent.Add(Alkis.Element("zeigtAufNeuesFlurstueck", zan));
		  // verweistAuf is written by AX_FGraphik.ToXml under the element name given here, and
		  // only when the instance exists and is not undefined.
		  if (vwa != null && !vwa.IsUndef())
		    xeParent.Add(vwa.ToXml("verweistAuf"));
		}
	}
}
