using System.ComponentModel;
using CydaTo;
using System.Xml.Linq;
using System.Windows;


/******************************************************************************
 BesondererBauwerkspunkt

 Bauwerkspunkt, der wegen einer besonderen Bedeutung vermarkt ist.

	Eigenschaften:
	 - punktkennung [0..1],
	 	Punktkennung, sofern bekannt.
	 - zustaendigeStelle [0..1];
	 	grupp.besbwp.;
	 	Dienststelle, die für die Landesvermessung und das Liegenschaftskataster zuständig ist; AX_Dienststelle
	 - sonstigeEigenschaft [0..1]; grupp.besbwp.;
	 	Sonstige Eigenschaft des Punktes; AX_SonstigeEigenschaft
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
	 	grupp.besbwp.; Qualitaet MIT Haupttypen und Herkunft; AX_DQMitDatenerhebung
 *****************************************************************************/

namespace Ipa
{
/// <summary>
/// Special building point. zustaendigeStelle is a nested key object that stays null until it is
/// read or touched in the grid.
/// </summary>
public class AX_BesondererBauwerkspunkt: AA_Objekt
{
// Eigenschaften
// =============
	#region property
	private string			pkn; // punktkennung [0..1]
	private AX_Dienststelle_Schluessel 	zst; // zustaendigeStelle [0..1]
	private string			soe; // sonstigeEigenschaft [0..1]
 	// Konstruktor
	// ===========
	public AX_BesondererBauwerkspunkt ()
	 : base()
	{
		Init ();
	}
	// Konstruktor mit XmlAlkis-Knoten
	public AX_BesondererBauwerkspunkt (XElement xeParent)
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
		// Null means no office is given. The getter creates an empty instance when it is first
		// read.
		zst=null;
		Undef.Set (out soe);
	}
	#endregion
	// Eigenschaften
	// =============
	#region properties
	[Category("AX_BesondererBauwerkspunkt")]
	public string punktkennung {
			get {
				return pkn;
		}
		set {
			pkn=value;
		}
	}
	[Category("AX_BesondererBauwerkspunkt")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public AX_Dienststelle_Schluessel zustaendigeStelle {
		get
		{
			// The object is created lazily so that the property grid always has an instance to
			// expand. An empty instance still counts as undefined, so touching the grid adds
			// nothing to the output.
			if(zst==null) zst=new AX_Dienststelle_Schluessel();
			return zst;
		}
		set
		{
			zst=value;
		}
	}
	[Category("AX_BesondererBauwerkspunkt")]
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
			(null==zst || zst.IsUndef ())  &&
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
				// An existing office object is refilled in place, so references held by the grid
				// stay valid. Otherwise the object is built straight from the element.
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
		// The office element is written only when the office holds at least one value, so an
		// instance the grid created but never filled is not written.
		if (null!=zst && !zst.IsUndef ())
			xeParent.Add (zst.ToXml("zustaendigeStelle"));
		if (!Undef.Is(soe))
			xeParent.Add (Alkis.Element("sonstigeEigenschaft",	soe));
	}
}
}
