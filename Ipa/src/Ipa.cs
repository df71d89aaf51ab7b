namespace Ipa {

/// <summary>
/// Cover sheet of an update record. Each field starts as "undefined" and is written to XML only
/// while defined, so a read followed by a write leaves out any element that was absent from the
/// input.
/// </summary>
public class AX_FortfuehrungsnachweisDeckblatt : AA_Objekt {
	private	AX_K_AUSGKOPF_Standard		aks;
	private	string						ffb;
	private	AX_Fortfuehrungsnummer		fnn;
	private	string						tit;
	private	AX_Gemarkung_Schluessel		gmn;
	private	System.DateTime				erd;
	private	System.DateTime				prd;
	private	System.DateTime				fed;	//Fortführungsentscheidung am
	private	string						agv;
	private	string						prv;
	private	System.DateTime				fme;	//Fortführungsmitteilung erzeugt am
	private	string						bem;
	private	string						vwa;
	private	string						erv;
	private	System.DateTime				bba;
	private	AX_Auszug					agf;
	private	string						gfi;
	private	string						r_bza;

	///<summary>Konstruktor, erzeugt ein leeres Objekt</summary>
	public AX_FortfuehrungsnachweisDeckblatt() {
		// Init sets every field to its undefined state, so a new object counts as empty under
		// IsUndef.
		Init();
	}

	///<summary>Konstruktor, erzeugt ein gefülltes Objekt</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public AX_FortfuehrungsnachweisDeckblatt(System.Xml.Linq.XElement xeParent) {
		// Init must run before FromXml. FromXml only reuses nested objects that are already there,
		// and Init sets them to null, so every nested value here is built from this element alone.
		Init();
		FromXml(xeParent);
	}

	///<summary>Initialisierung aller Objektdaten</summary>
	public override void Init() {
		base.Init();
		// Nested objects start as null rather than as empty instances. IsUndef and FillXml
		// therefore accept either null or an undefined nested object as "empty".
		aks = null;
		CydaTo.Undef.Set(out ffb);
		fnn = null;
		CydaTo.Undef.Set(out tit);
		gmn = null;
		CydaTo.Undef.Set(out erd);
		CydaTo.Undef.Set(out prd);
		CydaTo.Undef.Set(out fed);	//Fortführungsentscheidung am
		CydaTo.Undef.Set(out agv);
		CydaTo.Undef.Set(out prv);
		CydaTo.Undef.Set(out fme);	//Fortführungsmitteilung erzeugt am
		CydaTo.Undef.Set(out bem);
		CydaTo.Undef.Set(out vwa);
		CydaTo.Undef.Set(out erv);
		CydaTo.Undef.Set(out bba);
		agf = null;
		CydaTo.Undef.Set(out gfi);
		CydaTo.Undef.Set(out r_bza);
	}
	///<summary>Initialisierung aller Objektbeziehungen</summary>
	public override void InitRel() {
		base.InitRel();
		// Only the relation is reset here. The data fields keep their values, so relations can be
		// cleared without losing attribute content.
		CydaTo.Undef.Set(out r_bza);
	}

	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public AX_K_AUSGKOPF_Standard ausgabekopf{get {if(aks==null) {aks=new AX_K_AUSGKOPF_Standard();} return aks; } set {aks=value;} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	public string fortfuehrungsfallNummernbereich{get {return ffb;} set {ffb=value;} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public AX_Fortfuehrungsnummer fNNummer{get {if(fnn==null) {fnn=new AX_Fortfuehrungsnummer();} return fnn; } set {fnn=value;} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	public string titel{get {return tit;} set {tit=value;} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public AX_Gemarkung_Schluessel inGemarkung{get {if(gmn==null) {gmn=new AX_Gemarkung_Schluessel();} return gmn; } set {gmn=value;} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	[System.ComponentModel.Editor(typeof(DateTimeEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public System.DateTime? erstelltAm{get{ if(CydaTo.Undef.Is(erd)) {return null;} return erd; } set{ if(value==null) {CydaTo.Undef.Set(out erd);} else {erd=(System.DateTime)value;}} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	[System.ComponentModel.Editor(typeof(DateTimeEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public System.DateTime? eignungspruefungAm{get{ if(CydaTo.Undef.Is(prd)) {return null;} return prd; } set{ if(value==null) {CydaTo.Undef.Set(out prd);} else {prd=(System.DateTime)value;}} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	[System.ComponentModel.Editor(typeof(DateTimeEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public System.DateTime? fortfuehrungsentscheidungAm{get{ if(CydaTo.Undef.Is(fed)) {return null;} return fed; } set{ if(value==null) {CydaTo.Undef.Set(out fed);} else {fed=(System.DateTime)value;}} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	public string fortfuehrungsentscheidungVon{get {return agv;} set {agv=value;} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	public string eignungspruefungVon{get {return prv;} set {prv=value;} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	[System.ComponentModel.Editor(typeof(DateTimeEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public System.DateTime? fortfuehrungsmitteilungenErzeugt{get{ if(CydaTo.Undef.Is(fme)) {return null;} return fme; } set{ if(value==null) {CydaTo.Undef.Set(out fme);} else {fme=(System.DateTime)value;}} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	public string bemerkung{get {return bem;} set {bem=value;} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	public string verwaltungsaktJN{get {return vwa;} set {vwa=value;} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	public string erstelltVon{get {return erv;} set {erv=value;} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	[System.ComponentModel.Editor(typeof(DateTimeEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public System.DateTime? bekanntgabeAnBeteiligteAm{get{ if(CydaTo.Undef.Is(bba)) {return null;} return bba; } set{ if(value==null) {CydaTo.Undef.Set(out bba);} else {bba=(System.DateTime)value;}} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public AX_Auszug auszugFuer{get {if(agf==null) {agf=new AX_Auszug();} return agf; } set {agf=value;} }
	[System.ComponentModel.Category("AX_FortfuehrungsnachweisDeckblatt")]
	public string grundbuchmitteilungFuerFinanzamt{get {return gfi;} set {gfi=value;} }
	/// <summary>
	/// The relation is hidden from the grid and is changed only through XML or code. It is still
	/// part of IsUndef, so a set reference alone makes the object non-empty.
	/// </summary>
	[System.ComponentModel.Category("Relationen")]
	[System.ComponentModel.Browsable(false)]
	public string beziehtSichAuf{get{return r_bza;} set{r_bza=value;} }

	///<summary>Prüft, ob alle Objektdaten nicht belegt sind</summary>
	///<returns>true, wenn das Objekt ohne Relationen leer ist</returns>
	public override bool IsUndef() {
		// Every field, including the relation, must be undefined for this to return true. A nested
		// object that exists but is empty counts as undefined.
		return base.IsUndef()
			&& (aks==null || aks.IsUndef())
			&& CydaTo.Undef.Is(ffb)
			&& (fnn==null || fnn.IsUndef())
			&& CydaTo.Undef.Is(tit)
			&& (gmn==null || gmn.IsUndef())
			&& CydaTo.Undef.Is(erd)
			&& CydaTo.Undef.Is(prd)
			&& CydaTo.Undef.Is(fed)
			&& CydaTo.Undef.Is(agv)
			&& CydaTo.Undef.Is(prv)
			&& CydaTo.Undef.Is(fme)
			&& CydaTo.Undef.Is(bem)
			&& CydaTo.Undef.Is(vwa)
			&& CydaTo.Undef.Is(erv)
			&& CydaTo.Undef.Is(bba)
			&& (agf==null || agf.IsUndef())
			&& CydaTo.Undef.Is(gfi)
			&& CydaTo.Undef.Is(r_bza);
	}

	///<summary>Speziell zum Erzeugen von .NET-Objektdaten aus einer XML-Repräsentation</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public override void FromXml(System.Xml.Linq.XElement xeParent) {
		// The base class reads its own elements from the same parent first. The loop below then
		// skips any element name it does not list, so base elements and unknown elements both pass
		// through here without effect.
		base.FromXml(xeParent);
		// Matching uses only LocalName, so any XML namespace prefix is ignored. If a scalar
		// element appears twice, the later value overwrites the earlier one.
		foreach(System.Xml.Linq.XElement xe in xeParent.Elements()) {
			if(xe.Name.LocalName=="ausgabekopf") {
				// An existing nested object is refilled rather than replaced, so values already in
				// it stay unless this element overwrites them.
				if(aks==null) {aks=new AX_K_AUSGKOPF_Standard(xe);} else {aks.FromXml(xe);}
			}
			else if(xe.Name.LocalName=="fortfuehrungsfallNummernbereich") ffb=xe.Value;
			else if(xe.Name.LocalName=="fNNummer") {
				if(fnn==null) {fnn=new AX_Fortfuehrungsnummer(xe);} else {fnn.FromXml(xe);}
			}
			else if(xe.Name.LocalName=="titel") tit=xe.Value;
			else if(xe.Name.LocalName=="inGemarkung") {
				if(gmn==null) {gmn=new AX_Gemarkung_Schluessel(xe);} else {gmn.FromXml(xe);}
			}
			else if(xe.Name.LocalName=="erstelltAm") erd=Alkis.StrToDateTime(xe.Value);
			else if(xe.Name.LocalName=="eignungspruefungAm") prd=Alkis.StrToDateTime(xe.Value);
			else if(xe.Name.LocalName=="fortfuehrungsentscheidungAm") fed=Alkis.StrToDateTime(xe.Value);	//Fortführungsentscheidung am
			else if(xe.Name.LocalName=="fortfuehrungsentscheidungVon") agv=xe.Value;
			else if(xe.Name.LocalName=="eignungspruefungVon") prv=xe.Value;
			else if(xe.Name.LocalName=="fortfuehrungsmitteilungenErzeugt") fme=Alkis.StrToDateTime(xe.Value);	//Fortführungsmitteilung erzeugt am
			else if(xe.Name.LocalName=="bemerkung") bem=xe.Value;
			else if(xe.Name.LocalName=="verwaltungsaktJN") vwa=xe.Value;
			else if(xe.Name.LocalName=="erstelltVon") erv=xe.Value;
			else if(xe.Name.LocalName=="bekanntgabeAnBeteiligteAm") bba=Alkis.StrToDateTime(xe.Value);
			else if(xe.Name.LocalName=="auszugFuer") {
				if(agf==null) {agf=new AX_Auszug(xe);} else {agf.FromXml(xe);}
			}
			else if(xe.Name.LocalName=="grundbuchmitteilungFuerFinanzamt") gfi=xe.Value;
			else if(xe.Name.LocalName=="beziehtSichAuf") Alkis.AddRel(ref r_bza,Alkis.Attribute(xe,"href"));
		}
	}
	///<summary>Speziell zum Erzeugen einer XML-Repräsentation der .NET-Objektdaten</summary>
	///<param name="xeParent">Nimmt die aus den .NET-Objektdaten aufbereiteten XML-Objektdaten auf</param>
	public override void FillXml(System.Xml.Linq.XElement xeParent) {
		// The base elements are added first. The order of the Add calls below sets the order of
		// the child elements in the output, so reordering them changes the document.
		base.FillXml(xeParent);
		// Nested objects are written only when they exist and are not empty. This keeps lazily
		// created, empty instances from producing empty elements.
		if(aks!=null && !aks.IsUndef()) xeParent.Add(aks.ToXml("ausgabekopf"));
		if(!CydaTo.Undef.Is(ffb)) xeParent.Add(Alkis.Element("fortfuehrungsfallNummernbereich",ffb));
		if(fnn!=null && !fnn.IsUndef()) xeParent.Add(fnn.ToXml("fNNummer"));
		if(!CydaTo.Undef.Is(tit)) xeParent.Add(Alkis.Element("titel",tit));
		if(gmn!=null && !gmn.IsUndef()) xeParent.Add(gmn.ToXml("inGemarkung"));
		if(!CydaTo.Undef.Is(erd)) xeParent.Add(Alkis.Element("erstelltAm",Alkis.DateToStr(erd)));
		if(!CydaTo.Undef.Is(prd)) xeParent.Add(Alkis.Element("eignungspruefungAm",Alkis.DateToStr(prd)));
		if(!CydaTo.Undef.Is(fed)) xeParent.Add(Alkis.Element("fortfuehrungsentscheidungAm",Alkis.DateToStr(fed)));	//Fortführungsentscheidung am
		if(!CydaTo.Undef.Is(agv)) xeParent.Add(Alkis.Element("fortfuehrungsentscheidungVon",agv));
		if(!CydaTo.Undef.Is(prv)) xeParent.Add(Alkis.Element("eignungspruefungVon",prv));
		if(!CydaTo.Undef.Is(fme)) xeParent.Add(Alkis.Element("fortfuehrungsmitteilungenErzeugt",Alkis.DateToStr(fme)));	//Fortführungsmitteilung erzeugt am
		if(!CydaTo.Undef.Is(bem)) xeParent.Add(Alkis.Element("bemerkung",bem));
		if(!CydaTo.Undef.Is(vwa)) xeParent.Add(Alkis.Element("verwaltungsaktJN",vwa));
		if(!CydaTo.Undef.Is(erv)) xeParent.Add(Alkis.Element("erstelltVon",erv));
		if(!CydaTo.Undef.Is(bba)) xeParent.Add(Alkis.Element("bekanntgabeAnBeteiligteAm",Alkis.DateToStr(bba)));
		if(agf!=null && !agf.IsUndef()) xeParent.Add(agf.ToXml("auszugFuer"));
		if(!CydaTo.Undef.Is(gfi)) xeParent.Add(Alkis.Element("grundbuchmitteilungFuerFinanzamt",gfi));
		// The relation is written through Gml.ElementLinks rather than Alkis.Element, because it
		// is stored as a link reference and not as element text.
		if(!CydaTo.Undef.Is(r_bza)) Gml.ElementLinks(xeParent,"beziehtSichAuf",r_bza);
	}
}

/// <summary>
/// Line object for building details. It has one display value and one relation to another object.
/// </summary>
public class AX_Gebaeudeausgestaltung : AU_Linienobjekt {
	private	string		dar;
	private	string		r_za;

	///<summary>Konstruktor, erzeugt ein leeres Objekt</summary>
	public AX_Gebaeudeausgestaltung() {
		Init();
	}

	///<summary>Konstruktor, erzeugt ein gefülltes Objekt</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public AX_Gebaeudeausgestaltung(System.Xml.Linq.XElement xeParent) {
		// Init runs before FromXml so the relation starts undefined before any zeigtAuf elements
		// are passed to AddRel.
		Init();
		FromXml(xeParent);
	}

	///<summary>Initialisierung aller Objektdaten</summary>
	public override void Init() {
		base.Init();
		CydaTo.Undef.Set(out dar);
		CydaTo.Undef.Set(out r_za);
	}
	///<summary>Initialisierung aller Objektbeziehungen</summary>
	public override void InitRel() {
		base.InitRel();
		// Only the relation is reset here. The display value dar stays as it is.
		CydaTo.Undef.Set(out r_za);
	}

	[System.ComponentModel.Category("AX_Gebaeudeausgestaltung")]
	[System.ComponentModel.Editor(typeof(SelectEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public string darstellung{get {return dar;} set {dar=value;} }
	[System.ComponentModel.Category("Relationen")]
	[System.ComponentModel.Browsable(false)]
	public string zeigtAuf{get{return r_za;} set{r_za=value;} }

	///<summary>Prüft, ob alle Objektdaten nicht belegt sind</summary>
	///<returns>true, wenn das Objekt ohne Relationen leer ist</returns>
	public override bool IsUndef() {
		// The relation r_za also has to be undefined for the object to count as empty.
		return base.IsUndef()
			&& CydaTo.Undef.Is(dar)
			&& CydaTo.Undef.Is(r_za);
	}

	///<summary>Speziell zum Erzeugen von .NET-Objektdaten aus einer XML-Repräsentation</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public override void FromXml(System.Xml.Linq.XElement xeParent) {
		base.FromXml(xeParent);
		foreach(System.Xml.Linq.XElement xe in xeParent.Elements()) {
			if(xe.Name.LocalName=="darstellung") dar=xe.Value;
			else if(xe.Name.LocalName=="zeigtAuf") Alkis.AddRel(ref r_za,Alkis.Attribute(xe,"href"));
		}
	}
	///<summary>Speziell zum Erzeugen einer XML-Repräsentation der .NET-Objektdaten</summary>
	///<param name="xeParent">Nimmt die aus den .NET-Objektdaten aufbereiteten XML-Objektdaten auf</param>
	public override void FillXml(System.Xml.Linq.XElement xeParent) {
		base.FillXml(xeParent);
		if(!CydaTo.Undef.Is(dar)) xeParent.Add(Alkis.Element("darstellung",dar));
		if(!CydaTo.Undef.Is(r_za)) Gml.ElementLinks(xeParent,"zeigtAuf",r_za);
	}
}

/// <summary>
/// Terrain edge. There is no InitRel override, because this class adds no relation of its own and
/// the base version is used.
/// </summary>
public class AX_Gelaendekante : AG_Linienobjekt {
	private	string					art;
	private	AX_Erfassung_DGM		emt;

	///<summary>Konstruktor, erzeugt ein leeres Objekt</summary>
	public AX_Gelaendekante() {
		Init();
	}

	///<summary>Konstruktor, erzeugt ein gefülltes Objekt</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public AX_Gelaendekante(System.Xml.Linq.XElement xeParent) {
		// Init sets emt to null first, so FromXml builds a new AX_Erfassung_DGM instead of
		// refilling an old one.
		Init();
		FromXml(xeParent);
	}

	///<summary>Initialisierung aller Objektdaten</summary>
	public override void Init() {
		base.Init();
		CydaTo.Undef.Set(out art);
		emt = null;
	}

	[System.ComponentModel.Category("AX_Gelaendekante")]
	[System.ComponentModel.Editor(typeof(SelectEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public string artDerGelaendekante{get {return art;} set {art=value;} }
	[System.ComponentModel.Category("AX_Gelaendekante")]
	[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public AX_Erfassung_DGM erfassung{get {if(emt==null) {emt=new AX_Erfassung_DGM();} return emt; } set {emt=value;} }

	///<summary>Prüft, ob alle Objektdaten nicht belegt sind</summary>
	///<returns>true, wenn das Objekt ohne Relationen leer ist</returns>
	public override bool IsUndef() {
		return base.IsUndef()
			&& CydaTo.Undef.Is(art)
			&& (emt==null || emt.IsUndef());
	}

	///<summary>Speziell zum Erzeugen von .NET-Objektdaten aus einer XML-Repräsentation</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public override void FromXml(System.Xml.Linq.XElement xeParent) {
		base.FromXml(xeParent);
		foreach(System.Xml.Linq.XElement xe in xeParent.Elements()) {
			if(xe.Name.LocalName=="artDerGelaendekante") art=xe.Value;
			else if(xe.Name.LocalName=="erfassung") {
				// A second erfassung element refills the same object instead of replacing it, so
				// fields it lacks keep the earlier values.
				if(emt==null) {emt=new AX_Erfassung_DGM(xe);} else {emt.FromXml(xe);}
			}
		}
	}
	///<summary>Speziell zum Erzeugen einer XML-Repräsentation der .NET-Objektdaten</summary>
	///<param name="xeParent">Nimmt die aus den .NET-Objektdaten aufbereiteten XML-Objektdaten auf</param>
	public override void FillXml(System.Xml.Linq.XElement xeParent) {
		base.FillXml(xeParent);
		if(!CydaTo.Undef.Is(art)) xeParent.Add(Alkis.Element("artDerGelaendekante",art));
		// An empty capture object is not written, so no empty erfassung element appears in the
		// output.
		if(emt!=null && !emt.IsUndef()) xeParent.Add(emt.ToXml("erfassung"));
	}
}

/// <summary>
/// Catalogue entry for part of a municipality. It adds only the nested key to what the base class
/// holds.
/// </summary>
public class AX_Gemeindeteil : AX_Katalogeintrag {
	private	AX_Gemeindekennzeichen		sll;

	///<summary>Konstruktor, erzeugt ein leeres Objekt</summary>
	public AX_Gemeindeteil() {
		Init();
	}

	///<summary>Konstruktor, erzeugt ein gefülltes Objekt</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public AX_Gemeindeteil(System.Xml.Linq.XElement xeParent) {
		Init();
		FromXml(xeParent);
	}

	///<summary>Initialisierung aller Objektdaten</summary>
	public override void Init() {
		base.Init();
		sll = null;
	}

	[System.ComponentModel.Category("AX_Gemeindeteil")]
	[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public AX_Gemeindekennzeichen schluessel{get {if(sll==null) {sll=new AX_Gemeindekennzeichen();} return sll; } set {sll=value;} }

	///<summary>Prüft, ob alle Objektdaten nicht belegt sind</summary>
	///<returns>true, wenn das Objekt ohne Relationen leer ist</returns>
	public override bool IsUndef() {
		return base.IsUndef()
			&& (sll==null || sll.IsUndef());
	}

	///<summary>Speziell zum Erzeugen von .NET-Objektdaten aus einer XML-Repräsentation</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public override void FromXml(System.Xml.Linq.XElement xeParent) {
		base.FromXml(xeParent);
		foreach(System.Xml.Linq.XElement xe in xeParent.Elements()) {
			if(xe.Name.LocalName=="schluessel") {
				// The key is built from the first schluessel element. Any later one refills the
				// same instance.
				if(sll==null) {sll=new AX_Gemeindekennzeichen(xe);} else {sll.FromXml(xe);}
			}
		}
	}
	///<summary>Speziell zum Erzeugen einer XML-Repräsentation der .NET-Objektdaten</summary>
	///<param name="xeParent">Nimmt die aus den .NET-Objektdaten aufbereiteten XML-Objektdaten auf</param>
	public override void FillXml(System.Xml.Linq.XElement xeParent) {
		base.FillXml(xeParent);
		// The key is written only when at least one of its parts is defined.
		if(sll!=null && !sll.IsUndef()) xeParent.Add(sll.ToXml("schluessel"));
	}
}

/// <summary>
/// Water feature. The field for art is named m_art, because the property itself is called art.
/// </summary>
public class AX_Gewaessermerkmal : AX_BauwerkeEinrichtungen_SA_AU_Objekt {
	private	string		m_art;
	private	string		nam;
	private	string		bez;

	///<summary>Konstruktor, erzeugt ein leeres Objekt</summary>
	public AX_Gewaessermerkmal() {
		Init();
	}

	///<summary>Konstruktor, erzeugt ein gefülltes Objekt</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public AX_Gewaessermerkmal(System.Xml.Linq.XElement xeParent) {
		Init();
		FromXml(xeParent);
	}

	///<summary>Initialisierung aller Objektdaten</summary>
	public override void Init() {
		base.Init();
		CydaTo.Undef.Set(out m_art);
		CydaTo.Undef.Set(out nam);
		CydaTo.Undef.Set(out bez);
	}

	[System.ComponentModel.Category("AX_Gewaessermerkmal")]
	[System.ComponentModel.Editor(typeof(SelectEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public string art{get {return m_art;} set {m_art=value;} }
	[System.ComponentModel.Category("AX_Gewaessermerkmal")]
	public string name{get {return nam;} set {nam=value;} }
	[System.ComponentModel.Category("AX_Gewaessermerkmal")]
	public string bezeichnung{get {return bez;} set {bez=value;} }

	///<summary>Prüft, ob alle Objektdaten nicht belegt sind</summary>
	///<returns>true, wenn das Objekt ohne Relationen leer ist</returns>
	public override bool IsUndef() {
		return base.IsUndef()
			&& CydaTo.Undef.Is(m_art)
			&& CydaTo.Undef.Is(nam)
			&& CydaTo.Undef.Is(bez);
	}

	///<summary>Speziell zum Erzeugen von .NET-Objektdaten aus einer XML-Repräsentation</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public override void FromXml(System.Xml.Linq.XElement xeParent) {
		base.FromXml(xeParent);
		foreach(System.Xml.Linq.XElement xe in xeParent.Elements()) {
			// The element names art, name and bezeichnung are matched without namespace, and a
			// repeated element overwrites the earlier value.
			if(xe.Name.LocalName=="art") m_art=xe.Value;
			else if(xe.Name.LocalName=="name") nam=xe.Value;
			else if(xe.Name.LocalName=="bezeichnung") bez=xe.Value;
		}
	}
	///<summary>Speziell zum Erzeugen einer XML-Repräsentation der .NET-Objektdaten</summary>
	///<param name="xeParent">Nimmt die aus den .NET-Objektdaten aufbereiteten XML-Objektdaten auf</param>
	public override void FillXml(System.Xml.Linq.XElement xeParent) {
		base.FillXml(xeParent);
		// The output order art, name, bezeichnung follows the order of these Add calls.
		if(!CydaTo.Undef.Is(m_art)) xeParent.Add(Alkis.Element("art",m_art));
		if(!CydaTo.Undef.Is(nam)) xeParent.Add(Alkis.Element("name",nam));
		if(!CydaTo.Undef.Is(bez)) xeParent.Add(Alkis.Element("bezeichnung",bez));
	}
}

/// <summary>
/// Track. All four values are plain strings. Three of them are offered as choices in the grid, but
/// values read from XML are kept without checking.
/// </summary>
public class AX_Gleis : AX_BauwerkeEinrichtungen_SA_AU_Objekt {
	private	string		m_art;
	private	string		bkt;
	private	string		ofl;
	private	string		nam;

	///<summary>Konstruktor, erzeugt ein leeres Objekt</summary>
	public AX_Gleis() {
		Init();
	}

	///<summary>Konstruktor, erzeugt ein gefülltes Objekt</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public AX_Gleis(System.Xml.Linq.XElement xeParent) {
		Init();
		FromXml(xeParent);
	}

	///<summary>Initialisierung aller Objektdaten</summary>
	public override void Init() {
		base.Init();
		CydaTo.Undef.Set(out m_art);
		CydaTo.Undef.Set(out bkt);
		CydaTo.Undef.Set(out ofl);
		CydaTo.Undef.Set(out nam);
	}

	[System.ComponentModel.Category("AX_Gleis")]
	[System.ComponentModel.Editor(typeof(SelectEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public string art{get {return m_art;} set {m_art=value;} }
	[System.ComponentModel.Category("AX_Gleis")]
	[System.ComponentModel.Editor(typeof(SelectEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public string bahnkategorie{get {return bkt;} set {bkt=value;} }
	[System.ComponentModel.Category("AX_Gleis")]
	[System.ComponentModel.Editor(typeof(SelectEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public string lageZurOberflaeche{get {return ofl;} set {ofl=value;} }
	[System.ComponentModel.Category("AX_Gleis")]
	public string name{get {return nam;} set {nam=value;} }

	///<summary>Prüft, ob alle Objektdaten nicht belegt sind</summary>
	///<returns>true, wenn das Objekt ohne Relationen leer ist</returns>
	public override bool IsUndef() {
		// The object is empty only if the base data and all four strings are undefined.
		return base.IsUndef()
			&& CydaTo.Undef.Is(m_art)
			&& CydaTo.Undef.Is(bkt)
			&& CydaTo.Undef.Is(ofl)
			&& CydaTo.Undef.Is(nam);
	}

	///<summary>Speziell zum Erzeugen von .NET-Objektdaten aus einer XML-Repräsentation</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public override void FromXml(System.Xml.Linq.XElement xeParent) {
		base.FromXml(xeParent);
		foreach(System.Xml.Linq.XElement xe in xeParent.Elements()) {
			// Each branch stores the raw element text, and the last occurrence of a name wins.
			if(xe.Name.LocalName=="art") m_art=xe.Value;
			else if(xe.Name.LocalName=="bahnkategorie") bkt=xe.Value;
			else if(xe.Name.LocalName=="lageZurOberflaeche") ofl=xe.Value;
			else if(xe.Name.LocalName=="name") nam=xe.Value;
		}
	}
	///<summary>Speziell zum Erzeugen einer XML-Repräsentation der .NET-Objektdaten</summary>
	///<param name="xeParent">Nimmt die aus den .NET-Objektdaten aufbereiteten XML-Objektdaten auf</param>
	public override void FillXml(System.Xml.Linq.XElement xeParent) {
		base.FillXml(xeParent);
		// The output order art, bahnkategorie, lageZurOberflaeche, name comes from the order of
		// these Add calls.
		if(!CydaTo.Undef.Is(m_art)) xeParent.Add(Alkis.Element("art",m_art));
		if(!CydaTo.Undef.Is(bkt)) xeParent.Add(Alkis.Element("bahnkategorie",bkt));
		if(!CydaTo.Undef.Is(ofl)) xeParent.Add(Alkis.Element("lageZurOberflaeche",ofl));
		if(!CydaTo.Undef.Is(nam)) xeParent.Add(Alkis.Element("name",nam));
	}
}

/// <summary>
/// Harbour basin. Unlike AX_Halde, name here is a nested AX_Lagebezeichnung and not a string, so it
/// is read and written as a child element.
/// </summary>
public class AX_Hafenbecken : AX_TatsaechlicheNutzung {
	private	string				fkt;
	private	AX_Lagebezeichnung	nam;
	private	string				ntz;

	///<summary>Konstruktor, erzeugt ein leeres Objekt</summary>
	public AX_Hafenbecken() {
		Init();
	}

	///<summary>Konstruktor, erzeugt ein gefülltes Objekt</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public AX_Hafenbecken(System.Xml.Linq.XElement xeParent) {
		// Init sets nam to null, so the name object is built afresh from this element.
		Init();
		FromXml(xeParent);
	}

	///<summary>Initialisierung aller Objektdaten</summary>
	public override void Init() {
		base.Init();
		CydaTo.Undef.Set(out fkt);
		nam = null;
		CydaTo.Undef.Set(out ntz);
	}

	[System.ComponentModel.Category("AX_Hafenbecken")]
	[System.ComponentModel.Editor(typeof(SelectEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public string funktion{get {return fkt;} set {fkt=value;} }
	[System.ComponentModel.Category("AX_Hafenbecken")]
	[System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public AX_Lagebezeichnung name{get {if(nam==null) {nam=new AX_Lagebezeichnung();} return nam; } set {nam=value;} }
	[System.ComponentModel.Category("AX_Hafenbecken")]
	[System.ComponentModel.Editor(typeof(SelectEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public string nutzung{get {return ntz;} set {ntz=value;} }

	///<summary>Prüft, ob alle Objektdaten nicht belegt sind</summary>
	///<returns>true, wenn das Objekt ohne Relationen leer ist</returns>
	public override bool IsUndef() {
		return base.IsUndef()
			&& CydaTo.Undef.Is(fkt)
			&& (nam==null || nam.IsUndef())
			&& CydaTo.Undef.Is(ntz);
	}

	///<summary>Speziell zum Erzeugen von .NET-Objektdaten aus einer XML-Repräsentation</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public override void FromXml(System.Xml.Linq.XElement xeParent) {
		base.FromXml(xeParent);
		foreach(System.Xml.Linq.XElement xe in xeParent.Elements()) {
			if(xe.Name.LocalName=="funktion") fkt=xe.Value;
			else if(xe.Name.LocalName=="name") {
				// A repeated name element refills the existing AX_Lagebezeichnung instead of
				// replacing it.
				if(nam==null) {nam=new AX_Lagebezeichnung(xe);} else {nam.FromXml(xe);}
			}
			else if(xe.Name.LocalName=="nutzung") ntz=xe.Value;
		}
	}
	///<summary>Speziell zum Erzeugen einer XML-Repräsentation der .NET-Objektdaten</summary>
	///<param name="xeParent">Nimmt die aus den .NET-Objektdaten aufbereiteten XML-Objektdaten auf</param>
	public override void FillXml(System.Xml.Linq.XElement xeParent) {
		base.FillXml(xeParent);
		if(!CydaTo.Undef.Is(fkt)) xeParent.Add(Alkis.Element("funktion",fkt));
		// The name is written only when the nested object holds at least one defined value.
		if(nam!=null && !nam.IsUndef()) xeParent.Add(nam.ToXml("name"));
		if(!CydaTo.Undef.Is(ntz)) xeParent.Add(Alkis.Element("nutzung",ntz));
	}
}

/// <summary>
/// Heap. All three fields are plain strings, and here name is simple text.
/// </summary>
public class AX_Halde : AX_TatsaechlicheNutzung {
	private	string		nam;
	private	string		lgt;
	private	string		zus;

	///<summary>Konstruktor, erzeugt ein leeres Objekt</summary>
	public AX_Halde() {
		Init();
	}

	///<summary>Konstruktor, erzeugt ein gefülltes Objekt</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public AX_Halde(System.Xml.Linq.XElement xeParent) {
		// Init runs first, so fields missing from the XML stay undefined and are not written back.
		Init();
		FromXml(xeParent);
	}

	///<summary>Initialisierung aller Objektdaten</summary>
	public override void Init() {
		base.Init();
		CydaTo.Undef.Set(out nam);
		CydaTo.Undef.Set(out lgt);
		CydaTo.Undef.Set(out zus);
	}

	[System.ComponentModel.Category("AX_Halde")]
	public string name{get {return nam;} set {nam=value;} }
	[System.ComponentModel.Category("AX_Halde")]
	[System.ComponentModel.Editor(typeof(SelectEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public string lagergut{get {return lgt;} set {lgt=value;} }
	[System.ComponentModel.Category("AX_Halde")]
	[System.ComponentModel.Editor(typeof(SelectEditor),typeof(System.Drawing.Design.UITypeEditor))]
	public string zustand{get {return zus;} set {zus=value;} }

	///<summary>Prüft, ob alle Objektdaten nicht belegt sind</summary>
	///<returns>true, wenn das Objekt ohne Relationen leer ist</returns>
	public override bool IsUndef() {
		// The object is empty only if the base data and all three strings are undefined.
		return base.IsUndef()
			&& CydaTo.Undef.Is(nam)
			&& CydaTo.Undef.Is(lgt)
			&& CydaTo.Undef.Is(zus);
	}

	///<summary>Speziell zum Erzeugen von .NET-Objektdaten aus einer XML-Repräsentation</summary>
	///<param name="xeParent">Enthält die aus dem XML extrahierten Objektdaten</param>
	public override void FromXml(System.Xml.Linq.XElement xeParent) {
		base.FromXml(xeParent);
		foreach(System.Xml.Linq.XElement xe in xeParent.Elements()) {
			// Each value takes the raw element text, and a repeated element overwrites the earlier
			// one.
			if(xe.Name.LocalName=="name") nam=xe.Value;
			else if(xe.Name.LocalName=="lagergut") lgt=xe.Value;
			else if(xe.Name.LocalName=="zustand") zus=xe.Value;
		}
	}
	///<summary>Speziell zum Erzeugen einer XML-Repräsentation der .NET-Objektdaten</summary>
	///<param name="xeParent">Nimmt die aus den .NET-Objektdaten aufbereiteten XML-Objektdaten auf</param>
	public override void FillXml(System.Xml.Linq.XElement xeParent) {
		base.FillXml(xeParent);
		// The output order name, lagergut, zustand follows the order of these Add calls, after the
		// base elements.
		if(!CydaTo.Undef.Is(nam)) xeParent.Add(Alkis.Element("name",nam));
		if(!CydaTo.Undef.Is(lgt)) xeParent.Add(Alkis.Element("lagergut",lgt));
		if(!CydaTo.Undef.Is(zus)) xeParent.Add(Alkis.Element("zustand",zus));
	}
}

}
