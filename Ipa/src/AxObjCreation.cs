/*
 * Builds AX objects by reflection from a class name looked up in the Ipa namespace and fills them
 * from an XML element when one is given. It also tests whether such a class implements IGraph.
 */
using System;
using System.Windows;
using System.Xml.Linq;

using CydaTo;

namespace Ipa
{
  /// <summary>
  /// erzeugt AX_Objekte anhand ihres Klassennamens
  /// </summary>
  public static class AxObjCreation
  {
    /// --------------------
    /// Create()
    /// 
    /// <param name="axName"></param>
    /// <param name="xeSource"></param>
    /// <returns></returns>
    /// 
    public static AA_Objekt Create( string axName, XElement xeSource )
    {
      AA_Objekt axObj = null;
      object obj = null;

      // Type.GetType with a bare namespace-qualified name searches only the calling assembly and
      // the core library. An unknown name yields null, which leads to the message box and a null
      // return.
      Type type = Type.GetType( "Ipa." + axName );
      if( type != null )
        obj = Activator.CreateInstance( type );
      if( obj != null )
      {
        axObj = obj as AA_Objekt;
        if( xeSource != null )
          axObj.FromXml( xeSource );
      }
      else
        MessageBox.Show( "Das Objekt '" + axName + "' ist im Programm noch nicht definiert!" );

      return axObj;
    } // Create()

    /// --------------------
    /// IsGraph()
    /// 
    /// <param name="axName"></param>
    /// <returns></returns>
    /// 
    public static bool IsGraph( string axName )
    {
      return Type.GetType( "Ipa." + axName ).GetInterface( "IGraph" ) != null;
    } // IsGraph()
  }
}
