/*
 * Holds the class name and object id of one AX object as a changeable pair. Its string form is the
 * id alone, so a list that shows these items displays their ids.
 */
using System;
using System.Xml.XPath;

namespace Ipa
{
  /// <summary>
  /// class AxItem:
  /// contains the members of one AX-Object.
  /// </summary>
  public class AxItem
  {
    public string m_axName;
    public string m_oid;

    #region Constructors

    public AxItem( string axName, string oid )
    {
      m_axName = axName;
      m_oid = oid;
    }

    #endregion

    #region Properties

    public string AxName
    {
      get { return m_axName; }
      set { m_axName = value; }
    }
    public string Oid
    {
      get { return m_oid; }
      set { m_oid = value; }
    }
    #endregion

    #region Methods
    public override string ToString()
    {
      return m_oid;
    }

    #endregion
  } // Class AxItem

}
