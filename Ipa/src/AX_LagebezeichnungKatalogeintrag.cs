/*
 * Catalogue entry holding a nested location key and a kennung string, mapped to and from XML after
 * the base class. The key stays null until its getter or FromXml creates it, while kennung starts
 * undefined. FillXml writes each value only when it is set, after the base output.
 */
using System.ComponentModel;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using CydaTo;

namespace Ipa
{
	public class AX_LagebezeichnungKatalogeintrag : AX_Katalogeintrag
	{
		private AX_VerschluesselteLagebezeichnung sll;        // schluessel
		private string ken;                             // kennung

		public AX_LagebezeichnungKatalogeintrag()
		{
			Init();
		}

		public AX_LagebezeichnungKatalogeintrag(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void	Init()
		{
			base.Init();

			// With the key null and kennung undefined, a fresh entry reports IsUndef exactly when
			// the base does.
			sll = null;
			Undef.Set(out ken);
		}

		[Category("AX_LagebezeichnungKatalogeintrag")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_VerschluesselteLagebezeichnung	schluessel
		{
			get
			{
				if (sll == null)
					sll = new AX_VerschluesselteLagebezeichnung();

				return sll;
			}

			set
			{
				sll = value;
			}
		}

		[Category("AX_LagebezeichnungKatalogeintrag")]
		public string	kennung
		{
			get
			{
				return ken;
			}

			set
			{
				ken = value;
			}
		}

		public override bool	IsUndef()
		{
			return	base.IsUndef()
				 && (sll == null || sll.IsUndef())
				 && Undef.Is(ken);
		}

		public override void	FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);

			foreach (XElement xe in xeParent.Elements())
			{
				// An existing key is refilled in place when schluessel occurs more than once; a
				// repeated kennung replaces the earlier text.
				if      (xe.Name.LocalName == "schluessel")
				{
					if (sll == null)
						sll = new AX_VerschluesselteLagebezeichnung(xe);
					else
						sll.FromXml(xe);
				}
				else if (xe.Name.LocalName == "kennung")
					ken = xe.Value;
			}
		}

		public override void	FillXml(XElement xeParent)
		{
			base.FillXml(xeParent);

			if (sll != null && !sll.IsUndef())
				xeParent.Add(sll.ToXml("schluessel"));

			if (!Undef.Is(ken))
				xeParent.Add(Alkis.Element("kennung", ken));
		}
	}
}
