/*
 * Holds presentation attributes of map objects and moves them between fields and XML elements.
 * AP_GPO keeps a signature number, a drawing priority, an art value and a dientZurDarstellungVon
 * relation. AP_Darstellung inherits these and adds positionierungsregel, while AP_FPO carries the
 * same four fields on top of AU_Flaechenobjekt. In each class Init resets every field through
 * CydaTo.Undef.Set, FromXml fills fields from the direct children of a parent element, and FillXml
 * writes back only fields that CydaTo.Undef.Is does not report as undefined. The XElement
 * constructors run Init before FromXml, so any child element absent from the XML leaves its field
 * in that reset state.
 */
namespace Ipa {
	using System.ComponentModel;
	using System.Xml.Linq;

    /// <summary>
    /// AP_Darstellung (要素)
    /// </summary>
    public class AP_Darstellung : AP_GPO {
		/// <summary>
		/// Raw value behind positionierungsregel; it stays in the CydaTo.Undef state unless FromXml
		/// or the property sets it, and FillXml omits the element while it does.
		/// </summary>
		public string	pnr;		// 0..1, http://www.opengis.net/gml/3.2:CodeType : AP_Darstellung / positionierungsregel

		/// <summary>
		/// 初期化
		/// </summary>
		public AP_Darstellung() {
			// The base constructor's Init call already dispatches to this override, so this call
			// repeats the same reset.
			Init();
		}

		/// <summary>
		/// Xml データを添えて初期化
		/// </summary>
		/// <param name="xeParent"></param>
		public AP_Darstellung(XElement xeParent)
		{
			Init();
			// Init must run first: FromXml only assigns fields whose elements it finds, so the
			// reset values cover everything the XML leaves out.
			FromXml(xeParent);
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public override void Init()
		{
			// The base call resets the four AP_GPO fields; only the field added by this class is
			// reset below.
			base.Init();
			CydaTo.Undef.Set(out pnr);
		}

		/// <summary>
		/// Category groups the property under this heading in a property grid that reads
		/// System.ComponentModel attributes.
		/// </summary>
		[Category("AP_Darstellung")]
		public string positionierungsregel { get { return pnr; } set { pnr = value; } }

		/// <summary>
		/// 未定義？
		/// </summary>
		public override bool IsUndef()
		{
			// The object counts as undefined only when the base fields and positionierungsregel
			// are all undefined; any one set value makes this false.
			return base.IsUndef() && CydaTo.Undef.Is(pnr);
		}

		/// <summary>
		/// XMLから取り込み
		/// </summary>
		public override void FromXml(XElement xeParent)
		{
			// The base pass reads the shared fields, then the loop below walks the same children a
			// second time for the one element this class adds.
			base.FromXml(xeParent);
			foreach (XElement xeItem in xeParent.Elements())
			{
				// Matching on LocalName ignores the XML namespace; if the element repeats, the
				// last value wins.
				if(xeItem.Name.LocalName == "positionierungsregel") {
					pnr	= xeItem.Value;
				}
			}
		}

		/// <summary>
		/// XMLへ出力
		/// </summary>
		public override void FillXml(XElement xeParent) {
			// Base elements are added first, so positionierungsregel follows them in the output
			// element order.
			base.FillXml(xeParent);
			if(!CydaTo.Undef.Is(pnr)) xeParent.Add(Alkis.Element("positionierungsregel", pnr));
		}
	}

	/// <summary>
	/// AP_FPO (地物)
	/// </summary>
	public class AP_FPO : AU_Flaechenobjekt {
		/// <summary>
		/// Same four fields as AP_GPO, declared again here because this class derives from
		/// AU_Flaechenobjekt instead.
		/// </summary>
		public string snr;					// 項番
		public int dpr;						// 描画優先度
		public string m_art;
		public string r_dzd;				// Relation dientZurDarstellungVon

		/// <summary>
		/// 初期化
		/// </summary>
		public AP_FPO() {
			Init();
		}

		/// <summary>
		/// Xml データを添えて初期化
		/// </summary>
		/// <param name="xeParent">Xml 親</param>
		public AP_FPO(XElement xeParent) {
			Init();
			FromXml(xeParent);
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public override void Init() {
			// Base reset first, then the fields of this class.
			base.Init();
			CydaTo.Undef.Set(out snr);
			CydaTo.Undef.Set(out dpr);
			CydaTo.Undef.Set(out m_art);
			CydaTo.Undef.Set(out r_dzd);
		}

		/// <summary>
		/// Rel メンバーの初期化
		/// </summary>
		public override void InitRel() {
			// Resets only the relation field, leaving signature number, priority and art as they
			// are.
			base.InitRel();
			CydaTo.Undef.Set(out r_dzd);
		}

		[Category("AP_GPO")]
		public string signaturnummer { get { return snr; } set { snr = value; } }
		/// <summary>
		/// Exposes the int field as int?: an undefined dpr reads as null, and assigning null puts
		/// dpr back into the undefined state, so a property grid can show and accept an empty
		/// value.
		/// </summary>
		[Category("AP_GPO")]
		public int? darstellungsprioritaet { get { return CydaTo.Undef.Is(dpr) ? (int?)null : dpr; } set { if(value != null) dpr = (int)value; else CydaTo.Undef.Set(out dpr); } }
		[Category("AP_GPO")]
		public string art { get { return m_art; } set { m_art = value; } }

		[Category("Relationen"), Browsable(false)]
		public string dientZurDarstellungVon { get { return r_dzd; } set { r_dzd = value; } }

		/// <summary>
		/// 未定義？
		/// </summary>
		public override bool IsUndef() {
			return base.IsUndef() && CydaTo.Undef.Is(snr) && CydaTo.Undef.Is(dpr) && CydaTo.Undef.Is(art) && CydaTo.Undef.Is(r_dzd);
		}

		/// <summary>
		/// XMLから取り込み
		/// </summary>
		/// <param name="xeParent">Xml のどこかの親要素</param>
		public override void FromXml(XElement xeParent) {
			base.FromXml(xeParent);
			foreach (XElement xeItem in xeParent.Elements()) {
				if(xeItem.Name.LocalName == "signaturnummer") {
					snr = xeItem.Value;
				} else if(xeItem.Name.LocalName == "darstellungsprioritaet") {
					// The element text is converted with Alkis.StrToInt before it is stored in the
					// int field.
					dpr = Alkis.StrToInt(xeItem.Value);
				} else if(xeItem.Name.LocalName == "art") {
					m_art = xeItem.Value;
				} else if(xeItem.Name.LocalName == "dientZurDarstellungVon") {
					// The link target is taken from the element's href attribute and passed to
					// Alkis.AddRel with r_dzd by reference, unlike the other fields, which are
					// simply overwritten.
					Alkis.AddRel(ref r_dzd, Alkis.Attribute(xeItem, "href"));
				}
			}
		}

		/// <summary>
		/// XMLへ出力
		/// </summary>
		/// <param name="xeParent">Xml のどこかの親要素</param>
		public override void FillXml(XElement xeParent) {
			base.FillXml(xeParent);
			if(!CydaTo.Undef.Is(snr)) xeParent.Add(Alkis.Element("signaturnummer", snr));
			// dpr is written only while defined, so a priority set to null through the property
			// produces no element.
			if(!CydaTo.Undef.Is(dpr)) xeParent.Add(Alkis.Element("darstellungsprioritaet", dpr));
			if(!CydaTo.Undef.Is(art)) xeParent.Add(Alkis.Element("art", m_art));
			// The relation is written through Gml.ElementLinks rather than Alkis.Element, since it
			// is read from href attributes instead of element text.
			if(!CydaTo.Undef.Is(r_dzd)) Gml.ElementLinks(xeParent, "dientZurDarstellungVon", r_dzd);
		}
	}

	/// <summary>
	/// AP_GPO (要素)
	/// </summary>
	public class AP_GPO {
		public string snr;					// 項番
		public int dpr;						// 描画優先度
		public string m_art;
		public string r_dzd;				// Relation dientZurDarstellungVon

		/// <summary>
		/// 初期化
		/// </summary>
		public AP_GPO() {
			Init();
		}

		/// <summary>
		/// Xml データを添えて初期化
		/// </summary>
		/// <param name="xeParent">Xml 親</param>
		public AP_GPO(XElement xeParent) {
			Init();
			FromXml(xeParent);
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public virtual void Init() {
			CydaTo.Undef.Set(out snr);
			CydaTo.Undef.Set(out dpr);
			CydaTo.Undef.Set(out m_art);
			CydaTo.Undef.Set(out r_dzd);
		}

		/// <summary>
		/// Rel メンバーの初期化
		/// </summary>
		public virtual void InitRel() {
			// Clears only the relation, so the plain attributes survive.
			CydaTo.Undef.Set(out r_dzd);
		}

		[Category("AP_GPO")]
		public string signaturnummer { get { return snr; } set { snr = value; } }
		[Category("AP_GPO")]
		public int? darstellungsprioritaet { get { return CydaTo.Undef.Is(dpr) ? (int?)null : dpr; } set { if(value != null) dpr = (int)value; else CydaTo.Undef.Set(out dpr); } }
		[Category("AP_GPO")]
		public string art { get { return m_art; } set { m_art = value; } }

		/// <summary>
		/// Browsable(false) hides the relation from a property grid while it stays usable in code.
		/// </summary>
		[Category("Relationen"), Browsable(false)]
		public string dientZurDarstellungVon { get { return r_dzd; } set { r_dzd = value; } }

		/// <summary>
		/// 未定義？
		/// </summary>
		public virtual bool IsUndef() {
			// True only if all four fields are undefined; art is checked through its property,
			// which returns m_art.
			return CydaTo.Undef.Is(snr) && CydaTo.Undef.Is(dpr) && CydaTo.Undef.Is(art) && CydaTo.Undef.Is(r_dzd);
		}

		/// <summary>
		/// XMLから取り込み
		/// </summary>
		/// <param name="xeParent">Xml のどこかの親要素</param>
		public virtual void FromXml(XElement xeParent) {
			// Only direct children are examined; unrecognised element names are skipped.
			foreach (XElement xeItem in xeParent.Elements()) {
				if(xeItem.Name.LocalName == "signaturnummer") {
					snr = xeItem.Value;
				} else if(xeItem.Name.LocalName == "darstellungsprioritaet") {
					dpr = Alkis.StrToInt(xeItem.Value);
				} else if(xeItem.Name.LocalName == "art") {
					m_art = xeItem.Value;
				} else if(xeItem.Name.LocalName == "dientZurDarstellungVon") {
					Alkis.AddRel(ref r_dzd, Alkis.Attribute(xeItem, "href"));
				}
			}
		}

		/// <summary>
		/// XMLへ出力
		/// </summary>
		/// <param name="xeParent">Xml のどこかの親要素</param>
		public virtual void FillXml(XElement xeParent) {
			// Elements are appended in the fixed order signaturnummer, darstellungsprioritaet,
			// art, then the relation links, each only when defined.
			if(!CydaTo.Undef.Is(snr)) xeParent.Add(Alkis.Element("signaturnummer", snr));
			if(!CydaTo.Undef.Is(dpr)) xeParent.Add(Alkis.Element("darstellungsprioritaet", dpr));
			if(!CydaTo.Undef.Is(art)) xeParent.Add(Alkis.Element("art", m_art));
			if(!CydaTo.Undef.Is(r_dzd)) Gml.ElementLinks(xeParent, "dientZurDarstellungVon", r_dzd);
		}
	}
}
