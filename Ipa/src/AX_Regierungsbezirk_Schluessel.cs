/*
 * Holds the two key parts land and regierungsbezirk and converts them to and from an
 * AX_Regierungsbezirk_Schluessel element. Init marks both parts undefined, FromXml fills the parts
 * it finds, and ToXml writes only the defined ones.
 */
using System.Xml.Linq;
using System.ComponentModel;

namespace Ipa
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_Regierungsbezirk_Schluessel : IpaBase
	{
		private string lan;
		private string rbz;

		public AX_Regierungsbezirk_Schluessel()
		{
			Init();
		}

		public AX_Regierungsbezirk_Schluessel(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public void Init()
		{
			CydaTo.Undef.Set(out lan);
			CydaTo.Undef.Set(out rbz);
		}

		[Category("AX_Regierungsbezirk_Schluessel")]
		public string land
		{
			get { return (lan); }
			set { lan = value; }
		}

		[Category("AX_Regierungsbezirk_Schluessel")]
		public string regierungsbezirk
		{
			get { return (rbz); }
			set { rbz = value; }
		}

		/// <summary>
		/// True only while both parts still hold the undefined marker; one defined part is enough
		/// to make it false.
		/// </summary>
		public bool IsUndef()
		{
			return (
				CydaTo.Undef.Is(lan) &&
				CydaTo.Undef.Is(rbz)
			);
		}

		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Regierungsbezirk_Schluessel").Elements())
			{
				if (xe.Name.LocalName == "land") { lan = xe.Value; }
				else if (xe.Name.LocalName == "regierungsbezirk") { rbz = xe.Value; }
			}

			return;
		}
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_Regierungsbezirk_Schluessel");

			if (!CydaTo.Undef.Is(lan)) { xe.Add(Alkis.Element("land", lan)); }
			if (!CydaTo.Undef.Is(rbz)) { xe.Add(Alkis.Element("regierungsbezirk", rbz)); }

			// The built element is passed to Alkis.Element together with strParent, and the caller
			// receives that call's result rather than xe itself.
			xe = Alkis.Element(strParent, xe);

			return (xe);
		}

	} // class AX_Regierungsbezirk_Schluessel

} // namespace Ipa
