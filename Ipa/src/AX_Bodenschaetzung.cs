/*
 * Carries the soil-assessment attributes of a surface component and moves them between private
 * fields and XML elements. Init sets every scalar field to its undefined marker and drops the
 * quality object; both constructors call it, and the XML constructor then calls FromXml, which
 * matches child elements by local name. FillXml writes back only the fields that are defined, and
 * IsUndef reports whether nothing at all is set, including in the base class. The year is the only
 * value stored as a number; all codes and the two soil figures stay text.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows;
using System.Xml.Linq;
using CydaTo;

/******************************************************************************
	Bodenschätzung


	Eigenschaften:
	 - kulturart [0..1]
		 Kulturart des Flurstücks; AX_Kulturart
	 - bodenart [0..1],
		 Bodenart des Flurstücks; AX_BodenartLand
	 - zustandsstufeOderBodenstufe [0..1],
		 Zustandsstufe oder Entstehungsart - abgeleitete Bodenstufe; AX_ZustandsstufeOderBodenstufe
	 - entstehungsartOderKlimastufeWasserverhaeltnisse [0..1],
		 Entstehungsart oder Klimastufe/ Wasserverhältnisse; AX_EntstehungsartOderKlimastufeWasserverhaeltnisse
	 - bodenzahlOderGruenlandgrundzahl [0..1],
		 Bodenzahl oder Grünlandgrundzahl; Integer
	 - ackerzahlOderGruenlandzahl [0..1],
		 Ackerzahl oder Grünlandzahl; Integer
	 - sonstigeAngaben [0..1]
	 	 Sonstige Angaben; AX_SonstigeAngaben
	 - jahreszahl [0..1],
		 Jahreszahl der Schätzung; Gregoria
	 - qualitaetsangaben [0..1],
	 	Qualitaet MIT Haupttypen und Herkunft; AX_DQMitDatenerhebung
 *****************************************************************************/

 namespace Ipa
{
public class AX_Bodenschaetzung: TA_MultiSurfaceComponent
{
// Eigenschaften
// =============
	#region property

		private string kul; // kulturart [0..1]
		private string kn1; // bodenart [0..1]
		private string kn2; // zustandsstufeOderBodenstufe [0..1]
		private string kn3; // entstehungsartOderKlimastufeWasserverhaeltnisse [0..1]
		/// <summary>
		/// Kept as raw strings, so the figures read from XML are stored and written back without
		/// any numeric parsing or range check.
		/// </summary>
		private string we1; // bodenzahlOderGruenlandgrundzahl [0..1]
		private string we2; // ackerzahlOderGruenlandzahl [0..1]
		private string son; // sonstigeAngaben [0..1]
		/// <summary>
		/// A plain int that holds an undefined marker rather than an int?; the jahreszahl property
		/// maps that marker to null and back.
		/// </summary>
		private int jah; // jahreszahl [0..1]
		private AX_DQMitDatenerhebung daq;
		// Konstruktor
	// ===========
	public AX_Bodenschaetzung ()
	 : base()
	{
		Init ();
	}
	// Konstruktor mit XmlAlkis-Knoten
	public AX_Bodenschaetzung (XElement xeParent)
	 : base()
	{
		Init ();
		// Init has to run first, so that elements absent from the XML leave their fields undefined
		// instead of holding an earlier value.
		FromXml(xeParent);
	}

	// Initialisierung
	// ===========
	public override void Init ()
	{
		base.Init ();
		Undef.Set (out kul);
		Undef.Set (out kn1);
		Undef.Set (out kn2);
		Undef.Set (out kn3);
		Undef.Set (out we1);
		Undef.Set (out we2);
		Undef.Set (out son);
		// The int, like the other fields, is assigned its marker, not checked.
		Undef.Set (out jah);
		daq=null;
	}
	#endregion

	// Eigenschaften
	// =============
	#region properties
	[Category( "AX_Bodenschaetzung")]
	[Editor(typeof(SelectEditor),typeof(UITypeEditor))]
	public string kulturart {
		get {
				return kul;
		}
		set {
			kul=value;
		}
	}
	[Category( "AX_Bodenschaetzung")]
	[Editor(typeof(SelectEditor),typeof(UITypeEditor))]
	public string bodenart {
		get {
				return kn1;
		}
		set {
			kn1=value;
		}
	}
	[Category( "AX_Bodenschaetzung")]
	[Editor(typeof(SelectEditor),typeof(UITypeEditor))]
	public string zustandsstufeOderBodenstufe {
		get {
				return kn2;
		}
		set {
			kn2=value;
		}
	}
	[Category( "AX_Bodenschaetzung")]
	[Editor(typeof(SelectEditor),typeof(UITypeEditor))]
	public string entstehungsartOderKlimastufeWasserverhaeltnisse {
		get {
				return kn3;
		}
		set {
			kn3=value;
		}
	}
	[Category("AX_Bodenschaetzung")]
	public string bodenzahlOderGruenlandgrundzahl {
		get {
				return we1;
		}
		set {
			we1=value;
		}
	}
	[Category("AX_Bodenschaetzung")]
	public string ackerzahlOderGruenlandzahl {
		get {
				return we2;
		}
		set {
			we2=value;
		}
	}
		[Category( "AX_Bodenschaetzung")]
		[Editor(typeof(SelectEditor),typeof(UITypeEditor))]
		public string sonstigeAngaben {
		get {
				return son;
		}
		set {
			son=value;
		}
	}
	[Category("AX_Bodenschaetzung")]
	public int? jahreszahl {
			// An assessment year of 1937 reads back as 1937, while an unset year reads as null;
			// assigning null restores the marker.
			get {
					if (Undef.Is (jah))
						return null;
					else
						return jah;
			}
			set {
				if (null == value)
						Undef.Set (out jah);
				else
					jah = (int) value;
			}
	}
	[Category( "AX_Bodenschaetzung")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public AX_DQMitDatenerhebung qualitaetsangaben {
		get {
			// Creates an empty instance on first read so the expandable editor has something to
			// show; it stays out of the XML until it holds data, because FillXml checks IsUndef.
			if (daq == null) daq = new AX_DQMitDatenerhebung ();
			return daq;
		}
		set {
			daq = value;
		}
	}
	#endregion

	// Methoden
	public override bool IsUndef()
	{
		// True only when the base and every field here are undefined; a quality object that exists
		// but is empty still counts as undefined.
		return
			base.IsUndef () &&
			Undef.Is (kul) &&
			Undef.Is (kn1) &&
			Undef.Is (kn2) &&
			Undef.Is (kn3) &&
			Undef.Is (we1) &&
			Undef.Is (we2) &&
			Undef.Is (son) &&
			Undef.Is (jah) &&
			(null==daq || daq.IsUndef ());
	}

	public override void FromXml(XElement xeParent)
	{
		base.FromXml (xeParent);
		// If an element occurs twice, the later one overwrites the earlier; element names not
		// listed here are skipped.
		foreach( XElement xeAttr in xeParent.Elements() )
		{
			if (xeAttr.Name.LocalName == "kulturart")
			{
				kul = xeAttr.Value;
				continue;
			}
			if (xeAttr.Name.LocalName == "bodenart")
			{
				kn1 = xeAttr.Value;
				continue;
			}
			if (xeAttr.Name.LocalName == "zustandsstufeOderBodenstufe")
			{
				kn2 = xeAttr.Value;
				continue;
			}
			if (xeAttr.Name.LocalName == "entstehungsartOderKlimastufeWasserverhaeltnisse")
			{
				kn3 = xeAttr.Value;
				continue;
			}
			if (xeAttr.Name.LocalName == "bodenzahlOderGruenlandgrundzahl")
			{
				we1 = xeAttr.Value;
				continue;
			}
			if (xeAttr.Name.LocalName == "ackerzahlOderGruenlandzahl")
			{
				we2 = xeAttr.Value;
				continue;
			}
			if (xeAttr.Name.LocalName == "sonstigeAngaben")
			{
				son = xeAttr.Value;
				continue;
			}
			if (xeAttr.Name.LocalName == "jahreszahl")
			{
				jah = Alkis.StrToInt (xeAttr.Value);
				continue;
			}
			if (xeAttr.Name.LocalName == "qualitaetsangaben")
			{
				// A second qualitaetsangaben element is read into the existing instance by its
				// FromXml rather than replacing it.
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
		// Elements are emitted after the base's in this fixed order, whatever order FromXml met
		// them in.
		if (!Undef.Is(kul))
			xeParent.Add (Alkis.Element ("kulturart", kul));
		if (!Undef.Is(kn1))
			xeParent.Add (Alkis.Element ("bodenart", kn1));
		if (!Undef.Is(kn2))
			xeParent.Add (Alkis.Element ("zustandsstufeOderBodenstufe", kn2));
		if (!Undef.Is(kn3))
			xeParent.Add (Alkis.Element ("entstehungsartOderKlimastufeWasserverhaeltnisse", kn3));
		if (!Undef.Is(we1))
			xeParent.Add (Alkis.Element ("bodenzahlOderGruenlandgrundzahl", we1));
		if (!Undef.Is(we2))
			xeParent.Add (Alkis.Element ("ackerzahlOderGruenlandzahl", we2));
		if (!Undef.Is(son))
			xeParent.Add (Alkis.Element ("sonstigeAngaben", son));
		if (!Undef.Is(jah))
			xeParent.Add (Alkis.Element ("jahreszahl", jah));
		if (null != daq && !daq.IsUndef ())
			xeParent.Add (daq.ToXml("qualitaetsangaben"));
	}
	}
}
