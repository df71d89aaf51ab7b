/*
 * Holds an AX_BereichZeitlich with a kind (art), a first key date (ersterStichtag) and an interval
 * text, and converts it to and from XML. Every field begins undefined through CydaTo.Undef, and
 * FromXml overwrites only the fields present. ToXml emits only the defined fields, then passes the
 * element with strParent to Alkis.Element and returns that result.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_BereichZeitlich : IpaBase
    {
		private string m_art;
		private DateTime tag;
		private string m_int;


		public AX_BereichZeitlich()
		{
			Init();
		}

		public AX_BereichZeitlich(XElement xeParent)
		{
			Init();
			// Reading after Init means that absent elements leave their fields undefined.
			FromXml(xeParent);
		}

		public void Init()
		{
			CydaTo.Undef.Set(out m_art);
			CydaTo.Undef.Set(out tag);
			CydaTo.Undef.Set(out m_int);
		}

		#region simple properties
		[Category("AX_BereichZeitlich"), Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string art
		{
			get {return m_art;}
			set {m_art = value;}
		}

		[Category("AX_BereichZeitlich"), Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
		public DateTime? ersterStichtag
		{
			// An undefined tag is exposed as null, so the DateTimeEditor gets an empty date;
			// assigning null resets it to undefined.
			get {return CydaTo.Undef.Is(tag) ? (DateTime?)null : (DateTime?)tag;}
			set {if (value != null) tag = value.Value; else CydaTo.Undef.Set(out tag);}
		}

		[Category("AX_BereichZeitlich")]
		public string intervall
		{
			get {return m_int;}
			set {m_int = value;}
		}

		#endregion

		public bool IsUndef()
		{
			// True only if art, tag and intervall are all undefined.
			return
				CydaTo.Undef.Is(m_art)
			&&	CydaTo.Undef.Is(tag)
			&&	CydaTo.Undef.Is(m_int)
			;
		}

		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_BereichZeitlich").Elements())
			{
					 // ersterStichtag is parsed by Alkis.StrToDateTime; other names are ignored,
					 // and a repeated name overwrites the earlier value.
					 if (xe.Name.LocalName == "art")				m_art = xe.Value;
				else if (xe.Name.LocalName == "ersterStichtag")			tag = Alkis.StrToDateTime(xe.Value);
				else if (xe.Name.LocalName == "intervall")			m_int = xe.Value;
			}
		}

		public XElement ToXml(string strParent)
		{
			XElement xeReturn = Alkis.Element("AX_BereichZeitlich");
			
			// The order of the Add calls fixes the child order: art, ersterStichtag, intervall.
			if (!CydaTo.Undef.Is(m_art))
				xeReturn.Add(Alkis.Element("art", m_art));
			if (!CydaTo.Undef.Is(tag))
				xeReturn.Add(Alkis.Element("ersterStichtag", Alkis.DateToStr(tag)));
			if (!CydaTo.Undef.Is(m_int))
				xeReturn.Add(Alkis.Element("intervall", m_int));

			xeReturn = Alkis.Element(strParent, xeReturn);

			return xeReturn;
		}
	}
}
