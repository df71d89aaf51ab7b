/*
 * Adds four string attributes (funktion, artDerBebauung, name, zustand) to the inherited usage
 * object. Init marks them undefined, FromXml overwrites those whose child element appears, FillXml
 * appends only the defined ones after the base elements, and IsUndef is true only while the base
 * and all four stay unset.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
	public class AX_FlaecheBesondererFunktionalerPraegung : AX_TatsaechlicheNutzung
	{
		private string fkt;

		private string beb;

		private string nam;

		private string zus;

		public AX_FlaecheBesondererFunktionalerPraegung()
		{
			Init();
		}

		/// <summary>
		/// Init comes first so attributes missing from the XML read as undefined rather than null.
		/// </summary>
		public AX_FlaecheBesondererFunktionalerPraegung(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void Init()
		{
			base.Init();
			Undef.Set(out fkt);
			Undef.Set(out beb);
			Undef.Set(out nam);
			Undef.Set(out zus);
		}

		[Category("AX_FlaecheBesondererFunktionalerPraegung")]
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

		[Category("AX_FlaecheBesondererFunktionalerPraegung")]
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

		[Category("AX_FlaecheBesondererFunktionalerPraegung")]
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

		[Category("AX_FlaecheBesondererFunktionalerPraegung")]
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
			// Any one defined field, or a defined base, makes the object defined; the && chain
			// stops at the first such field.
			if (base.IsUndef() && Undef.Is(fkt) && Undef.Is(beb) && Undef.Is(nam))
			{
				return Undef.Is(zus);
			}
			return false;
		}

		public override void FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);
			// Children are matched by local name; unmatched ones are ignored here, and a field
			// whose element is absent keeps its previous value, which matters when FromXml runs on
			// an object that already holds data.
			foreach (XElement item in xeParent.Elements())
			{
				if (item.Name.LocalName == "funktion")
				{
					fkt = item.Value;
				}
				else if (item.Name.LocalName == "artDerBebauung")
				{
					beb = item.Value;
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
			// Output order is base elements, then funktion, artDerBebauung, name and zustand, each
			// only if defined.
			base.FillXml(xeParent);
			if (!Undef.Is(fkt))
			{
				xeParent.Add(Alkis.Element("funktion", fkt));
			}
			if (!Undef.Is(beb))
			{
				xeParent.Add(Alkis.Element("artDerBebauung", beb));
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
