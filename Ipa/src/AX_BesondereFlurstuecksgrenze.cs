/*
 * Adds one attribute, artDerFlurstuecksgrenze, to the inherited curve component and carries it
 * through Init, XML reading, XML writing and the undefined check, each of which runs the base step
 * first.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
	public class AX_BesondereFlurstuecksgrenze : TA_CurveComponent
	{
		private string arf;

		public AX_BesondereFlurstuecksgrenze()
		{
			Init();
		}

		/// <summary>
		/// Init precedes FromXml so a missing artDerFlurstuecksgrenze element leaves the field
		/// undefined.
		/// </summary>
		public AX_BesondereFlurstuecksgrenze(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void Init()
		{
			base.Init();
			Undef.Set(out arf);
		}

		[Category("AX_BesondereFlurstuecksgrenze")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string artDerFlurstuecksgrenze
		{
			get
			{
				return arf;
			}
			set
			{
				arf = value;
			}
		}

		public override bool IsUndef()
		{
			if (base.IsUndef())
			{
				return Undef.Is(arf);
			}
			return false;
		}

		public override void FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);
			foreach (XElement item in xeParent.Elements())
			{
				if (item.Name.LocalName == "artDerFlurstuecksgrenze")
				{
					arf = item.Value;
				}
			}
		}

		public override void FillXml(XElement xeParent)
		{
			base.FillXml(xeParent);
			// An undefined value is skipped, so no element appears for it.
			if (!Undef.Is(arf))
			{
				xeParent.Add(Alkis.Element("artDerFlurstuecksgrenze", arf));
			}
		}
	}
}
