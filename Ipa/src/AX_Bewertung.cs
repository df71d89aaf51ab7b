using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using System.Windows;
using CydaTo;

/******************************************************************************
 Bewertung

	Fläche zur Bewertung des landwirtschaftlichen Vermögens

	Eigenschaften:
	 - klassifizierung [CV];
	 		Klassifizierung, welche auf die Objektfunktion der Fläche hinweist. Es wurde eine Codeliste eingerichtet, welche die Unterteilung der Bodenschätzung enthält (in aktueller Version 0 - A, A - B, B); AX_Klassifizierung
	 - qualitaetsangaben [0..1]; grupp.krz.;
	 		Qualitaet MIT Haupttypen und Herkunft; AX_DQMitDatenerhebung
 *****************************************************************************/
namespace Ipa
{
/// <summary>
/// Valuation area. The quality block is a lazy nested object, and null means it is not given.
/// </summary>
public class AX_Bewertung: AG_Flaechenobjekt
{
// Eigenschaften
// =============
	#region property
		private string kla; // klassifizierung [0..1]
		private AX_DQMitDatenerhebung daq;
	// Konstruktor
	// ===========
	public AX_Bewertung ()
	 : base()
	{
		Init ();
	}
	// Konstruktor mit XmlAlkis-Knoten
	public AX_Bewertung (XElement xeParent)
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
		Undef.Set (out kla);
		daq=null;
	}
	#endregion
	// Eigenschaften
	// =============
	#region properties
		[Category( "AX_Bewertung")]
		[Editor(typeof(SelectEditor),typeof(UITypeEditor))]
		public string klassifizierung {
				get {
					return kla;
				}
				set {
					kla=value;
				}
		}
		[Category( "AX_Bewertung")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_DQMitDatenerhebung qualitaetsangaben {
			get {
				// Reading the property always gives an instance the grid can expand. It is written
				// only once it holds a value.
				if (daq == null) daq = new AX_DQMitDatenerhebung ();
				return daq;
			}
			set {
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
				Undef.Is (kla) &&
				(null==daq || daq.IsUndef ());
		}
		public override void FromXml(XElement xeParent)
		{
			base.FromXml (xeParent);
			foreach( XElement xeAttr in xeParent.Elements() )
			{
				if (xeAttr.Name.LocalName == "klassifizierung")
				{
					kla = xeAttr.Value;
					continue;
				}
				if (xeAttr.Name.LocalName == "qualitaetsangaben")
				{
					// An existing quality object is refilled in place; otherwise it is created
					// from the element.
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
			if (!Undef.Is(kla))
				xeParent.Add (Alkis.Element ("klassifizierung", kla));
			// A quality block that is empty or never touched produces no element.
			if (null !=daq && !daq.IsUndef ())
				xeParent.Add (daq.ToXml("qualitaetsangaben"));
		}
	}
}
