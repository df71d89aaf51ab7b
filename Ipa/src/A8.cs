/*
 * Holds small record classes, each derived from IpaBase, whose fields are mostly strings that
 * start undefined and are filled from XML or written back to it. Every class follows one cycle:
 * the constructors call Init to mark all fields undefined, the XElement constructor then calls
 * FromXml to copy matching child elements, the properties expose the fields to a property grid,
 * and ToXml emits only defined fields before handing the result to Alkis.Element with the caller's
 * element name. IsUndef reports whether nothing is set. The two classes that nest another record
 * use IsUndef to leave an empty nested record out of the output. Those nested records are created
 * lazily, either by their getters or when their element is read.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Xml.XPath;

using Ipa;
using CydaTo;

namespace Ipa
{
	/// <summary>
	/// Groups five string fields with one nested AX_Buchungsblattbezirk_Schluessel.
	/// ExpandableObjectConverter lets a property grid open the object as an expandable node instead
	/// of showing it as one text value.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_Buchung_HistorischesFlurstueck : IpaBase
	{
		#region CLASS METHODS
		public AX_Buchung_HistorischesFlurstueck()
		{
			// Init runs first so every field carries the undefined marker, and ToXml omits
			// anything that was never set.
			Init();
		}
		public AX_Buchung_HistorischesFlurstueck(XElement xeParent) // 201501: no attr
		{
			// Init must come before FromXml: fields whose elements are missing from the XML stay
			// undefined instead of holding the null default, so IsUndef and ToXml treat them as
			// unset.
			Init();
			FromXml(xeParent);
		}
		#endregion
		#region ACCESSORS
		/// <summary>
		/// Public, so it can also be called later to reset an object. bbz is set to null rather
		/// than marked, because the nested record is rebuilt lazily by its getter or by FromXml.
		/// </summary>
		public void Init()
		{
			Undef.Set(out bla);
			Undef.Set(out bua);
			Undef.Set(out bbk);
			bbz = null;
			Undef.Set(out bbn);
			Undef.Set(out lfd);
		}
		/// <summary>
		/// CategoryAttribute groups all properties of this record under one heading in a property
		/// grid.
		/// </summary>
		[CategoryAttribute("AX_Buchung_HistorischesFlurstueck")]
		[EditorAttribute(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string blattart
		{// System.Enum.AX_Blattart_Buchungsblatt
			get { return bla; }
			set { bla = value; }
		}
		[CategoryAttribute("AX_Buchung_HistorischesFlurstueck")]
		// AX_Buchungsart_Buchungsblatt, AX_Buchungsart_Buchung
		public string buchungsart
		{
			get { return bua; }
			set { bua = value; }
		}
		[CategoryAttribute("AX_Buchung_HistorischesFlurstueck")]
		// BuchungsblattkennzeichenTyp
		public string buchungsblattkennzeichen
		{
			get { return bbk; }
			set { bbk = value; }
		}
		[CategoryAttribute("AX_Buchung_HistorischesFlurstueck")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Buchungsblattbezirk_Schluessel buchungsblattbezirk
		{
			// Reading the property creates an empty nested record on first access, so a caller can
			// set its members directly. Such an empty record still counts as undefined in IsUndef
			// and is skipped by ToXml.
			get
			{
				if (bbz == null)
				{
					bbz = new AX_Buchungsblattbezirk_Schluessel();
				}
				return bbz;
			}
			set { bbz = value; }
		}
		[CategoryAttribute("AX_Buchung_HistorischesFlurstueck")]
		public string buchungsblattnummerMitBuchstabenerweiterung
		{
			get { return bbn; }
			set { bbn = value; }
		}
		[CategoryAttribute("AX_Buchung_HistorischesFlurstueck")]
		public string laufendeNummerDerBuchungsstelle
		{
			get { return lfd; }
			set { lfd = value; }
		}
		#endregion
		#region METHODS
		/// <summary>
		/// True only when all six fields are undefined. A null or all-undefined bbz counts as
		/// undefined, so a record touched only by reading buchungsblattbezirk still reports
		/// undefined.
		/// </summary>
		public bool IsUndef()
		{
			if (Undef.Is(bla)
			 && Undef.Is(bua)
			 && Undef.Is(bbk)
			 && (bbz == null || bbz.IsUndef())
			 && Undef.Is(bbn)
			 && Undef.Is(lfd))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Copies each recognised child element's text into its field. Unknown names are ignored,
		/// and a repeated name keeps its last value. Fields with no element keep what they held
		/// before, so calling this on a filled object merges rather than replaces.
		/// </summary>
		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Buchung_HistorischesFlurstueck").Elements())
			{
				if (xe.Name.LocalName == "blattart")
				{
					bla = xe.Value;
				}
				else if (xe.Name.LocalName == "buchungsart")
				{
					bua = xe.Value;
				}
				else if (xe.Name.LocalName == "buchungsblattkennzeichen")
				{
					bbk = xe.Value;
				}
				else if (xe.Name.LocalName == "buchungsblattbezirk")
				{
					// An existing nested record is updated in place through its own FromXml, which
					// keeps any members this element does not mention; otherwise a new one is
					// built from the element.
					if (bbz == null) { bbz = new AX_Buchungsblattbezirk_Schluessel(xe); } else { bbz.FromXml(xe); }
				}
				else if (xe.Name.LocalName == "buchungsblattnummerMitBuchstabenerweiterung")
				{
					bbn = xe.Value;
				}
				else if (xe.Name.LocalName == "laufendeNummerDerBuchungsstelle")
				{
					lfd = xe.Value;
				}
			}
		}
		/// <summary>
		/// Adds a child for each defined field in a fixed order, then passes the element with
		/// strParent to Alkis.Element and returns its result. Example: with only blattart set, the
		/// record element holds a single blattart child.
		/// </summary>
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_Buchung_HistorischesFlurstueck");
			if (!Undef.Is(bla))
			{
				xe.Add(Alkis.Element("blattart", bla));
			}
			if (!Undef.Is(bua))
			{
				xe.Add(Alkis.Element("buchungsart", bua));
			}
			if (!Undef.Is(bbk))
			{
				xe.Add(Alkis.Element("buchungsblattkennzeichen", bbk));
			}
			// The nested record is written only when it exists and has some defined member,
			// matching how IsUndef treats it.
			if (bbz != null && !bbz.IsUndef())
			{
				xe.Add(bbz.ToXml("buchungsblattbezirk"));
			}
			if (!Undef.Is(bbn))
			{
				xe.Add(Alkis.Element("buchungsblattnummerMitBuchstabenerweiterung", bbn));
			}
			if (!Undef.Is(lfd))
			{
				xe.Add(Alkis.Element("laufendeNummerDerBuchungsstelle", lfd));
			}
			xe = Alkis.Element(strParent, xe);
			return xe;
		}
		#endregion
		#region INSTANCE ATTRIBUTES
		string bla; // System.Enum.AX_Blattart_Buchungsblatt
		string bua; // System.Enum.AX_Buchungsart_Buchungsblatt
		string bbk; // xs:string
		AX_Buchungsblattbezirk_Schluessel bbz;
		string bbn; // xs:string
		string lfd; // xs:string
		#endregion
	}

	/// <summary>
	/// Single-field record: uri starts undefined, is read from a uri child element, and is written
	/// back only when set.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_Dienststellenlogo : IpaBase
	{
		#region CLASS METHODS
		public AX_Dienststellenlogo()
		{
			Init();
		}
		public AX_Dienststellenlogo(XElement xeParent) // 201501: no attr
		{
			Init();
			FromXml(xeParent);
		}
		#endregion
		#region ACCESSORS
		public void Init()
		{
			Undef.Set(out m_uri);
		}
		[CategoryAttribute("AX_Dienststellenlogo")]
		public string uri
		{
			get { return m_uri; }
			set { m_uri = value; }
		}
		#endregion
		#region METHODS
		public bool IsUndef()
		{
			if (Undef.Is(m_uri)
			 )
			{
				return true;
			}
			return false;
		}
		public void FromXml(XElement xeParent)
		{
			// Any child other than uri is ignored; if there are several uri children, the last one
			// wins.
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Dienststellenlogo").Elements())
			{
				if (xe.Name.LocalName == "uri")
				{
					m_uri = xe.Value;
				}
			}
		}
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_Dienststellenlogo");
			if (!Undef.Is(m_uri))
			{
				xe.Add(Alkis.Element("uri", m_uri));
			}
			xe = Alkis.Element(strParent, xe);
			return xe;
		}
		#endregion
		#region INSTANCE ATTRIBUTES
		string m_uri; // xs:string
		#endregion
	}

	/// <summary>
	/// Two-part key made of land and stelle, both plain strings. No format or range check is made
	/// on either when it is read or set.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_Dienststelle_Schluessel : IpaBase
	{
		#region CLASS METHODS
		public AX_Dienststelle_Schluessel()
		{
			Init();
		}
		public AX_Dienststelle_Schluessel(XElement xeParent) // 201501: no attr
		{
			Init();
			FromXml(xeParent);
		}
		#endregion
		#region ACCESSORS
		public void Init()
		{
			Undef.Set(out lan);
			Undef.Set(out dst);
		}
		[CategoryAttribute("AX_Dienststelle_Schluessel")]
		// AA_Bundesland
		public string land
		{ // System.Enum.AX_Dienststelle_Schluessel_land
			get { return lan; }
			set { lan = value; }
		}
		[CategoryAttribute("AX_Dienststelle_Schluessel")]
		// DienststellenschluesselTyp
		public string stelle
		{
			get { return dst; }
			set { dst = value; }
		}
		#endregion
		#region METHODS
		/// <summary>
		/// True only while both parts are undefined; setting one part is enough for ToXml to emit a
		/// child.
		/// </summary>
		public bool IsUndef()
		{
			if (Undef.Is(lan)
			 && Undef.Is(dst)
			 )
			{
				return true;
			}
			return false;
		}
		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Dienststelle_Schluessel").Elements())
			{
				if (xe.Name.LocalName == "land")
				{
					lan = xe.Value;
				}
				else if (xe.Name.LocalName == "stelle")
				{
					dst = xe.Value;
				}
			}
		}
		/// <summary>
		/// Example: with land set and stelle undefined, the record element gets only a land child.
		/// </summary>
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_Dienststelle_Schluessel");
			if (!Undef.Is(lan))
			{
				xe.Add(Alkis.Element("land", lan));
			}
			if (!Undef.Is(dst))
			{
				xe.Add(Alkis.Element("stelle", dst));
			}
			xe = Alkis.Element(strParent, xe);
			return xe;
		}
		#endregion
		#region INSTANCE ATTRIBUTES
		string lan; // enum.AX_Bundesland
		string dst; // xs:string
		#endregion
	}

	/// <summary>
	/// Record with one description string, edited through SelectEditor. The value is stored as
	/// given when read from XML or set.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_ErfassungMarkanterGelaendepunkt : IpaBase
	{
		#region CLASS METHODS
		public AX_ErfassungMarkanterGelaendepunkt()
		{
			Init();
		}
		public AX_ErfassungMarkanterGelaendepunkt(XElement xeParent) // 201501: no attr
		{
			Init();
			FromXml(xeParent);
		}
		#endregion
		#region ACCESSORS
		public void Init()
		{
			Undef.Set(out des);
		}
		[CategoryAttribute("AX_ErfassungMarkanterGelaendepunkt")]
		[EditorAttribute(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string description
		{ // System.Enum.AX_ErfassungMarkanterGelaendepunkt_description
			get { return des; }
			set { des = value; }
		}
		#endregion
		#region METHODS
		public bool IsUndef()
		{
			if (Undef.Is(des)
			 )
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Only a child named description is taken; everything else in the element is skipped.
		/// </summary>
		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_ErfassungMarkanterGelaendepunkt").Elements())
			{
				if (xe.Name.LocalName == "description")
				{
					des = xe.Value;
				}
			}
		}
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_ErfassungMarkanterGelaendepunkt");
			if (!Undef.Is(des))
			{
				xe.Add(Alkis.Element("description", des));
			}
			xe = Alkis.Element(strParent, xe);
			return xe;
		}
		#endregion
		#region INSTANCE ATTRIBUTES
		string des; // System.Enum.AX_ErfassungMarkanterGelaendepunkt_description
		#endregion
	}

	/// <summary>
	/// Record of description and identifikation strings, both offered through SelectEditor in a
	/// property grid.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_Erfassung_DGM : IpaBase
	{
		#region CLASS METHODS
		public AX_Erfassung_DGM()
		{
			Init();
		}
		public AX_Erfassung_DGM(XElement xeParent) // 201501: no attr
		{
			Init();
			FromXml(xeParent);
		}
		#endregion
		#region ACCESSORS
		public void Init()
		{
			Undef.Set(out des);
			Undef.Set(out idf);
		}
		[CategoryAttribute("AX_Erfassung_DGM")]
		[EditorAttribute(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string description
		{ // System.Enum.AX_Erfassung_DGM_description
			get { return des; }
			set { des = value; }
		}
		[CategoryAttribute("AX_Erfassung_DGM")]
		[EditorAttribute(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string identifikation
		{
			get { return idf; }
			set { idf = value; }
		}
		#endregion
		#region METHODS
		/// <summary>
		/// Undefined only while both fields are; setting either makes ToXml emit that field.
		/// </summary>
		public bool IsUndef()
		{
			if (Undef.Is(des)
			 && Undef.Is(idf)
			 )
			{
				return true;
			}
			return false;
		}
		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Erfassung_DGM").Elements())
			{
				if (xe.Name.LocalName == "description")
				{
					des = xe.Value;
				}
				else if (xe.Name.LocalName == "identifikation")
				{
					idf = xe.Value;
				}
			}
		}
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_Erfassung_DGM");
			if (!Undef.Is(des))
			{
				xe.Add(Alkis.Element("description", des));
			}
			if (!Undef.Is(idf))
			{
				xe.Add(Alkis.Element("identifikation", idf));
			}
			xe = Alkis.Element(strParent, xe);
			return xe;
		}
		#endregion
		#region INSTANCE ATTRIBUTES
		string des; // System.Enum.AX_Erfassung_DGM_description
		string idf; // xs:string
		#endregion
	}

	/// <summary>
	/// Pairs a nested AX_K_AUSGKOPF_Standard header with a uri string. The header uses the same
	/// lazy nested-record handling as AX_Buchung_HistorischesFlurstueck.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_FGraphik : IpaBase
	{
		#region CLASS METHODS
		public AX_FGraphik()
		{
			Init();
		}
		public AX_FGraphik(XElement xeParent) // 201501: no attr
		{
			Init();
			FromXml(xeParent);
		}
		#endregion
		#region ACCESSORS
		public void Init()
		{
			// aks is set to null, not marked, so IsUndef and ToXml check for null before calling
			// anything on it.
			aks = null;
			Undef.Set(out m_uri);
		}
		[CategoryAttribute("AX_FGraphik")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_K_AUSGKOPF_Standard ausgabekopf
		{
			// Creates an empty header on first read. Until the header gets a defined member, it is
			// still treated as absent by IsUndef and ToXml.
			get
			{
				if (aks == null)
				{
					aks = new AX_K_AUSGKOPF_Standard();
				}
				return aks;
			}
			set { aks = value; }
		}
		[CategoryAttribute("AX_FGraphik")]
		public string uri
		{
			get { return m_uri; }
			set { m_uri = value; }
		}
		#endregion
		#region METHODS
		public bool IsUndef()
		{
			if ((aks == null || aks.IsUndef())
			 && Undef.Is(m_uri)
			 )
			{
				return true;
			}
			return false;
		}
		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_FGraphik").Elements())
			{
				if (xe.Name.LocalName == "ausgabekopf")
				{
					// An existing header is reused through its FromXml, so values read earlier
					// survive when the new element lacks them.
					if (aks == null) { aks = new AX_K_AUSGKOPF_Standard(xe); } else { aks.FromXml(xe); }
				}
				else if (xe.Name.LocalName == "uri")
				{
					m_uri = xe.Value;
				}
			}
		}
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_FGraphik");
			// The header comes first, then uri, and each is written only when defined.
			if (aks != null && !aks.IsUndef()) { xe.Add(aks.ToXml("ausgabekopf")); }
			if (!Undef.Is(m_uri))
			{
				xe.Add(Alkis.Element("uri", m_uri));
			}
			xe = Alkis.Element(strParent, xe);
			return xe;
		}
		#endregion
		#region INSTANCE ATTRIBUTES
		AX_K_AUSGKOPF_Standard aks;
		string m_uri; // xs:string
		#endregion
	}

	/// <summary>
	/// Holds zaehler and nenner as strings, although their comments mark them as Int32. Nothing
	/// parses them, so any text passes through unchanged.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_Flurstuecksnummer : IpaBase
	{
		#region CLASS METHODS
		public AX_Flurstuecksnummer()
		{
			Init();
		}
		public AX_Flurstuecksnummer(XElement xeParent) // 201501: no attr
		{
			Init();
			FromXml(xeParent);
		}
		#endregion
		#region ACCESSORS
		public void Init()
		{
			Undef.Set(out zae);
			Undef.Set(out nen);
		}
		[CategoryAttribute("AX_Flurstuecksnummer")]
		// AA_Zaehler
		public string zaehler
		{ // System.Int32
			get { return zae; }
			set { zae = value; }
		}
		[CategoryAttribute("AX_Flurstuecksnummer")]
		// AA_Nenner
		public string nenner
		{ // System.Int32
			get { return nen; }
			set { nen = value; }
		}

		#endregion
		#region METHODS
		public bool IsUndef()
		{
			if (Undef.Is(zae)
			 && Undef.Is(nen)
			 )
			{
				return true;
			}
			return false;
		}
		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Flurstuecksnummer").Elements())
			{
				if (xe.Name.LocalName == "zaehler")
				{
					zae = xe.Value;
				}
				else if (xe.Name.LocalName == "nenner")
				{
					nen = xe.Value;
				}
			}
		}
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_Flurstuecksnummer");
			if (!Undef.Is(zae))
			{
				xe.Add(Alkis.Element("zaehler", zae));
			}
			if (!Undef.Is(nen))
			{
				xe.Add(Alkis.Element("nenner", nen));
			}
			xe = Alkis.Element(strParent, xe);
			return xe;
		}
		#endregion
		#region INSTANCE ATTRIBUTES
		string zae; // System.Int32
		string nen; // System.Int32
		#endregion
		/// <summary>
		/// Shows the number as zaehler, slash, nenner. Example: zaehler "12" and nenner "3" give
		/// "12 / 3". If either field equals the empty string, the result is the empty string.
		/// </summary>
		public override string ToString()
		{
			string s = "";
			if (zae != "" && nen != "")
			{
				s = zae + " / " + nen;
			}
			return s;
		}
	}

	/// <summary>
	/// Record with a scale held as a double plus three strings. The scale is the only field here
	/// converted between text and number.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_FOLGEVA : IpaBase
	{
		#region CLASS METHODS
		public AX_FOLGEVA()
		{
			Init();
		}
		public AX_FOLGEVA(XElement xeParent) // 201501: no attr
		{
			Init();
			FromXml(xeParent);
		}
		#endregion
		#region ACCESSORS
		public void Init()
		{
			// Every field, the double as well as the strings, gets its undefined marker through out.
			Undef.Set(out mst);
			Undef.Set(out fag);
			Undef.Set(out amd);
			Undef.Set(out dfm);
		}
		[CategoryAttribute("AX_FOLGEVA")]
		public double? ausgabemasstab
		{ // AA_Massstab
			// Maps the internal marker to null, so a grid shows no value; a stored number is
			// returned unchanged. Example: after the setter receives 500, the getter yields 500.
			get { return Undef.Is(mst) ? null : (double?)mst; }
			// Assigning null stores no number and puts the marker back, so IsUndef and ToXml treat
			// the scale as unset again.
			set { if (value.HasValue) { mst = (double)value; } else { Undef.Set(out mst); } }
		}
		[CategoryAttribute("AX_FOLGEVA")]
		public string formatangabe
		{ // System.Enum.AX_Formatangabe
			get { return fag; }
			set { fag = value; }
		}
		[CategoryAttribute("AX_FOLGEVA")]
		[EditorAttribute(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ausgabemedium
		{ // System.Enum.AX_Ausgabemedium
			get { return amd; }
			set { amd = value; }
		}
		[CategoryAttribute("AX_FOLGEVA")]
		[EditorAttribute(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string datenformat
		{ // System.Enum.AX_Datenformat
			get { return dfm; }
			set { dfm = value; }
		}
		#endregion
		#region METHODS
		public bool IsUndef()
		{
			if (Undef.Is(mst)
			 && Undef.Is(fag)
			 && Undef.Is(amd)
			 && Undef.Is(dfm)
			 )
			{
				return true;
			}
			return false;
		}
		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_FOLGEVA").Elements())
			{
				if (xe.Name.LocalName == "ausgabemasstab")
				{
					// Alkis.StrToDouble here and Alkis.DoubleToStr in ToXml carry the scale
					// between its XML text and the double field.
					mst = Alkis.StrToDouble(xe.Value);
				}
				else if (xe.Name.LocalName == "formatangabe")
				{
					fag = xe.Value;
				}
				else if (xe.Name.LocalName == "ausgabemedium")
				{
					amd = xe.Value;
				}
				else if (xe.Name.LocalName == "datenformat")
				{
					dfm = xe.Value;
				}
			}
		}
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_FOLGEVA");
			if (!Undef.Is(mst))
			{
				xe.Add(Alkis.Element("ausgabemasstab", Alkis.DoubleToStr(mst)));
			}
			if (!Undef.Is(fag))
			{
				xe.Add(Alkis.Element("formatangabe", fag));
			}
			if (!Undef.Is(amd))
			{
				xe.Add(Alkis.Element("ausgabemedium", amd));
			}
			if (!Undef.Is(dfm))
			{
				xe.Add(Alkis.Element("datenformat", dfm));
			}
			xe = Alkis.Element(strParent, xe);
			return xe;
		}
		#endregion
		#region INSTANCE ATTRIBUTES
		double mst; // System.Decimal
		string fag; // System.Enum.AX_Formatangabe
		string amd; // System.Enum.AX_Ausgabemedium
		string dfm; // System.Enum.AX_Datenformat
		#endregion
	}

	/// <summary>
	/// Three-part number made of land, gemarkungsnummer and laufendeNummer, all kept as strings in
	/// the order ToXml writes them.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_Fortfuehrungsnummer : IpaBase
	{
		#region CLASS METHODS
		public AX_Fortfuehrungsnummer()
		{
			Init();
		}
		public AX_Fortfuehrungsnummer(XElement xeParent) // 201501: no attr
		{
			Init();
			FromXml(xeParent);
		}
		#endregion
		#region ACCESSORS
		public void Init()
		{
			Undef.Set(out lan);
			Undef.Set(out gem);
			Undef.Set(out lfd);
		}
		[CategoryAttribute("AX_Fortfuehrungsnummer")]
		public string land
		{ // enum.AX_Bundesland
			get { return lan; }
			set { lan = value; }
		}
		[CategoryAttribute("AX_Fortfuehrungsnummer")]
		public string gemarkungsnummer
		{ // AA_Gemarkungsnummer
			get { return gem; }
			set { gem = value; }
		}
		[CategoryAttribute("AX_Fortfuehrungsnummer")]
		public string laufendeNummer
		{
			get { return lfd; }
			set { lfd = value; }
		}
		#endregion
		#region METHODS
		/// <summary>
		/// True only when all three parts are undefined; any single set part makes the record count
		/// as defined.
		/// </summary>
		public bool IsUndef()
		{
			if (Undef.Is(lan)
			 && Undef.Is(gem)
			 && Undef.Is(lfd)
			 )
			{
				return true;
			}
			return false;
		}
		public void FromXml(XElement xeParent)
		{
			// A child named land, gemarkungsnummer or laufendeNummer fills its part, and other
			// children are skipped.
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Fortfuehrungsnummer").Elements())
			{
				if (xe.Name.LocalName == "land")
				{
					lan = xe.Value;
				}
				else if (xe.Name.LocalName == "gemarkungsnummer")
				{
					gem = xe.Value;
				}
				else if (xe.Name.LocalName == "laufendeNummer")
				{
					lfd = xe.Value;
				}
			}
		}
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_Fortfuehrungsnummer");
			if (!Undef.Is(lan))
			{
				xe.Add(Alkis.Element("land", lan));
			}
			if (!Undef.Is(gem))
			{
				xe.Add(Alkis.Element("gemarkungsnummer", gem));
			}
			if (!Undef.Is(lfd))
			{
				xe.Add(Alkis.Element("laufendeNummer", lfd));
			}
			xe = Alkis.Element(strParent, xe);
			return xe;
		}
		#endregion
		#region INSTANCE ATTRIBUTES
		string lan; // enum.AX_Bundesland
		string gem; // System.Int32
		string lfd; // xs:string
		#endregion
	}

	/// <summary>
	/// Two-part key made of land and gemarkungsnummer, following the same Init, FromXml, IsUndef
	/// and ToXml cycle as the other keys here.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AX_Gemarkung_Schluessel : IpaBase
	{
		#region CLASS METHODS
		public AX_Gemarkung_Schluessel()
		{
			Init();
		}
		public AX_Gemarkung_Schluessel(XElement xeParent) // 201501: no attr
		{
			Init();
			FromXml(xeParent);
		}
		#endregion
		#region ACCESSORS
		public void Init()
		{
			Undef.Set(out lan);
			Undef.Set(out gmn);
		}
		[CategoryAttribute("AX_Gemarkung_Schluessel")]
		public string land
		{ // enum.AX_Bundesland
			get { return lan; }
			set { lan = value; }
		}
		[CategoryAttribute("AX_Gemarkung_Schluessel")]
		public string gemarkungsnummer
		{ // AA_Gemarkungsnummer
			get { return gmn; }
			set { gmn = value; }
		}
		#endregion
		#region METHODS
		public bool IsUndef()
		{
			if (Undef.Is(lan)
			 && Undef.Is(gmn)
			 )
			{
				return true;
			}
			return false;
		}
		public void FromXml(XElement xeParent)
		{
			foreach (XElement xe in Alkis.Element(xeParent, "AX_Gemarkung_Schluessel").Elements())
			{
				if (xe.Name.LocalName == "land")
				{
					lan = xe.Value;
				}
				else if (xe.Name.LocalName == "gemarkungsnummer")
				{
					gmn = xe.Value;
				}
			}
		}
		/// <summary>
		/// Example: with both parts set, the record element gets a land child followed by a
		/// gemarkungsnummer child. ToXml still returns an element when nothing is set; only callers
		/// that test IsUndef first leave it out.
		/// </summary>
		public XElement ToXml(string strParent)
		{
			XElement xe = Alkis.Element("AX_Gemarkung_Schluessel");
			if (!Undef.Is(lan))
			{
				xe.Add(Alkis.Element("land", lan));
			}
			if (!Undef.Is(gmn))
			{
				xe.Add(Alkis.Element("gemarkungsnummer", gmn));
			}
			xe = Alkis.Element(strParent, xe);
			return xe;
		}
		#endregion
		#region INSTANCE ATTRIBUTES
		string lan; // enum.AX_Bundesland
		string gmn; // System.Int32
		#endregion
	}
}
