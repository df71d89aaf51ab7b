/*
 * Adds three string attributes (vegetationsmerkmal, name, funktion) to the inherited usage object.
 * Init marks them undefined, FromXml fills those present as child elements, FillXml appends the
 * defined ones after the base output, and IsUndef requires the base and all three to be unset.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
	public class AX_Gehoelz : AX_TatsaechlicheNutzung
	{
		private string veg;

		private string nam;

		private string fkt;

		public AX_Gehoelz()
		{
			Init();
		}

		/// <summary>
		/// Init runs first so attributes absent from the XML remain undefined.
		/// </summary>
		public AX_Gehoelz(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void Init()
		{
			base.Init();
			Undef.Set(out veg);
			Undef.Set(out nam);
			Undef.Set(out fkt);
		}

		[Category("AX_Gehoelz")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string vegetationsmerkmal
		{
			get
			{
				return veg;
			}
			set
			{
				veg = value;
			}
		}

		[Category("AX_Gehoelz")]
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

		[Category("AX_Gehoelz")]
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

		public override bool IsUndef()
		{
			// Stops at the first defined value; fkt is checked only when the base, veg and nam are
			// all undefined.
			if (base.IsUndef() && Undef.Is(veg) && Undef.Is(nam))
			{
				return Undef.Is(fkt);
			}
			return false;
		}

		public override void FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);
			// Matched by local name; a repeated element overwrites the earlier one and missing
			// elements keep prior values.
			foreach (XElement item in xeParent.Elements())
			{
				if (item.Name.LocalName == "vegetationsmerkmal")
				{
					veg = item.Value;
				}
				else if (item.Name.LocalName == "name")
				{
					nam = item.Value;
				}
				else if (item.Name.LocalName == "funktion")
				{
					fkt = item.Value;
				}
			}
		}

		public override void FillXml(XElement xeParent)
		{
			// Written in the order vegetationsmerkmal, name, funktion after the base elements,
			// skipping undefined ones.
			base.FillXml(xeParent);
			if (!Undef.Is(veg))
			{
				xeParent.Add(Alkis.Element("vegetationsmerkmal", veg));
			}
			if (!Undef.Is(nam))
			{
				xeParent.Add(Alkis.Element("name", nam));
			}
			if (!Undef.Is(fkt))
			{
				xeParent.Add(Alkis.Element("funktion", fkt));
			}
		}
	}
}
