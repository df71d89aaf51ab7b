using System;
using System.Xml.Linq;
using System.Windows.Controls;
using System.ComponentModel;
using System.Drawing.Design;
using CydaTo;

namespace Ipa
{
	/// <summary>Bestandsdaten des AX_Punktort.<br/>Bestandteil des AAA-Schemas:<br/>
	/// <a href="93BF6066-66F5-416F-B238-059A6C4CA811" target="_blank">AX_Punktort</a>.</summary>
	public	class	AX_Punktort:			// Punktort
		AA_Objekt_G							// abgeleitetes Basisobjekt
	{
		/// <summary>
		/// The flag is kept as a plain bool; Undef decides which value counts as "not given".
		/// </summary>
		private		bool				kds;// kartendarstellung
		private		string				kst;// koordinatenstatus
		private		DateTime			pru;// ueberpruefungsdatum
		private		string				hin;// hinweise
		/// <summary>
		/// Stays null until read from XML or first read through the property.
		/// </summary>
		private		AX_DQPunktort		q2d;// qualitaetsangaben
		/// <summary>Konstruktor. Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public	AX_Punktort			()						{ Init(); }
		/// <summary>Konstruktor. Setzt den Objektzustand anhand des übergebenen XML-Fragments.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public	AX_Punktort			(XElement xeParent)		{ Init(); FromXml(xeParent); }
		/// <summary>Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public override void Init()
		{
			base.Init();
			// Each field is reset to its sentinel so IsUndef holds right after construction.
			Undef.Set(out kds);
			Undef.Set(out kst);
			Undef.Set(out pru);
			Undef.Set(out hin);
			q2d = null;
		}
		/// <summary>kartendarstellung.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Punktort_Konstruktionsart.htm">AX_Punktort</i></a>.</summary>
		[Category("AX_Punktort")]
		public	bool?	kartendarstellung
		{
			set
			{
				// Null from the grid restores the sentinel, which the getter then reports as null
				// again.
				if (value != null) kds = value.Value;
				else Undef.Set(out kds);
			}
			get
			{
				if (Undef.Is(kds)) return null;
				return kds;
			}
		}
		/// <summary>koordinatenstatus.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Punktort_Konstruktionsart.htm">AX_Punktort</i></a>.</summary>
		[Category("AX_Punktort")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public	string	koordinatenstatus
		{
			set { kst = value; }
			get { return kst; }
		}
		/// <summary>ueberpruefungsdatum.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Punktort_Konstruktionsart.htm">AX_Punktort</i></a>.</summary>
		[Category("AX_Punktort")]
		[Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
		public	DateTime?	ueberpruefungsdatum
		{
			set
			{
				if (value != null) pru = value.Value;
				else Undef.Set(out pru);
			}
			get
			{
				// A date equal to the sentinel shows as empty in the grid.
				if (Undef.Is(pru)) return null;
				return pru;
			}
		}
		/// <summary>hinweise.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Punktort_Konstruktionsart.htm">AX_Punktort</i></a>.</summary>
		[Category("AX_Punktort")]
		public	string	hinweise
		{
			set { hin = value; }
			get { return hin; }
		}
		/// <summary>Qualitätsangaben am Punkt.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Punktort_Konstruktionsart.htm">AX_Punktort</i></a>.</summary>
		[Category("AX_Punktort")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public	AX_DQPunktort	qualitaetsangaben
		{
			set { q2d = value; }
			get
			{
				// Created on first read so the grid can expand it; an empty child is neither
				// counted nor written.
				if (q2d == null)
					q2d = new AX_DQPunktort();
				return q2d;
			}
		}
		/// <summary>Liefert den Ok"-Status. Wenn das Objekt nicht initialisiert ist, wird <i>true</i> zurück gegeben.</summary>
		/// <returns><i>true</i> falls das Objekt nicht initialisiert ist, <i>false</i> sonst.</returns>
		public override bool	IsUndef			()
		{
			// True only when the base and all fields are undef; a null or empty child both count
			// as undef.
			return base.IsUndef() &&
				Undef.Is(kds) &&
				Undef.Is(kst) &&
				Undef.Is(pru) &&
				Undef.Is(hin) &&
				(q2d == null || q2d.IsUndef());
		}
		/// <summary>Überschreibt den Objektzustand vollständig anhand des XML-Attributs.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public override void	FromXml			(XElement xeParent)
		{
			base.FromXml(xeParent);
			// Local names only; unknown elements are ignored and repeated ones overwrite earlier
			// values.
			foreach (XElement xe in xeParent.Elements())
			{
				if (xe.Name.LocalName == "kartendarstellung")
					kds = Alkis.StrToBool(xe.Value);
				else if (xe.Name.LocalName == "koordinatenstatus")
					kst = xe.Value;
				else if (xe.Name.LocalName == "ueberpruefungsdatum")
					pru = Alkis.StrToDateTime(xe.Value);
				else if (xe.Name.LocalName == "hinweise")
					hin = xe.Value;
				else if (xe.Name.LocalName == "qualitaetsangaben")
				{
					// Refilled in place when it already exists so outside references stay
					// attached.
					if (q2d == null)
						q2d = new AX_DQPunktort(xe);
					else
						q2d.FromXml(xe);
				}
			}
		}
		/// <summary>Erzeugt ein XML-Fragment des Objektzustandes unterhalb des übergebenen XML-Elements.</summary>
		/// <param name="xeParent">XML-Element unter dem das Attribut eingefügt wird.</param>
		public override void	FillXml			(XElement xeParent)
		{
			base.FillXml(xeParent);
			// The flag's own value decides whether the element is written; the other fields use
			// the Undef check.
			if (kds)
				xeParent.Add(Alkis.Element("kartendarstellung", Alkis.BoolToStr(kds)));
			if (!Undef.Is(kst))
				xeParent.Add(Alkis.Element("koordinatenstatus", kst));
			if (!Undef.Is(pru))
				xeParent.Add(Alkis.Element("ueberpruefungsdatum", Alkis.DateToStr(pru)));
			if (!Undef.Is(hin))
				xeParent.Add(Alkis.Element("hinweise", hin));
			// An empty child is skipped so no empty element appears in the output.
			if (q2d != null && !q2d.IsUndef())
				xeParent.Add(q2d.ToXml("qualitaetsangaben"));
		}
	}
}
