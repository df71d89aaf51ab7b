/*
 * Adds three string attributes and a nested zustaendigeStelle key object to the inherited object,
 * with XML reading and writing and an undefined check. The key starts as null and its getter
 * creates an empty one on first read, so IsUndef and FillXml treat a null key and an undefined key
 * alike and leave both out. Strings are written only when defined.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
	public class AX_BesondererGebaeudepunkt : AA_Objekt
	{
		private string pkn;

		private string m_art;

		private AX_Dienststelle_Schluessel zst;

		private string soe;

		public AX_BesondererGebaeudepunkt()
		{
			Init();
		}

		public AX_BesondererGebaeudepunkt(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void Init()
		{
			base.Init();
			CydaTo.Undef.Set(out pkn);
			CydaTo.Undef.Set(out m_art);
			// Null until read through the property or parsed from XML; the checks below accept
			// null.
			zst = null;
			CydaTo.Undef.Set(out soe);
		}

		[Category("AX_BesondererGebaeudepunkt")]
		public string punktkennung
		{
			get
			{
				return pkn;
			}
			set
			{
				pkn = value;
			}
		}

		[Category("AX_BesondererGebaeudepunkt")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string art
		{
			get
			{
				return m_art;
			}
			set
			{
				m_art = value;
			}
		}

		/// <summary>
		/// Reading this property, as the expandable converter does in a property grid, creates an
		/// empty key object; it stays out of the XML until it holds a defined value.
		/// </summary>
		[Category("AX_BesondererGebaeudepunkt")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Dienststelle_Schluessel zustaendigeStelle
		{
			get
			{
				if (zst == null)
				{
					zst = new AX_Dienststelle_Schluessel();
				}
				return zst;
			}
			set
			{
				zst = value;
			}
		}

		[Category("AX_BesondererGebaeudepunkt")]
		public string sonstigeEigenschaft
		{
			get
			{
				return soe;
			}
			set
			{
				soe = value;
			}
		}

		public override bool IsUndef()
		{
			if (base.IsUndef() && CydaTo.Undef.Is(pkn) && CydaTo.Undef.Is(m_art))
			{
				// The key counts only when it exists and is itself defined; otherwise the result
				// falls through to soe.
				if (zst != null && !zst.IsUndef())
				{
					return false;
				}
				return CydaTo.Undef.Is(soe);
			}
			return false;
		}

		public override void FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);
			foreach (XElement item in xeParent.Elements())
			{
				if (item.Name.LocalName == "punktkennung")
				{
					pkn = item.Value;
				}
				else if (item.Name.LocalName == "art")
				{
					m_art = item.Value;
				}
				else if (item.Name.LocalName == "zustaendigeStelle")
				{
					// A first zustaendigeStelle element builds the key from the XML; if the key
					// already exists, for example after the getter ran, the element is parsed into
					// that instance instead.
					if (zst == null)
					{
						zst = new AX_Dienststelle_Schluessel(item);
					}
					else
					{
						zst.FromXml(item);
					}
				}
				else if (item.Name.LocalName == "sonstigeEigenschaft")
				{
					soe = item.Value;
				}
			}
		}

		public override void FillXml(XElement xeParent)
		{
			base.FillXml(xeParent);
			if (!CydaTo.Undef.Is(pkn))
			{
				xeParent.Add(Alkis.Element("punktkennung", pkn));
			}
			if (!CydaTo.Undef.Is(m_art))
			{
				xeParent.Add(Alkis.Element("art", m_art));
			}
			if (zst != null && !zst.IsUndef())
			{
				// The key builds its own zustaendigeStelle element through ToXml.
				xeParent.Add(zst.ToXml("zustaendigeStelle"));
			}
			if (!CydaTo.Undef.Is(soe))
			{
				xeParent.Add(Alkis.Element("sonstigeEigenschaft", soe));
			}
		}
	}
}
