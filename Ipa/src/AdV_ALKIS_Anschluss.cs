using System;
using System.Windows;
using System.Drawing.Imaging;
using System.Xml.Linq;
using System.ComponentModel;
using System.Windows.Forms.VisualStyles;
using Ipa;
using CydaTo;
//
// Alle Klassen des Anwenderschemas AdV_ALKIS_Anschluss
//

namespace Ipa
{
///-------------------------------------------------------------
/// <summary>
/// Anschriftliche Adresse Aus: AdV_ALKIS_Anschluss
/// </summary>
public class AX_Anschrift : AA_Objekt
{
	private string		orp;	// Ort_Post
	private string		plz;	// postleitzahlPostzustellung
	private string		pzp;	// postleitzahlPostfach
	private string		bla;	// bestimmungsland
	private string		ott;	// ortsteil
	private string		str;	// strasse
	private string		hsn;	// hausnummer
	private string		ora;	// ort_AmtlichesOrtsnamensverzeichnis
	private string		pfh;	// postfach
	private string		m_fax;	// fax
	private string		tel;	// telefon
	private string		wea;	// weitereAdressen
	private AX_DQOhneDatenerhebung qag;	// qualitaetsangaben

	private string		r_ghz;	// gehoertZu
	private string		r_bza;	// beziehtSichAuf

	//-----------------------------
	public AX_Anschrift()
	{
		// Every field starts undefined, so any element missing from the XML stays undefined.
		// IsUndef and FillXml then treat it as absent.
		Init();
	}

	//-----------------------------
	public AX_Anschrift( XElement xeParent )
	{
		// Init must run before FromXml. FromXml only overwrites the fields whose elements are
		// present and relies on the rest already being undefined.
		Init();
		FromXml( xeParent );
	}

	//-----------------------------
	public override void Init()
	{
		// The base fields are reset first, so one Init call clears the whole object, including the
		// inherited part.
		base.Init();
		Undef.Set( out orp );
		Undef.Set( out plz );
		Undef.Set( out pzp );
		Undef.Set( out bla );
		Undef.Set( out ott );
		Undef.Set( out str );
		Undef.Set( out hsn );
		Undef.Set( out ora );
		Undef.Set( out pfh );
		Undef.Set( out m_fax );
		Undef.Set( out tel );
		Undef.Set( out wea );
		qag			= null;

		Undef.Set( out r_ghz );
		Undef.Set( out r_bza );
	}

	//-----------------------------
	public override void InitRel()
	{
		// Only the relation references are reset here. Attribute values stay as they are, so links
		// can be cleared and rebuilt without reloading the record.
		base.InitRel();
		Undef.Set( out r_ghz );
		Undef.Set( out r_bza );
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Name des Postzustellungsortes Wortbestandteil aus der die Anschrift gebildet wird
	/// </summary>
	[Category("AX_Anschrift")]
	public string ort_Post
	{
		get { return orp; }
		set { orp = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Teil der Postzustellungsadresse fünfstellige Zahl für den Zielort der Postzustellung
	/// </summary>
	[Category("AX_Anschrift")]
	public string postleitzahlPostzustellung
	{
		get { return plz; }
		set { plz = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Teil der Postfach-adresse fünfstellige Zahl für den Zielort der Postfachadresse
	/// </summary>
	[Category("AX_Anschrift")]
	public string postleitzahlPostfach
	{
		get { return pzp; }
		set { pzp = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Anschrift außerhalb Deutschlands Bezeichnung des Staates für die Bestimmung der Postversandart bei nicht täglicher Bedienung der Bestimmungsadresse.
	/// </summary>
	[Category("AX_Anschrift")]
	public string bestimmungsland
	{
		get { return bla; }
		set { bla = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Wortbestandteil aus der die Anschrift gebildet wird
	/// </summary>
	[Category("AX_Anschrift")]
	public string ortsteil
	{
		get { return ott; }
		set { ott = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Teil der Postzustellungsadresse Wortbestandteil aus der die Anschrift gebildet wird
	/// </summary>
	[Category("AX_Anschrift")]
	public string strasse
	{
		get { return str; }
		set { str = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Hausnummer als Zahl einschließlich Buchstaben, Trennzeichen und Unterhausnummer Beispiele: 112bUH3
	/// </summary>
	[Category("AX_Anschrift")]
	public string hausnummer
	{
		get { return hsn; }
		set { hsn = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Name des Postzustellungsortes nach amtlichem Ortsnamensverzeichnis Wortbestandteil aus der die Anschrift gebildet wird
	/// </summary>
	[Category("AX_Anschrift")]
	public string ort_AmtlichesOrtsnamensverzeichnis
	{
		get { return ora; }
		set { ora = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Teil der Postfachadresse, Postfachbezeichnung Wortbestandteil aus der die Anschrift gebildet wird.
	/// </summary>
	[Category("AX_Anschrift")]
	public string postfach
	{
		get { return pfh; }
		set { pfh = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Teilnehmernummer am Fernschreibnetz des öffentlichen Wähldienstes
	/// </summary>
	[Category("AX_Anschrift")]
	public string fax
	{
		get { return m_fax; }
		set { m_fax = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Bezeichung des Telefonanschlusses
	/// </summary>
	[Category("AX_Anschrift")]
	public string telefon
	{
		get { return tel; }
		set { tel = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Bei großer Adressdichte innerhalb eines Modellelements können mehrere Postanschriften zugeordnet werden. Dieses Attribut gibt Hinweise zum Auffinden der entsprechenden Anschrift.
	/// </summary>
	[Category("AX_Anschrift")]
	public string weitereAdressen
	{
		get { return wea; }
		set { wea = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Qualitätsangaben
	/// Datentyp: AA_QualitaetsangabenOhneDatenerhebung
	/// </summary>
	[Category("AX_Anschrift")]
	[TypeConverter( typeof(ExpandableObjectConverter) )]
	public AX_DQOhneDatenerhebung qualitaetsangaben { 
		// The getter creates an empty object on first read so the property grid always has
		// something to expand. Because of this, reading the property alone must not count as data:
		// IsUndef and FillXml check both null and qag.IsUndef().
		get {
			if( qag == null ) {
				qag = new AX_DQOhneDatenerhebung();
			}
			return qag;
		}
		set { qag = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: Gemeindekennzeichen
	/// Inverse Rolle: Anschrift
	/// Datentyp: AX_Gemeindekennzeichen
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   1
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string gehoertZu
	{
		get { return r_ghz; }
		set { r_ghz = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: beziehtSichAufAnschrift
	/// Inverse Rolle: beziehtSichAuf
	/// Datentyp: AX_FlurstueckBezAnschrift
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   1
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string beziehtSichAuf
	{
		get { return r_bza; }
		set { r_bza = value; }
	}

	//----------------------------------------------
	public override bool IsUndef()
	{
		// The record counts as undefined only if the inherited part and every own field are
		// undefined. Any defined base field returns false at once.
		if( base.IsUndef() ) {
			if( !Undef.Is( orp ) ) return false;
			if( !Undef.Is( plz ) ) return false;
			if( !Undef.Is( pzp ) ) return false;
			if( !Undef.Is( bla ) ) return false;
			if( !Undef.Is( ott ) ) return false;
			if( !Undef.Is( str ) ) return false;
			if( !Undef.Is( hsn ) ) return false;
			if( !Undef.Is( ora ) ) return false;
			if( !Undef.Is( pfh ) ) return false;
			if( !Undef.Is( m_fax ) ) return false;
			if( !Undef.Is( tel ) ) return false;
			if( !Undef.Is( wea ) ) return false;
			// A quality object that exists but is empty, for example one created by the getter,
			// does not make the address defined.
			if( qag != null && !qag.IsUndef() ) return false;

			if( !Undef.Is( r_ghz ) ) return false;
			if( !Undef.Is( r_bza ) ) return false;

			return true;
		}
		return false;
	}

	//----------------------------------------------
	public override void FromXml( XElement xeParent )
	{
		// The base reads its own elements first. The loop below also sees those child elements,
		// but they match none of the names here and are skipped.
		base.FromXml( xeParent );

		// Elements are matched by local name only, so the namespace prefix does not matter.
		// Unknown elements are silently ignored. If a simple element occurs more than once, the
		// last value wins.
		foreach( XElement xe in xeParent.Elements() ) {
			if( xe.Name.LocalName == "ort_Post" ) {
				orp = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "postleitzahlPostzustellung" ) {
				plz = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "postleitzahlPostfach" ) {
				pzp = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "bestimmungsland" ) {
				bla = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "ortsteil" ) {
				ott = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "strasse" ) {
				str = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "hausnummer" ) {
				hsn = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "ort_AmtlichesOrtsnamensverzeichnis" ) {
				ora = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "postfach" ) {
				pfh = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "fax" ) {
				m_fax = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "telefon" ) {
				tel = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "weitereAdressen" ) {
				wea = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "qualitaetsangaben" ) {
				// If a quality object already exists, for example created by the getter before
				// loading, it is filled in place. Otherwise a new one is built from the element.
				if( qag == null ) {
					qag = new AX_DQOhneDatenerhebung( xe );
				}
				else {
					qag.FromXml( xe );
				}
				continue;
			}
			if( xe.Name.LocalName == "gehoertZu" ) {
				// Each gehoertZu element hands its href attribute to Alkis.AddRel together with
				// the current reference string. Repeated link elements therefore all pass through
				// the same field instead of one replacing another in this loop.
				Alkis.AddRel( ref r_ghz, Alkis.Attribute(xe, "href") );
				continue;
			}
			if( xe.Name.LocalName == "beziehtSichAuf" ) {
				// Handled the same way as gehoertZu: each beziehtSichAuf element's href goes
				// through Alkis.AddRel into r_bza.
				Alkis.AddRel( ref r_bza, Alkis.Attribute(xe, "href") );
				continue;
			}
		}
	}

	//----------------------------------------------
	public override void FillXml( XElement xeParent )
	{
		// The base elements are added before the own ones. The order of the Add calls below fixes
		// the order of the child elements in the written XML.
		base.FillXml( xeParent );

		// Only defined values are written, so a field never set produces no element at all, not an
		// empty element.
		if( !Undef.Is( orp ) ) xeParent.Add( Alkis.Element( "ort_Post", orp ) );
		if( !Undef.Is( plz ) ) xeParent.Add( Alkis.Element( "postleitzahlPostzustellung", plz ) );
		if( !Undef.Is( pzp ) ) xeParent.Add( Alkis.Element( "postleitzahlPostfach", pzp ) );
		if( !Undef.Is( bla ) ) xeParent.Add( Alkis.Element( "bestimmungsland", bla ) );
		if( !Undef.Is( ott ) ) xeParent.Add( Alkis.Element( "ortsteil", ott ) );
		if( !Undef.Is( str ) ) xeParent.Add( Alkis.Element( "strasse", str ) );
		if( !Undef.Is( hsn ) ) xeParent.Add( Alkis.Element( "hausnummer", hsn ) );
		if( !Undef.Is( ora ) ) xeParent.Add( Alkis.Element( "ort_AmtlichesOrtsnamensverzeichnis", ora ) );
		if( !Undef.Is( pfh ) ) xeParent.Add( Alkis.Element( "postfach", pfh ) );
		if( !Undef.Is( m_fax ) ) xeParent.Add( Alkis.Element( "fax", m_fax ) );
		if( !Undef.Is( tel ) ) xeParent.Add( Alkis.Element( "telefon", tel ) );
		if( !Undef.Is( wea ) ) xeParent.Add( Alkis.Element( "weitereAdressen", wea ) );
		// Only non-empty quality data is written. An object created merely by opening it in the
		// grid adds no element.
		if( qag != null && !qag.IsUndef() ) {
			xeParent.Add( qag.ToXml( "qualitaetsangaben" ) );
		}

		// Links
		if( !Undef.Is( r_ghz ) ) {
			Gml.ElementLinks( xeParent, "gehoertZu", r_ghz );
		}
		if( !Undef.Is( r_bza ) ) {
			Gml.ElementLinks( xeParent, "beziehtSichAuf", r_bza );
		}
	}
}

///-------------------------------------------------------------
/// <summary>
/// Klasse zur Darstellung des Sachverhaltes Buchungsblatt. Aus: AdV_ALKIS_Anschluss
/// </summary>
public class AX_Buchungsblatt : AA_Objekt
{
	private string		bbk;	// buchungsblattkennzeichen
	private AX_Buchungsblattbezirk_Schluessel bbz;	// buchungsblattbezirk
	private string		bbn;	// buchungsblattnummerMitBuchstabenerweiterung
	private string		blt;	// blattart

	private string		r_ba;	// bestehtAus

	//-----------------------------
	public AX_Buchungsblatt()
	{
		// Init leaves every field undefined, so a new sheet writes nothing beyond what the base
		// writes.
		Init();
	}

	//-----------------------------
	public AX_Buchungsblatt( XElement xeParent )
	{
		// Init must precede FromXml, so elements missing from the XML leave their fields
		// undefined.
		Init();
		FromXml( xeParent );
	}

	//-----------------------------
	public override void Init()
	{
		base.Init();
		Undef.Set( out bbk );
		bbz			= null;
		Undef.Set( out bbn );
		Undef.Set( out blt );

		Undef.Set( out r_ba );
	}

	//-----------------------------
	public override void InitRel()
	{
		// Only the bestehtAus reference is reset. The sheet's attributes are kept.
		base.InitRel();
		Undef.Set( out r_ba );
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Eindeutige Bezeichnung des Buchungsblattes im System.  Anmerkung: Die „Buchungsblattkennzeichen“ der zum Buchungsblattbezirk gehörenden Buchungsblätter sind innerhalb des "Buchungsblattbezirks" eindeutig.
	/// </summary>
	[Category("AX_Buchungsblatt")]
	public string buchungsblattkennzeichen
	{
		get { return bbk; }
		set { bbk = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Entscheidende Katalogisierungsstelle zur Identifizierung des Buchungsblattes im bundeseinheitlichen Grundbuchdatenverzeichnis. Beschreibung: Die Attributart "buchungsblattbezirk" des Sachverhaltes "Buchungsblatt" enthält als Wert einen Code. Der Inhalt des Codes wird definiert durch die zugehörige Katalogklasse. Der kodierte Wert der Eigenschaft ist im Datenartenkatalog aufgeführt, wo auch die weiterführenden Liste zu finden ist.
	/// Datentyp: AX_Buchungsblattbezirk
	/// </summary>
	[Category("AX_Buchungsblatt")]
	[TypeConverter( typeof(ExpandableObjectConverter) )]
	public AX_Buchungsblattbezirk_Schluessel buchungsblattbezirk { 
		// The getter creates an empty key on first read for the grid. IsUndef and FillXml ignore a
		// key that is still empty.
		get {
			if( bbz == null ) {
				bbz = new AX_Buchungsblattbezirk_Schluessel();
			}
			return bbz;
		}
		set { bbz = value; }
	}

	///--------------------------------------------------------- 
	/// <summary>
	/// Nummer des Buchungsblattes im Buchungsblattbezirk, ergänzt durch Buchstaben zur Unterscheidung von Zwillingsbuchungsblättern Beispiel: 355, 14B, 145IX, 589XXVI Anmerkung: Die „Buchungsblattnummern mit Buchstabenerweiterung“ sind innerhalb des "Buchungsblattbezirk" eindeutig.
	/// </summary>
	[Category("AX_Buchungsblatt")]
	public string buchungsblattnummerMitBuchstabenerweiterung
	{
		get { return bbn; }
		set { bbn = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Art des Blattes im Grundbuch Beschreibung: Die Attributart "blattart" des Sachverhaltes "Buchungsblatt" enthält als Wert einen Code. Der kodierte Wert der Eigenschaft ist im Datenartenkatalog aufgeführt, wo auch die weiterführenden Liste zu finden ist.
	/// </summary>
	[Category("AX_Buchungsblatt")]
	[Editor( typeof( SelectEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	public string blattart
	{
		get { return blt; }
		set { blt = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: bestehtAusBuchungsstelle
	/// Inverse Rolle: 
	/// Datentyp: AX_Buchungsstelle
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   1
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string bestehtAus
	{
		get { return r_ba; }
		set { r_ba = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Liefert, ob alle Sachverhalte der Klasse undefiniert sind
	/// </summary>
	public override bool IsUndef() {
		// The sheet is undefined only when the base part, every own attribute and the relation are
		// all undefined.
		if( base.IsUndef() ) {
			if( !Undef.Is( bbk ) ) return false;
			// A district key that exists but is empty, for example one created by the getter, does
			// not count as data.
			if( bbz != null && !bbz.IsUndef() ) return false;
			if( !Undef.Is( bbn ) ) return false;
			if( !Undef.Is( blt ) ) return false;

			if( !Undef.Is( r_ba ) ) return false;

			return true;
		}
		return false;
	}

	//----------------------------------------------
	public override void FromXml( XElement xeParent )
	{
		// The base reads its elements first. Names not listed below fall through the loop
		// unhandled.
		base.FromXml( xeParent );

		foreach( XElement xe in xeParent.Elements() ) {
			if( xe.Name.LocalName == "buchungsblattkennzeichen" ) {
				bbk = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "buchungsblattbezirk" ) {
				// An existing key object is refilled in place rather than replaced.
				if( bbz == null ) {
					bbz = new AX_Buchungsblattbezirk_Schluessel( xe );
				}
				else {
					bbz.FromXml( xe );
				}
				continue;
			}
			if( xe.Name.LocalName == "buchungsblattnummerMitBuchstabenerweiterung" ) {
				bbn = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "blattart" ) {
				blt = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "bestehtAus" ) {
				// Each bestehtAus element's href is passed to Alkis.AddRel with the current r_ba.
				Alkis.AddRel( ref r_ba, Alkis.Attribute(xe, "href") );
				continue;
			}
		}
	}

	//----------------------------------------------
	public override void FillXml( XElement xeParent )
	{
		// The base elements come first. The order of the Add calls sets the child element order.
		base.FillXml( xeParent );

		if( !Undef.Is( bbk ) ) xeParent.Add( Alkis.Element( "buchungsblattkennzeichen", bbk ) );
		// An empty district key is not written, so a key created only by reading the property adds
		// no element.
		if( bbz != null && !bbz.IsUndef() ) {
			xeParent.Add( bbz.ToXml( "buchungsblattbezirk" ) );
		}
		if( !Undef.Is( bbn ) ) xeParent.Add( Alkis.Element( "buchungsblattnummerMitBuchstabenerweiterung", bbn ) );
		if( !Undef.Is( blt ) ) xeParent.Add( Alkis.Element( "blattart", blt ) );

		// Links
		if( !Undef.Is( r_ba ) ) {
			Gml.ElementLinks( xeParent, "bestehtAus", r_ba );
		}
	}
}

///-------------------------------------------------------------
/// <summary>
/// Bezirk des Buchungsblatts innerhalb der zugeordneten Stelle. Aus: AdV_ALKIS_Anschluss
/// </summary>
public class AX_Buchungsblattbezirk : AX_Katalogeintrag
{
	private AX_Buchungsblattbezirk_Schluessel sll;	// schluessel
	private AX_Dienststelle_Schluessel zst;	// gehoertZu

	//-----------------------------
	public AX_Buchungsblattbezirk()
	{
		// Both keys start as null and are created only on demand, by the getter or by FromXml.
		Init();
	}

	//-----------------------------
	public AX_Buchungsblattbezirk( XElement xeParent )
	{
		// Init runs before FromXml so a district without schluessel or gehoertZu keeps those as
		// null.
		Init();
		FromXml( xeParent );
	}

	//-----------------------------
	public override void Init()
	{
		base.Init();
		sll			= null;
		zst			= null;
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Zahl, die einen Bezirk der zugeordneten Stelle bezeichnet Beschreibung: Die Attributart "schlüssel" des Sachverhaltes "Buchungsblattbezirk" enthält als Wert einen Code. Der kodierte Wert der Eigenschaft ist im Datenartenkatalog aufgeführt, wo auch die weiterführenden Liste zu finden ist.
	/// Datentyp: AX_Buchungsblattbezirk_Schluessel
	/// </summary>
	[Category("AX_Buchungsblattbezirk")]
	[TypeConverter( typeof(ExpandableObjectConverter) )]
	public AX_Buchungsblattbezirk_Schluessel schluessel { 
		// A first read creates an empty key for the grid. IsUndef and FillXml skip it while it is
		// empty.
		get {
			if( sll == null ) {
				sll = new AX_Buchungsblattbezirk_Schluessel();
			}
			return sll;
		}
		set { sll = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Entscheidende Katalogisierungsstelle zur Identifikation nach bundeseinheitlichem Grundbuchdatenverzeichnis. Beschreibung: Die Attributart "gehoertZu" des Sachverhaltes "Buchungsblattbezirk" enthält als Wert einen Code. Der Inhalt des Codes wird definiert durch die zugehörige Katalogklasse. Der kodierte Wert der Eigenschaft ist im Datenartenkatalog aufgeführt, wo auch die weiterführenden Liste zu finden ist.
	/// Datentyp: AX_Dienststelle
	/// </summary>
	[Category("AX_Buchungsblattbezirk")]
	[TypeConverter( typeof(ExpandableObjectConverter) )]
	public AX_Dienststelle_Schluessel gehoertZu { 
		// Here gehoertZu is a nested key object, not a link reference as in the other classes. It
		// is read and written as a child element, not through AddRel or ElementLinks.
		get {
			if( zst == null ) {
				zst = new AX_Dienststelle_Schluessel();
			}
			return zst;
		}
		set { zst = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Liefert, ob alle Sachverhalte der Klasse undefiniert sind
	/// </summary>
	public override bool IsUndef() {
		if( base.IsUndef() ) {
			// Null and empty keys are treated alike, so the district counts as undefined until a
			// key carries a value.
			if( sll != null && !sll.IsUndef() ) return false;
			if( zst != null && !zst.IsUndef() ) return false;

			return true;
		}
		return false;
	}

	//----------------------------------------------
	public override void FromXml( XElement xeParent )
	{
		base.FromXml( xeParent );

		foreach( XElement xe in xeParent.Elements() ) {
			// Keys are parsed by their own classes. An existing instance is refilled instead of
			// replaced.
			if( xe.Name.LocalName == "schluessel" ) {
				if( sll == null ) {
					sll = new AX_Buchungsblattbezirk_Schluessel( xe );
				}
				else {
					sll.FromXml( xe );
				}
				continue;
			}
			if( xe.Name.LocalName == "gehoertZu" ) {
				if( zst == null ) {
					zst = new AX_Dienststelle_Schluessel( xe );
				}
				else {
					zst.FromXml( xe );
				}
				continue;
			}
		}
	}

	//----------------------------------------------
	public override void FillXml( XElement xeParent )
	{
		base.FillXml( xeParent );

		// Only keys holding a value are written. schluessel is written before gehoertZu.
		if( sll != null && !sll.IsUndef() ) {
			xeParent.Add( sll.ToXml( "schluessel" ) );
		}
		if( zst != null && !zst.IsUndef() ) {
			xeParent.Add( zst.ToXml( "gehoertZu" ) );
		}
	}
}

///-------------------------------------------------------------
/// <summary>
/// Inhalt einer Buchungsstelle zu einem Buchungsblatt. Aus: AdV_ALKIS_Anschluss
/// </summary>
public class AX_Buchungsstelle : AA_Objekt
{
	private string		bar;	// buchungsart
	private string		lnr;	// laufendeNummer
	private AX_Anteil	ant;	// anteil
	private string		nra;	// nummerImAufteilungsplan
	private string		bso;	// beschreibungDesSondereigentums
	private string		btx;	// buchungstext
	private string		bub;	// beschreibungDesUmfangsDerBuchung
	private DateTime	zde;	// zeitpunktDerEintragung

	private string		r_ibv;	// istBestandteilVon
	private string		r_vwf;	// verweistAuf
	private string		r_bza;	// beziehtSichAuf
	private string		r_wwv;	// wirdVerwaltetVon
	private string		r_zu;	// zu
	private string		r_an;	// an
	private string		r_dur;	// durch
	private string		r_hvg;	// hatVorgaenger
	private string		r_gba;	// grundstueckBestehtAus

	//-----------------------------
	public AX_Buchungsstelle()
	{
		// All attributes and relations start undefined. anteil starts as null and is created
		// lazily.
		Init();
	}

	//-----------------------------
	public AX_Buchungsstelle( XElement xeParent )
	{
		// Init must come first, so fields whose elements are missing stay undefined after FromXml.
		Init();
		FromXml( xeParent );
	}

	//-----------------------------
	public override void Init()
	{
		base.Init();
		Undef.Set( out bar );
		Undef.Set( out lnr );
		ant			= null;
		Undef.Set( out nra );
		Undef.Set( out bso );
		Undef.Set( out btx );
		Undef.Set( out bub );
		// The date field is a plain DateTime, so undefined is a marker value set by Undef. The
		// zeitpunktDerEintragung property turns that marker into null.
		Undef.Set( out zde );

		Undef.Set( out r_ibv );
		Undef.Set( out r_vwf );
		Undef.Set( out r_bza );
		Undef.Set( out r_wwv );
		Undef.Set( out r_zu );
		Undef.Set( out r_an );
		Undef.Set( out r_dur );
		Undef.Set( out r_hvg );
		Undef.Set( out r_gba );
	}

	//-----------------------------
	public override void InitRel()
	{
		// Clears the nine relation references and leaves the attributes untouched.
		base.InitRel();
		Undef.Set( out r_ibv );
		Undef.Set( out r_vwf );
		Undef.Set( out r_bza );
		Undef.Set( out r_wwv );
		Undef.Set( out r_zu );
		Undef.Set( out r_an );
		Undef.Set( out r_dur );
		Undef.Set( out r_hvg );
		Undef.Set( out r_gba );
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Kennzeichnung der Grundstücksform (z.B. Alleineigentum) Beschreibung: Die Attributart "buchungsart" des Sachverhaltes "Buchungsstelle" enthält als Wert einen Code. Der Inhalt des Codes wird definiert durch die zugehörige Katalogklasse. Der kodierte Wert der Eigenschaft ist im Datenartenkatalog aufgeführt, wo auch die weiterführenden Liste zu finden ist.
	/// </summary>
	[Category("AX_Buchungsstelle")]
	[Editor( typeof( SelectEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	public string buchungsart
	{
		get { return bar; }
		set { bar = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Position im Buchungsblatt Beschreibung: Die Attributart "laufendeNummer" des Sachverhaltes "Buchungsstelle" enthält als Wert einen Code. Der kodierte Wert der Eigenschaft ist im Datenartenkatalog aufgeführt, wo auch die weiterführenden Liste zu finden ist.
	/// </summary>
	[Category("AX_Buchungsstelle")]
	public string laufendeNummer
	{
		get { return lnr; }
		set { lnr = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Miteigentumsanteil am gemeinschaftliche Eigentum Anmerkung: Bei den Buchungsarten "Wohnungserbbaurecht", "Teileigentumserbbaurecht",  "Wohnungseigentum", und "Teileigentum" sowie den Sonderformen der Buchungsart "Wohnungseigentum"  muss das Attribut „Anteil“ angegeben werden.
	/// Datentyp: AA_Bruch
	/// </summary>
	[Category("AX_Buchungsstelle")]
	[TypeConverter( typeof(ExpandableObjectConverter) )]
	public AX_Anteil anteil { 
		// A first read creates an empty share so the grid can expand it. An empty share is neither
		// counted by IsUndef nor written by FillXml.
		get {
			if( ant == null ) {
				ant = new AX_Anteil();
			}
			return ant;
		}
		set { ant = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Nummer für das Sondereigentum im Aufteilungsplan.
	/// </summary>
	[Category("AX_Buchungsstelle")]
	public string nummerImAufteilungsplan
	{
		get { return nra; }
		set { nra = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Beschreibung des Sondereigentums, soweit keine Nummer im Aufteilungsplan zugeordnet ist.
	/// </summary>
	[Category("AX_Buchungsstelle")]
	public string beschreibungDesSondereigentums
	{
		get { return bso; }
		set { bso = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Eine für Unterbuchungsstellen formgerechte Bezeichnung durch Benennung der Art der Eintragung ("Recht", "Weitere Verfügungsbeschränkung", "Herrschendes Grundstück", "Veränderung", "Löschung"), der Art des Rechts, der sonstigen Verfügungsbeschränkung, der Abteilung, des herrschenden Grundstücks, des Namens des berechtigten, des Rechtsinhalts, etc.. Beschreibung: Die Attributart "buchungstext" des Sachverhaltes "Buchungsstelle" enthält als Wert einen  Text.
	/// </summary>
	[Category("AX_Buchungsstelle")]
	public string buchungstext
	{
		get { return btx; }
		set { btx = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Inhalt der Buchung Anmerkung: Wenn dieses Attribut nicht gefüllt ist, wird der Umfang des Grundstücks über das Flurstückszeigerfeld Zeiger zum Flurstück ZFL oder über die Verweise auf Flurstücke VWF oder die unmittelbare Benennung von Flurstücken im Buchungstext (BTX) in DAHIM ermittelt.
	/// </summary>
	[Category("AX_Buchungsstelle")]
	public string beschreibungDesUmfangsDerBuchung
	{
		get { return bub; }
		set { bub = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Zeitpunkt der Umschreibung ins EDV-Grundbuch
	/// </summary>
	[Category("AX_Buchungsstelle")]
	[Editor( typeof( DateTimeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
	public DateTime? zeitpunktDerEintragung {
		get {
			// An undefined date is shown as null so the property grid can present it as empty
			// instead of as a placeholder date.
			if( Undef.Is( zde ) ) return null;
			return zde;
		}
		// Assigning null marks the date undefined again, so FillXml leaves zeitpunktDerEintragung
		// out of the output.
		set {
			if( value.HasValue ) {
				zde = value.Value;
			}
			else {
				Undef.Set( out zde );
			}
		}
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: istBestandteilVon
	/// Inverse Rolle: 
	/// Datentyp: AX_Grundstueck
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   0..*
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string istBestandteilVon
	{
		get { return r_ibv; }
		set { r_ibv = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: verweistAufBedarfsbezogenerNachweis
	/// Inverse Rolle: 
	/// Datentyp: AX_BedarfsbezogenerNachweis
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   0..*
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string verweistAuf
	{
		get { return r_vwf; }
		set { r_vwf = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: beziehtSichAufBuchungsstelleal
	/// Inverse Rolle: wirdDurchVerwiesenVon
	/// Datentyp: AX_FlurstueckBezBuchungsstelle
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   0..*
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string beziehtSichAuf
	{
		get { return r_bza; }
		set { r_bza = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: wirdVerwaltetVonEigentuemer
	/// Inverse Rolle: 
	/// Datentyp: AP_Person
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   1..*
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string wirdVerwaltetVon
	{
		get { return r_wwv; }
		set { r_wwv = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: buchungsblattZuBuchungsstelle
	/// Inverse Rolle: 
	/// Datentyp: AX_Buchungsblatt
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   1
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string zu
	{
		get { return r_zu; }
		set { r_zu = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: buchungsblattMitBuchungsstelle
	/// Inverse Rolle: 
	/// Datentyp: AX_Buchungsblatt
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   1
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string an
	{
		get { return r_an; }
		set { r_an = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: gehoertZuGrundstueck
	/// Inverse Rolle: 
	/// Datentyp: AX_Grundstueck
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   0..1
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string durch
	{
		get { return r_dur; }
		set { r_dur = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: hatVorgaenger
	/// Inverse Rolle: 
	/// Datentyp: AX_Buchungsstelle
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   0..1
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string hatVorgaenger
	{
		get { return r_hvg; }
		set { r_hvg = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// 
	/// Rolle: grundstueckBestehtAusBuchungsstellen
	/// Inverse Rolle: gehoertZuGrundstueck
	/// Datentyp: AX_Grundstueck
	/// Kardinalität Quelle: 0..*
	/// Kardinalität Ziel:   0..1
	/// Stereotyp: voidable
	/// </summary>
	[Category("Relationen")]
	[Browsable(false)]
	public string grundstueckBestehtAus
	{
		get { return r_gba; }
		set { r_gba = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Liefert, ob alle Sachverhalte der Klasse undefiniert sind
	/// </summary>
	public override bool IsUndef() {
		// The entry is undefined only if the base part, all attributes, the date and all nine
		// relations are undefined.
		if( base.IsUndef() ) {
			if( !Undef.Is( bar ) ) return false;
			if( !Undef.Is( lnr ) ) return false;
			// A share object that exists but is empty does not make the entry defined.
			if( ant != null && !ant.IsUndef() ) return false;
			if( !Undef.Is( nra ) ) return false;
			if( !Undef.Is( bso ) ) return false;
			if( !Undef.Is( btx ) ) return false;
			if( !Undef.Is( bub ) ) return false;
			// The date is checked through Undef.Is, so its marker value counts as undefined.
			if( !Undef.Is( zde ) ) return false;

			if( !Undef.Is( r_ibv ) ) return false;
			if( !Undef.Is( r_vwf ) ) return false;
			if( !Undef.Is( r_bza ) ) return false;
			if( !Undef.Is( r_wwv ) ) return false;
			if( !Undef.Is( r_zu ) ) return false;
			if( !Undef.Is( r_an ) ) return false;
			if( !Undef.Is( r_dur ) ) return false;
			if( !Undef.Is( r_hvg ) ) return false;
			if( !Undef.Is( r_gba ) ) return false;

			return true;
		}
		return false;
	}

	//----------------------------------------------
	public override void FromXml( XElement xeParent )
	{
		// The base elements are read first. The loop ignores any name not listed.
		base.FromXml( xeParent );

		foreach( XElement xe in xeParent.Elements() ) {
			if( xe.Name.LocalName == "buchungsart" ) {
				bar = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "laufendeNummer" ) {
				lnr = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "anteil" ) {
				// An existing share object is refilled in place. Otherwise one is built from the
				// element.
				if( ant == null ) {
					ant = new AX_Anteil( xe );
				}
				else {
					ant.FromXml( xe );
				}
				continue;
			}
			if( xe.Name.LocalName == "nummerImAufteilungsplan" ) {
				nra = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "beschreibungDesSondereigentums" ) {
				bso = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "buchungstext" ) {
				btx = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "beschreibungDesUmfangsDerBuchung" ) {
				bub = xe.Value;
				continue;
			}
			if( xe.Name.LocalName == "zeitpunktDerEintragung" ) {
				// The text goes through Alkis.StrToDateTime. FillXml writes it back through
				// Alkis.DateToStr, so the two conversions must stay consistent for a round trip to
				// keep the value.
				zde = Alkis.StrToDateTime( xe.Value );
				continue;
			}
			if( xe.Name.LocalName == "istBestandteilVon" ) {
				// Every relation element below works the same way: its href attribute goes to
				// Alkis.AddRel with the matching reference field.
				Alkis.AddRel( ref r_ibv, Alkis.Attribute(xe, "href") );
				continue;
			}
			if( xe.Name.LocalName == "verweistAuf" ) {
				Alkis.AddRel( ref r_vwf, Alkis.Attribute(xe, "href") );
				continue;
			}
			if( xe.Name.LocalName == "beziehtSichAuf" ) {
				Alkis.AddRel( ref r_bza, Alkis.Attribute(xe, "href") );
				continue;
			}
			if( xe.Name.LocalName == "wirdVerwaltetVon" ) {
				Alkis.AddRel( ref r_wwv, Alkis.Attribute(xe, "href") );
				continue;
			}
			if( xe.Name.LocalName == "zu" ) {
				Alkis.AddRel( ref r_zu, Alkis.Attribute(xe, "href") );
				continue;
			}
			if( xe.Name.LocalName == "an" ) {
				Alkis.AddRel( ref r_an, Alkis.Attribute(xe, "href") );
				continue;
			}
			if( xe.Name.LocalName == "durch" ) {
				Alkis.AddRel( ref r_dur, Alkis.Attribute(xe, "href") );
				continue;
			}
			if( xe.Name.LocalName == "hatVorgaenger" ) {
				Alkis.AddRel( ref r_hvg, Alkis.Attribute(xe, "href") );
				continue;
			}
			if( xe.Name.LocalName == "grundstueckBestehtAus" ) {
				Alkis.AddRel( ref r_gba, Alkis.Attribute(xe, "href") );
				continue;
			}
		}
	}

	//----------------------------------------------
	public override void FillXml( XElement xeParent )
	{
		// The base elements come first, then attributes in field order, then links.
		base.FillXml( xeParent );

		if( !Undef.Is( bar ) ) xeParent.Add( Alkis.Element( "buchungsart", bar ) );
		if( !Undef.Is( lnr ) ) xeParent.Add( Alkis.Element( "laufendeNummer", lnr ) );
		// Only a share with content is written as anteil.
		if( ant != null && !ant.IsUndef() ) {
			xeParent.Add( ant.ToXml( "anteil" ) );
		}
		if( !Undef.Is( nra ) ) xeParent.Add( Alkis.Element( "nummerImAufteilungsplan", nra ) );
		if( !Undef.Is( bso ) ) xeParent.Add( Alkis.Element( "beschreibungDesSondereigentums", bso ) );
		if( !Undef.Is( btx ) ) xeParent.Add( Alkis.Element( "buchungstext", btx ) );
		if( !Undef.Is( bub ) ) xeParent.Add( Alkis.Element( "beschreibungDesUmfangsDerBuchung", bub ) );
		// The date is written only when it is defined. A record read without
		// zeitpunktDerEintragung therefore stays without it when saved.
		if( !Undef.Is( zde ) ) xeParent.Add( Alkis.Element( "zeitpunktDerEintragung", Alkis.DateToStr(zde) ) );

		// Links
		if( !Undef.Is( r_ibv ) ) {
			Gml.ElementLinks( xeParent, "istBestandteilVon", r_ibv );
		}
		if( !Undef.Is( r_vwf ) ) {
			Gml.ElementLinks( xeParent, "verweistAuf", r_vwf );
		}
		if( !Undef.Is( r_bza ) ) {
			Gml.ElementLinks( xeParent, "beziehtSichAuf", r_bza );
		}
		if( !Undef.Is( r_wwv ) ) {
			Gml.ElementLinks( xeParent, "wirdVerwaltetVon", r_wwv );
		}
		if( !Undef.Is( r_zu ) ) {
			Gml.ElementLinks( xeParent, "zu", r_zu );
		}
		if( !Undef.Is( r_an ) ) {
			Gml.ElementLinks( xeParent, "an", r_an );
		}
		if( !Undef.Is( r_dur ) ) {
			Gml.ElementLinks( xeParent, "durch", r_dur );
		}
		if( !Undef.Is( r_hvg ) ) {
			Gml.ElementLinks( xeParent, "hatVorgaenger", r_hvg );
		}
		if( !Undef.Is( r_gba ) ) {
			Gml.ElementLinks( xeParent, "grundstueckBestehtAus", r_gba );
		}
	}
}

///-------------------------------------------------------------
/// <summary>
/// Bez. des Landes, in dem das Verzeichnis geführt wird. Aus: AdV_ALKIS_Anschluss
/// </summary>
public class AX_Bundesland : AX_Katalogeintrag
{
	private AX_Bundesland_Schluessel sll;	// schluessel
	private AX_Dienststelle_Schluessel zst;	// istAmtsbezirkVon

	//-----------------------------
	public AX_Bundesland()
	{
		// Both keys start as null and are created on demand.
		Init();
	}

	//-----------------------------
	public AX_Bundesland( XElement xeParent )
	{
		// Init before FromXml keeps keys absent from the XML as null.
		Init();
		FromXml( xeParent );
	}

	//-----------------------------
	public override void Init()
	{
		base.Init();
		sll			= null;
		zst			= null;
	}

	///-------------------------------------------------------------
	/// <summary>
	/// eindeutige Identifikation und zuweisung zur Stelle. Beschreibung: Die Attributart "schlüssel" des Sachverhaltes "Bundesland" enthält als Wert einen Code. Der kodierte Wert der Eigenschaft ist im Datenartenkatalog aufgeführt, wo auch die weiterführenden Liste zu finden ist.
	/// Datentyp: AX_Bundesland_Schluessel
	/// </summary>
	[Category("AX_Bundesland")]
	[TypeConverter( typeof(ExpandableObjectConverter) )]
	public AX_Bundesland_Schluessel schluessel { 
		// A first read creates an empty key for the grid. That alone does not make the state
		// defined or cause output.
		get {
			if( sll == null ) {
				sll = new AX_Bundesland_Schluessel();
			}
			return sll;
		}
		set { sll = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Dienststelle für den Bundesland Beschreibung: Die Attributart "istAmtsbezirkVon" des Sachverhaltes "Bundesland" enthält als Wert einen Code. Der Inhalt des Codes wird definiert durch die zugehörige Katalogklasse. Der kodierte Wert der Eigenschaft ist im Datenartenkatalog aufgeführt, wo auch die weiterführenden Liste zu finden ist.
	/// Datentyp: AX_Dienststelle_Schluessel
	/// </summary>
	[Category("AX_Bundesland")]
	[TypeConverter( typeof(ExpandableObjectConverter) )]
	public AX_Dienststelle_Schluessel istAmtsbezirkVon { 
		// istAmtsbezirkVon is a nested key object read and written as a child element, not a link
		// reference.
		get {
			if( zst == null ) {
				zst = new AX_Dienststelle_Schluessel();
			}
			return zst;
		}
		set { zst = value; }
	}

	///-------------------------------------------------------------
	/// <summary>
	/// Liefert, ob alle Sachverhalte der Klasse undefiniert sind
	/// </summary>
	public override bool IsUndef() {
		if( base.IsUndef() ) {
			// Null keys and empty keys both count as undefined.
			if( sll != null && !sll.IsUndef() ) return false;
			if( zst != null && !zst.IsUndef() ) return false;

			return true;
		}
		return false;
	}

	//----------------------------------------------
	public override void FromXml( XElement xeParent )
	{
		base.FromXml( xeParent );

		foreach( XElement xe in xeParent.Elements() ) {
			// An existing key object is refilled rather than replaced. Elements with other names
			// are ignored.
			if( xe.Name.LocalName == "schluessel" ) {
				if( sll == null ) {
					sll = new AX_Bundesland_Schluessel( xe );
				}
				else {
					sll.FromXml( xe );
				}
				continue;
			}
			if( xe.Name.LocalName == "istAmtsbezirkVon" ) {
				if( zst == null ) {
					zst = new AX_Dienststelle_Schluessel( xe );
				}
				else {
					zst.FromXml( xe );
				}
				continue;
			}
		}
	}

	//----------------------------------------------
	public override void FillXml( XElement xeParent )
	{
		base.FillXml( xeParent );

		// Only keys with content are written, schluessel before istAmtsbezirkVon.
		if( sll != null && !sll.IsUndef() ) {
			xeParent.Add( sll.ToXml( "schluessel" ) );
		}
		if( zst != null && !zst.IsUndef() ) {
			xeParent.Add( zst.ToXml( "istAmtsbezirkVon" ) );
		}
	}
}

}
