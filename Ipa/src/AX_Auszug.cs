/*
 * Holds the three optional values art, adressat and datum of an AX_Auszug and moves them to and
 * from XML. Each value starts undefined through CydaTo.Undef. FromXml fills only the values it
 * finds, and ToXml writes only the defined ones, so an XML round trip keeps which values were set.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_Auszug : IpaBase
    {
		private string m_art;
		private string adr;
		private DateTime dat;

		public AX_Auszug()
		{
			Init();
		}

		public AX_Auszug(XElement xeParent)
		{
			// Init runs before FromXml so that any value missing from the XML stays undefined.
			Init();
			FromXml(xeParent);
		}

		public void Init()
		{
			 CydaTo.Undef.Set(out m_art);
			 CydaTo.Undef.Set(out adr);
			 CydaTo.Undef.Set(out dat);
		}

		#region simple properties
		[Category("AX_Auszug"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string art
		{
			get {return m_art;}
			set {m_art = value;}
		}

		[Category("AX_Auszug")]
		public string adressat
		{
			get {return adr;}
			set {adr = value;}
		}

		[Category("AX_Auszug"), Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
		public DateTime? datum
		{
			// An undefined date is shown as null, and setting null makes it undefined again.
			get {return CydaTo.Undef.Is(dat) ? (DateTime?)null : (DateTime?)dat;}
			set {if (value != null) dat = value.Value; else CydaTo.Undef.Set(out dat);}
		}

		#endregion

		public bool IsUndef()
		{
			// True only when all three values are undefined; one set value makes it false.
			return
				CydaTo.Undef.Is(m_art)
			&&	CydaTo.Undef.Is(adr)
			&&	CydaTo.Undef.Is(dat)
			;
		}

		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Auszug").Elements())
			{
				// Unknown element names are skipped, and if a name repeats, the last one wins.
				if (xe.Name.LocalName == "art")
					m_art = xe.Value;
				else if (xe.Name.LocalName == "adressat")
					adr = xe.Value;
				else if (xe.Name.LocalName == "datum")
					dat = Alkis.StrToDateTime(xe.Value);
			}
		}

		public XElement ToXml(string strParent)
		{
			XElement xeReturn = Alkis.Element("AX_Auszug");
			
			if (!CydaTo.Undef.Is(m_art))
				xeReturn.Add(Alkis.Element("art", art));
			if (!CydaTo.Undef.Is(adr))
				xeReturn.Add(Alkis.Element("adressat", adr));
			if (!CydaTo.Undef.Is(dat))
				xeReturn.Add(Alkis.Element("datum", Alkis.DateToStr(dat)));

			xeReturn = Alkis.Element(strParent, xeReturn);

			return xeReturn;
		}
	}
}
