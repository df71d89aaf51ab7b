/*
 * Holds the five string parts land, regierungsbezirk, kreis, gemeinde and lage, and converts them
 * to and from an AX_VerschluesselteLagebezeichnung element. Construction marks all parts undefined
 * before any XML is read. FromXml copies in the parts it finds by local name, and IsUndef reports
 * whether none of them has been set. ToXml writes the defined parts in order from land to lage.
 */
using System.Xml.Linq;
using System.ComponentModel;

namespace Ipa
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_VerschluesselteLagebezeichnung : IpaBase
	{
		private string lan;
		private string rbz;
		private string krs;
		private string gem;
		private string lag;

		public AX_VerschluesselteLagebezeichnung()
		{
			Init();
		}

		/// <summary>
		/// Init runs first so that parts missing from the XML carry the undefined marker that
		/// IsUndef and ToXml test for.
		/// </summary>
		public AX_VerschluesselteLagebezeichnung(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public void Init()
		{
			CydaTo.Undef.Set(out lan);
			CydaTo.Undef.Set(out rbz);
			CydaTo.Undef.Set(out krs);
			CydaTo.Undef.Set(out gem);
			CydaTo.Undef.Set(out lag);
		}

		[Category("AX_VerschluesselteLagebezeichnung")]
		public string land
		{
			get { return (lan); }
			set { lan = value; }
		}

		[Category("AX_VerschluesselteLagebezeichnung")]
		public string regierungsbezirk
		{
			get { return (rbz); }
			set { rbz = value; }
		}

		[Category("AX_VerschluesselteLagebezeichnung")]
		public string kreis
		{
			get { return (krs); }
			set { krs = value; }
		}

		[Category("AX_VerschluesselteLagebezeichnung")]
		public string gemeinde
		{
			get { return (gem); }
			set { gem = value; }
		}

		[Category("AX_VerschluesselteLagebezeichnung")]
		public string lage
		{
			get { return (lag); }
			set { lag = value; }
		}

		public bool IsUndef()
		{
			return (
				CydaTo.Undef.Is(lan) &&
				CydaTo.Undef.Is(rbz) &&
				CydaTo.Undef.Is(krs) &&
				CydaTo.Undef.Is(gem) &&
				CydaTo.Undef.Is(lag)
			);
		}

		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_VerschluesselteLagebezeichnung").Elements())
			{
				// Matching ignores namespaces and unknown children; if a name repeats, the later
				// element's text wins.
				if (xe.Name.LocalName == "land") { lan = xe.Value; }
				else if (xe.Name.LocalName == "regierungsbezirk") { rbz = xe.Value; }
				else if (xe.Name.LocalName == "kreis") { krs = xe.Value; }
				else if (xe.Name.LocalName == "gemeinde") { gem = xe.Value; }
				else if (xe.Name.LocalName == "lage") { lag = xe.Value; }
			}

			return;
		}
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_VerschluesselteLagebezeichnung");

			// An empty object yields an element with no children; with only kreis set, the result
			// holds just a kreis child.
			if (!CydaTo.Undef.Is(lan)) { xe.Add(Alkis.Element("land", lan)); }
			if (!CydaTo.Undef.Is(rbz)) { xe.Add(Alkis.Element("regierungsbezirk", rbz)); }
			if (!CydaTo.Undef.Is(krs)) { xe.Add(Alkis.Element("kreis", krs)); }
			if (!CydaTo.Undef.Is(gem)) { xe.Add(Alkis.Element("gemeinde", gem)); }
			if (!CydaTo.Undef.Is(lag)) { xe.Add(Alkis.Element("lage", lag)); }

			xe = Alkis.Element(strParent, xe);

			return (xe);
		}

	} // class AX_VerschluesselteLagebezeichnung

} // namespace Ipa
