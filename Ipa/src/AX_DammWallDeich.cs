using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

/******************************************************************************
 DammWallDeich

	Außenkläche mit Verkehrdammfunktion oder Deich

	Eigenschaften:
	 - art [1],
	 	Art;
	 	Art des Dammes, Walles oder Deiches; AX_ArtDammWallDeich
	 - funktion [1..*];
	 	Funktion des Dammes, Walles oder Deiches; AX_FunktionDammWallDeich
	 - objekthoehe [0..1];
	 	Vertikaler Abstand zwischen der Ober- und Unterkante des Objekts in positiver z-Richtung; Real
	 - name [0..1],
	 	Individueller Name des Objektes; CharacterString
	 - wirksamerBereich [0..*],
	 	Teilbereich eines Objektes, der eine abweichende Objektfunktion hat, die auf die Gesamtfläche des Objektes nicht zutrifft; AA_SpezielleGeometrie
	 - zeitlicheAenderung [0..*],
	 	Eigenschaften eines Objektes, die sich in der Zeit geändert haben; AX_EigenschaftLebenszeitintervall
	 - lebenszeitintervall [0..1],
	 	Von bis Angabe; AA_Lebenszeitintervall
	 - weitereObjektFunktion,
	 	Weitere Objektfunktion eines Objektartenbereichs (AX_Objektartenbereich) oder der AAA-Klasse "AA_Objekt"; AX_WeitereObjektfunktion
	 - weitereEigenschaft [0..*],
	 	Weiterere Eigenschaft des Objekts; AX_WeitereEigenschaft
	 - dientZurDarstellungVon [0..*],
	 	Führt einen Suchlink zu PunktortAU -> onlinefunktion-valuen-list
	 	http://repository.gdi-de.org/schemas/adv/alkis/xml-schemas/alkis-symbologie2022.xsd
	 - qualitaetsangaben [0..1]
	 	Qualitaet MIT Haupttypen und Herkunft; AX_DQMitDatenerhebung
	 - identifier [0..1],
	 	Identifikator eines realen Objektes; AA_XPLANIdentifier
	 - ogrGeometry [0..1];
	 	OGR-Geometrie; ist nur im Rahmen der Konvertierung relevant
 *****************************************************************************/

namespace Ipa
{
/// <summary>
/// Dam, wall or dike. funktion is listed as [1..*], but only a single string is held. A repeated
/// element overwrites it, so only the last value is kept.
/// </summary>
public class AX_DammWallDeich: AG_Objekt
{
	// Eigenschaften
	// =============
	#region property
		private string					m_art;	// Art [1]
		private string					fkt;	// Funktion [1..*]
		private double					hho;	// objekthoehe    [0..1]
		private string					nam;	// Name [0..1]
		private AX_DQMitDatenerhebung daq;
		// Konstruktor
		// ===========
		public AX_DammWallDeich ()
		 : base()
		{
			Init ();
		}
		// Konstruktor mit XmlAlkis-Knoten
		public AX_DammWallDeich (XElement xeParent)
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
			// art and funktion are required by the header, yet they start at the Undef marker and
			// are only written once set.
			Undef.Set (out m_art);
			Undef.Set (out fkt);
			Undef.Set (out hho);
			Undef.Set (out nam);
			daq=null;
		}
		#endregion
		// Eigenschaften
		// =============
		#region properties
		[Category("AX_DammWallDeich")]
		[Editor(typeof(SelectEditor),typeof(UITypeEditor))]
		public string art
		{
			get
			{
				return m_art;
			}
			set
			{
				m_art=value;
			}
		}
		[Category("AX_DammWallDeich")]
		[Editor(typeof(SelectEditor),typeof(UITypeEditor))]
		public string funktion
		{
			get
			{
				return fkt;
			}
			set
			{
				fkt=value;
			}
		}
		[Category("AX_DammWallDeich")]
		public double? objekthoehe
		{
			get
			{
				if (Undef.Is(hho))
					return null;
				else
					return hho;
			}
			set
			{
				if (null == value)
					Undef.Set (out hho);
				else
					hho = (double) value;
			}
		}
		[Category("AX_DammWallDeich")]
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

		[System.ComponentModel.Category ("AX_DammWallDeich")]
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
		#endregion

		// Methoden
		// ========
		public override bool IsUndef()
		{
			return
				base.IsUndef () &&
				Undef.Is (m_art) &&
				Undef.Is (fkt) &&
				Undef.Is (hho) &&
				Undef.Is (nam) &&
				(null == daq || daq.IsUndef ());
		}
		public override void FromXml(XElement xeParent)
		{
			base.FromXml (xeParent);
			foreach( XElement xeAttr in xeParent.Elements() )
			{
				if (xeAttr.Name.LocalName == "art")
				{
					m_art = xeAttr.Value;
					continue;
				}
				if (xeAttr.Name.LocalName == "funktion")
				{
					// Each funktion element replaces the one before it; the values are not
					// collected.
					fkt = xeAttr.Value;
					continue;
				}
				if (xeAttr.Name.LocalName == "objekthoehe")
				{
					// Parsed with the same helper whose counterpart formats the value on writing.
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

		public override void FillXml(XElement xeParent)
		{
			base.FillXml (xeParent);
			if (!Undef.Is(m_art))
				xeParent.Add (Alkis.Element ("art", m_art));
			if (!Undef.Is(fkt))
				xeParent.Add (Alkis.Element ("funktion", fkt));
			if (!Undef.Is(hho))
				xeParent.Add (Alkis.Element ("objekthoehe", Alkis.DoubleToStr (hho)));
			if (!Undef.Is(nam))
				xeParent.Add (Alkis.Element ("name", nam));
			// An empty or untouched quality block is left out.
			if (null!=daq && !daq.IsUndef ())
				xeParent.Add (daq.ToXml("qualitaetsangaben"));
		}
	}
}
