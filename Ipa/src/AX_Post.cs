/*
 * Holds four postal address strings, reads them from the child elements of an AX_Post element and
 * writes them back as XML. Init sets every field to CydaTo's undefined marker. FromXml overwrites
 * only the fields whose child element it finds. ToXml emits only fields that are no longer
 * undefined, so an untouched object produces an element with no children.
 */
using System.Xml.Linq;
using System.ComponentModel;

namespace Ipa
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_Post : IpaBase
	{
		private string plz;
		private string onm;
		private string zon;
		private string stn;

		public AX_Post()
		{
			Init();
		}

		public AX_Post(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public void Init()
		{
			CydaTo.Undef.Set(out plz);
			CydaTo.Undef.Set(out onm);
			CydaTo.Undef.Set(out zon);
			CydaTo.Undef.Set(out stn);
		}

		[Category("AX_Post")]
		public string postleitzahl
		{
			get { return (plz); }
			set { plz = value; }
		}

		[Category("AX_Post")]
		public string ortsnamePost
		{
			get { return (onm); }
			set { onm = value; }
		}

		[Category("AX_Post")]
		public string zusatzOrtsname
		{
			get { return (zon); }
			set { zon = value; }
		}

		[Category("AX_Post")]
		public string strassenname
		{
			get { return (stn); }
			set { stn = value; }
		}

		public bool IsUndef()
		{
			return (
				CydaTo.Undef.Is(plz) &&
				CydaTo.Undef.Is(onm) &&
				CydaTo.Undef.Is(zon) &&
				CydaTo.Undef.Is(stn)
			);
		}

		public void FromXml(XElement xeParent)
		{
			// Children are matched by local name only, so namespace prefixes do not affect
			// matching. Unknown names are skipped, and when a name repeats, the last value wins.
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Post").Elements())
			{
				if (xe.Name.LocalName == "postleitzahl") { plz = xe.Value; }
				else if (xe.Name.LocalName == "ortsnamePost") { onm = xe.Value; }
				else if (xe.Name.LocalName == "zusatzOrtsname") { zon = xe.Value; }
				else if (xe.Name.LocalName == "strassenname") { stn = xe.Value; }
			}

			return;
		}

		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_Post");

			// Elements are written in this fixed order, whatever order they were read in.
			if (!CydaTo.Undef.Is(plz)) { xe.Add(Alkis.Element("postleitzahl", plz)); }
			if (!CydaTo.Undef.Is(onm)) { xe.Add(Alkis.Element("ortsnamePost", onm)); }
			if (!CydaTo.Undef.Is(zon)) { xe.Add(Alkis.Element("zusatzOrtsname", zon)); }
			if (!CydaTo.Undef.Is(stn)) { xe.Add(Alkis.Element("strassenname", stn)); }

			xe = Alkis.Element(strParent, xe);

			return (xe);
		}

	} // class AX_Post

} // namespace Ipa
