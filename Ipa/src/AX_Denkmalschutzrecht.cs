using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using System.Windows;
using CydaTo;

/*****************************************************************************
 Denkmalschutzrecht

        Eigenschaften:
	 - artDerFestlegung [1]
	   Art der Festlegung; AX_ArtDerFestlegung
	 - ausfuehrendeStelle [0..1],
	   Dienststelle, die die Festsetzung durchführt; AX_Dienststelle
	 - name [0..1]
	   Individueller Name des Objektes; CharacterString
	 - bezeichnung [0..1],
	   Bezeichung des Denkmalschutzbereichs; CharacterString
	 - wirksamerBereich [0..*],
	   Teilbereich eines Objektes, der eine abweichende Objektfunktion hat, die auf die Gesamtfläche des Objektes nicht zutrifft; 
	   AA_SpezielleGeometrie
	 - zeitlicheAenderung [0..*],
	   Eigenschaften eines Objektes, die sich in der Zeit geändert haben; 
	   AX_EigenschaftLebenszeitintervall
	 - lebenszeitintervall [0..1],
	   Von bis Angabe;
	   AA_Lebenszeitintervall
	 - weitereObjektFunktion,
	   Weitere Objektfunktion eines Objektartenbereichs (AX_Objektartenbereich) oder der AAA-Klasse "AA_Objekt"; 
	   AX_WeitereObjektfunktion
	 - weitereEigenschaft [0..*],
	   Weiterere Eigenschaft des Objekts; AX_WeitereEigenschaft
	 - dientZurDarstellungVon [0..*],
	   Führt einen Suchlink zu PunktortAU -> onlinefunktion-valuen-list
	   http://repository.gdi-de.org/schemas/adv/alkis/xml-schemas/alkis-symbologie2022.xsd
	 - qualitaetsangaben [0..1],
	   Qualitaet MIT Haupttypen und Herkunft; AX_DQMitDatenerhebung
	 - identifier [0..1],
	   Identifikator eines realen Objektes; AA_XPLANIdentifier
	 - ogrGeometry [0..1],
	   OGR-Geometrie; ist nur im Rahmen der Konvertierung relevant
 *****************************************************************************/

namespace Ipa
{
/// <summary>
/// Monument protection right. It has two lazy nested objects, ausfuehrendeStelle and
/// qualitaetsangaben; null means not given.
/// </summary>
public class AX_Denkmalschutzrecht: AG_Objekt
{
// Eigenschaften
// ===============
	#region property
	private string									adf;// artDerFestlegung [1]
	private AX_Dienststelle_Schluessel	afs;// ausfuehrendeStelle [0..1]
	private string									nam;// name [0..1]
	private string									bez;// bezeichnung [0..1]
	private AX_DQMitDatenerhebung daq;
	// Konstruktor
	// ===========
	public AX_Denkmalschutzrecht ()
	 : base()
	{
		Init ();
	}
	// Konstruktor mit XmlAlkis-Knoten
	public AX_Denkmalschutzrecht (XElement xeParent)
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
		Undef.Set (out adf);
		// Null until read or touched in the grid. The getter creates an empty key object.
		afs=null;
		Undef.Set (out nam);
		Undef.Set (out bez);
		daq=null;
	}
	#endregion
	// Eigenschaften
	// =============
	#region properties
		[Category("AX_Denkmalschutzrecht")]
		[Editor(typeof(SelectEditor),typeof(UITypeEditor))]
		public string artDerFestlegung
		{
			get
			{
				return adf;
			}
			set
			{
				adf=value;
			}
		}
		[Category("AX_Denkmalschutzrecht")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Dienststelle_Schluessel ausfuehrendeStelle
		{
			get
			{
				// An instance created on read stays undefined until it is filled, so it does not
				// affect IsUndef or the output.
				if(afs==null) afs=new AX_Dienststelle_Schluessel();
				return afs;
			}
			set
			{
				afs=value;
			}
		}
		[Category("AX_Denkmalschutzrecht")]
		public string name
		{
			get
			{
				return nam;
			}
			set
			{
				nam=value;
			}
		}
		[Category("AX_Denkmalschutzrecht")]
		public string bezeichnung
		{
			get
			{
				return bez;
			}
			set
			{
				bez=value;
			}
		}

		[Category("AX_Denkmalschutzrecht")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_DQMitDatenerhebung qualitaetsangaben
		{
			get
			{
				if (daq == null) daq = new AX_DQMitDatenerhebung ();
				return daq;
			}
			set
			{
				daq = value;
			}
		}
	#endregion
	// Methoden
		public override bool IsUndef()
		{
			return
				base.IsUndef () &&
				Undef.Is (adf) &&
				(null==afs || afs.IsUndef ()) &&
				Undef.Is (nam) &&
				Undef.Is (bez) &&
				(null==daq || daq.IsUndef ());
		}
		public override void FromXml(XElement xeParent)
		{
			base.FromXml (xeParent);
			foreach( XElement xeAttr in xeParent.Elements() )
			{
				if (xeAttr.Name.LocalName == "artDerFestlegung")
				{
					adf = xeAttr.Value;
					continue;
				}
				if (xeAttr.Name.LocalName == "ausfuehrendeStelle")
				{
					// Nested objects are refilled in place when they already exist, so the grid's
					// references stay valid.
					if (afs == null)
						afs = new AX_Dienststelle_Schluessel (xeAttr);
					else
						afs.FromXml (xeAttr);
					continue;
				}
				if (xeAttr.Name.LocalName == "name")
				{
					nam = xeAttr.Value;
					continue;
				}
				if (xeAttr.Name.LocalName == "bezeichnung")
				{
					bez = xeAttr.Value;
					continue;
				}
				if (xeAttr.Name.LocalName == "qualitaetsangaben")
				{
					if (daq == null)
						daq = new AX_DQMitDatenerhebung (xeAttr);
					else
						daq.FromXml (xeAttr);
					continue;
				}
			}
		}

		public override void FillXml(XElement xeParent)
		{
			base.FillXml (xeParent);
			// Written in order: artDerFestlegung, ausfuehrendeStelle, name, bezeichnung,
			// qualitaetsangaben. Attributes at the marker and empty nested objects are left out.
			if (!Undef.Is(adf))
				xeParent.Add (Alkis.Element ("artDerFestlegung", adf));
			if (null!=afs && !afs.IsUndef ())
				xeParent.Add (afs.ToXml("ausfuehrendeStelle"));
			if (!Undef.Is(nam))
				xeParent.Add (Alkis.Element ("name", nam));
			if (!Undef.Is(bez))
				xeParent.Add (Alkis.Element ("bezeichnung", bez));
			if (null!=daq && !daq.IsUndef ())
				xeParent.Add (daq.ToXml("qualitaetsangaben"));
		}
	}
}
