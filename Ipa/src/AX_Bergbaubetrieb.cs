using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using System.Windows;
using CydaTo;

/******************************************************************************
 Bergbaubetrieb

        Subtypen: AX_Braunkohlentagebau.

		Eigenschaften:
		 - name [0..1],
		   Name des Bergbaubetriebs
		 - bezeichnung [0..1],
		   Bezeichnung des Bergbaubetriebs
		 - abbaugut [0..1],
		   Art des abgebauten Guts; AX_AbbaugutBoden
		 - zustand [0..1]
		   Zustand des Bergbaubetriebs; AX_ZustandBergbaubetriebTagebau
		 - zeitlicheAenderung [0..*],
		   grupp.beerbb.;
		   Eigenschaften eines Objektes, die sich in der Zeit geändert haben;
		   AX_EigenschaftLebenszeitintervall
		 - weitereObjektFunktion, grupp.beerbb.;
		   Weitere Objektfunktion eines Objektartenbereichs (AX_Objektartenbereich)
		   oder der AAA-Klasse "AA_Objekt";
		   AX_WeitereObjektFunktion
		 - lebenszeitintervall [0..1], grupp.beerbb.;
		   Von bis Angabe; AA_Lebenszeitintervall
		 - anlass [0..*],
		   grupp.beerbb.; Anlass für Verwaltungsvorgang; Aj_Anlass
		 - identifier [0..1],
		   grupp.beerbb.; Identifikator eines realen Objektes;
		   AA_XPLANIdentifier
		 - ogrGeometry [0..1];
		   OGR-Geometrie;
		   ist nur im Rahmen der Konvertierung relevant
		 - qualitaetsangaben [0..1],
		   grupp.beerbb.; Qualitaet Mites Haupttypen und Herkunft; AX_DQMitDatenerhebung
		 - wirksamerBereich [0..*],
		   Teilbereich eines Objektes, der eine abweichende Objektfunktion hat, die auf die Gesamtfläche des Objektes nicht zutrifft;
		   grupp.beerbb.; Übergreifende Geometrie; AA_SpezielleGeometrie

 *****************************************************************************/

namespace Ipa
{
/// <summary>
/// Mining site feature. Each of its four string attributes stays at the Undef marker until it is
/// read from XML or set in the grid, and only set attributes are written back.
/// </summary>
public class AX_Bergbaubetrieb: AX_TatsaechlicheNutzung
{
// Eigenschaften
// =============
	#region property
	private string nam;			// name [0..1]
	private string bez;			// bezeichnung [0..1]
	private string agt;			// abbaugut [0..1]
	private string zus;			// zustand [0..1]

	// Konstruktor
	// ===========
	public AX_Bergbaubetrieb ()
	 : base()
	{
		Init ();
	}
	// Konstruktor mit XmlAlkis-Knoten
	public AX_Bergbaubetrieb (XElement xeParent)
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
		// Every field starts at the Undef marker, so IsUndef and FillXml can tell "never set"
		// apart from an empty value.
		Undef.Set (out nam);
		Undef.Set (out bez);
		Undef.Set (out agt);
		Undef.Set (out zus);
	}
	#endregion

	// Eigenschaften
	// =============
	#region properties
	[Category("AX_Bergbaubetrieb")]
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
	[Category("AX_Bergbaubetrieb")]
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
	[Category("AX_Bergbaubetrieb")]
	[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
	public string abbaugut
	{
		get
		{
			return agt;
		}
		set
		{
			agt=value;
		}
	}
	[Category("AX_Bergbaubetrieb")]
	[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
	public string zustand
	{
		get
		{
			return zus;
		}
		set
		{
			zus=value;
		}
	}
	#endregion

// Methoden
// ========
	#region methodes 
	public override bool IsUndef()
	{
		// True only when the base part and all four attributes are still at the Undef marker; one
		// set attribute makes the object count as defined.
		return
			base.IsUndef () &&
			Undef.Is(nam) &&
			Undef.Is(bez) &&
			Undef.Is(agt) &&
			Undef.Is(zus);
	}

	public override void FromXml(XElement xeParent)
	{
		base.FromXml (xeParent);
		// Elements are matched by local name only, so the namespace prefix does not matter. If an
		// element repeats, the last one wins, and unknown elements are ignored here.
		foreach( XElement xeAttr in xeParent.Elements() )
		{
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
			if (xeAttr.Name.LocalName == "abbaugut")
			{
				agt = xeAttr.Value;
				continue;
			}
			if (xeAttr.Name.LocalName == "zustand")
			{
				zus = xeAttr.Value;
				continue;
			}
		}
	}

	/// <summary>
	/// The base elements are written first, then the attributes in a fixed order: name,
	/// bezeichnung, abbaugut, zustand. Attributes at the Undef marker are left out.
	/// </summary>
	public override void FillXml(XElement xeParent)
	{
		base.FillXml (xeParent);
		if (!Undef.Is(nam)) xeParent.Add (Alkis.Element ("name", nam));
		if (!Undef.Is(bez)) xeParent.Add (Alkis.Element ("bezeichnung", bez));
		if (!Undef.Is(agt)) xeParent.Add (Alkis.Element ("abbaugut", agt));
		if (!Undef.Is(zus)) xeParent.Add (Alkis.Element ("zustand", zus));
	}
	#endregion
}
}
