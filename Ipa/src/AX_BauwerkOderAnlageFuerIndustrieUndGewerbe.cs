/*
 * Adds four attributes (bauwerksfunktion, name, objekthoehe, zustand) to the inherited object and
 * moves them between XML and fields. Init marks every field undefined, FromXml then sets only
 * those whose child element is present, and FillXml writes back only fields still defined, so an
 * unset attribute never becomes an element. IsUndef reports whether the base and all four fields
 * are unset.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
	public class AX_BauwerkOderAnlageFuerIndustrieUndGewerbe : AX_BauwerkeEinrichtungen_SA_AG_Objekt
	{
		private string bwf;
		private string nam;
		private double hho;
		private string zus;

		public AX_BauwerkOderAnlageFuerIndustrieUndGewerbe()
		{
			Init();
		}

		/// <summary>
		/// Init runs before FromXml so an absent objekthoehe element leaves the marker in place
		/// rather than the double default of 0.
		/// </summary>
		public AX_BauwerkOderAnlageFuerIndustrieUndGewerbe(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void Init()
		{
			base.Init();
			Undef.Set(out bwf);
			Undef.Set(out nam);
			// The height is a double, so Undef.Set puts a marker value into it.
			Undef.Set(out hho);
			Undef.Set(out zus);
		}

		[Category("AX_BauwerkOderAnlageFuerIndustrieUndGewerbe")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string bauwerksfunktion
		{
			get
			{
				return bwf;
			}
			set
			{
				bwf = value;
			}
		}

		[Category("AX_BauwerkOderAnlageFuerIndustrieUndGewerbe")]
		public string name
		{
			get
			{
				return nam;
			}
			set
			{
				nam = value;
			}
		}

		/// <summary>
		/// Exposes the height as nullable: the marker reads as null and assigning null stores the
		/// marker. Setting 12.5 reads back 12.5; setting null makes FillXml omit objekthoehe.
		/// </summary>
		[Category("AX_BauwerkOderAnlageFuerIndustrieUndGewerbe")]
		public double? objekthoehe
		{
			get
			{
				if (Undef.Is(hho))
				{
					return null;
				}
				return hho;
			}
			set
			{
				if (value.HasValue)
				{
					hho = value.Value;
				}
				else
				{
					Undef.Set(out hho);
				}
			}
		}

		[Category("AX_BauwerkOderAnlageFuerIndustrieUndGewerbe")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string zustand
		{
			get
			{
				return zus;
			}
			set
			{
				zus = value;
			}
		}

		public override bool IsUndef()
		{
			// True only when the base and all four fields are undefined; the && chain stops at the
			// first defined value.
			if (base.IsUndef() && Undef.Is(bwf) && Undef.Is(nam) && Undef.Is(hho))
			{
				return Undef.Is(zus);
			}
			return false;
		}

		public override void FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);
			// Children are matched by local name, so namespace prefixes do not matter; a repeated
			// element overwrites the earlier value, and fields whose element is absent keep what
			// they held before the call.
			foreach (XElement item in xeParent.Elements())
			{
				if (item.Name.LocalName == "bauwerksfunktion")
				{
					bwf = item.Value;
				}
				else if (item.Name.LocalName == "name")
				{
					nam = item.Value;
				}
				else if (item.Name.LocalName == "objekthoehe")
				{
					hho = Alkis.StrToDouble(item.Value);
				}
				else if (item.Name.LocalName == "zustand")
				{
					zus = item.Value;
				}
			}
		}

		public override void FillXml(XElement xeParent)
		{
			// The base writes its elements first, so these follow after them in fixed order.
			base.FillXml(xeParent);
			if (!Undef.Is(bwf))
			{
				xeParent.Add(Alkis.Element("bauwerksfunktion", bwf));
			}
			if (!Undef.Is(nam))
			{
				xeParent.Add(Alkis.Element("name", nam));
			}
			if (!Undef.Is(hho))
			{
				xeParent.Add(Alkis.Element("objekthoehe", Alkis.DoubleToStr(hho)));
			}
			if (!Undef.Is(zus))
			{
				xeParent.Add(Alkis.Element("zustand", zus));
			}
		}
	}
}
