using System.Windows.Controls;
using System.Xml.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using CydaTo;

namespace Ipa
{
	/// <summary>Bestandsdaten des AX_Bahnverkehr.<br/>Bestandteil des AAA-Schemas:
	/// <a href="7F3D52E3-2FBD-458D-836F-A63D1FC62E14" target="_blank">AX_Bahnverkehr</a>.</summary>
	public	class	AX_Bahnverkehr:					// Bahnverkehr
		AX_TatsaechlicheNutzung						// abgeleitetes Basisobjekt
	{
		/// <summary>
		/// Key fields hold raw text; no table check is made on read or write.
		/// </summary>
		private	string				fkt;			// funktion (Schluesseltabelle: AX_Funktion_Bahnverkehr)
		private	string				bkt;			// bahnkategorie (Schluesseltabelle: AX_Bahnkategorie)
		/// <summary>
		/// Stays null until read or first read through the property, so an untouched object writes
		/// no empty designation.
		/// </summary>
		private	AX_Lagebezeichnung	bez;			// bezeichnung +
		private	string				nrb;			// nummerDerBahnstrecke
		private	string				znm;			// zweitname
		private	string				zus;			// zustand (Schluesseltabelle: AX_Zustand_Verkehr)
		/// <summary>Konstruktor. Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public	AX_Bahnverkehr	()						{ Init(); }
		/// <summary>Konstruktor. Setzt den Objektzustand anhand des übergebenen XML-Fragments.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public	AX_Bahnverkehr	(XElement xeParent)		{ Init(); FromXml(xeParent); }
		/// <summary>Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public override void Init()
		{
			// Base usage fields are reset first so the base IsUndef check also starts from undef.
			base.Init();
			Undef.Set(out fkt);
			Undef.Set(out bkt);
			// Null counts as undef in IsUndef and FillXml.
			bez = null;
			Undef.Set(out nrb);
			Undef.Set(out znm);
			Undef.Set(out zus);
		}
		/// <summary>funktion (Schluesseltabelle: AX_Funktion_Bahnverkehr).<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Bahnverkehr_Konstruktionsart.htm">AX_Bahnverkehr</i></a>.</summary>
		[Category("AX_Bahnverkehr")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public	string				funktion
		{
			set { fkt = value; }
			get { return fkt; }
		}
		/// <summary>bahnkategorie (Schluesseltabelle: AX_Bahnkategorie).<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Bahnverkehr_Konstruktionsart.htm">AX_Bahnverkehr</i></a>.</summary>
		[Category("AX_Bahnverkehr")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public	string				bahnkategorie
		{
			set { bkt = value; }
			get { return bkt; }
		}
		/// <summary>bezeichnung.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Bahnverkehr_Konstruktionsart.htm">AX_Bahnverkehr</i></a>.</summary>
		[Category("AX_Bahnverkehr")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public	AX_Lagebezeichnung	bezeichnung
		{
			set { bez = value; }
			get
			{
				// Created on first read so the grid can expand it; an empty designation is neither
				// counted nor written.
				if (bez == null)
					bez = new AX_Lagebezeichnung();
				return bez;
			}
		}
		/// <summary>nummerDerBahnstrecke.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Bahnverkehr_Konstruktionsart.htm">AX_Bahnverkehr</i></a>.</summary>
		[Category("AX_Bahnverkehr")]
		public	string				nummerDerBahnstrecke
		{
			set { nrb = value; }
			get { return nrb; }
		}
		/// <summary>zweitname.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Bahnverkehr_Konstruktionsart.htm">AX_Bahnverkehr</i></a>.</summary>
		[Category("AX_Bahnverkehr")]
		public	string				zweitname
		{
			set { znm = value; }
			get { return znm; }
		}
		/// <summary>zustand (Schluesseltabelle: AX_Zustand_Verkehr).<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Bahnverkehr_Konstruktionsart.htm">AX_Bahnverkehr</i></a>.</summary>
		[Category("AX_Bahnverkehr")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public	string				zustand
		{
			set { zus = value; }
			get { return zus; }
		}
		/// <summary>Liefert den Ok"-Status. Wenn das Objekt nicht initialisiert ist, wird <i>true</i> zurück gegeben.</summary>
		/// <returns><i>true</i> falls das Objekt nicht initialisiert ist, <i>false</i> sonst.</returns>
		public override bool	IsUndef			()
		{
			// True only when the base and all six fields are undef; a null or empty designation
			// both count as undef.
			return base.IsUndef() &&
				Undef.Is(fkt) &&
				Undef.Is(bkt) &&
				(bez == null || bez.IsUndef()) &&
				Undef.Is(nrb) &&
				Undef.Is(znm) &&
				Undef.Is(zus);
		}
		/// <summary>Überschreibt den Objektzustand vollständig anhand des XML-Attributs.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public override void	FromXml			(XElement xeParent)
		{
			base.FromXml(xeParent);
			// Local names only; unknown elements are skipped and a repeated simple element
			// overwrites the earlier one.
			foreach (XElement xe in xeParent.Elements())
			{
				if (xe.Name.LocalName == "funktion")
					fkt = xe.Value;
				else if (xe.Name.LocalName == "bahnkategorie")
					bkt = xe.Value;
				else if (xe.Name.LocalName == "bezeichnung")
				{
					// An existing designation is refilled in place so references held by the grid
					// stay valid.
					if (bez == null)
						bez = new AX_Lagebezeichnung(xe);
					else
						bez.FromXml(xe);
				}
				else if (xe.Name.LocalName == "nummerDerBahnstrecke")
					nrb = xe.Value;
				else if (xe.Name.LocalName == "zweitname")
					znm = xe.Value;
				else if (xe.Name.LocalName == "zustand")
					zus = xe.Value;
			}
		}
		/// <summary>Erzeugt ein XML-Fragment des Objektzustandes unterhalb des übergebenen XML-Elements.</summary>
		/// <param name="xeParent">XML-Element unter dem das Attribut eingefügt wird.</param>
		public override void	FillXml			(XElement xeParent)
		{
			// Base elements are written first, then defined fields in this fixed order whatever
			// the input order was.
			base.FillXml(xeParent);
			if (!Undef.Is(fkt))
				xeParent.Add(Alkis.Element("funktion", fkt));
			if (!Undef.Is(bkt))
				xeParent.Add(Alkis.Element("bahnkategorie", bkt));
			// An empty designation is skipped so no empty element appears.
			if (bez != null && !bez.IsUndef())
				xeParent.Add(bez.ToXml("bezeichnung"));
			if (!Undef.Is(nrb))
				xeParent.Add(Alkis.Element("nummerDerBahnstrecke", nrb));
			if (!Undef.Is(znm))
				xeParent.Add(Alkis.Element("zweitname", znm));
			if (!Undef.Is(zus))
				xeParent.Add(Alkis.Element("zustand", zus));
		}
	}
}
