/*
 * Extends the Flurstueck core data with two identifier strings and four relations, reading them
 * from XML child elements and writing them back. Init and InitRel run the base version first, and
 * InitRel clears only the four relation fields. FromXml lets the base parse the shared parent,
 * then picks its own elements by local name. FillXml appends after the base output and skips any
 * field still undefined.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using CydaTo;

namespace Ipa
{
	public class AX_HistorischesFlurstueckOhneRaumbezug : AX_Flurstueck_Kerndaten
	{
		private string vfk;	// vorgaengerFlurstueckskennzeichen
		private string nfk;	// nachfolgerFlurstueckskennzeichen

		/// <summary>
		/// Relation fields are filled from href attributes through Alkis.AddRel and are hidden from
		/// the property grid.
		/// </summary>
		private string r_za;	// zeigtAuf
		private string r_wa;	// weistAuf
		private string r_igb;	// istGebucht
		private string r_gaz;	// gehoertAnteiligZu

		public AX_HistorischesFlurstueckOhneRaumbezug()
		{
			Init();
		}

		public AX_HistorischesFlurstueckOhneRaumbezug(XElement xeParent)
		{
			// Init before FromXml, so elements missing from the XML leave their fields undefined.
			Init();
			FromXml(xeParent);
		}

		public override void	Init()
		{
			base.Init();

			Undef.Set(out vfk);
			Undef.Set(out nfk);

			Undef.Set(out r_za);
			Undef.Set(out r_wa);
			Undef.Set(out r_igb);
			Undef.Set(out r_gaz);
		}

		public override void	InitRel()
		{
			// Unlike Init, the reset below leaves both identifier strings untouched.
			base.InitRel();

			Undef.Set(out r_za);
			Undef.Set(out r_wa);
			Undef.Set(out r_igb);
			Undef.Set(out r_gaz);
		}

		[Category("AX_HistorischesFlurstueckOhneRaumbezug")]
		public string	vorgaengerFlurstueckskennzeichen
		{
			get
			{
				return vfk;
			}

			set
			{
				vfk = value;
			}
		}

		[Category("AX_HistorischesFlurstueckOhneRaumbezug")]
		public string	nachfolgerFlurstueckskennzeichen
		{
			get
			{
				return nfk;
			}

			set
			{
				nfk = value;
			}
		}

		[Category("Relationen")]
		[Browsable(false)]
		public string	zeigtAuf
		{
			get
			{
				return r_za;
			}

			set
			{
				r_za = value;
			}
		}

		[Category("Relationen")]
		[Browsable(false)]
		public string	weistAuf
		{
			get
			{
				return r_wa;
			}

			set
			{
				r_wa = value;
			}
		}

		[Category("Relationen")]
		[Browsable(false)]
		public string	istGebucht
		{
			get
			{
				return r_igb;
			}

			set
			{
				r_igb = value;
			}
		}

		[Category("Relationen")]
		[Browsable(false)]
		public string	gehoertAnteiligZu
		{
			get
			{
				return r_gaz;
			}

			set
			{
				r_gaz = value;
			}
		}

		public override bool	IsUndef()
		{
			// The object counts as undefined only when the base and all six fields here are
			// undefined.
			return	base.IsUndef()
				 && Undef.Is(vfk)
				 && Undef.Is(nfk)
				 && Undef.Is(r_za)
				 && Undef.Is(r_wa)
				 && Undef.Is(r_igb)
				 && Undef.Is(r_gaz);
		}

		public override void	FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);

			// Only direct children are read, matched by local name. A repeated identifier element
			// overwrites the earlier value, and unmatched names fall through without effect.
			foreach (XElement xe in xeParent.Elements())
			{
				if      (xe.Name.LocalName == "vorgaengerFlurstueckskennzeichen")
					vfk = xe.Value;
				else if (xe.Name.LocalName == "nachfolgerFlurstueckskennzeichen")
					nfk = xe.Value;
				else if (xe.Name.LocalName == "zeigtAuf")
					Alkis.AddRel(ref r_za, Alkis.Attribute(xe, "href"));
				else if (xe.Name.LocalName == "weistAuf")
					Alkis.AddRel(ref r_wa, Alkis.Attribute(xe, "href"));
				else if (xe.Name.LocalName == "istGebucht")
					Alkis.AddRel(ref r_igb, Alkis.Attribute(xe, "href"));
				else if (xe.Name.LocalName == "gehoertAnteiligZu")
					Alkis.AddRel(ref r_gaz, Alkis.Attribute(xe, "href"));
			}
		}

		public override void	FillXml(XElement xeParent)
		{
			base.FillXml(xeParent);

			if (!Undef.Is(vfk))
				xeParent.Add(Alkis.Element("vorgaengerFlurstueckskennzeichen", vfk));

			if (!Undef.Is(nfk))
				xeParent.Add(Alkis.Element("nachfolgerFlurstueckskennzeichen", nfk));

			// Each relation is written by Gml.ElementLinks under its own element name, in the
			// fixed order zeigtAuf, weistAuf, istGebucht, gehoertAnteiligZu.
			if (!Undef.Is(r_za))
				Gml.ElementLinks(xeParent, "zeigtAuf", r_za);

			if (!Undef.Is(r_wa))
				Gml.ElementLinks(xeParent, "weistAuf", r_wa);

			if (!Undef.Is(r_igb))
				Gml.ElementLinks(xeParent, "istGebucht", r_igb);

			if (!Undef.Is(r_gaz))
				Gml.ElementLinks(xeParent, "gehoertAnteiligZu", r_gaz);
		}
	}
}
