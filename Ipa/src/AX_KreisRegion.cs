/*
 * Catalogue entry with two nested key objects, read from and written to XML after the
 * AX_Katalogeintrag base. Both keys start as null and are created lazily by their getters or by
 * FromXml. They are written only when present and not undefined.
 */
using System.ComponentModel;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using CydaTo;

namespace Ipa
{
	public class AX_KreisRegion : AX_Katalogeintrag
	{
		private AX_Kreis_Schluessel sll;	// schluessel
		private AX_Dienststelle_Schluessel zst;	// istAmtsbezirkVon

		public AX_KreisRegion()
		{
			Init();
		}

		public AX_KreisRegion(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void	Init()
		{
			base.Init();

			// Null rather than an empty key; the getters create a key on first read.
			sll = null;
			zst = null;
		}

		[Category("AX_KreisRegion")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Kreis_Schluessel	schluessel
		{
			get
			{
				if (sll == null)
					sll = new AX_Kreis_Schluessel();

				return sll;
			}

			set
			{
				sll = value;
			}
		}

		[Category("AX_KreisRegion")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Dienststelle_Schluessel	istAmtsbezirkVon
		{
			get
			{
				if (zst == null)
					zst = new AX_Dienststelle_Schluessel();

				return zst;
			}

			set
			{
				zst = value;
			}
		}

		public override bool	IsUndef()
		{
			// Null and an undefined key count the same, so reading a property in the grid does not
			// make the object defined.
			return	base.IsUndef()
				 && (sll == null || sll.IsUndef())
				 && (zst == null || zst.IsUndef());
		}

		public override void	FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);

			foreach (XElement xe in xeParent.Elements())
			{
				if      (xe.Name.LocalName == "schluessel")
				{
					// A second schluessel element refills the existing key instead of creating a
					// new one.
					if (sll == null)
						sll = new AX_Kreis_Schluessel(xe);
					else
						sll.FromXml(xe);
				}
				else if (xe.Name.LocalName == "istAmtsbezirkVon")
				{
					if (zst == null)
						zst = new AX_Dienststelle_Schluessel(xe);
					else
						zst.FromXml(xe);
				}
			}
		}

		public override void	FillXml(XElement xeParent)
		{
			base.FillXml(xeParent);

			// Each key is added through its own ToXml under the element name given here, after the
			// base elements.
			if (sll != null && !sll.IsUndef())
				xeParent.Add(sll.ToXml("schluessel"));

			if (zst != null && !zst.IsUndef())
				xeParent.Add(zst.ToXml("istAmtsbezirkVon"));
		}
	}
}
