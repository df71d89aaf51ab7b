using System;
using System.Xml.Linq;
using System.Windows.Controls;
using System.ComponentModel;
using System.Drawing.Design;
using CydaTo;

namespace Ipa
{
	/// <summary>Bestandsdaten des AX_Netzpunkts.<br/>Bestandteil des AAA-Schemas:
	/// <a href="A4714DB9-A64E-460D-9751-CBF877CE6F04" target="_blank">AX_Netzpunkt</a>.</summary>
	public	class	AX_Netzpunkt:			// Netzpunkt
			AA_Objekt					// Basisobjekt
	{
		/// <summary>
		/// Holds the raw text of the element; no check against the table is made on read or write.
		/// </summary>
		private	string						pkn;		// Punktkennung (Bildetabelle: AX_Netzpunkt)
		/// <summary>
		/// Stays null until read from XML or first read through the property, so an untouched
		/// object keeps no empty child.
		/// </summary>
		private	AX_Dienststelle_Schluessel	zst;		// zuständige Stelle +
		private	string						soe;		// sonstige Eigenschaft (Bildetabelle: AX_SonstigeEigenschaftNetzpunkt)
		private	string						hoz;		// Horizontfreiheit (Bildetabelle: AX_Horizontfreiheit)
		/// <summary>
		/// A sentinel set by Undef marks "not given"; the property maps that sentinel to null for
		/// the grid.
		/// </summary>
		private	double						rho;		// relativeHoehe
		private	string						vma;		// Vermarkung_Marke (Bildetabelle: AX_MarkeVermarkung)
		/// <summary>Konstruktor. Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public	AX_Netzpunkt	() { Init(); }
		/// <summary>Konstruktor. Setzt den Objektzustand anhand des übergebenen XML-Fragments.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public	AX_Netzpunkt	(XElement xeParent)			{ Init(); FromXml(xeParent); }
		/// <summary>Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public override void Init()
		{
			// Base state is reset first so the base IsUndef check also starts from undef.
			base.Init();
			Undef.Set(out pkn);
			// Null counts as undef in IsUndef and FillXml, so no child object is needed here.
			zst = null;
			Undef.Set(out soe);
			Undef.Set(out hoz);
			Undef.Set(out rho);
			Undef.Set(out vma);
		}
		/// <summary>Punktkennung (Bildetabelle: AX_Netzpunkt).<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Netzpunkt_Konstruktionsart.htm">AX_Netzpunkt</i></a>.</summary>
		[Category("AX_Netzpunkt")]
		public	string		punktkennung
		{
			set { pkn = value; }
			get { return pkn; }
		}
		/// <summary>zuständige Stelle.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Netzpunkt_Konstruktionsart.htm">AX_Netzpunkt</i></a>.</summary>
		[Category("AX_Netzpunkt")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public	AX_Dienststelle_Schluessel	zustaendigeStelle
		{
			set { zst = value; }
			get
			{
				// Creating the child on first read lets the grid expand it; an empty child still
				// counts as undef and is not written.
				if (zst == null)
					zst = new AX_Dienststelle_Schluessel();
				return zst;
			}
		}
		/// <summary>sonstige Eigenschaft (Bildetabelle: AX_SonstigeEigenschaftNetzpunkt).<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Netzpunkt_Konstruktionsart.htm">AX_Netzpunkt</i></a>.</summary>
		[Category("AX_Netzpunkt")]
		public	string		sonstigeEigenschaft
		{
			set { soe = value; }
			get { return soe; }
		}
		/// <summary>Horizontfreiheit (Bildetabelle: AX_Horizontfreiheit).<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Netzpunkt_Konstruktionsart.htm">AX_Netzpunkt</i></a>.</summary>
		[Category("AX_Netzpunkt")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public	string		horizontfreiheit
		{
			set { hoz = value; }
			get { return hoz; }
		}
		/// <summary>relative Höhe.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Netzpunkt_Konstruktionsart.htm">AX_Netzpunkt</i></a>.</summary>
		[Category("AX_Netzpunkt")]
		public	Double?		relativeHoehe
		{
			set
			{
				// Null from the grid stores the sentinel again, so clearing the value drops the
				// element on the next write.
				if (value != null) rho = value.Value;
				else Undef.Set(out rho);
			}
			get
			{
				// Any stored value equal to the sentinel shows as null, even when it came from
				// XML.
				if (Undef.Is(rho)) return null;
				return rho;
			}
		}
		/// <summary>Vermarkung_Marke (Bildetabelle: AX_MarkeVermarkung).<br/>Eigenschaft der Konstruktionsart
		/// <a href="AX_Netzpunkt_Konstruktionsart.htm">AX_Netzpunkt</i></a>.</summary>
		[Category("AX_Netzpunkt")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public	string		vermarkung_Marke
		{
			set { vma = value; }
			get { return vma; }
		}
		/// <summary>Liefert den Ok"-Status. Wenn das Objekt nicht initialisiert ist, wird <i>true</i> zurück gegeben.</summary>
		/// <returns><i>true</i> falls das Objekt nicht initialisiert ist, <i>false</i> sonst.</returns>
		public override bool	IsUndef			()
		{
			// True only when the base and every field are undef; a child created on read but left
			// empty still passes.
			return base.IsUndef() &&
				Undef.Is(pkn) &&
				(zst == null || zst.IsUndef()) &&
				Undef.Is(soe) &&
				Undef.Is(hoz) &&
				Undef.Is(rho) &&
				Undef.Is(vma);
		}
		/// <summary>Überschreibt den Objektzustand vollständig anhand des XML-Attributs.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public override void	FromXml			(XElement xeParent)
		{
			base.FromXml(xeParent);
			// Elements are matched by local name only, so any namespace prefix is accepted;
			// unknown names are skipped and a repeated name overwrites the earlier value.
			foreach (XElement xe in xeParent.Elements())
			{
				if (xe.Name.LocalName == "punktkennung")
					pkn = xe.Value;
				else if (xe.Name.LocalName == "zustaendigeStelle")
				{
					// An existing child is refilled in place so references held elsewhere, such as
					// by the grid, stay valid.
					if (zst == null)
						zst = new AX_Dienststelle_Schluessel(xe);
					else
						zst.FromXml(xe);
				}
				else if (xe.Name.LocalName == "sonstigeEigenschaft")
					soe = xe.Value;
				else if (xe.Name.LocalName == "horizontfreiheit")
					hoz = xe.Value;
				else if (xe.Name.LocalName == "relativeHoehe")
					rho = Alkis.StrToDouble(xe.Value);
				else if (xe.Name.LocalName == "vermarkung_Marke")
					vma = xe.Value;
			}
		}
		/// <summary>Erzeugt ein XML-Fragment des Objektzustandes unterhalb des übergebenen XML-Elements.</summary>
		/// <param name="xeParent">XML-Element unter dem das Attribut eingefügt wird.</param>
		public override void	FillXml			(XElement xeParent)
		{
			// Base elements are added first, so they come before these in the output.
			base.FillXml(xeParent);
			// Only defined fields are written, in this fixed order, regardless of their order in
			// the input.
			if (!Undef.Is(pkn))
				xeParent.Add(Alkis.Element("punktkennung", pkn));
			if (zst != null && !zst.IsUndef())
				xeParent.Add(zst.ToXml("zustaendigeStelle"));
			if (!Undef.Is(soe))
				xeParent.Add(Alkis.Element("sonstigeEigenschaft", soe));
			if (!Undef.Is(hoz))
				xeParent.Add(Alkis.Element("horizontfreiheit", hoz));
			if (!Undef.Is(rho))
				xeParent.Add(Alkis.Element("relativeHoehe", Alkis.DoubleToStr(rho)));
			if (!Undef.Is(vma))
				xeParent.Add(Alkis.Element("vermarkung_Marke", vma));
		}
	}
}
