/*
 * Adds three string attributes (funktion, name, zustand) to the inherited usage object. Init marks
 * them undefined, FromXml sets those present as child elements, FillXml writes the defined ones
 * after the base elements, and IsUndef checks the base and all three.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
	public class AX_Friedhof : AX_TatsaechlicheNutzung
	{
		private string fkt;

		private string nam;

		private string zus;

		public AX_Friedhof()
		{
			Init();
		}

		/// <summary>
		/// Init precedes FromXml so a missing child element leaves its field undefined.
		/// </summary>
		public AX_Friedhof(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void Init()
		{
			base.Init();
			Undef.Set(out fkt);
			Undef.Set(out nam);
			Undef.Set(out zus);
		}

		[Category("AX_Friedhof")]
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

		[Category("AX_Friedhof")]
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

		[Category("AX_Friedhof")]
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
			// True only when the base and all three fields are undefined.
			if (base.IsUndef() && Undef.Is(fkt) && Undef.Is(nam))
			{
				return Undef.Is(zus);
			}
			return false;
		}

		public override void FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);
			// Matching is by local name; the last of repeated elements wins, and absent ones leave
			// fields as they were.
			foreach (XElement item in xeParent.Elements())
			{
				if (item.Name.LocalName == "funktion")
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
			// Base elements come first, then funktion, name and zustand in that order, each only
			// when defined.
			base.FillXml(xeParent);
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
