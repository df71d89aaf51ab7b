/*
 * Holds the four key parts land, regierungsbezirk, kreis and verwaltungsgemeinschaft, and converts
 * them to and from an AX_Verwaltungsgemeinschaft_Schluessel element. All parts begin as the
 * undefined marker, and FromXml overwrites those whose child element appears. ToXml writes only
 * the defined parts, then hands the element to Alkis.Element together with the parent name.
 */
using System.Xml.Linq;
using System.ComponentModel;

namespace Ipa
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_Verwaltungsgemeinschaft_Schluessel : IpaBase
	{
		private string lan;
		private string rbz;
		private string krs;
		private string vwg;

		public AX_Verwaltungsgemeinschaft_Schluessel()
		{
			Init();
		}

		public AX_Verwaltungsgemeinschaft_Schluessel(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public void Init()
		{
			CydaTo.Undef.Set(out lan);
			CydaTo.Undef.Set(out rbz);
			CydaTo.Undef.Set(out krs);
			CydaTo.Undef.Set(out vwg);
		}

		[Category("AX_Verwaltungsgemeinschaft_Schluessel")]
		public string land
		{
			get { return (lan); }
			set { lan = value; }
		}

		[Category("AX_Verwaltungsgemeinschaft_Schluessel")]
		public string regierungsbezirk
		{
			get { return (rbz); }
			set { rbz = value; }
		}

		[Category("AX_Verwaltungsgemeinschaft_Schluessel")]
		public string kreis
		{
			get { return (krs); }
			set { krs = value; }
		}

		[Category("AX_Verwaltungsgemeinschaft_Schluessel")]
		public string verwaltungsgemeinschaft
		{
			get { return (vwg); }
			set { vwg = value; }
		}

		/// <summary>
		/// True only while all four parts hold the undefined marker; a key with just land set
		/// counts as defined, and ToXml will write it.
		/// </summary>
		public bool IsUndef()
		{
			return (
				CydaTo.Undef.Is(lan) &&
				CydaTo.Undef.Is(rbz) &&
				CydaTo.Undef.Is(krs) &&
				CydaTo.Undef.Is(vwg)
			);
		}

		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Verwaltungsgemeinschaft_Schluessel").Elements())
			{
				// Unrecognized children are ignored, and a repeated child overwrites the earlier
				// value, so the last occurrence wins.
				if (xe.Name.LocalName == "land") { lan = xe.Value; }
				else if (xe.Name.LocalName == "regierungsbezirk") { rbz = xe.Value; }
				else if (xe.Name.LocalName == "kreis") { krs = xe.Value; }
				else if (xe.Name.LocalName == "verwaltungsgemeinschaft") { vwg = xe.Value; }
			}

			return;
		}
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_Verwaltungsgemeinschaft_Schluessel");

			// Output order is fixed here, land through verwaltungsgemeinschaft, regardless of
			// input order.
			if (!CydaTo.Undef.Is(lan)) { xe.Add(Alkis.Element("land", lan)); }
			if (!CydaTo.Undef.Is(rbz)) { xe.Add(Alkis.Element("regierungsbezirk", rbz)); }
			if (!CydaTo.Undef.Is(krs)) { xe.Add(Alkis.Element("kreis", krs)); }
			if (!CydaTo.Undef.Is(vwg)) { xe.Add(Alkis.Element("verwaltungsgemeinschaft", vwg)); }

			xe = Alkis.Element(strParent, xe);

			return (xe);
		}

	} // class AX_Verwaltungsgemeinschaft_Schluessel

} // namespace Ipa
