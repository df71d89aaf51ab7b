using System;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace Ipa
{
  /// <summary>
  /// Writes one project as seven binary files sharing a base name; OpenFiles must precede any Write
  /// call, and CloseFiles flushes and releases all of them.
  /// </summary>
  public class ImportData
  {
    private BinaryWriter m_dat;
    private BinaryWriter m_inx;
    private BinaryWriter m_geo;
    private BinaryWriter m_pnt;
    private BinaryWriter m_pot;
    private BinaryWriter m_pre;
    private BinaryWriter m_lag;

    private long m_count;
    private byte[] m_bytes;

    public string Crs;

    #region Methoden

    public void OpenFiles(string projDir, string projName)
    {
      string filename = projDir + "\\" + projName;

      // m_count is the byte offset of the next record in the dat file, stored in the index so
      // records can be located.
      m_count = 0;
      Crs = "";

      m_dat = new BinaryWriter(File.Create(filename + ".dat"));
      m_inx = new BinaryWriter(File.Create(filename + ".inx"));
      m_pnt = new BinaryWriter(File.Create(filename + ".pnt"));
      m_pot = new BinaryWriter(File.Create(filename + ".pot"));
      m_geo = new BinaryWriter(File.Create(filename + ".geo"));
      m_pre = new BinaryWriter(File.Create(filename + ".pre"));
      m_lag = new BinaryWriter(File.Create(filename + ".lag"));
    }

    public void CloseFiles()
    {
      m_dat.Close();
      m_inx.Close();
      m_pnt.Close();
      m_pot.Close();
      m_geo.Close();
      m_pre.Close();
      m_lag.Close();
    }

    /// <summary>
    /// Schreibt ein AX-Objekt in die statisch anzulegende dat-Datei und ggf. in die inx-Datei.
    /// Rückgabe: Anzahl der geschriebenen Bytes
    /// </summary>
    /// <param name="xeAx">XElement-Hierarchie des Geo-Attributs</param>
    /// <param name="bwAx">BinaryWriter-Objekt der Ausgabedatei</param>
    public long WriteAx(XElement xeAx, BinaryWriter bwAx, BinaryWriter bwInx, long count)
    {
      // Record layout: a char tag, an Int32 length and the text bytes in the system default
      // encoding. The tag 'A' is one byte in BinaryWriter's default UTF-8, so the record size is
      // len + 5, e.g. 120 text bytes give 125.
      m_bytes = System.Text.Encoding.Default.GetBytes(xeAx.ToString());
      int len = m_bytes.Length;
      bwAx.Write('A');  // Objektart: Ax
      bwAx.Write(len);  // Länge des nachfolgenden Datensatzes.
      bwAx.Write(m_bytes, 0, len);
      int lenData = len;

      // Inx-Datei muss nur für die dat-Datei erzeugt werden
      if (bwInx != null)
      {
        string axNo = AxTypeData.DecodeAxNoToStr(xeAx.Name.LocalName);
        string axId = Alkis.Attribute(xeAx, "id");

        // Index record: tag 'I', the Int64 dat offset, then the length-prefixed text "type;id".
        m_bytes = System.Text.Encoding.Default.GetBytes(axNo + ";" + axId);
        len = m_bytes.Length;
        bwInx.Write('I'); //Objektartkennung: Ident

        bwInx.Write(count);
        bwInx.Write(len);
        bwInx.Write(m_bytes, 0, len);
      }
      return lenData + 5;
    }

    public void WriteDat(XElement xeAx)
    {
      // The offset is advanced by the returned record size, so each index entry points at the
      // start of its dat record.
      m_count += WriteAx(xeAx, m_dat, m_inx, m_count);
    }

    public void WriteGeo(XElement xeAx)
    {
      WriteAx(xeAx, m_geo, null, 0);
    }

    public void WritePnt(XElement xeAx)
    {
      WriteAx(xeAx, m_pnt, null, 0);
    }
    /// <summary>
    /// Im Gegensatz zu den anderen Dateien wird in der Pot-Datei eine andere Element-Struktur aufgebaut.
    ///
    /// Adv_punktort
    ///   |
    ///   +   dient nur als Container
    /// position
    ///   |
    ///   +   Ident ( Element der Punktkennung)
    ///   |
    /// Point
    /// 
    /// Die für die Darstellung notwendigen Elemente werden selbst zusammengebaut
    /// </summary>
    /// <param name="xeAx"></param>
    public void WritePot(XElement xeAx)
    {
      XElement  xPos;
      XElement  xPnt;
      XElement  xIst;
      XElement  newElement;

      xPos = Alkis.ChildElement(xeAx, "position");
      xPnt = Alkis.ChildElement(xPos, "Point");
      XAttribute xa = xPnt.Attribute("srsName");
      if (xa == null)
      {
        // Falls back to the srsName on the first child geometry when Point carries none.
        xa = (xPnt.FirstNode as XElement).Attribute("srsName");
      }
      // Only positions without a reference system or whose system ends with Crs are written. With
      // Crs left at its reset value, every srsName qualifies.
      if (xa == null || (xa != null && xa.Value.EndsWith(Crs)))
      {
        string pntId = "";
        xPos = xPnt.FirstNode as XElement;
        newElement = new XElement(xeAx.Name, xeAx.FirstAttribute, xPos);
        xIst = Alkis.ChildElement(xeAx, "istTeilVon");
        // Points without an istTeilVon reference are not written at all.
        if (xIst != null)
        {
          pntId = Alkis.Attribute(xIst, "href");
          pntId = Alkis.RemovePrefix(pntId);
          newElement.Add(new XAttribute("pnt_id", pntId));
          WriteAx(newElement, m_pot, null, 0);
        }
      }
    }

    public void WritePre(XElement xeAp)
    {
      WriteAx(xeAp, m_pre, null, 0);
    }

    public void WriteLag(XElement xeAx)
    {
      WriteAx(xeAx, m_lag, null, 0);
    }
    #endregion Methoden
  }
}
