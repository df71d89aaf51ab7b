/*
 * Adds pseudonummer, laufendeNummer and ortsteil plus one gehoertZu relation to AX_Lage, with an
 * XML round trip. Init marks all four fields undefined, and InitRel marks only the relation.
 * FromXml matches child elements by local name. FillXml appends each set field after the base
 * output.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using CydaTo;

namespace Ipa
{
	public class	AX_LagebezeichnungMitPseudonummer : AX_Lage
	{
		private string pnr;	// pseudonummer
		private string lnr;	// laufendeNummer
		private string ort;	// ortsteil

		private string r_ghz;	// gehoertZu

		public AX_LagebezeichnungMitPseudonummer()
		{
			Init();
		}

		public AX_LagebezeichnungMitPseudonummer(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void	Init()
		{
			base.Init();

			Undef.Set(out pnr);
			Undef.Set(out lnr);
			Undef.Set(out ort);

			Undef.Set(out r_ghz);
		}

		public override void	InitRel()
		{
			base.InitRel();

			// The three numbering strings are left as they are.
			Undef.Set(out r_ghz);
		}

		[Category("AX_LagebezeichnungMitPseudonummer")]
		public string	pseudonummer
		{
			get
			{
				return pnr;
			}

			set
			{
				pnr = value;
			}
		}

		[Category("AX_LagebezeichnungMitPseudonummer")]
		public string	laufendeNummer
		{
			get
			{
				return lnr;
			}

			set
			{
				lnr = value;
			}
		}

		[Category("AX_LagebezeichnungMitPseudonummer")]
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

		public override bool	IsUndef()
		{
			// The base and all four fields must be undefined for the entry to count as empty.
			return	base.IsUndef()
				 && Undef.Is(pnr)
				 && Undef.Is(lnr)
				 && Undef.Is(ort)
				 && Undef.Is(r_ghz);
		}

		public override void	FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);

			// Later elements with the same name overwrite earlier ones; the relation target comes
			// from the href attribute.
			foreach (XElement xe in xeParent.Elements())
			{
				if      (xe.Name.LocalName == "pseudonummer")
					pnr = xe.Value;
				else if (xe.Name.LocalName == "laufendeNummer")
					lnr = xe.Value;
				else if (xe.Name.LocalName == "ortsteil")
					ort = xe.Value;
				else if (xe.Name.LocalName == "gehoertZu")
					Alkis.AddRel(ref r_ghz, Alkis.Attribute(xe, "href"));
			}
		}

		public override void	FillXml(XElement xeParent)
		{
			// Base elements come first, then pseudonummer, laufendeNummer, ortsteil and the link,
			// each left out while undefined.
			base.FillXml(xeParent);

			if (!Undef.Is(pnr))
				xeParent.Add(Alkis.Element("pseudonummer", pnr));

			if (!Undef.Is(lnr))
				xeParent.Add(Alkis.Element("laufendeNummer", lnr));

			if (!Undef.Is(ort))
				xeParent.Add(Alkis.Element("ortsteil", ort));

			if (!Undef.Is(r_ghz))
				Gml.ElementLinks(xeParent, "gehoertZu", r_ghz);
		}
	}
}
