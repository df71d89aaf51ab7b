/*
 * Groups three nested key objects (gemarkung, flur and buchungsblattbezirk) under an
 * AX_Reservierungsauftrag_Gebietskennung element. The fields start as null. A property getter
 * creates one lazily when it is read, and FromXml creates one when its child element appears. Each
 * nested object reads and writes its own XML, and ToXml skips any nested object that is null or
 * entirely undefined.
 */
using System.Xml.Linq;
using System.ComponentModel;

namespace Ipa
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_Reservierungsauftrag_Gebietskennung : IpaBase
	{
		private AX_Gemarkung_Schluessel gmk;
		private AX_GemarkungsteilFlur_Schluessel flr;
		private AX_Buchungsblattbezirk_Schluessel bbz;

		public AX_Reservierungsauftrag_Gebietskennung()
		{
			Init();
		}

		public AX_Reservierungsauftrag_Gebietskennung(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public void Init()
		{
			gmk = null;
			flr = null;
			bbz = null;
		}

		[Category("AX_Reservierungsauftrag_Gebietskennung")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Gemarkung_Schluessel gemarkung
		{
			// Reading the property creates an empty key, so a grid that expands it never sees
			// null; IsUndef and ToXml still treat such an empty key as absent.
			get { if (gmk == null) { gmk = new AX_Gemarkung_Schluessel(); } return (gmk); }
			set { gmk = value; }
		}

		[Category("AX_Reservierungsauftrag_Gebietskennung")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_GemarkungsteilFlur_Schluessel flur
		{
			get { if (flr == null) { flr = new AX_GemarkungsteilFlur_Schluessel(); } return (flr); }
			set { flr = value; }
		}

		[Category("AX_Reservierungsauftrag_Gebietskennung")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Buchungsblattbezirk_Schluessel buchungsblattbezirk
		{
			get { if (bbz == null) { bbz = new AX_Buchungsblattbezirk_Schluessel(); } return (bbz); }
			set { bbz = value; }
		}

		public bool IsUndef()
		{
			return (
				(gmk == null || gmk.IsUndef()) &&
				(flr == null || flr.IsUndef()) &&
				(bbz == null || bbz.IsUndef())
			);
		}

		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Reservierungsauftrag_Gebietskennung").Elements())
			{
				if (xe.Name.LocalName == "gemarkung")
				{
					// An existing child is refilled through its own FromXml rather than replaced.
					// The gemarkung element xe is handed on as the parent that the nested class
					// reads from.
					if (gmk == null) { gmk = new AX_Gemarkung_Schluessel(xe); } else { gmk.FromXml(xe); }
				}
				else if (xe.Name.LocalName == "flur")
				{
					if (flr == null) { flr = new AX_GemarkungsteilFlur_Schluessel(xe); } else { flr.FromXml(xe); }
				}
				else if (xe.Name.LocalName == "buchungsblattbezirk")
				{
					if (bbz == null) { bbz = new AX_Buchungsblattbezirk_Schluessel(xe); } else { bbz.FromXml(xe); }
				}
			}

			return;
		}

		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_Reservierungsauftrag_Gebietskennung");

			if (gmk != null && !gmk.IsUndef()) { xe.Add(gmk.ToXml("gemarkung")); }
			if (flr != null && !flr.IsUndef()) { xe.Add(flr.ToXml("flur")); }
			if (bbz != null && !bbz.IsUndef()) { xe.Add(bbz.ToXml("buchungsblattbezirk")); }

			xe = Alkis.Element(strParent, xe);

			return (xe);
		}

	} // class AX_Reservierungsauftrag_Gebietskennung

} // namespace Ipa
