/*
 * Loads an XML style file into a lookup from each style element's Target attribute to that
 * element. When no file exists, it creates and saves an empty one with a Data_Style root. The
 * static constructor runs this once, and InitStyleFile can be called again to reread a changed
 * GlobalData.DataStyleFile. GetStyle returns null for any name without a style.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Windows.Controls;

using CydaTo;


namespace Ipa
{
  /// <summary>
  /// Verwaltet die Stildatei der Daten; jeder Stil wird über sein
  /// Attribut "Target" dem Namen einer Objektart zugeordnet.
  /// </summary>
  public static class IpDataStyle
  {
    static XDocument m_xdStyle;
    static string m_styleFile;
    static Dictionary<string,XElement> m_styles;

    /// --------------------
    /// IpDataStyle()
    /// 
    static IpDataStyle()
    {
      m_styleFile = GlobalData.DataStyleFile;
      m_styles = new Dictionary<string,XElement>();
      InitStyleFile();
    } // IpDataStyle()

    /// --------------------
    /// SaveXmlFile()
    /// 
    public static void SaveXmlFile()
    {
      m_xdStyle.Save( m_styleFile );
    } // SaveXmlFile()
    

    /// --------------------
    /// InitStyleFile()
    /// 
    public static void InitStyleFile()
    {
      m_styleFile = GlobalData.DataStyleFile;
      // Cleared before loading so that a reread replaces all entries. Dictionary.Add throws if two
      // styles share a Target.
      m_styles.Clear();
      if( File.Exists( m_styleFile ) )
      {
        m_xdStyle = XDocument.Load( m_styleFile );

        foreach( XElement xeStyle in m_xdStyle.Root.Elements() )
        {
          m_styles.Add( Alkis.Attribute( xeStyle, "Target" ), xeStyle );
        }
      }
      else
        CreateStyleFile();

    } // InitStyleFile()
    
    /// --------------------
    /// CreateStyleFile()
    /// 
    public static void CreateStyleFile()
    {
      m_xdStyle = new XDocument( new XElement( "Data_Style" ) );
      // A newly created file has no styles, so the lookup stays empty and every GetStyle call
      // returns null.
      SaveXmlFile();

    } // CreateStyleFile()
   

    /// --------------------
    /// GetStyle()
    /// 
    /// <param name="axName"></param>
    /// <returns></returns>
    /// 
    public static XElement GetStyle( string axName )
    {
      XElement xeStyle = null;
      m_styles.TryGetValue( axName, out xeStyle );
      return xeStyle;
    } // GetStyle()

  } //IpDataStyle
}
