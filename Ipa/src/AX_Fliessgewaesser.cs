/*
 * Adds a coded funktion, a nested name object and a coded zustand to the inherited usage object.
 * The name object stays null until read or parsed; its getter creates an empty one, and both
 * IsUndef and FillXml skip it while it is null or undefined, so merely reading it never adds a
 * name element.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
	public class AX_Fliessgewaesser : AX_TatsaechlicheNutzung
	{
		private string fkt;

		private AX_Lagebezeichnung nam;

		private string zus;

		public AX_Fliessgewaesser()
		{
			Init();
		}

		public AX_Fliessgewaesser(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void Init()
		{
			base.Init();
			Undef.Set(out fkt);
			// Null marks "no name object"; the getter below and FromXml are the places that create
			// one.
			nam = null;
			Undef.Set(out zus);
		}

		[Category("AX_Fliessgewaesser")]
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

		/// <summary>
		/// Reading creates an empty AX_Lagebezeichnung, so a property grid expanding it leaves a
		/// non-null but undefined object.
		/// </summary>
		[Category("AX_Fliessgewaesser")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Lagebezeichnung name
		{
			get
			{
				if (nam == null)
				{
					nam = new AX_Lagebezeichnung();
				}
				return nam;
			}
			set
			{
				nam = value;
			}
		}

		[Category("AX_Fliessgewaesser")]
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
			if (base.IsUndef() && Undef.Is(fkt))
			{
				// A name object decides the result only when it exists and is defined; otherwise
				// zus decides.
				if (nam != null && !nam.IsUndef())
				{
					return false;
				}
				return Undef.Is(zus);
			}
			return false;
		}

		public override void FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);
			foreach (XElement item in xeParent.Elements())
			{
				if (item.Name.LocalName == "funktion")
				{
					fkt = item.Value;
				}
				else if (item.Name.LocalName == "name")
				{
					// The first name element constructs the object from XML; if one exists
					// already, the element is parsed into it.
					if (nam == null)
					{
						nam = new AX_Lagebezeichnung(item);
					}
					else
					{
						nam.FromXml(item);
					}
				}
				else if (item.Name.LocalName == "zustand")
				{
					zus = item.Value;
				}
			}
		}

		public override void FillXml(XElement xeParent)
		{
			base.FillXml(xeParent);
			if (!Undef.Is(fkt))
			{
				xeParent.Add(Alkis.Element("funktion", fkt));
			}
			if (nam != null && !nam.IsUndef())
			{
				xeParent.Add(nam.ToXml("name"));
			}
			if (!Undef.Is(zus))
			{
				xeParent.Add(Alkis.Element("zustand", zus));
			}
		}
	}
}
