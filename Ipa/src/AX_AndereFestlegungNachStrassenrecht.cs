using System.Xml.Linq;
using System.Windows.Controls;
using System.ComponentModel;
using System.Drawing.Design;
using CydaTo;

namespace Ipa
{
	/// <summary>Bestandsdaten des AX_AndereFestlegungNachStrassenrecht.<br/>Bestandteil des AAA-Schemas:<br/>
	/// <a href="C154C55D-6D73-46C4-AF1E-9C7191F01E21" target="_blank">AX_AndereFestlegungNachStrassenrecht</a>.</summary>
	public	class	AX_AndereFestlegungNachStrassenrecht:	// AndereFestlegungNachStrassenrecht
		AG_Objekt										// abgeleitetes Basisobjekt
	{
		/// <summary>
		/// Holds the raw key text; it is not checked against the table.
		/// </summary>
		private	string							adf;	// artDerFestlegung (Schluesseltabelle: AX_ArtDerFestlegungStrassenrecht)
		/// <summary>
		/// Both child objects stay null until read or first read through the property, so untouched
		/// objects write no empty children.
		/// </summary>
		private	AX_Dienststelle_Schluessel		afs;	// ausfuehrendeStelle
		private	string							num;	// nummer
		private	AX_DQMitDatenerhebung			daq;	// qualitaetsangaben
		/// <summary>Konstruktor. Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public	AX_AndereFestlegungNachStrassenrecht()
		{
			Init();
		}
		/// <summary>Konstruktor. Setzt den Objektzustand anhand des übergebenen XML-Fragments.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public	AX_AndereFestlegungNachStrassenrecht	(XElement xeParent)			{ Init(); FromXml(xeParent); }
		/// <summary>Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public override void Init()
		{
			// Base state is reset first so the base IsUndef check also starts from undef.
			base.Init();
			Undef.Set(out adf);
			afs = null;
			Undef.Set(out num);
			daq = null;
		}
		/// <summary>Art der Festlegung (Schluesseltabelle: AX_ArtDerFestlegungStrassenrecht).<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_AndereFestlegungNachStrassenrecht_Konstruktionsart.htm">AX_AndereFestlegungNachStrassenrecht</i></a>.</summary>
		[Category("AX_AndereFestlegungNachStrassenrecht")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public	string						artDerFestlegung
		{
			set { adf = value; }
			get { return adf; }
		}
		/// <summary>ausführende Stelle.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_AndereFestlegungNachStrassenrecht_Konstruktionsart.htm">AX_AndereFestlegungNachStrassenrecht</i></a>.</summary>
		[Category("AX_AndereFestlegungNachStrassenrecht")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public	AX_Dienststelle_Schluessel	ausfuehrendeStelle
		{
			set { afs = value; }
			get
			{
				// Created on first read so the grid can expand it; an empty child is neither
				// counted nor written.
				if (afs == null)
					afs = new AX_Dienststelle_Schluessel();
				return afs;
			}
		}
		/// <summary>nummer.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_AndereFestlegungNachStrassenrecht_Konstruktionsart.htm">AX_AndereFestlegungNachStrassenrecht</i></a>.</summary>
		[Category("AX_AndereFestlegungNachStrassenrecht")]
		public	string						nummer
		{
			set { num = value; }
			get { return num; }
		}
		/// <summary>Qualitätsangaben mit Datenerhebung.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_AndereFestlegungNachStrassenrecht_Konstruktionsart.htm">AX_AndereFestlegungNachStrassenrecht</i></a>.</summary>
		[Category("AX_AndereFestlegungNachStrassenrecht")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public	AX_DQMitDatenerhebung		qualitaetsangaben
		{
			set { daq = value; }
			get
			{
				if (daq == null)
					daq = new AX_DQMitDatenerhebung();
				return daq;
			}
		}
		/// <summary>Liefert den Ok"-Status. Wenn das Objekt nicht initialisiert ist, wird <i>true</i> zurück gegeben.</summary>
		/// <returns><i>true</i> falls das Objekt nicht initialisiert ist, <i>false</i> sonst.</returns>
		public override bool	IsUndef					()
		{
			// True only when the base and all fields are undef; a null or empty child both count
			// as undef.
			return base.IsUndef() &&
				Undef.Is(adf) &&
				(afs == null || afs.IsUndef()) &&
				Undef.Is(num) &&
				(daq == null || daq.IsUndef());
		}
		/// <summary>Überschreibt den Objektzustand vollständig anhand des XML-Attributs.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public override void	FromXml					(XElement xeParent)
		{
			base.FromXml(xeParent);
			// Local names only; unknown elements are skipped and a repeated simple element
			// overwrites the earlier one.
			foreach (XElement xe in xeParent.Elements())
			{
				if (xe.Name.LocalName == "artDerFestlegung")
					adf = xe.Value;
				else if (xe.Name.LocalName == "ausfuehrendeStelle")
				{
					// An existing child is refilled in place so references held by the grid stay
					// valid.
					if (afs == null)
						afs = new AX_Dienststelle_Schluessel(xe);
					else
						afs.FromXml(xe);
				}
				else if (xe.Name.LocalName == "nummer")
					num = xe.Value;
				else if (xe.Name.LocalName == "qualitaetsangaben")
				{
					if (daq == null)
						daq = new AX_DQMitDatenerhebung(xe);
					else
						daq.FromXml(xe);
				}
			}
		}
		/// <summary>Erzeugt ein XML-Fragment des Objektzustandes unterhalb des übergebenen XML-Elements.</summary>
		/// <param name="xeParent">XML-Element unter dem das Attribut eingefügt wird.</param>
		public override void	FillXml					(XElement xeParent)
		{
			// Base elements come first, then the defined fields in this fixed order.
			base.FillXml(xeParent);
			if (!Undef.Is(adf))
				xeParent.Add(Alkis.Element("artDerFestlegung", adf));
			if (afs != null && !afs.IsUndef())
				xeParent.Add(afs.ToXml("ausfuehrendeStelle"));
			if (!Undef.Is(num))
				xeParent.Add(Alkis.Element("nummer", num));
			// An empty quality child is skipped so no empty element is written.
			if (daq != null && !daq.IsUndef())
				xeParent.Add(daq.ToXml("qualitaetsangaben"));
		}
	}
}
