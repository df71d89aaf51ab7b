/*
 * Shortens the default type text to the part after the last dot, so an object of type Ipa.AX_Platz
 * is displayed as AX_Platz.
 */
using System;

namespace Ipa
  {
  public class   IpaBase
    {
    public override string ToString()
      {
      int n;
      string s;
      s = base.ToString();
      if( ( n = s.LastIndexOf( '.' ) ) >= 0 )
        {
        n++;
        s = s.Substring( n , s.Length - n );
        }
      return s;
      }
    }
  }
