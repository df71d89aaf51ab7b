/*
 * Adds one attribute, beschaffenheit, to the inherited line object; Init, FromXml, FillXml and
 * IsUndef each call the base first and then handle this field alone.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
	public class AX_BesondereGebaeudelinie : AG_Linienobjekt
	{
		private string bes;

		public AX_BesondereGebaeudelinie()
		{
			Init();
		}

		public AX_BesondereGebaeudelinie(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void Init()
		{
			base.Init();
			Undef.Set(out bes);
		}

		[Category("AX_BesondereGebaeudelinie")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string beschaffenheit
		{
			get
			{
				return bes;
			}
			set
			{
				bes = value;
			}
		}

		public override bool IsUndef()
		{
			// Undefined only if the base and beschaffenheit both are; a set beschaffenheit makes
			// the whole object defined.
			if (base.IsUndef())
			{
				return Undef.Is(bes);
			}
			return false;
		}

		public override void FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);
			// Only direct children are scanned by local name; with two beschaffenheit elements the
			// last one wins.
			foreach (XElement item in xeParent.Elements())
			{
				if (item.Name.LocalName == "beschaffenheit")
				{
					bes = item.Value;
				}
			}
		}

		public override void FillXml(XElement xeParent)
		{
			base.FillXml(xeParent);
			if (!Undef.Is(bes))
			{
				xeParent.Add(Alkis.Element("beschaffenheit", bes));
			}
		}
	}
}
