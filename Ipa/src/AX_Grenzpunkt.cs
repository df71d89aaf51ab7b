/*
 * Holds the attribute values and one relation of an AA_Objekt subtype, and converts them to and
 * from XML child elements. Init marks every field undefined and sets the nested keys to null. The
 * XML constructor then lets FromXml fill the fields that have matching child elements. FillXml
 * writes fields back after the base class output, leaving out unset strings, the height and the
 * relation. The nullable properties and IsUndef rest on the same Undef markers, so a value read
 * from XML, edited in a property grid and written again keeps one meaning of unset.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using CydaTo;

namespace Ipa
{
	/// <summary>
	/// Properties are grouped by Category for a property grid, and the relation property is hidden
	/// from it with Browsable(false).
	/// </summary>
	public class AX_Grenzpunkt : AA_Objekt
	{
		private string pkn;	// Punktkennung

		/// <summary>
		/// Created lazily by the zustaendigeStelle getter; IsUndef and FillXml treat null and an
		/// undefined key alike.
		/// </summary>
		private AX_Dienststelle_Schluessel zst;	// zustaendigeStelle

		private string abm;	// abmarkung_Marke
		private string bza;	// bemerkungZurAbmarkung
		private double rho;	// relativeHoehe
		private bool zwm;	// zwischenmarke
		private string bpn;	// besonderePunktnummer

		private AX_Dienststelle_Schluessel aam;	// ausgesetzteAbmarkung

		private bool fgp;	// festgestellterGrenzpunkt
		private string soe;	// sonstigeEigenschaft
		private string gaa;	// gruendeDerAusgesetztenAbmarkung
		private string hoz;	// horizontfreiheit
		private string zde;	// zeitpunktDerEntstehung

		/// <summary>
		/// Relation target taken from the href attribute of zeigtAuf elements; InitRel clears it
		/// without touching the attribute fields.
		/// </summary>
		private string r_za;	// zeigtAuf

		public AX_Grenzpunkt()
		{
			Init();
		}

		public AX_Grenzpunkt(XElement xeParent)
		{
			// Init runs before FromXml so that fields with no matching element stay undefined
			// instead of holding type defaults such as null or 0.
			Init();
			FromXml(xeParent);
		}

		public override void	Init()
		{
			// The base is reset first. Nested keys are set to null rather than marked, and their
			// getters recreate them on demand.
			base.Init();

			Undef.Set(out pkn);

			zst = null;

			Undef.Set(out abm);
			Undef.Set(out bza);
			Undef.Set(out rho);
			Undef.Set(out zwm);
			Undef.Set(out bpn);

			aam = null;

			Undef.Set(out fgp);
			Undef.Set(out soe);
			Undef.Set(out gaa);
			Undef.Set(out hoz);
			Undef.Set(out zde);

			Undef.Set(out r_za);
		}

		public override void	InitRel()
		{
			// Only the relation field is reset below; the attribute values keep what they hold.
			base.InitRel();

			Undef.Set(out r_za);
		}

		[Category("AX_Grenzpunkt")]
		public string	punktkennung
		{
			get
			{
				return pkn;
			}

			set
			{
				pkn = value;
			}
		}

		[Category("AX_Grenzpunkt")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Dienststelle_Schluessel	zustaendigeStelle
		{
			// Reading this property creates an empty key when none exists, so the field is not
			// null afterwards. An empty key still counts as undefined in IsUndef and is not
			// written by FillXml.
			get
			{
				if (zst == null)
					zst = new AX_Dienststelle_Schluessel();

				return zst;
			}

			set
			{
				zst = value;
			}
		}

		[Category("AX_Grenzpunkt")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string	abmarkung_Marke
		{
			get
			{
				return abm;
			}

			set
			{
				abm = value;
			}
		}

		[Category("AX_Grenzpunkt")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string	bemerkungZurAbmarkung
		{
			get
			{
				return bza;
			}

			set
			{
				bza = value;
			}
		}

		[Category("AX_Grenzpunkt")]
		public double?	relativeHoehe
		{
			// Maps the undefined marker to null for the grid. For example, after Init the getter
			// returns null; setting 12.5 stores 12.5, and IsUndef of this object then returns
			// false.
			get
			{
				if (Undef.Is(rho))
					return null;
				else
					return rho;
			}

			set
			{
				// Assigning null marks the field undefined again, so FillXml leaves relativeHoehe
				// out.
				if (value != null)
					rho = (double)value;
				else
					Undef.Set(out rho);
			}
		}

		[Category("AX_Grenzpunkt")]
		public bool?	zwischenmarke
		{
			// Uses the same null mapping as relativeHoehe: null stands for undefined, and true or
			// false for a set value.
			get
			{
				if (Undef.Is(zwm))
					return null;
				else
					return zwm;
			}

			set
			{
				if (value != null)
					zwm = (bool)value;
				else
					Undef.Set(out zwm);
			}
		}

		[Category("AX_Grenzpunkt")]
		public string	besonderePunktnummer
		{
			get
			{
				return bpn;
			}

			set
			{
				bpn = value;
			}
		}

		[Category("AX_Grenzpunkt")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Dienststelle_Schluessel	ausgesetzteAbmarkung
		{
			// Lazily created like zustaendigeStelle, so reading the property alone does not make
			// the object count as defined.
			get
			{
				if (aam == null)
					aam = new AX_Dienststelle_Schluessel();

				return aam;
			}

			set
			{
				aam = value;
			}
		}

		[Category("AX_Grenzpunkt")]
		public bool?	festgestellterGrenzpunkt
		{
			get
			{
				if (Undef.Is(fgp))
					return null;
				else
					return fgp;
			}

			set
			{
				if (value != null)
					fgp = (bool)value;
				else
					Undef.Set(out fgp);
			}
		}

		[Category("AX_Grenzpunkt")]
		public string	sonstigeEigenschaft
		{
			get
			{
				return soe;
			}

			set
			{
				soe = value;
			}
		}

		[Category("AX_Grenzpunkt")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string	gruendeDerAusgesetztenAbmarkung
		{
			get
			{
				return gaa;
			}

			set
			{
				gaa = value;
			}
		}

		[Category("AX_Grenzpunkt")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string	horizontfreiheit
		{
			get
			{
				return hoz;
			}

			set
			{
				hoz = value;
			}
		}

		[Category("AX_Grenzpunkt")]
		public string	zeitpunktDerEntstehung
		{
			get
			{
				return zde;
			}

			set
			{
				zde = value;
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

		/// <summary>
		/// Returns true only when the base object and every field here are undefined; a nested key
		/// counts as undefined when it is null or its own IsUndef returns true.
		/// </summary>
		public override bool	IsUndef()
		{
			return	base.IsUndef()
				 && Undef.Is(pkn)
				 && (zst == null || zst.IsUndef())

				 && Undef.Is(abm)
				 && Undef.Is(bza)
				 && Undef.Is(rho)
				 && Undef.Is(zwm)
				 && Undef.Is(bpn)

				 && (aam == null || aam.IsUndef())

				 && Undef.Is(fgp)
				 && Undef.Is(soe)
				 && Undef.Is(gaa)
				 && Undef.Is(hoz)
				 && Undef.Is(zde)

				 && Undef.Is(r_za);
		}

		public override void	FromXml(XElement xeParent)
		{
			// The base parses its own elements from the same parent first; names that the loop
			// below does not match are ignored.
			base.FromXml(xeParent);

			// Only direct children are visited, matched by local name, so the namespace does not
			// matter. A repeated element overwrites an earlier string value, and fields with no
			// element keep whatever they held before this call.
			foreach (XElement xe in xeParent.Elements())
			{
				if      (xe.Name.LocalName == "punktkennung")
					pkn = xe.Value;
				else if (xe.Name.LocalName == "zustaendigeStelle")
				{
					// An existing key is refilled in place rather than replaced by a new instance.
					if (zst == null)
						zst = new AX_Dienststelle_Schluessel(xe);
					else
						zst.FromXml(xe);
				}
				else if (xe.Name.LocalName == "abmarkung_Marke")
					abm = xe.Value;
				else if (xe.Name.LocalName == "bemerkungZurAbmarkung")
					bza = xe.Value;
				else if (xe.Name.LocalName == "relativeHoehe")
					rho = Alkis.StrToDouble(xe.Value);
				else if (xe.Name.LocalName == "zwischenmarke")
					zwm = Alkis.StrToBool(xe.Value);
				else if (xe.Name.LocalName == "besonderePunktnummer")
					bpn = xe.Value;
				else if (xe.Name.LocalName == "ausgesetzteAbmarkung")
				{
					if (aam == null)
						aam = new AX_Dienststelle_Schluessel(xe);
					else
						aam.FromXml(xe);
				}
				else if (xe.Name.LocalName == "festgestellterGrenzpunkt")
					fgp = Alkis.StrToBool(xe.Value);
				else if (xe.Name.LocalName == "sonstigeEigenschaft")
					soe = xe.Value;
				else if (xe.Name.LocalName == "gruendeDerAusgesetztenAbmarkung")
					gaa = xe.Value;
				else if (xe.Name.LocalName == "horizontfreiheit")
					hoz = xe.Value;
				else if (xe.Name.LocalName == "zeitpunktDerEntstehung")
					zde = xe.Value;
				else if (xe.Name.LocalName == "zeigtAuf")
					Alkis.AddRel(ref r_za, Alkis.Attribute(xe, "href"));
			}
		}

		public override void	FillXml(XElement xeParent)
		{
			// Base elements are added first, so the child order is base fields, then these fields
			// in declaration order.
			base.FillXml(xeParent);

			// Fields checked with Undef.Is are left out while undefined, so unset values produce
			// no empty elements.
			if (!Undef.Is(pkn))
				xeParent.Add(Alkis.Element("punktkennung", pkn));

			// Null and undefined keys are both skipped; ToXml builds the element under the given
			// name.
			if (zst != null && !zst.IsUndef())
				xeParent.Add(zst.ToXml("zustaendigeStelle"));

			if (!Undef.Is(abm))
				xeParent.Add(Alkis.Element("abmarkung_Marke", abm));

			if (!Undef.Is(bza))
				xeParent.Add(Alkis.Element("bemerkungZurAbmarkung", bza));

			if (!Undef.Is(rho))
				xeParent.Add(Alkis.Element("relativeHoehe", Alkis.DoubleToStr(rho)));

			if (zwm)
				xeParent.Add(Alkis.Element("zwischenmarke", Alkis.BoolToStr(zwm)));

			if (!Undef.Is(bpn))
				xeParent.Add(Alkis.Element("besonderePunktnummer", bpn));

			if (aam != null && !aam.IsUndef())
				xeParent.Add(aam.ToXml("ausgesetzteAbmarkung"));

			if (fgp)
				xeParent.Add(Alkis.Element("festgestellterGrenzpunkt", Alkis.BoolToStr(fgp)));

			if (!Undef.Is(soe))
				xeParent.Add(Alkis.Element("sonstigeEigenschaft", soe));

			if (!Undef.Is(gaa))
				xeParent.Add(Alkis.Element("gruendeDerAusgesetztenAbmarkung", gaa));

			if (!Undef.Is(hoz))
				xeParent.Add(Alkis.Element("horizontfreiheit", hoz));

			if (!Undef.Is(zde))
				xeParent.Add(Alkis.Element("zeitpunktDerEntstehung", zde));

			// The relation is written by Gml.ElementLinks, which receives the parent, the element
			// name and the stored value.
			if (!Undef.Is(r_za))
				Gml.ElementLinks(xeParent, "zeigtAuf", r_za);
		}
	}
}
