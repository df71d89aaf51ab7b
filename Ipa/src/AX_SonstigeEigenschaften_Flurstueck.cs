/*
 * Stores five strings and one area value, kept as a double, and converts them to and from an
 * AX_SonstigeEigenschaften_Flurstueck element. Like the plain key classes, it marks every field
 * undefined in Init, fills the fields it finds in FromXml and writes only defined ones in ToXml.
 * Unlike them, it parses and formats the area through Alkis.StrToDouble and Alkis.DoubleToStr and
 * exposes it as a nullable double.
 */
using System.Xml.Linq;
using System.ComponentModel;

namespace Ipa
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_SonstigeEigenschaften_Flurstueck : IpaBase
	{
		private string sch;
		/// <summary>
		/// Kept as a plain double so the undefined marker can be stored in it; flaecheDesAbschnitts
		/// translates that marker to null and back.
		/// </summary>
		private double fla;
		private string afl;
		private string ast;
		private string ana;
		private string abe;

		public AX_SonstigeEigenschaften_Flurstueck()
		{
			Init();
		}

		public AX_SonstigeEigenschaften_Flurstueck(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public void Init()
		{
			CydaTo.Undef.Set(out sch);
			CydaTo.Undef.Set (out fla);
			CydaTo.Undef.Set(out afl);
			CydaTo.Undef.Set(out ast);
			CydaTo.Undef.Set(out ana);
			CydaTo.Undef.Set(out abe);
		}

		[Category("AX_SonstigeEigenschaften_Flurstueck")]
		public string kennungSchluessel
		{
			get { return (sch); }
			set { sch = value; }
		}

		[Category("AX_SonstigeEigenschaften_Flurstueck")]
		public double? flaecheDesAbschnitts
		{
			// Maps the undefined marker to null. After Init the getter returns null; setting 12.5
			// stores 12.5 and returns it; setting null puts the marker back, so ToXml omits the
			// element again.
			get { if (CydaTo.Undef.Is(fla)) { return (null); } else { return (fla); } }
			set { if (value == null) { CydaTo.Undef.Set(out fla); } else { fla = (double)value; } }
		}

		[Category("AX_SonstigeEigenschaften_Flurstueck")]
		public string angabenZumAbschnittFlurstueck
		{
			get { return (afl); }
			set { afl = value; }
		}

		[Category("AX_SonstigeEigenschaften_Flurstueck")]
		public string angabenZumAbschnittStelle
		{
			get { return (ast); }
			set { ast = value; }
		}

		[Category("AX_SonstigeEigenschaften_Flurstueck")]
		public string angabenZumAbschnittNummerAktenzeichen
		{
			get { return (ana); }
			set { ana = value; }
		}

		[Category("AX_SonstigeEigenschaften_Flurstueck")]
		public string angabenZumAbschnittBemerkung
		{
			get { return (abe); }
			set { abe = value; }
		}

		/// <summary>
		/// A section with only the area set still counts as defined, because fla is checked with
		/// the same Undef test as the strings.
		/// </summary>
		public bool IsUndef()
		{
			return (
				CydaTo.Undef.Is(sch) &&
				CydaTo.Undef.Is(fla) &&
				CydaTo.Undef.Is(afl) &&
				CydaTo.Undef.Is(ast) &&
				CydaTo.Undef.Is(ana) &&
				CydaTo.Undef.Is(abe)
			);
		}

		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_SonstigeEigenschaften_Flurstueck").Elements())
			{
				if (xe.Name.LocalName == "kennungSchluessel") { sch = xe.Value; }
				else if (xe.Name.LocalName == "flaecheDesAbschnitts") { fla = Alkis.StrToDouble(xe.Value); }
				else if (xe.Name.LocalName == "angabenZumAbschnittFlurstueck") { afl = xe.Value; }
				else if (xe.Name.LocalName == "angabenZumAbschnittStelle") { ast = xe.Value; }
				else if (xe.Name.LocalName == "angabenZumAbschnittNummerAktenzeichen") { ana = xe.Value; }
				else if (xe.Name.LocalName == "angabenZumAbschnittBemerkung") { abe = xe.Value; }
			}

			return;
		}

		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_SonstigeEigenschaften_Flurstueck");

			if (!CydaTo.Undef.Is(sch)) { xe.Add(Alkis.Element("kennungSchluessel", sch)); }
			// The area is written back as text through Alkis.DoubleToStr.
			if (!CydaTo.Undef.Is(fla)) { xe.Add(Alkis.Element("flaecheDesAbschnitts", Alkis.DoubleToStr(fla))); }
			if (!CydaTo.Undef.Is(afl)) { xe.Add(Alkis.Element("angabenZumAbschnittFlurstueck", afl)); }
			if (!CydaTo.Undef.Is(ast)) { xe.Add(Alkis.Element("angabenZumAbschnittStelle", ast)); }
			if (!CydaTo.Undef.Is(ana)) { xe.Add(Alkis.Element("angabenZumAbschnittNummerAktenzeichen", ana)); }
			if (!CydaTo.Undef.Is(abe)) { xe.Add(Alkis.Element("angabenZumAbschnittBemerkung", abe)); }

			xe = Alkis.Element(strParent, xe);

			return (xe);
		}

	} // class AX_SonstigeEigenschaften_Flurstueck

} // namespace Ipa
