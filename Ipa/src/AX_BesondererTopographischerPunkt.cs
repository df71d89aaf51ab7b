using System.ComponentModel;
using CydaTo;
using System.Xml.Linq;
using System.Windows;

/******************************************************************************
 BesondererTopographischerPunkt

 Topographischer Punkt, der wegen einer besonderen Bedeutung vermarkt ist.

	Eigenschaften:
	 - punktkennung [0..1],
	  Punktkennung, sofern bekannt.
	 - zustaendigeStelle [0..1];
	  grupp.besbwp.;
	  Dienststelle, die für die Landesvermessung und das Liegenschaftskataster zuständig ist; AX_Dienststelle
	 - sonstigeEigenschaft [0..1];
	  grupp.besbwp.;
	  Sonstige Eigenschaft des Punktes;
	  AX_SonstigeEigenschaft
	 - weitereEigenschaft [0..1],
	  grupp.besbwp.; Weiterere Eigenschaft des Objekts; AX_WeitereEigenschaft
	 - zeitlicheAenderung [0..*],
	  grupp.besbwp.;
	  Eigenschaften eines Objektes, die sich in der Zeit geändert haben;
	  AX_EigenschaftLebenszeitintervall
	 - weitereObjektFunktion,
	  grupp.besbwp.;
	  Weitere Objektfunktion eines Objektartenbereichs (AX_Objektartenbereich)
	  oder der AAA-Klasse "AA_Objekt";
	  AX_WeitereObjektFunktion
	 - lebenszeitintervall [0..1], grupp.besbwp.;
	  Von bis Angabe; AA_Lebenszeitintervall
	 - anlass [0..*],
	  grupp.besbwp.; Anlass für Verwaltungsvorgang; Aj_Anlass
	 - identifier [0..1],
	  grupp.besbwp.; Identifikator eines realen Objektes;
	  AA_XPLANIdentifier
	 - ogrGeometry [0..1];
	  OGR-Geometrie;
	  ist nur im Rahmen der Konvertierung relevant
	 - qualitaetsangaben [0..1],
	  grupp.besbwp.;
	  Qualitaet MIT Haupttypen und Herkunft;
	  AX_DQMitDatenerhebung
 *****************************************************************************/

namespace Ipa
{
/// <summary>
/// Topographic point. Its structure matches the special building point: the same three attributes
/// with the same lazy office object.
/// </summary>
public class AX_BesondererTopographischerPunkt: AA_Objekt
{
// Eigenschaften
// =============
	#region property
		private string		pkn; // punktkennung [0..1]
		private AX_Dienststelle_Schluessel zst; // zustaendigeStelle [0..1]
		private string				soe; // sonstigeEigenschaft [0..1]

		// Konstruktor
			// ===========
			public AX_BesondererTopographischerPunkt ()
			 : base()
			{
				Init ();
			}
		// Konstruktor mit XmlAlkis-Knoten
		public AX_BesondererTopographischerPunkt (XElement xeParent)
		 : base()
		{
			Init ();
			FromXml(xeParent);
		}

			// Initialisierung
			// ===========
			public override void Init ()
			{
				base.Init ();
				Undef.Set (out pkn);
				// Null means no office is given; the grid getter creates an empty object on first
				// access.
				zst=null;
				Undef.Set (out soe);
			}
#endregion
			// Eigenschaften
		// =============
		#region properties
		[Category( "AX_BesondererTopographischerPunkt")]
		public string punktkennung {
			get {
					return pkn;
			}
			set {
				pkn=value;
			}
		}
		[Category( "AX_BesondererTopographischerPunkt")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Dienststelle_Schluessel zustaendigeStelle {
			get
			{
				// The grid expands this instance. An empty instance stays undefined and is not
				// written.
				if(zst==null) zst=new AX_Dienststelle_Schluessel();
				return zst;
			}
			set
			{
				zst=value;
			}
		}
		[Category( "AX_BesondererTopographischerPunkt")]
		public string sonstigeEigenschaft {
			get {
					return soe;
			}
			set {
				soe=value;
			}
		}
#endregion
			public override bool IsUndef()
			{
				return
					base.IsUndef () &&
					Undef.Is(pkn) &&
					(null==zst ||
					zst.IsUndef ())  &&
					Undef.Is(soe);
			}
			public override void FromXml(XElement xeParent)
			{
				base.FromXml (xeParent);
				foreach( XElement xeAttr in xeParent.Elements() )
				{
					if (xeAttr.Name.LocalName == "punktkennung")
					{
						pkn = xeAttr.Value;
						continue;
					}
					if (xeAttr.Name.LocalName == "zustaendigeStelle")
					{
						// The existing office object is refilled in place; it is only built new
						// when the field is null.
						if (zst == null)
							zst = new AX_Dienststelle_Schluessel (xeAttr);
						else
							zst.FromXml (xeAttr);
						continue;
					}
					if (xeAttr.Name.LocalName == "sonstigeEigenschaft")
					{
						soe = xeAttr.Value;
						continue;
					}
				}
			}

		public override void FillXml(XElement xeParent)
			{
				base.FillXml (xeParent);
				if (!Undef.Is(pkn))
					xeParent.Add (Alkis.Element ("punktkennung", pkn));
				// Null and empty office objects are both left out of the output.
				if (null!=zst && !zst.IsUndef ())
					xeParent.Add (zst.ToXml("zustaendigeStelle"));
				if (!Undef.Is(soe))
					xeParent.Add (Alkis.Element("sonstigeEigenschaft",	soe));
			}
	}
}
