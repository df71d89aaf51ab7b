/*
 * Holds the attributes and relations of one AX_Gebaeude record, read from XML and written back to
 * XML. Construction runs Init to put every field in its undefined state, and when an element is
 * given, FromXml then lays the values of matching child elements over it. Internally, scalar
 * fields keep Undef sentinels, and the nullable properties turn those into null for callers such
 * as a property grid. The two nested objects are created lazily on first read. IsUndef and FillXml
 * both treat sentinel fields, and nested objects that are null or report themselves undefined, as
 * absent, so FillXml emits only elements that carry a value.
 */
using System;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
  /// <summary>
  /// Every override below calls its AG_Objekt counterpart first, so inherited data is reset,
  /// tested, read or written before the building's own fields.
  /// </summary>
  public class AX_Gebaeude : AG_Objekt
  {
    /// <summary>
    /// These short fields back the long-named properties below. Strings, numbers and the bool hold
    /// an Undef sentinel when unset, while ntz and qag use null instead.
    /// </summary>
    private string gfk;
    private string wgf;
    private string nam;
    private AX_Nutzung_Gebaeude ntz;
    private string baw;
    private int aog;
    private int aug;
    private bool hoh; 
    private double hho;
    private string daf;
    private string zus;
    private double gfl;
    private double grf;
    private string ura;
    private int bja;
    private string ofl;
    private string daa;
    private string dga;
    private string gkn;
    private AX_DQMitDatenerhebung qag;
    /// <summary>
    /// FromXml passes each relation element's href attribute to Alkis.AddRel with the matching r_
    /// field by reference. FillXml later hands the whole field to Gml.ElementLinks.
    /// </summary>
    private string r_za;
    private string r_hat;
    private string r_geh;
    private string r_ghz;
    private string r_hzm;

    /// <summary>
    /// Calls Init so that every field starts in its undefined state before any property is set.
    /// </summary>
    public AX_Gebaeude()
    {
      Init();
    }

    /// <summary>
    /// Init must run before FromXml so that fields without a matching child element keep their
    /// sentinel instead of the language defaults such as 0 or false.
    /// </summary>
    public AX_Gebaeude( XElement xeParent )
    {
      Init();
      FromXml( xeParent );
    }

    /// <summary>
    /// Resets every field, including the relations. The nested objects are dropped to null rather
    /// than reset in place, so a later getter or FromXml builds new instances and objects handed
    /// out earlier are detached.
    /// </summary>
    public override void Init()
    {
      base.Init();
      Undef.Set( out gfk );
      Undef.Set( out wgf );
      Undef.Set( out nam );
      ntz = null;
      Undef.Set( out baw );
      Undef.Set( out aog );
      Undef.Set( out aug );
      Undef.Set( out hoh );
      Undef.Set( out hho ); 
      Undef.Set( out daf );
      Undef.Set( out zus );
      Undef.Set( out gfl );
      Undef.Set( out grf );
      Undef.Set( out ura );
      Undef.Set( out bja );
      Undef.Set( out ofl );
      Undef.Set( out daa );
      Undef.Set( out dga );
      Undef.Set( out gkn );
      qag = null;
      Undef.Set( out r_za );
      Undef.Set( out r_hat );
      Undef.Set( out r_geh );
      Undef.Set( out r_ghz );
      Undef.Set( out r_hzm );
    }

    /// <summary>
    /// Clears only the base relations and the five r_ fields, leaving attribute values such as gfk
    /// or bja untouched.
    /// </summary>
    public override void InitRel()
    {
      base.InitRel();
      Undef.Set( out r_za );
      Undef.Set( out r_hat );
      Undef.Set( out r_geh );
      Undef.Set( out r_ghz );
      Undef.Set( out r_hzm );
    }

    /// <summary>
    /// Plain pass-through with no check, so any string, null included, is stored as given. Category
    /// groups it in a property grid, and SelectEditor is attached as its UITypeEditor.
    /// </summary>
    [System.ComponentModel.Category( "AX_Gebaeude" )]
    [System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string gebaeudefunktion
    {
      get
      {
        return gfk;
      }
      set
      {
        gfk = value;
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    [System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string weitereGebaeudefunktion
    {
      get
      {
        return wgf;
      }
      set
      {
        wgf = value;
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    public string name
    {
      get
      {
        return nam;
      }
      set
      {
        nam = value;
      }
    }

    /// <summary>
    /// The first read creates an empty AX_Nutzung_Gebaeude, so this getter never returns null. That
    /// object still counts as absent in IsUndef and FillXml while its own IsUndef is true.
    /// Assigning null restores the lazy state.
    /// </summary>
    [System.ComponentModel.Category( "AX_Gebaeude" )]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_Nutzung_Gebaeude nutzung
    {
      get
      {
        if( ntz == null )
        {
          ntz = new AX_Nutzung_Gebaeude();
        }
        return ntz;
      }
      set
      {
        ntz = value;
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    [System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string bauweise
    {
      get
      {
        return baw;
      }
      set
      {
        baw = value;
      }
    }

    /// <summary>
    /// Returns null while aog holds the Undef sentinel, and assigning null stores the sentinel
    /// again, so a null written here reads back as null. The other int, bool and double properties
    /// below follow the same pattern.
    /// </summary>
    [System.ComponentModel.Category( "AX_Gebaeude" )]
    public int? anzahlDerOberirdischenGeschosse
    {
      get
      {
        if( Undef.Is( aog ) )
        {
          return null;
        }
        return aog;
      }
      set
      {
        if( value == null )
        {
          Undef.Set( out aog );
        }
        else
        {
          aog = value.Value;
        }
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    public int? anzahlDerUnterirdischenGeschosse
    {
      get
      {
        if( Undef.Is( aug ) )
        {
          return null;
        }
        return aug;
      }
      set
      {
        if( value == null )
        {
          Undef.Set( out aug );
        }
        else
        {
          aug = value.Value;
        }
      }
    }

    /// <summary>
    /// Reading and writing follow the nullable pattern above, but FillXml writes the hochhaus
    /// element only when hoh is true.
    /// </summary>
    [System.ComponentModel.Category( "AX_Gebaeude" )]
    public bool? hochhaus
    {
      get
      {
        if( Undef.Is( hoh ) )
        {
          return null;
        }
        return hoh;
      }
      set
      {
        if( value == null )
        {
          Undef.Set( out hoh );
        }
        else
        {
          hoh = value.Value;
        }
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    public double? objekthoehe
    {
      get
      {
        if( Undef.Is( hho ) )
        {
          return null;
        }
        return hho;
      }
      set
      {
        if( value == null )
        {
          Undef.Set( out hho );
        }
        else
        {
          hho = value.Value;
        }
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    [System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string dachform
    {
      get
      {
        return daf;
      }
      set
      {
        daf = value;
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    [System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string zustand
    {
      get
      {
        return zus;
      }
      set
      {
        zus = value;
      }
    }

    /// <summary>
    /// FromXml parses this area with Alkis.StrToDouble, and FillXml writes it through
    /// Alkis.DoubleToStr, so those helpers decide the text format in both directions.
    /// </summary>
    [System.ComponentModel.Category( "AX_Gebaeude" )]
    public double? geschossflaeche
    {
      get
      {
        if( Undef.Is( gfl ) )
        {
          return null;
        }
        return gfl;
      }
      set
      {
        if( value == null )
        {
          Undef.Set( out gfl );
        }
        else
        {
          gfl = value.Value;
        }
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    public double? grundflaeche
    {
      get
      {
        if( Undef.Is( grf ) )
        {
          return null;
        }
        return grf;
      }
      set
      {
        if( value == null )
        {
          Undef.Set( out grf );
        }
        else
        {
          grf = value.Value;
        }
      }
    }

    /// <summary>
    /// Held as a string, unlike the numeric areas above, so FromXml copies the element text and
    /// FillXml writes it back without conversion.
    /// </summary>
    [System.ComponentModel.Category( "AX_Gebaeude" )]
    public string umbauterRaum
    {
      get
      {
        return ura;
      }
      set
      {
        ura = value;
      }
    }

    /// <summary>
    /// FromXml fills bja through Alkis.StrToInt. This class does no range check and stores whatever
    /// that helper returns.
    /// </summary>
    [System.ComponentModel.Category( "AX_Gebaeude" )]
    public int? baujahr
    {
      get
      {
        if( Undef.Is( bja ) )
        {
          return null;
        }
        return bja;
      }
      set
      {
        if( value == null )
        {
          Undef.Set( out bja );
        }
        else
        {
          bja = value.Value;
        }
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    [System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string lageZurErdoberflaeche
    {
      get
      {
        return ofl;
      }
      set
      {
        ofl = value;
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    public string dachart
    {
      get
      {
        return daa;
      }
      set
      {
        daa = value;
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    [System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string dachgeschossausbau
    {
      get
      {
        return dga;
      }
      set
      {
        dga = value;
      }
    }

    [System.ComponentModel.Category( "AX_Gebaeude" )]
    public string gebaeudekennzeichen
    {
      get
      {
        return gkn;
      }
      set
      {
        gkn = value;
      }
    }

    /// <summary>
    /// Uses the same lazy creation as nutzung: the first read builds an empty
    /// AX_DQMitDatenerhebung, which FillXml skips while its IsUndef returns true.
    /// </summary>
    [System.ComponentModel.Category( "AX_Gebaeude" )]
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public AX_DQMitDatenerhebung qualitaetsangaben
    {
      get
      {
        if( qag == null )
        {
          qag = new AX_DQMitDatenerhebung();
        }
        return qag;
      }
      set
      {
        qag = value;
      }
    }

    /// <summary>
    /// Browsable(false) hides these relation properties from the property grid. They stay public,
    /// so code can still read or replace the whole collected link string.
    /// </summary>
    [System.ComponentModel.Category( "Relationen" )]
    [System.ComponentModel.Browsable( false )]
    public string zeigtAuf
    {
      get
      {
        return r_za;
      }
      set
      {
        r_za = value;
      }
    }

    [System.ComponentModel.Category( "Relationen" )]
    [System.ComponentModel.Browsable( false )]
    public string hat
    {
      get
      {
        return r_hat;
      }
      set
      {
        r_hat = value;
      }
    }

    [System.ComponentModel.Category( "Relationen" )]
    [System.ComponentModel.Browsable( false )]
    public string gehoert
    {
      get
      {
        return r_geh;
      }
      set
      {
        r_geh = value;
      }
    }

    [System.ComponentModel.Category( "Relationen" )]
    [System.ComponentModel.Browsable( false )]
    public string gehoertZu
    {
      get
      {
        return r_ghz;
      }
      set
      {
        r_ghz = value;
      }
    }

    [System.ComponentModel.Category( "Relationen" )]
    [System.ComponentModel.Browsable( false )]
    public string haengtZusammenMit
    {
      get
      {
        return r_hzm;
      }
      set
      {
        r_hzm = value;
      }
    }

    /// <summary>
    /// Returns true only when the base part and every field here are undefined. The first defined
    /// field breaks the chain and falls through to false. For ntz and qag, both null and an
    /// instance whose own IsUndef is true count as undefined, so merely reading nutzung or
    /// qualitaetsangaben does not make the building defined.
    /// </summary>
    public override bool IsUndef()
    {
      if (base.IsUndef())
      {
        if( Undef.Is( gfk ) )
        {
          if( Undef.Is( wgf ) )
          {
            if( Undef.Is( nam ) )
            {
              if( ntz == null || ntz.IsUndef() )
              {
                if( Undef.Is( baw ) )
                {
                  if( Undef.Is( aog ) )
                  {
                    if( Undef.Is( aug ) )
                    {
                      if( Undef.Is( hoh ) )
                      {
                        if( Undef.Is( hho ) )
                        {
                          if( Undef.Is( daf ) )
                          {
                            if( Undef.Is( zus ) )
                            {
                              if( Undef.Is( gfl ) )
                              {
                                if( Undef.Is( grf ) )
                                {
                                  if( Undef.Is( ura ) )
                                  {
                                    if( Undef.Is( bja ) )
                                    {
                                      if( Undef.Is( ofl ) )
                                      {
                                        if( Undef.Is( daa ) )
                                        {
                                          if( Undef.Is( dga ) )
                                          {
                                            if( Undef.Is( gkn ) )
                                            {
                                              if( qag == null || qag.IsUndef() )
                                              {
                                                if( Undef.Is( r_za ) )
                                                {
                                                  if( Undef.Is( r_hat ) )
                                                  {
                                                    if( Undef.Is( r_geh ) )
                                                    {
                                                      if( Undef.Is( r_ghz ) )
                                                      {
                                                        if( Undef.Is( r_hzm ) )
                                                        {
                                                          return true;
                                                        }
                                                      }
                                                    }
                                                  }
                                                }
                                              }
                                            }
                                          }
                                        }
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      // Reached as soon as any test in the chain above fails.
      return false;
    }

    /// <summary>
    /// Matches children by local name only, so namespace prefixes do not matter, and children with
    /// other names are skipped. No Init is done here. On an already filled object, fields without a
    /// matching child keep their earlier values, and the r_ fields are handed to AddRel with what
    /// they already hold. Scalar fields with a matching child are overwritten, so the last of
    /// several such elements wins.
    /// </summary>
    public override void FromXml( XElement xeParent )
    {
      base.FromXml( xeParent );
      // The field is reset to an empty string before the loop so the repeated elements below can
      // be appended to it. Without such an element wgf stays "", which is the undefined string.
      wgf = "";
      foreach( XElement xeChild in xeParent.Elements() )
      {
        if( xeChild.Name.LocalName == "gebaeudefunktion" )
        {
          gfk = xeChild.Value;
        }
        else if( xeChild.Name.LocalName == "weitereGebaeudefunktion" )
        {
          // Passes the text gathered so far and the new value to Alkis.CatAttr and keeps the
          // result, so each repeated element goes through CatAttr together with the outcome of the
          // previous one.
          wgf = Alkis.CatAttr( wgf, xeChild.Value );
        }
        else if( xeChild.Name.LocalName == "name" )
        {
          nam = xeChild.Value;
        }
        else if( xeChild.Name.LocalName == "nutzung" )
        {
          // An existing instance, for example one created by the nutzung getter or by an earlier
          // nutzung element, is refilled through its own FromXml instead of being replaced.
          if( ntz == null )
          {
            ntz = new AX_Nutzung_Gebaeude( xeChild );
          }
          else
          {
            ntz.FromXml( xeChild );
          }
        }
        else if( xeChild.Name.LocalName == "bauweise" )
        {
          baw = xeChild.Value;
        }
        else if( xeChild.Name.LocalName == "anzahlDerOberirdischenGeschosse" )
        {
          // The value returned by Alkis.StrToInt goes straight into aog. No range check happens
          // here, so zero or negative counts are kept as given.
          aog = Alkis.StrToInt( xeChild.Value );
        }
        else if( xeChild.Name.LocalName == "anzahlDerUnterirdischenGeschosse" )
        {
          aug = Alkis.StrToInt( xeChild.Value );
        }
        else if( xeChild.Name.LocalName == "hochhaus" )
        {
          hoh = Alkis.StrToBool( xeChild.Value );
        }
        else if( xeChild.Name.LocalName == "objekthoehe" )
        {
          hho = Alkis.StrToDouble( xeChild.Value );
        }
        else if( xeChild.Name.LocalName == "dachform" )
        {
          daf = xeChild.Value;
        }
        else if( xeChild.Name.LocalName == "zustand" )
        {
          zus = xeChild.Value;
        }
        else if( xeChild.Name.LocalName == "geschossflaeche" )
        {
          gfl = Alkis.StrToDouble( xeChild.Value );
        }
        else if( xeChild.Name.LocalName == "grundflaeche" )
        {
          grf = Alkis.StrToDouble( xeChild.Value );
        }
        else if( xeChild.Name.LocalName == "umbauterRaum" )
        {
          ura = xeChild.Value;
        }
        else if( xeChild.Name.LocalName == "baujahr" )
        {
          bja = Alkis.StrToInt( xeChild.Value );
        }
        else if( xeChild.Name.LocalName == "lageZurErdoberflaeche" )
        {
          ofl = xeChild.Value;
        }
        else if( xeChild.Name.LocalName == "dachart" )
        {
          daa = xeChild.Value;
        }
        else if( xeChild.Name.LocalName == "dachgeschossausbau" )
        {
          dga = xeChild.Value;
        }
        else if( xeChild.Name.LocalName == "gebaeudekennzeichen" )
        {
          gkn = xeChild.Value;
        }
        else if( xeChild.Name.LocalName == "qualitaetsangaben" )
        {
          if( qag == null )
          {
            qag = new AX_DQMitDatenerhebung( xeChild );
          }
          else
          {
            qag.FromXml( xeChild );
          }
        }
        else if( xeChild.Name.LocalName == "zeigtAuf" )
        {
          // Only the href attribute, read through Alkis.Attribute, is used. The element's text
          // content is ignored.
          Alkis.AddRel( ref r_za, Alkis.Attribute( xeChild, "href" ) );
        }
        else if( xeChild.Name.LocalName == "hat" )
        {
          Alkis.AddRel( ref r_hat, Alkis.Attribute( xeChild, "href" ) );
        }
        else if( xeChild.Name.LocalName == "gehoert" )
        {
          Alkis.AddRel( ref r_geh, Alkis.Attribute( xeChild, "href" ) );
        }
        else if( xeChild.Name.LocalName == "gehoertZu" )
        {
          Alkis.AddRel( ref r_ghz, Alkis.Attribute( xeChild, "href" ) );
        }
        else if( xeChild.Name.LocalName == "haengtZusammenMit" )
        {
          Alkis.AddRel( ref r_hzm, Alkis.Attribute( xeChild, "href" ) );
        }
      }
    }

    /// <summary>
    /// Appends children to xeParent after those written by the base class, in the fixed order
    /// below. Ints and strings go to Alkis.Element directly, while doubles and the bool are turned
    /// into text by Alkis helpers first. Nested objects are serialized through their own ToXml with
    /// the element name passed in.
    /// </summary>
    public override void FillXml( XElement xeParent )
    {
      base.FillXml( xeParent );
      if( Undef.Is( gfk ) == false )
      {
        xeParent.Add( Alkis.Element( "gebaeudefunktion", gfk ) );
      }
      if( Undef.Is( wgf ) == false )
      {
        xeParent.Add( Alkis.Element( "weitereGebaeudefunktion", wgf ) );
      }
      if( Undef.Is( nam ) == false )
      {
        xeParent.Add( Alkis.Element( "name", nam ) );
      }
      if( ntz != null && ntz.IsUndef() == false )
      {
        xeParent.Add( ntz.ToXml( "nutzung" ) );
      }
      if( Undef.Is( baw ) == false )
      {
        xeParent.Add( Alkis.Element( "bauweise", baw ) );
      }
      if( Undef.Is( aog ) == false )
      {
        xeParent.Add( Alkis.Element( "anzahlDerOberirdischenGeschosse", aog ) );
      }
      if( Undef.Is( aug ) == false )
      {
        xeParent.Add( Alkis.Element( "anzahlDerUnterirdischenGeschosse", aug ) );
      }
      // Unlike the other fields, this test does not use Undef.Is. The element is written only when
      // hoh is true, so a false value produces no hochhaus element.
      if( hoh == true )
      {
        xeParent.Add( Alkis.Element( "hochhaus", Alkis.BoolToStr( hoh ) ) );
      }
      if( Undef.Is( hho ) == false )
      {
        xeParent.Add( Alkis.Element( "objekthoehe", Alkis.DoubleToStr( hho ) ) );
      }
      if( Undef.Is( daf ) == false )
      {
        xeParent.Add( Alkis.Element( "dachform", daf ) );
      }
      if( Undef.Is( zus ) == false )
      {
        xeParent.Add( Alkis.Element( "zustand", zus ) );
      }
      if( Undef.Is( gfl ) == false )
      {
        xeParent.Add( Alkis.Element( "geschossflaeche", Alkis.DoubleToStr( gfl ) ) );
      }
      if( Undef.Is( grf ) == false )
      {
        xeParent.Add( Alkis.Element( "grundflaeche", Alkis.DoubleToStr( grf ) ) );
      }
      if( Undef.Is( ura ) == false )
      {
        xeParent.Add( Alkis.Element( "umbauterRaum", ura ) );
      }
      if( Undef.Is( bja ) == false )
      {
        xeParent.Add( Alkis.Element( "baujahr", bja ) );
      }
      if( Undef.Is( ofl ) == false )
      {
        xeParent.Add( Alkis.Element( "lageZurErdoberflaeche", ofl ) );
      }
      if( Undef.Is( daa ) == false )
      {
        xeParent.Add( Alkis.Element( "dachart", daa ) );
      }
      if( Undef.Is( dga ) == false )
      {
        xeParent.Add( Alkis.Element( "dachgeschossausbau", dga ) );
      }
      if( Undef.Is( gkn ) == false )
      {
        xeParent.Add( Alkis.Element( "gebaeudekennzeichen", gkn ) );
      }
      if( qag != null && qag.IsUndef() == false )
      {
        xeParent.Add( qag.ToXml( "qualitaetsangaben" ) );
      }
      // Relations come last, and Gml.ElementLinks receives the parent element, the relation name
      // and the whole collected field, adding whatever link elements it builds to xeParent.
      if( Undef.Is( r_za ) == false )
      {
        Gml.ElementLinks( xeParent, "zeigtAuf", r_za );
      }
      if( Undef.Is( r_hat ) == false )
      {
        Gml.ElementLinks( xeParent, "hat", r_hat );
      }
      if( Undef.Is( r_geh ) == false )
      {
        Gml.ElementLinks( xeParent, "gehoert", r_geh );
      }
      if( Undef.Is( r_ghz ) == false )
      {
        Gml.ElementLinks( xeParent, "gehoertZu", r_ghz );
      }
      if( Undef.Is( r_hzm ) == false )
      {
        Gml.ElementLinks( xeParent, "haengtZusammenMit", r_hzm );
      }
    }
  }
}
