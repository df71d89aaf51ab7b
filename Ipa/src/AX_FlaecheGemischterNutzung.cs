/*
 * Adds four string attributes to the inherited usage object, with the same flow as its sibling
 * types: Init marks them undefined, FromXml sets those present as child elements, FillXml writes
 * the defined ones after the base elements, and IsUndef is true only while the base and all four
 * stay unset.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
	public class AX_FlaecheGemischterNutzung : AX_TatsaechlicheNutzung
	{
		private string beb;

		private string fkt;

		private string nam;

		private string zus;

		public AX_FlaecheGemischterNutzung()
		{
			Init();
		}

		/// <summary>
		/// Init runs before FromXml so absent elements leave their fields undefined.
		/// </summary>
		public AX_FlaecheGemischterNutzung(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void Init()
		{
			base.Init();
			Undef.Set(out beb);
			Undef.Set(out fkt);
			Undef.Set(out nam);
			Undef.Set(out zus);
		}

		[Category("AX_FlaecheGemischterNutzung")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string artDerBebauung
		{
			get
			{
				return beb;
			}
			set
			{
				beb = value;
			}
		}

		[Category("AX_FlaecheGemischterNutzung")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string funktion
		{
			get
			{
				return fkt;
			}
			set
			{
				fkt = value;
			}
		}

		[Category("AX_FlaecheGemischterNutzung")]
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

		[Category("AX_FlaecheGemischterNutzung")]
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
			// Returns false as soon as the base or one of the first three fields is defined; only
			// then is zus consulted.
			if (base.IsUndef() && Undef.Is(beb) && Undef.Is(fkt) && Undef.Is(nam))
			{
				return Undef.Is(zus);
			}
			return false;
		}

		public override void FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);
			// Lookup is by local name only; a repeated element keeps its last value and absent
			// elements leave fields untouched.
			foreach (XElement item in xeParent.Elements())
			{
				if (item.Name.LocalName == "artDerBebauung")
				{
					beb = item.Value;
				}
				else if (item.Name.LocalName == "funktion")
				{
					fkt = item.Value;
				}
				else if (item.Name.LocalName == "name")
				{
					nam = item.Value;
				}
				else if (item.Name.LocalName == "zustand")
				{
					zus = item.Value;
				}
			}
		}

		public override void FillXml(XElement xeParent)
		{
			// Here artDerBebauung is written before funktion, following the field order, after all
			// base elements.
			base.FillXml(xeParent);
			if (!Undef.Is(beb))
			{
				xeParent.Add(Alkis.Element("artDerBebauung", beb));
			}
			if (!Undef.Is(fkt))
			{
				xeParent.Add(Alkis.Element("funktion", fkt));
			}
			if (!Undef.Is(nam))
			{
				xeParent.Add(Alkis.Element("name", nam));
			}
			if (!Undef.Is(zus))
			{
				xeParent.Add(Alkis.Element("zustand", zus));
			}
		}
	}
}
