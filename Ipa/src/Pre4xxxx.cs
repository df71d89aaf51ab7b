/*
 * Maps vegetation, surface-material and point objects read from XML onto output codes. Each class
 * follows the same sequence: Init stores the object's XML and copies selected child element values
 * into string fields, GetSn turns those codes into one code or two semicolon-separated codes held
 * in the inherited sgn field, and SetPre issues PPO and TPO calls chosen from the same codes plus
 * any name. Classes without an Init override read the name from m_xeAx themselves when SetPre
 * runs. Codes that no branch recognises leave sgn unchanged and produce no call.
 */
using System.Xml.Linq;

namespace Ipa
{
  /// <summary>
  /// Vegetation
  /// </summary>
  public class Pre43001 : Pre0
  {
    /// <summary>
    /// These hold the raw vegetationsmerkmal and name values. Init resets them to "" so that GetSn
    /// and SetPre can compare against "" when the element is absent, instead of meeting null.
    /// </summary>
    string veg;
    string nam;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);

      veg = "";
      nam = "";

      // Only direct child elements are examined, and they are matched by local name, so any XML
      // namespace is ignored. Unknown elements are skipped, and a repeated element keeps its last
      // value.
      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "vegetationsmerkmal": veg = xeAttr.Value; break;
            case "name": nam = xeAttr.Value; break;
          }
        }
      }
    }

    public override string GetSn()
    {
      // An absent feature ("") falls into the first group with 1010 to 1013, so an object without
      // a vegetation code still gets "2515;1409". Example: veg "1051" matches the second group and
      // returns "2515;1406". A code such as "1100" matches nothing and returns sgn as it stood
      // before the call.
      if (veg == "" || veg == "1010" || veg == "1011" || veg == "1012" || veg == "1013")
        sgn = "2515;1409";
      else if (veg == "1020" || veg == "1021" || veg == "1030" || veg == "1031"
            || veg == "1040" || veg == "1050" || veg == "1051" || veg == "1052")
        sgn = "2515;1406";
      else if (veg == "1200")
        sgn = "2515;1404";

      return sgn;
    }

    public override void SetPre()
    {
      Attr = "VEG";
      // At most one symbol call is made per object. "" and "1010" match no branch here, so they
      // get a GetSn result but no PPO call. "1200" is the only case that uses TPO with literal
      // text instead of PPO.
      if (veg == "1011")
        PPO("3440");
      else if (veg == "1012")
        PPO("3442");
      else if (veg == "1013")
        PPO("3444");
      else if (veg == "1020")
        PPO("3413");
      else if (veg == "1021")
        PPO("3441");
      else if (veg == "1030")
        PPO("3421");
      else if (veg == "1031")
        PPO("3446");
      else if (veg == "1040")
        PPO("3448");
      else if (veg == "1050")
        PPO("3450");
      else if (veg == "1051")
        PPO("3452");
      else if (veg == "1052")
        PPO("3454");
      else if (veg == "1200")
        TPO("4100", "Brache");

      // The name is emitted whatever the vegetation code is, and "NAM" is passed as the first
      // argument instead of reassigning Attr.
      if (nam != "")
        TPO("NAM", "4208", nam);
    }
  }

  /// <summary>
  /// Sumpf
  /// </summary>
  public class Pre43002 : Pre0
  {
    string veg;
    string nam;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);

      veg = "";
      nam = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "vegetationsmerkmal": veg = xeAttr.Value; break;
            case "name": nam = xeAttr.Value; break;
          }
        }
      }
    }

    public override string GetSn()
    {
      // Returns the same pair for every object, whatever its vegetation code.
      return "2517;1414";
    }

    public override void SetPre()
    {
      Attr = "VEG";
      // "1300", "1310" and "1320" share one code. Any other non-empty value produces no PPO call,
      // but the name below is still handled.
      if (veg == "")
        PPO("3456");
      else if (veg == "1100")
        PPO("3458");
      else if (veg == "1200")
        PPO("3460");
      else if (veg == "1300" || veg == "1310" || veg == "1320")
        PPO("3462");

      if (nam != "")
        TPO("NAM", "4208", nam);
    }
  }

  /// <summary>
  /// Gehölz
  /// </summary>
  public class Pre43003 : Pre0
  {
    string veg;
    string nam;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);

      veg = "";
      nam = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "vegetationsmerkmal": veg = xeAttr.Value; break;
            case "name": nam = xeAttr.Value; break;
          }
        }
      }
    }

    public override string GetSn()
    {
      return "2517;1414";
    }

    public override void SetPre()
    {
      Attr = "VEG";
      // Only an empty feature and "1400" are recognised. The name uses 4209 here, unlike 4208 in
      // the two classes above.
      if (veg == "")
        PPO("3470");
      else if (veg == "1400")
        PPO("3472");

      if (nam != "")
        TPO("NAM", "4209", nam);
    }
  }

  /// <summary>
  /// Heide
  /// </summary>
  public class Pre43004 : Pre0
  {
    public override string GetSn()
    {
      return "2515;1404";
    }

    public override void SetPre()
    {
      // There is no Init override, so the name is read from m_xeAx on every SetPre call instead of
      // being kept in a field.
      string nam = PreBase.GetValue(m_xeAx, "name");
      PPO("Heide", "3474");
      if (nam != "")
        TPO("NAM", "4209", nam);
    }
  }

  /// <summary>
  /// Moor
  /// </summary>
  public class Pre43005 : Pre0
  {
    public override string GetSn()
    {
      return "2515;1404";
    }

    public override void SetPre()
    {
      string nam = PreBase.GetValue(m_xeAx, "name");
      PPO("Moor", "3476");
      if (nam != "")
        TPO("NAM", "4209", nam);
    }
  }

  /// <summary>
  /// Sumpf
  /// </summary>
  public class Pre43006 : Pre0
  {
    public override string GetSn()
    {
      return "2515;1404";
    }

    public override void SetPre()
    {
      string nam = PreBase.GetValue(m_xeAx, "name");
      PPO("Sumf", "3478");
      if (nam != "")
        TPO("NAM", "4209", nam);
    }
  }

  /// <summary>
  /// Oberflächenmaterial
  /// </summary>
  public class Pre43007 : Pre0
  {
    /// <summary>
    /// GetSn uses ofm and fkt together, while SetPre uses only ofm and nam.
    /// </summary>
    string ofm;
    string nam;
    string fkt;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);

      ofm = "";
      nam = "";
      fkt = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "oberflaechenmaterial": ofm = xeAttr.Value; break;
            case "name": nam = xeAttr.Value; break;
            case "funktion": fkt = xeAttr.Value; break;
          }
        }
      }
    }

    public override string GetSn()
    {
      // fkt picks the branch first, and ofm matters only when fkt is empty or "1000". Example: fkt
      // "" with ofm "1120" gives "2518", and fkt "1200" gives "2515;1406" whatever ofm is. fkt
      // "1300", or fkt "" with ofm "1050", leaves sgn unchanged.
      if (fkt == "" || fkt == "1000") // Glatte Oberfläche
      {
        if (ofm == "" || ofm == "1010" || ofm == "1020" || ofm == "1030" || ofm == "1040")
          sgn = "2515";
        else if (ofm == "1110" || ofm == "1120")
          sgn = "2518";
      }
      else if (fkt == "1100" || fkt == "1110" || fkt == "1120" || fkt == "1200")
        sgn = "2515;1406";

      return sgn;
    }

    public override void SetPre()
    {
      Attr = "OFM";
      if (ofm == "")
        PPO("3480");
      else if (ofm == "1010")
        PPO("3481");
      else if (ofm == "1020")
        PPO("3482");
      else if (ofm == "1030")
        PPO("3483");
      else if (ofm == "1040")
        PPO("3484");
      else if (ofm == "1110" || ofm == "1120")
        PPO("3486");

      if (nam != "")
      {
        Attr = "NAM";
        // The name code follows the same split as the symbol above: ofm "1110" and "1120" use
        // 4151, and every other value, including "", uses 4150.
        if (ofm == "1110" || ofm == "1120")
          TPO("4151", nam);
        else
          TPO("4150", nam);
      }
    }
  }

  /// <summary>
  /// Punktobjekte
  /// Fließpfeil
  /// </summary>
  public class Pre44001 : Pre0
  {
    string fkt;
    string zus;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);

      fkt = "";
      zus = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "funktion": fkt = xeAttr.Value; break;
            case "zustand": zus = xeAttr.Value; break;
          }
        }
      }
    }

    public override string GetSn()
    {
      // Any zus other than "4000" returns "2518;1410", so fkt is consulted only for zus "4000". In
      // that case only fkt "8300" yields "2519", and any other fkt leaves sgn unchanged.
      if (zus == "" || zus != "4000")
        sgn = "2518;1410";
      else if (fkt == "8300")
        sgn = "2519";
      return sgn;
    }

    public override void SetPre()
    {
      // Follows the same split as GetSn: objects not in state "4000" get the 3488 call, and
      // objects in state "4000" get 3490 only when fkt is "8300".
      if (zus != "4000")
        PPO("Fließpfeil", "3488");
      else if (fkt == "8300" && zus == "4000")
        PPO("FKT", "3490");
    }
  }

  /// <summary>
  /// Bodenschätzungspunkt
  /// </summary>
  public class Pre44005 : Pre0
  {
    public override string GetSn()
    {
      return "2518;1410";
    }

    public override void SetPre()
    {
      string nam = PreBase.GetValue(m_xeAx, "name");

      // The symbol is emitted for every object; only the name depends on the XML.
      PPO("FKT", "3490");
      if (nam != "")
        TPO("NAM", "4211", nam);
    }
  }

  /// <summary>
  /// Turmwindrad
  /// </summary>
  public class Pre44006 : Pre0
  {
    string hyd;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);

      hyd = "";
      // The lookup runs only when XML is present. Otherwise hyd stays "" and GetSn returns
      // "2518;1410".
      if (m_xeAx != null)
        hyd = PreBase.GetValue(m_xeAx, "hydrologischesMerkmal");
    }

    public override string GetSn()
    {
      // "2000" changes only the first of the two codes. Any other non-empty value leaves sgn
      // unchanged.
      if (hyd == "")
        sgn = "2518;1410";
      else if (hyd == "2000")
        sgn = "2520;1410";
      return sgn;
    }

    public override void SetPre()
    {
      PPO("FKT", "3490");
    }
  }

  /// <summary>
  /// Naturdenkmal
  /// </summary>
  public class Pre44007 : Pre0
  {
    public override string GetSn()
    {
      return "2518;1410";
    }

    public override void SetPre()
    {
      string nam = PreBase.GetValue(m_xeAx, "name");
      PPO("FKT", "3490");
      if (nam != "")
        TPO("NAM", "4286", nam);
    }
  }
}
