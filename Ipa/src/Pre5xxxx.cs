/*
 * Maps structure, utility-line, sports, archaeological and water-related objects read from XML
 * onto output codes. Most classes store the object's XML in Init and copy selected child element
 * values (bauwerksfunktion, zustand, name and others) into string fields, which GetSn and SetPre
 * then read, so Init has to run first. GetSn sets the inherited sgn field from those codes and
 * returns it, leaving it unchanged for codes it does not list. SetPre issues PPO and TPO calls: it
 * sets Attr before the shorter call forms and passes a label such as "NAM" as the first argument
 * in the longer ones. Some codes are turned into text through GetSelVal wrappers rather than
 * literal strings.
 */
using System.Xml.Linq;

namespace Ipa
{
  /// <summary>
  /// Turbine,E-Umspannwerk
  /// </summary>
  public class Pre51001 : Pre0
  {
    /// <summary>
    /// Init resets all three to "" so that codes missing from the XML compare equal to "" in GetSn
    /// and SetPre.
    /// </summary>
    string bwf;
    string zus;
    string nam;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);
      bwf = "";
      nam = "";
      zus = "";

      if (m_xeAx != null)
      {
        // Child elements are matched by local name only. Unrecognised ones are ignored, and a
        // repeated element keeps its last value.
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "bauwerksfunktion": bwf = xeAttr.Value; break;
            case "name": nam = xeAttr.Value; break;
            case "zustand": zus = xeAttr.Value; break;
          }
        }
      }
    }

    /// <summary>
    /// Resolves a bauwerksfunktion code through GetSelVal. SetPre uses its result as the opening
    /// text for the first group of function codes.
    /// </summary>
    private string BWF(string code)
    {
      return GetSelVal("bauwerksfunktion", 1, code);
    }

    public override string GetSn()
    {
      // Every recognised function code yields "1501" for zus "2100" and "1502" for "2200". The
      // only difference between them is that the 1002/1009/1012/9998 group also treats an absent
      // zus like "2100". Example: bwf "1005" with no zustand leaves sgn unchanged, while bwf
      // "1009" with no zustand returns "1501". An unlisted bwf such as "1013" also leaves sgn
      // unchanged.
      if (bwf == "1001")
      {
        if (zus == "2100") // ausser Betrieb
          sgn = "1501";
        else if (zus == "2200") // zerstoert
          sgn = "1502";
      }
      else if (bwf == "1003")
      {
        if (zus == "2100") // ausser Betrieb
          sgn = "1501";
        else if (zus == "2200") // zerstoert
          sgn = "1502";
      }
      else if (bwf == "1004")
      {
        if (zus == "2100") // ausser Betrieb
          sgn = "1501";
        else if (zus == "2200") // zerstoert
          sgn = "1502";
      }
      else if (bwf == "1005")
      {
        if (zus == "2100") // ausser Betrieb
          sgn = "1501";
        else if (zus == "2200") // zerstoert
          sgn = "1502";
      }
      else if (bwf == "1006")
      {
        if (zus == "2100") // ausser Betrieb
          sgn = "1501";
        else if (zus == "2200") // zerstoert
          sgn = "1502";
      }
      else if (bwf == "1007")
      {
        if (zus == "2100") // ausser Betrieb
          sgn = "1501";
        else if (zus == "2200") // zerstoert
          sgn = "1502";
      }
      else if (bwf == "1008")
      {
        if (zus == "2100") // ausser Betrieb
          sgn = "1501";
        else if (zus == "2200") // zerstoert
          sgn = "1502";
      }
      else if (bwf == "1002" || bwf == "1009" || bwf == "1012" || bwf == "9998")
      {
        if (zus == "" || zus == "2100") // ausser Betrieb
          sgn = "1501";
        else if (zus == "2200") // zerstoert
          sgn = "1502";
      }
      else if (bwf == "1010")
      {
        if (zus == "2100") // ausser Betrieb
          sgn = "1501";
        else if (zus == "2200") // zerstoert
          sgn = "1502";
      }
      else if (bwf == "1011")
      {
        if (zus == "2100") // ausser Betrieb
          sgn = "1501";
        else if (zus == "2200") // zerstoert
          sgn = "1502";
      }

      return sgn;
    }

    public override void SetPre()
    {
      Attr = "BWF_ZUS";
      if (bwf == "1001" || bwf == "1003" || bwf == "1004" || bwf == "1005" || bwf == "1006" ||
          bwf == "1007" || bwf == "1008" || bwf == "1010" || bwf == "1011")
      {
        // The lookup text comes first, and the state note is appended on a new line. For example,
        // bwf "1003" with zus "2200" gives the looked-up text, a line break and then the note. A
        // zus other than 2100 or 2200 leaves the text as looked up.
        txt = BWF(bwf);
        if (zus == "2100") // ausser Betrieb
          txt += "\n(außer Betrieb)";
        else if (zus == "2200") // zerstoert
          txt += "\n(zersört)";
        TPO("4070", txt);
      }
      else if (bwf == "1002" || bwf == "1009" || bwf == "1012" || bwf == "9998")
      {
        // Unlike the group above, this group assigns no lookup text, and the note is appended
        // without a leading line break.
        if (zus == "2100") // ausser Betrieb
          txt += "(außer Betrieb)";
        else if (zus == "2200") // zerstoert
          txt += "(zersört)";
        TPO("4070", txt);
      }

      // The name is emitted for any function code, including codes that neither group above lists.
      if (nam != "")
        TPO("NAM", "4074", nam);
    }

  }

  /// <summary>
  /// Absturzbauwerk,Gefaellestufe,Rohrnetzarmatur,Schleuse,Wehr
  /// </summary>
  public class Pre51002 : Pre0
  {
    string bwf;
    string nam;
    string zus;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);
      bwf = "";
      nam = "";
      zus = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "bauwerksfunktion": bwf = xeAttr.Value; break;
            case "name": nam = xeAttr.Value; break;
            case "zustand": zus = xeAttr.Value; break;
          }
        }
      }
    }

    private string BWF(string code)
    {
      return GetSelVal("bauwerksfunktion", 1, code);
    }

    public override string GetSn()
    {
      // Most codes map to "1305". The exceptions are "1210" to "1510", "1250" to "1306" and "1290"
      // to "1501". Any other bwf, including "", leaves sgn unchanged.
      if (bwf == "1210")
        sgn = "1510";
      else if (bwf == "1215")
        sgn = "1305";
      else if (bwf == "1220")
        sgn = "1305";
      else if (bwf == "1230")
        sgn = "1305";
      else if (bwf == "1240")
        sgn = "1305";
      else if (bwf == "1250")
        sgn = "1306";
      else if (bwf == "1260" || bwf == "1270")
        sgn = "1305";
      else if (bwf == "1280")
        sgn = "1305";
      else if (bwf == "1290")
        sgn = "1501";
      else if (bwf == "1320")
        sgn = "1305";
      else if (bwf == "1330")
        sgn = "1305";
      else if (bwf == "1331")
        sgn = "1305";
      else if (bwf == "1332")
        sgn = "1305";
      else if (bwf == "1333")
        sgn = "1305";
      else if (bwf == "1340")
        sgn = "1305";
      else if (bwf == "1350")
        sgn = "1305";
      else if (bwf == "1390")
        sgn = "1305";
      else if (bwf == "9999")
        sgn = "1305";
      return sgn;
    }

    public override void SetPre()
    {
      Attr = "BWF";
      // 1210, 1215, 1290, 1340 and 9999 get no PPO call here. 1210, 1215 and 1340 receive lookup
      // text below instead, while 1290 and 9999 get neither.
      if (bwf == "1220")
        PPO("3501");
      else if (bwf == "1230")
        PPO("3502");
      else if (bwf == "1240")
        PPO("3503");
      else if (bwf == "1250")
        PPO("3504");
      else if (bwf == "1260" || bwf == "1270")
        PPO("3506");
      else if (bwf == "1280")
        PPO("3507");
      else if (bwf == "1320")
        PPO("3510");
      else if (bwf == "1330")
        PPO("3511");
      else if (bwf == "1331")
        PPO("3512");
      else if (bwf == "1332")
        PPO("3513");
      else if (bwf == "1333")
        PPO("3514");
      else if (bwf == "1350")
        PPO("3515");
      else if (bwf == "1390")
        PPO("3520");

      if (bwf == "1210" || bwf == "1215" || bwf == "1340")
        TPO("4100", BWF(bwf));

      if (nam != "")
        TPO("NAM", "4141", nam);

      // Attr is reassigned only after the BWF output, so the two-argument calls above run with
      // "BWF" and the state notes below run with "ZUS". A zus other than 2100, 2200 or 4200
      // produces no note.
      Attr = "ZUS";
      if (zus == "2100")
        TPO("4070", "(außer Betrieb)");
      else if (zus == "2200")
        TPO("4070", "(zerstört)");
      else if (zus == "4200")
        TPO("4070", "(verschlossen)");
    }
  }

  /// <summary>
  /// Behaelter
  /// </summary>
  public class Pre51003 : Pre0
  {
    string nam;
    string ofl;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);
      nam = "";
      ofl = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "name": nam = xeAttr.Value; break;
            case "lageZurErdoberflaeche": ofl = xeAttr.Value; break;
          }
        }
      }
    }

    public override string GetSn()
    {
      // An absent lageZurErdoberflaeche is treated like "1200" and returns "1321". "1400" returns
      // two codes, and any other value leaves sgn unchanged.
      if (ofl == "")
        sgn = "1321";
      else if (ofl == "1200")
        sgn = "1321";
      else if (ofl == "1400")
        sgn = "2031;1304";

      return sgn;
    }

    public override void SetPre()
    {
      // The symbol is emitted for every container whatever its position; only the name depends on
      // the XML.
      PPO("Vorratsbehaelter", "3522");
      if (nam != "")
        TPO("NAM", "4107", nam);
    }
  }

  /// <summary>
  /// Leitung
  /// </summary>
  public class Pre51004 : Pre0
  {
    string bwf;
    string pro;
    string ofl;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);
      bwf = "";
      pro = "";
      ofl = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "bauwerksfunktion": bwf = xeAttr.Value; break;
            case "produkt": pro = xeAttr.Value; break;
            case "lageZurErdoberflaeche": ofl = xeAttr.Value; break;
          }
        }
      }
    }

    /// <summary>
    /// Resolves a produkt code through GetSelVal. Its result is the only output that SetPre
    /// produces for this class.
    /// </summary>
    private string PRO(string code)
    {
      return GetSelVal("produkt", 1, code);
    }

    public override string GetSn()
    {
      // Only 1101 and 1102 are mapped, and in both an empty position counts as at ground level.
      // Example: bwf "1102" with ofl "1700" returns "2504" and with ofl "" returns "2521". bwf
      // "1101" with ofl "1300" leaves sgn unchanged.
      if (bwf == "1101") // Kanal, Graben, Wasserleitung
      {
        if (ofl == "" || ofl == "1400") // Oberflaechenlage: am Erdboden
          sgn = "2002";
        else if (ofl == "1200" || ofl == "1700") // Unterirdisch
          sgn = "2523";
      }
      else if (bwf == "1102") // Rohrleitung
      {
        if (ofl == "" || ofl == "1400") // Oberflaechenlage: am Erdboden
          sgn = "2521";
        else if (ofl == "1200" || ofl == "1700") // Unterirdisch
          sgn = "2504";
      }

      return sgn;
    }

    public override void SetPre()
    {
      // bwf and ofl play no part here; without a product, nothing is emitted.
      if (pro != "")
        TPO("PRO", "4070", PRO(pro));
    }
  }

  /// <summary>
  /// Kabel, Tragmast
  /// </summary>
  public class Pre51005 : Pre0
  {
    string bwf;
    string spg;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);
      bwf = "";
      spg = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "bauwerksfunktion": bwf = xeAttr.Value; break;
            case "spannungsebene": spg = xeAttr.Value; break;
          }
        }
      }
    }
   
    public override string GetSn()
    {
      // spg does not affect the result, and any bwf other than 1110 and 1111 leaves sgn unchanged.
      if (bwf == "1110")
        sgn = "2524";
      else if (bwf == "1111")
        sgn = "2523";
      return sgn;
    }

    public override void SetPre()
    {
      // Only 1111 gets a literal label; 1110 has a GetSn mapping but no text.
      if (bwf == "1111")
        TPO("BWF", "4070", "Erdkabel");

      // The raw spannungsebene value is passed with " KV" appended and no lookup, so "110" becomes
      // "110 KV".
      if (spg != "")
        TPO("SPG", "4070", spg+" KV");
    }
  }

  /// <summary>
  /// Sportanlage
  /// </summary>
  public class Pre51006 : Pre0
  {
    string bwf;
    string nam;
    string spo;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);
      bwf = "";
      nam = "";
      spo = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "bauwerksfunktion": bwf = xeAttr.Value; break;
            case "name": nam = xeAttr.Value; break;
            case "sportart": spo = xeAttr.Value; break;
          }
        }
      }
    }


    public override string GetSn()
    {
      // Codes 1460 through 1510, together with 9999, all share "1524". 1430, 1432 and 1450 are
      // absent here, so they leave sgn unchanged even though SetPre emits text for them.
      if (bwf == "1410" || bwf == "1411" || bwf == "1412")
        sgn = "1520";
      else if (bwf == "1420")
        sgn = "1521";
      else if (bwf == "1431")
        sgn = "1519";
      else if (bwf == "1440")
        sgn = "1522";
      else if (bwf == "1460")
        sgn = "1524";
      else if (bwf == "1470")
        sgn = "1524";
      else if (bwf == "1480")
        sgn = "1524";
      else if (bwf == "1490")
        sgn = "1524";
      else if (bwf == "1510")
        sgn = "1524";
      else if (bwf == "9999")
        sgn = "1524";
      return sgn;
    }

    public override void SetPre()
    {
      Attr = "BWF";
      // The blocks below are independent, so one object can produce several calls. For example,
      // bwf "1460" with spo "1030" emits both "Liegewiese" and "Tennisplatz".
      if (bwf == "1480")
        PPO("3524");
      else if (bwf == "1490")
        PPO("3525");

      // This call passes "SPO" explicitly, so it does not depend on Attr still holding "BWF".
      if (spo == "1080")
        PPO("SPO", "3409");

      Attr = "BWF";
      if (bwf == "1430" || bwf == "1431" || bwf == "1432")
        TPO("4100", "Tribüne");
      else if (bwf == "1450")
        TPO("4100", "Schwimmbecken");
      else if (bwf == "1460")
        TPO("4100", "Liegewiese");
      else if (bwf == "1470")
        TPO("4100", "Sprungschanze");
      else if (bwf == "1510")
        TPO("4100", "Wildgehege");

      // Attr is changed before each block, so the name and sport texts run with "NAM" and "SPO"
      // rather than "BWF".
      Attr = "NAM";
      if (nam != "")
        TPO("4141", nam);

      Attr = "SPO";
      // spo values not listed, such as "1050" or "1080", produce no text here; "1080" is handled
      // only by the PPO call above.
      if (spo == "1010" || spo == "1020")
        TPO("4100", "Sportplatz");
      else if (spo == "1030")
        TPO("4100", "Tennisplatz");
      else if (spo == "1040")
        TPO("4100", "Reitplatz");
      else if (spo == "1060")
        TPO("4100", "Skisportanlage");
      else if (spo == "1070")
        TPO("4100", "Eis-, Rollschuhbahn");
      else if (spo == "1071")
        TPO("4100", "Eisbahn");
      else if (spo == "1072")
        TPO("4100", "Rollschuhbahn");
      else if (spo == "1090")
        TPO("4100", "Motorrennbahn");
      else if (spo == "1100")
        TPO("4100", "Radrennbahn");
      else if (spo == "1110")
        TPO("4100", "Pderderennbahn");
    }

  }

  /// <summary>
  /// ArchaeologischesObjekt,Sonderstein,Wasserrad
  /// </summary>
  public class Pre51007 : Pre0
  {
    string atp;
    string nam;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);
      atp = "";
      nam = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "archaeologischerTyp": atp = xeAttr.Value; break;
            case "name": nam = xeAttr.Value; break;
          }
        }
      }
    }

    /// <summary>
    /// Resolves an archaeologischerTyp code through GetSelVal. SetPre uses it for the types that
    /// have no literal text.
    /// </summary>
    private string ATP(string code)
    {
      return GetSelVal("archaeologischerTyp", 1, code);
    }

    public override string GetSn()
    {
      // Types 1000 to 1210 and 9999 give "1330", 1400 to 1430 give "1317", and 1500 to 1520 give
      // two codes. Any other value leaves sgn unchanged.
      if (atp == "1000")
        sgn = "1330";
      else if (atp == "1010")
        sgn = "1330";
      else if (atp == "1020")
        sgn = "1330";
      else if (atp == "1100")
        sgn = "1330";
      else if (atp == "1110")
        sgn = "1330";
      else if (atp == "1200")
        sgn = "1330";
      else if (atp == "1210")
        sgn = "1330";
      else if (atp == "1400")
        sgn = "1317";
      else if (atp == "1410")
        sgn = "1317";
      else if (atp == "1420")
        sgn = "1317";
      else if (atp == "1430")
        sgn = "1317";
      else if (atp == "1500" || atp == "1520")
        sgn = "2510;1305";
      else if (atp == "1510")
        sgn = "2510;1305";
      else if (atp == "9999")
        sgn = "1330";
      return sgn;
    }

    public override void SetPre()
    {
      Attr = "ATP";
      // Only 1010 and 1020 get symbol calls; the remaining types get text below.
      if (atp == "1010")
        PPO("3526");
      else if (atp == "1020")
        PPO("3527");

      if (atp == "1000")
        TPO("4070", ATP(atp));
      else if (atp == "1100")
        TPO("4070", "Historische Wasserleitung");
      else if (atp == "1110")
        TPO("4070", ATP(atp));
      else if (atp == "1200")
        TPO("4070", ATP(atp));
      else if (atp == "1210")
        TPO("4070", "Röm. Wachturm");
      else if (atp == "1500" || atp == "1520")
        TPO("4070", ATP(atp));
      else if (atp == "1510")
        TPO("4070", ATP(atp));

      // Types 1400 to 1430 receive their label only when there is no name, and a name replaces
      // that label. Example: atp "1400" without a name emits "Ruine", while with a name only the
      // name is emitted under "NAM". Types handled in the block above still get their text
      // alongside any name.
      if (nam == "")
      {
        if (atp == "1400")
          TPO("4070", "Ruine");
        else if (atp == "1410")
          TPO("4070", ATP(atp));
        else if (atp == "1420")
          TPO("4070", ATP(atp));
        else if (atp == "1430")
          TPO("4070", "Historisches Lager");
      }
      else
        TPO("NAM", "4074", nam);
    }

  }

  /// <summary>
  /// Quelle
  /// </summary>
  public class Pre51008 : Pre0
  {
    /// <summary>
    /// There is no Init or GetSn override, so the inherited versions apply, and the art and name
    /// values are read from m_xeAx here on each call.
    /// </summary>
    public override void SetPre()
    {
      string nam1, art = "", nam = "";

      // If art or name repeats, the last element wins; other elements are ignored.
      foreach (XElement xeAttr in m_xeAx.Elements())
      {
        nam1 = xeAttr.Name.LocalName;
        if (nam1 == "art")
          art = xeAttr.Value;
        else if (nam1 == "name")
          nam = xeAttr.Value;
      }

      Attr = "ART";
      // Only art 4010 and 4020 produce an abbreviation; other values emit nothing under "ART".
      if (art == "4010")
        TPO("4073", "Hqu");
      else if (art == "4020")
        TPO("4073", "Gqu");

      if (nam != "")
        TPO("NAM", "4108", nam);
    }
  }

  /// <summary>
  /// Weiher ,Flossplatz,Schwimmbecken
  /// </summary>
  public class Pre51009 : Pre0
  {
    string bwf;
    string nam;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);
      bwf = "";
      nam = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "bauwerksfunktion": bwf = xeAttr.Value; break;
            case "name": nam = xeAttr.Value; break;
          }
        }
      }
    }

    private string BWF(string code)
    {
      return GetSelVal("bauwerksfunktion", 1, code);
    }

    public override string GetSn()
    {
      // Several codes share a result: for example, 1701/1721 and 1703/1723 all give "2510", and
      // 1780 and 1782 both give "1525" but are treated differently in SetPre. Any unlisted bwf
      // leaves sgn unchanged.
      if (bwf == "1610" || bwf == "1611")
        sgn = "2031;1304";
      else if (bwf == "1620" || bwf == "1621" || bwf == "1622")
        sgn = "1305";
      else if (bwf == "1630")
        sgn = "2507";
      else if (bwf == "1650")
        sgn = "1305";
      else if (bwf == "1670")
        sgn = "1305";
      else if (bwf == "1700" || bwf == "1720")
        sgn = "1305";
      else if (bwf == "1701" || bwf == "1721")
        sgn = "2510";
      else if (bwf == "1702" || bwf == "1722")
        sgn = "2510";
      else if (bwf == "1703" || bwf == "1723")
        sgn = "2510";
      else if (bwf == "1740")
        sgn = "2002";
      else if (bwf == "1750")
        sgn = "1330";
      else if (bwf == "1780")
        sgn = "1525";
      else if (bwf == "1782")
        sgn = "1525"; 
      else if (bwf == "1790")
        sgn = "2619";
      else if (bwf == "1791")
        sgn = "2002";
      else if (bwf == "9999")
        sgn = "1330";
      return sgn;
    }

    public override void SetPre()
    {
      Attr = "BWF";
      // 1750 and 1782 get symbol calls. 1650, 1670 and 1780 get text, and for 1780 a literal
      // abbreviation is used instead of the lookup.
      if (bwf == "1750")
        PPO("3532");
      else if (bwf == "1782")
        PPO("3539");

      if (bwf == "1650")
        TPO("4070", BWF(bwf));
      else if (bwf == "1670")
        TPO("4070", BWF(bwf));
      else if (bwf == "1780")
        TPO("4070", "Br");

      if (nam != "")
        TPO("NAM", "4107", nam);
    }

   
  }

  /// <summary>
  /// Messstelle,Schachtbauwerk
  /// </summary>
  public class Pre51010 : Pre0
  {
    string art;
    string kma;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);
      art = "";
      kma = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "art": art = xeAttr.Value; break;
            case "kilometerangabe": kma = xeAttr.Value; break;
          }
        }
      }
    }

    public override string GetSn()
    {
      // Only five art values are mapped. "1420", which SetPre handles, is not among them, so it
      // leaves sgn unchanged.
      if (art == "1110")
        sgn = "1330";
      else if (art == "1500")
        sgn = "2002";
      else if (art == "1510")
        sgn = "2521";
      else if (art == "2200")
        sgn = "1330";
      else if (art == "9999")
        sgn = "1330";
      return sgn;
    }

    public override void SetPre()
    {
      Attr = "ART";
      if (art == "1110")
        PPO("3543");
      else if (art == "2200")
        PPO("3567");

      if (art == "1420")
        TPO("4070", "OD");

      // Whenever a kilometerangabe is present, it is passed on unchanged, whatever art is.
      if (kma != "")
        TPO("KMA", "4101", kma);
    }
  }

  /// <summary>
  /// Zaun, Mauer
  /// </summary>
  public class Pre53001 : Pre0
  {
    string bwf;
    string nam;
    string zus;

    public override void Init(int objNo, XElement xeAx)
    {
      base.Init(objNo, xeAx);
      bwf = "";
      nam = "";
      zus = "";

      if (m_xeAx != null)
      {
        foreach (XElement xeAttr in m_xeAx.Elements())
        {
          switch (xeAttr.Name.LocalName)
          {
            case "bauwerksfunktion": bwf = xeAttr.Value; break;
            case "name": nam = xeAttr.Value; break;
            case "zustand": zus = xeAttr.Value; break;
          }
        }
      }
    }

    public override string GetSn()
    {
      // The 1800–1810 group and 1830 share "1530", while each remaining listed code has its own
      // result. Unlisted codes leave sgn unchanged.
      if (bwf == "1800" || bwf == "1801" || bwf == "1802" || bwf == "1803" || bwf == "1804" ||
          bwf == "1805" || bwf == "1806" || bwf == "1807" || bwf == "1808" || bwf == "1810")
        sgn = "1530";
      else if (bwf == "1820")
        sgn = "2530";
      else if (bwf == "1830")
        sgn = "1530";
      else if (bwf == "1840")
        sgn = "1531";
      else if (bwf == "1845")
        sgn = "2533";
      else if (bwf == "1850")
        sgn = "1532";
      else if (bwf == "1870")
        sgn = "1533";
      else if (bwf == "1880")
        sgn = "1534";
      else if (bwf == "1890")
        sgn = "1535";
      else if (bwf == "1900")
        sgn = "2305";
      else if (bwf == "9999")
        sgn = "1536";
      return sgn;
    }

    public override void SetPre()
    {
      // 1910 gets a symbol call even though GetSn has no case for it. 1880 gets both a GetSn
      // result and a literal label.
      if (bwf == "1910")
        PPO("BWF", "3573");

      if (bwf == "1880")
        TPO("BWF", "4070", "Schutzgalerie");

      if (nam != "")
        TPO("NAM", "4107", nam);

      // Only state 2100 produces a note here; other zustand values emit nothing.
      if (zus == "2100") // ausser Betrieb
        TPO("ZUS", "4070", "(außer Betrieb)");
    }    
  }
}
