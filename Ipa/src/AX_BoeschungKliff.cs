using System.Xml.Linq;
using CydaTo;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows;

/*****************************************************************************
		Böschung Kliff

		Eigenschaften:
		 - zustand [0..1]
		 	Zustand der Böschung/ des Kliffs;
		 	AX_ZustandBoeschungKliff
		 - objekthoehe [0..1];
			Vertikaler Abstand zwischen der Ober- und Unterkante des Objekts in positiver z-Richtung;
			Real
		 - name [0..1]
			Individueller Name des Objektes;
			CharacterString
		 - wirksamerBereich [0..*];
			Teilbereich eines Objektes, der eine abweichende Objektfunktion hat, die auf die Gesamtfläche des Objektes nicht zutrifft;
			AA_SpezielleGeometrie
		 - zeitlicheAenderung [0..*]
			Eigenschaften eines Objektes, die sich in der Zeit geändert haben;
			AX_EigenschaftLebenszeitintervall
		 - lebenszeitintervall [0..1];
			Von bis Angabe;
			AA_Lebenszeitintervall
		 - weitereObjektFunktion;
		 	Weitere Objektfunktion eines Objektartenbereichs (AX_Objektartenbereich) oder der AAA-Klasse "AA_Objekt"; AX_WeitereObjektfunktion
		 - weitereEigenschaft [0..*];
		 	Weiterere Eigenschaft des Objekts; AX_WeitereEigenschaft
		 - dientZurDarstellungVon [0..*]
			Führt einen Suchlink zu PunktortAU -> onlinefunktion-valuen-list
			http://repository.gdi-de.org/schemas/adv/alkis/xml-schemas/alkis-symbologie2022.xsd
		 - qualitaetsangaben [0..1]
			Qualitaet MIT Haupttypen und Herkunft
			AX_DQMitDatenerhebung
		 - identifier [0..1];
		 	Identifikator eines realen Objektes; AA_XPLANIdentifier
		 - ogrGeometry [0..1];
		 	OGR-Geometrie; ist nur im Rahmen der Konvertierung relevant
		******************************************************************************/

namespace Ipa
{
/// <summary>
/// Embankment or cliff. objekthoehe is a double that uses the Undef marker for "not given" and is
/// exposed to the grid as double?.
/// </summary>
public class AX_BoeschungKliff: AA_Objekt
{
// Attribute
private string  zus; // zustand [0..1]
private double  hho; // objekthoehe    [0..1]
private string  nam; // Name [0..1]
private AX_DQMitDatenerhebung daq;

public AX_BoeschungKliff()
 : base()
{
  Init();
}
public AX_BoeschungKliff(XElement xeParent)
 : base()
{
  Init ();
  FromXml(xeParent);
}

public override void Init()
{
  base.Init();
  Undef.Set (out zus);
  // The double field is set to the Undef marker through the out overload.
  Undef.Set (out hho);
  Undef.Set (out nam);
  daq=null;
}
[Category("AX_BoeschungKliff")]
[Editor(typeof(SelectEditor),typeof(UITypeEditor))]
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
[Category("AX_BoeschungKliff")]
public double? objekthoehe
{
	get
	{
		// The marker is mapped to null, so the grid shows an empty field instead of the marker
		// value.
		if (Undef.Is(hho))
			return null;
		else
			return hho;
	}
	set
	{
		// Clearing the field in the grid stores the marker again, so the height is left out on
		// writing.
		if (null == value)
			Undef.Set (out hho);
		else
			hho = (double) value;
	}
}
[Category("AX_BoeschungKliff")]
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
[Category("AX_BoeschungKliff")]
[TypeConverter(typeof(ExpandableObjectConverter))]
public AX_DQMitDatenerhebung qualitaetsangaben
{
	get
	{
		if (daq == null)
			daq = new AX_DQMitDatenerhebung ();
		return daq;
	}
	set
	{
		daq = value;
	}
}

public override bool IsUndef()
{
	return
		base.IsUndef() &&
		Undef.Is (zus) &&
		Undef.Is (hho) &&
		Undef.Is (nam) &&
		(null == daq || daq.IsUndef ());
}
public override void FromXml(XElement xeParent)
{
	base.FromXml(xeParent);
	foreach( XElement xeAttr in xeParent.Elements() )
	{
		if (xeAttr.Name.LocalName == "zustand")
		{
			zus = xeAttr.Value;
			continue;
		}
		if (xeAttr.Name.LocalName == "objekthoehe")
		{
			// The height is parsed through Alkis.StrToDouble and written through
			// Alkis.DoubleToStr, so reading and writing use the same number format.
			hho = Alkis.StrToDouble (xeAttr.Value);
			continue;
		}
		if (xeAttr.Name.LocalName == "name")
		{
			nam = xeAttr.Value;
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
/// <summary>
/// Order of the elements: base, zustand, objekthoehe, name, qualitaetsangaben. Only values that are
/// set are written.
/// </summary>
public override void FillXml(XElement xeParent)
{
	base.FillXml(xeParent);
	if (!Undef.Is(zus))
		xeParent.Add (Alkis.Element ("zustand", zus));
	if (!Undef.Is(hho))
		xeParent.Add (Alkis.Element ("objekthoehe", Alkis.DoubleToStr (hho)));
	if (!Undef.Is(nam))
		xeParent.Add (Alkis.Element ("name", nam));
	if (null!=daq && !daq.IsUndef ())
		xeParent.Add (daq.ToXml("qualitaetsangaben"));
}
}
}
