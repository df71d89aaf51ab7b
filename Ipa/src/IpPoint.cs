/*
 * Plain holder for one point found by a search: its type, point number and Y/X coordinates, each
 * readable and writable through a property.
 */
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Windows;

using CydaTo;

namespace Ipa
{
  /// <summary>
  /// class Point:
  /// contains the members of one point typ (KBS/LSt oder OS).
  /// </summary>
  public class IpPoint
  {
    /// --------------------
    /// construction from search data
    /// 
    public IpPoint( string typ, string id, double y, double x )
    {
      m_typ = typ;
      m_pntId = id;
      m_y = y;
      m_x = x;
    }

    /// --------------------
    /// properties
    /// 
    
    public string Typ
    {
      get { return m_typ; }
      set { m_typ = value; }
    }

    /// <summary>
    /// Punktnummer exposes the id passed as the constructor's second argument.
    /// </summary>
    public string Punktnummer
    {
      get { return m_pntId; }
      set { m_pntId = value; }
    }

    public double Y
    {
      get { return m_y; }
      set { m_y = value; }
    }

    public double X
    {
      get { return m_x; }
      set { m_x = value; }
    }

    #region members
    private string m_typ;
    private string m_pntId;
    private double m_y;
    private double m_x;

    #endregion

  }
}
