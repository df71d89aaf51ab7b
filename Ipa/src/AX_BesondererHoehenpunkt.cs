/*
 * Holds one coded value, besondereBedeutung, on top of the point object it extends, and moves it
 * between a string field and an XML element. Init marks the field undefined, FromXml reads it by
 * local element name, FillXml writes it back only when set, and IsUndef reports whether both it
 * and the base state are empty.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using System.Windows;
using CydaTo;

/******************************************************************************
 BesondererHoehenpunkt

	Höhenpunkt, der wegen einer besonderen Bedeutung vermarkt ist.

	Eigenschaften:
	 - besonderebedeutung [1],
	 	Besondere Bedeutung eines Höhenpunktes; AX_BesondereBedeutungHoehenpunkt
 *****************************************************************************/

namespace Ipa
{
public class AX_BesondererHoehenpunkt: AU_Punktobjekt
{
// Eigenschaften
// =============
	#region property
		private string bbd; //besondereBedeutung

	// Konstruktor
	// ===========
	public AX_BesondererHoehenpunkt ()
	 : base()
	{
		Init ();
	}
	// Konstruktor mit XmlAlkis-Knoten
	public AX_BesondererHoehenpunkt (XElement xeParent)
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
		Undef.Set (out bbd);
	}
	#endregion

	// Eigenschaften
	// =============
	#region properties
		[Category ("AX_BesondererHoehenpunkt")]
		[Editor(typeof(SelectEditor),typeof(UITypeEditor))]
		public string besondereBedeutung
		{
			get
			{
				return bbd;
			}
			set
			{
				bbd = value;
			}
		}
	#endregion

// Methoden
// ========
	#region methodes
	public override bool IsUndef() // Alle Eigenschaften undefiniert?
	{
		return
			base.IsUndef () &&
			Undef.Is( bbd );
	}
	public override void FromXml (XElement xeParent) // ...aus Xml-Knoten lesen
	{
		base.FromXml (xeParent);
		// Matches on the local name only, so any namespace is ignored; if the element occurs more
		// than once the last one wins, and a missing element leaves the value that Init set.
		foreach (XElement xeAttr in xeParent.Elements())
			if (xeAttr.Name.LocalName == "besondereBedeutung")
				bbd = xeAttr.Value;
	}

	public override void FillXml(XElement xeParent) // ...in Xml-Knoten schreiben
	{
		base.FillXml (xeParent);
		if (!Undef.Is (bbd))
			xeParent.Add (Alkis.Element ("besondereBedeutung", bbd));
	}
	#endregion
}
}
