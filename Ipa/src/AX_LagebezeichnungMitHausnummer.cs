/*
 * Adds hausnummer and ortsteil strings plus five relations to AX_Lage, and maps them to and from
 * XML. Init marks all seven fields undefined after the base, and InitRel resets only the five
 * relations. FromXml reads direct children by local name, taking relation targets from their href
 * attributes through Alkis.AddRel. FillXml writes the attributes, then the relations through
 * Gml.ElementLinks, each only when set.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using CydaTo;

namespace Ipa
{
	public class	AX_LagebezeichnungMitHausnummer : AX_Lage
	{
		private string hnr;	// hausnummer
		private string ort;	// ortsteil

		/// <summary>
		/// Relation fields are hidden from the property grid and are set only through FromXml or
		/// their setters.
		/// </summary>
		private string r_bza;	// beziehtSichAuf
		private string r_wz;	// weistZum
		private string r_ghz;	// gehoertZu
		private string r_hat;	// hat
		private string r_baa;	// beziehtSichAuchAuf

		public AX_LagebezeichnungMitHausnummer()
		{
			Init();
		}

		public AX_LagebezeichnungMitHausnummer(XElement xeParent)
		{
			// Init first, so that fields with no matching element remain undefined.
			Init();
			FromXml(xeParent);
		}

		public override void	Init()
		{
			base.Init();

			Undef.Set(out hnr);
			Undef.Set(out ort);

			Undef.Set(out r_bza);
			Undef.Set(out r_wz);
			Undef.Set(out r_ghz);
			Undef.Set(out r_hat);
			Undef.Set(out r_baa);
		}

		public override void	InitRel()
		{
			// Keeps hausnummer and ortsteil; only the links are cleared.
			base.InitRel();

			Undef.Set(out r_bza);
			Undef.Set(out r_wz);
			Undef.Set(out r_ghz);
			Undef.Set(out r_hat);
			Undef.Set(out r_baa);
		}

		[Category("AX_LagebezeichnungMitHausnummer")]
		public string	hausnummer
		{
			get
			{
				return hnr;
			}

			set
			{
				hnr = value;
			}
		}

		[Category("AX_LagebezeichnungMitHausnummer")]
		public string	ortsteil
		{
			get
			{
				return ort;
			}

			set
			{
				ort = value;
			}
		}

		[Category("Relationen")]
		[Browsable(false)]
		public string	beziehtSichAuf
		{
			get
			{
				return r_bza;
			}

			set
			{
				r_bza = value;
			}
		}

		[Category("Relationen")]
		[Browsable(false)]
		public string	weistZum
		{
			get
			{
				return r_wz;
			}

			set
			{
				r_wz = value;
			}
		}

		[Category("Relationen")]
		[Browsable(false)]
		public string	gehoertZu
		{
			get
			{
				return r_ghz;
			}

			set
			{
				r_ghz = value;
			}
		}

		[Category("Relationen")]
		[Browsable(false)]
		public string	hat
		{
			get
			{
				return r_hat;
			}

			set
			{
				r_hat = value;
			}
		}

		[Category("Relationen")]
		[Browsable(false)]
		public string	beziehtSichAuchAuf
		{
			get
			{
				return r_baa;
			}

			set
			{
				r_baa = value;
			}
		}

		public override bool	IsUndef()
		{
			// True only if the base and all seven fields here are undefined; for example, a set
			// ortsteil alone makes it false.
			return	base.IsUndef()
				 && Undef.Is(hnr)
				 && Undef.Is(ort)
				 && Undef.Is(r_bza)
				 && Undef.Is(r_wz)
				 && Undef.Is(r_ghz)
				 && Undef.Is(r_hat)
				 && Undef.Is(r_baa);
		}

		public override void	FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);

			// Unrecognised children are ignored here, and a repeated hausnummer or ortsteil keeps
			// the last one read.
			foreach (XElement xe in xeParent.Elements())
			{
				if      (xe.Name.LocalName == "hausnummer")
					hnr = xe.Value;
				else if (xe.Name.LocalName == "ortsteil")
					ort = xe.Value;
				else if (xe.Name.LocalName == "beziehtSichAuf")
					Alkis.AddRel(ref r_bza, Alkis.Attribute(xe, "href"));
				else if (xe.Name.LocalName == "weistZum")
					Alkis.AddRel(ref r_wz, Alkis.Attribute(xe, "href"));
				else if (xe.Name.LocalName == "gehoertZu")
					Alkis.AddRel(ref r_ghz, Alkis.Attribute(xe, "href"));
				else if (xe.Name.LocalName == "hat")
					Alkis.AddRel(ref r_hat, Alkis.Attribute(xe, "href"));
				else if (xe.Name.LocalName == "beziehtSichAuchAuf")
					Alkis.AddRel(ref r_baa, Alkis.Attribute(xe, "href"));
			}
		}

		public override void	FillXml(XElement xeParent)
		{
			// Base output comes first, then the two attributes, then the relations in declaration
			// order.
			base.FillXml(xeParent);

			if (!Undef.Is(hnr))
				xeParent.Add(Alkis.Element("hausnummer", hnr));

			if (!Undef.Is(ort))
				xeParent.Add(Alkis.Element("ortsteil", ort));

			if (!Undef.Is(r_bza))
				Gml.ElementLinks(xeParent, "beziehtSichAuf", r_bza);

			if (!Undef.Is(r_wz))
				Gml.ElementLinks(xeParent, "weistZum", r_wz);

			if (!Undef.Is(r_ghz))
				Gml.ElementLinks(xeParent, "gehoertZu", r_ghz);

			if (!Undef.Is(r_hat))
				Gml.ElementLinks(xeParent, "hat", r_hat);

			if (!Undef.Is(r_baa))
				Gml.ElementLinks(xeParent, "beziehtSichAuchAuf", r_baa);
		}
	}
}
