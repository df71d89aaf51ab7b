/*
 * Provides shared helpers for reading and writing the XML: elements created in one fixed
 * namespace, lookups by local name that ignore namespaces, attribute access, text conversions for
 * numbers, dates and positions, and joining multi-valued relations into ';'-separated strings.
 * Number and date conversions do not depend on the current culture, so files read and write the
 * same way on any machine. AddKooSys also reads and sets global state so that the coordinate
 * system attribute is added once.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Drawing.Design;
using System.Linq;

namespace Ipa
  {
  public static class   Alkis
    {
    public static XNamespace        ns = "http://www.adv-online.de/namespaces/adv/gid/6.0";
    /// <summary>
    /// Supplies the namespace as a plain xmlns attribute for the root element.
    /// </summary>
    public static XAttribute        AdvAttribute
    { get { return new XAttribute( "xmlns", ns.ToString() ); } }

    public static XName             Name( string localName )
      {
      return ns + localName;
      }

    public static XElement          Element( string localName )
      {
      return new XElement( ns + localName );
      }

    public static XElement          Element( string localName, string value )
      {
      return new XElement( ns + localName, value );
      }

    public static XElement          Element( string localName, int value )
      {
      return new XElement( ns + localName, value );
      }

    public static XElement          Element( string localName, XElement child )
      {
      return new XElement( ns + localName, child );
      }

    /// <summary>
    /// Searches all descendants, not only direct children, and compares only the local name, so
    /// elements from any namespace match.
    /// </summary>
    public static IEnumerable<XElement>  Elements( XElement xeAx, string strName )
      {
      return from xe in xeAx.Descendants()
             where xe.Name.LocalName == strName
             select xe;
      }

    /// <summary>
    /// Returns the first descendant with the given local name in document order, or null when there
    /// is none.
    /// </summary>
    public static XElement  Element( XElement xeAx, string strName )
      {
      XElement xeElem = null;
      foreach( XElement xe in Elements( xeAx, strName ) )
        {
        xeElem = xe;
        break; // erstes Element nehmen und Rest ignorieren
        }
      return xeElem;
      }

    public static XElement  ChildElement( XElement xeAx, string strName )
      {
      IEnumerable<XElement> Elements = from xe in xeAx.Elements()
                                       where xe.Name.LocalName == strName
                                       select xe;
      // Returns the first direct child with that local name, or null.
      if( Elements.Count() != 0 ) return Elements.First();
      return null;
      }

    public static IEnumerable<XElement> ChildElements( XElement xeAx, string strName )
    {
      IEnumerable<XElement> Elements = from xe in xeAx.Elements()
                                       where xe.Name.LocalName == strName
                                       select xe;
      return Elements;
    }

    /// <summary>
    /// Returns the value of the first attribute whose local name matches, ignoring its namespace.
    /// It returns "" when the element is null, has no attributes or has no such attribute.
    /// </summary>
    public static string  Attribute( XElement xe, string name )
      {
      string a = "";
      if( xe != null && xe.HasAttributes )
        foreach( XAttribute xa in xe.Attributes() )
          {
          if( xa.Name.LocalName == name )
            {
            a = xa.Value;
            break;
            }
          }
      return a;
      }

    public static XAttribute  FindAttr( XElement xe, string name )
      {
      XAttribute xa = null;
      if( xe != null && xe.HasAttributes )
        foreach( XAttribute x in xe.Attributes() )
          {
          if( x.Name.LocalName == name )
            {
            xa = x;
            break;
            }
          }
      return xa;
      }

    public static bool  IsAxObj( XElement element )
      {
      // An element counts as an object only if its name starts with AX_ and it has a non-empty id
      // attribute.
      return element.Name.LocalName.StartsWith( "AX_" ) && Attribute( element, "id" ) != "";
      }

    public static string    BoolToStr( bool x )
      {
      return x ? "true" : "false";
      }

    public static bool      StrToBool( string x )
      {
      // Only the exact text "true" gives true, so "True" or "1" give false.
      bool b = ( x == "true" );
      return b;
      }

    public static string    IntToStr( int x )
      {
      return string.Format( "{0}", x );
      }

    public static int       StrToInt( this string x )
      {
      return int.Parse( x );
      }

    public static double    StrToDouble( this string x )
      {
      // Turning a comma into a dot before parsing with the invariant culture lets both "12,5" and
      // "12.5" read as 12.5.
      return double.Parse( x.Replace( ',', '.' ), CultureInfo.InvariantCulture );
      }

    public static string    DoubleToStr( this double x )
      {
      // Always gives three decimals with a dot, for example 1234.5 becomes "1234.500". The comma
      // is replaced in case the current culture uses a decimal comma.
      return string.Format( "{0:0.000}", x ).Replace( ',', '.' );
      }

    public static string    FormatPos( double x )
      {
      return string.Format( "{0:0.000}", x ).Replace( ',', '.' );
      }

    public static DateTime  StrToDate( string x )
      {
      int i, pos = 0, len;
      int[] val = new int[3];
      // Reads fixed-width fields at offsets 0 (4 digits), 5 and 8 (2 digits each), skipping one
      // separator character after each field, so the text must use the YYYY-MM-DD layout.
      for( i = 0; i < 3 ; i++ ) // year, month, day
        {
        len = i == 0 ? 4 : 2;
        val[i] = int.Parse( x.Substring( pos, len ) );
        pos += len+1; //skip sep
        }
      return new DateTime( val[0], val[1], val[2] );
      }

    public static DateTime  StrToDateTime( string x )
      {
      int i, pos = 0, len, n;
      int[] val = new int[6];
      // Text longer than 10 characters is read as six fields at offsets 0, 5, 8, 11, 14 and 17.
      // Anything after the seconds, such as a time zone suffix, is ignored.
      n = x.Length > 10 ? 6 : 3;
      for( i = 0; i < n; i++ ) // year, month, day, hour, minute, second
        {
        len = i == 0 ? 4 : 2;
        val[i] = int.Parse( x.Substring( pos, len ) );
        pos += len+1; //skip sep
        }
      if( n == 3 ) return new DateTime( val[0], val[1], val[2] );
      return new DateTime( val[0], val[1], val[2], val[3], val[4], val[5] );
      }

    public static string    DateToStr( DateTime x )
      {
      // The sortable format puts the date in the first 10 characters, yyyy-MM-dd, so cutting there
      // drops the time.
      return string.Format( "{0:s}", x ).Substring( 0, 10 ); //skip time
      }

    public static string    DateTimeToStr( DateTime x )
      {
      // Writes the sortable yyyy-MM-ddTHH:mm:ss text and appends "Z". The DateTime value itself is
      // not converted.
      return string.Format( "{0:s}", x ) + "Z";
      }

    public static void      GetPos( XElement xe, out double x, out double y )
      {
      // Expects the element text to hold two numbers separated by one space. The first is x and
      // the second is y.
      string[] sp = xe.Value.Split( ' ' );
      x = StrToDouble( sp[ 0 ] );
      y = StrToDouble( sp[ 1 ] );
      }

    public static Point     StrToPoint( string sp )
      {
      string[] se = sp.Split( ' ' );
      return new Point( Alkis.StrToDouble( se[ 0 ] ), Alkis.StrToDouble( se[ 1 ] ) );
      }

    public static void      AddRel( ref string rel, string val )
      {
      // An empty value is ignored. Otherwise it is appended with a ';' separator once rel already
      // has content: "a" plus "b" gives "a;b".
      if( val != "" )
        {
        if( rel != "" ) rel += ";";
        rel += val;
        }
      }

    public static void      AddKooSys( XElement xeGml ) // der Einfachheit halber ein globaler Koo-Sys ...
      {
      // After the attribute has been added once, the global flag blocks further additions while it
      // stays set. Nothing is added when no coordinate system is configured.
      if( !GlobalData.KooSysSeted && GlobalData.KooSys != "" )
        {
        xeGml.Add( new XAttribute( "srsName", "urn:adv:crs:" + GlobalData.KooSys ) );
        GlobalData.KooSysSeted = true;
        }

      }

    public static string    RemovePrefix( string name )
      {
      // Keeps the text after the last colon, so "gml:Point" gives "Point". A name without a colon
      // is returned unchanged.
      int n = name.LastIndexOf( ':' );
      string s = "";
      if( n >= 0 )
        s = name.Substring( n + 1, name.Length-n-1 );
      else
        s = name;
      return s;
      }

    public static string    CatAttr( string attr, string x )
      { // in der AFIS-Datei kann GFK-Wert als "Multi-Attribut" ("Mehrfachauswahl") enthalten sein
      string s = attr;
      // Unlike AddRel, x is appended even when it is empty. "A" plus "B" gives "A;B", and "" plus
      // "B" gives "B".
      if( s != "" )
        {
        s += ";";
        }
      s += x;

      return s;
      }
    }
  }
