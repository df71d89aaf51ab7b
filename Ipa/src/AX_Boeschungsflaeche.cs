using System.Xml.Linq;
using System.Windows;

/******************************************************************************
Beschreibung Böschungsfläche:


	Eigenschaften:
	 - neufl
	 	Rechnerisch aktualisierte Fläche
	 - artderflaeche
	 - zweitname
 	 - wirksamerBereich
	 - zeitlicheAenderung:
	 - lebenszeitintervall:
	 - weitereObjektFunktion;
	 	Weitere Objektfunktion eines Objektartenbereichs
	 	(AX_Objektartenbereich) oder der AAA-Klasse "AA_Objekt";
	 	AX_WeitereObjektfunktion
	 - dientZurDarstellungVon [0..*]
		Führt einen Suchlink zu PunktortAU ->
			onlinefunktion-valuen-list
			http://repository.gdi-de.org/schemas/adv/alkis/xml-schemas/alkis-symbologie2022.xsd
	 - hatAngle [0..*]
	 - weistAuf [0..*]
 *****************************************************************************/
namespace Ipa
{
/// <summary>
/// Embankment area with no attributes of its own. Reading, writing and the definedness check all
/// fall through to the base class.
/// </summary>
public class AX_Boeschungsflaeche: AG_Flaechenobjekt
{
	public AX_Boeschungsflaeche ()
	 : base()
	{
		Init ();
	}
	// Konstruktor mit XmlAlkis-Knoten
	public AX_Boeschungsflaeche (XElement xeParent)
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
	}
	// Methoden
	// ========
	public override bool IsUndef()
	{
		return base.IsUndef ();
	}
	public override void FromXml(XElement xeParent)
	{
		base.FromXml (xeParent);
		// This loop matches no element, so every child is left to the base class.
		foreach( XElement xeAttr in xeParent.Elements() )
		{
		}
	}

	public override void FillXml(XElement xeParent)
	{
		base.FillXml (xeParent);
	}
	}
}
