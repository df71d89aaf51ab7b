/*
 * Prepares the presentation of single AX_ objects, with one Pre0 subclass per object kind. Most
 * Init overrides call base.Init, reset their fields to empty, then scan the direct children of
 * m_xeAx by local name, so a repeated element keeps its last value; GetSn and SetPre read those
 * fields, so Init has to run first. GetSn puts a signature code string into the inherited sgn,
 * with several codes joined by ';' as in "1003;2029". SetPre emits text and point presentations
 * through TPO and PPO. A value that no branch matches leaves sgn or txt holding whatever it held
 * before.
 */
using System.Collections.Generic;

namespace Ipa
{
  public class Pre11001 : Pre0
  {
    /// <summary>
    /// Set from abweichenderRechtszustand; it chooses between the two code variants in both GetSn
    /// and SetPre.
    /// </summary>
    bool arz;
    string zae;
    string nen;

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      IsSurface = true;
      arz = false;      // abweichenderRechtszustand
      zae = "";         // zaehler in flurstuecksnummer
      nen = "";         // nenner in flurstuecksnummer

      if(m_xeAx != null)
        foreach(System.Xml.Linq.XElement el in m_xeAx.Elements())
        {
          string elName = el.Name.LocalName;
          if(elName == "abweichenderRechtszustand")
            arz = Alkis.StrToBool(el.Value);
          else if(elName == "flurstuecksnummer")
          {
            // The whole flurstuecksnummer element is parsed into its zaehler and nenner parts.
            AX_Flurstuecksnummer fsnr = new AX_Flurstuecksnummer(el);
            zae = fsnr.zaehler;
            nen = fsnr.nenner;
          }
        }
    }

    public override string GetSn()
    {
      // Without a differing legal state the parcel gets the single code "2028"; otherwise two
      // codes joined by ';'.
      if(!arz) sgn = "2028";
      else sgn = "1003;2029";
      return sgn;
    }

    public override void SetPre()
    {
      // The label is the numerator alone when there is no denominator: zae "12" and nen "" give
      // "12", while nen "3" gives "12/3".
      if(nen == "")
        txt = zae;
      else
        txt = zae + "/" + nen;
      // When arz is set, both presentations switch to their alternate codes, "4112" and "3011"
      // instead of "4111" and "3010".
      TPO("ZAE_NEN", arz ? "4112" : "4111", txt);
      PPO("Haken", arz ? "3011" : "3010", false);
    }
  }

  public class Pre11002 : Pre0
  {
    string arf;

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      arf = "";      // artDerFlurstuecksgrenze

      // Without a source element arf stays empty, and GetSn then matches none of its codes.
      if(m_xeAx != null)
        arf = PreBase.GetValue(m_xeAx, "artDerFlurstuecksgrenze");
    }

    public override string GetSn()
    {
      // The second chain runs after the first and overwrites sgn only when one of its codes
      // matches. So "2003" ends as "2008" and "3000" ends as "2012". A value listed in neither
      // chain leaves sgn unchanged.
      if(arf == "1000") sgn = "2006";
      else if(arf == "2001" || arf == "2003" || arf == "2004") sgn = "2008";
      else if(arf == "1000") sgn = "2006";

      if(arf == "2500" || arf == "7104") sgn = "2010";
      else if(arf == "3000") sgn = "2012";
      else if(arf == "7003") sgn = "2014";
      else if(arf == "7101") sgn = "2016";
      else if(arf == "7102") sgn = "2018";
      else if(arf == "7103") sgn = "2020";
      else if(arf == "7106") sgn = "2022";
      else if(arf == "7107") sgn = "2024";
      else if(arf == "7108") sgn = "2026";
      return sgn;
    }
  }

  /// <summary>
  /// Overrides neither GetSn nor SetPre. Callers read the point and text codes through GetPPO and
  /// GetTPO and set Arz themselves, because neither Init assigns m_arz.
  /// </summary>
  public class Pre11003 : Pre0
  {
    bool m_arz;
    string m_abm;
    string m_bpn;

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      m_abm = "";      // abmarkung_Marke
      m_bpn = "";      // besonderePunktnummer

      if(m_xeAx != null)
        foreach(System.Xml.Linq.XElement el in m_xeAx.Elements())
        {
          string elName = el.Name.LocalName;
          if(elName == "abmarkung_Marke")
            m_abm = el.Value;
          else if(elName == "besonderePunktnummer")
            m_bpn = el.Value;
        }
    }

    /// <summary>
    /// Alternative initialisation from values already extracted elsewhere, with no XML element; it
    /// does not touch Arz or the base state.
    /// </summary>
    public void Init(string abm, string bpn) { m_abm = abm; m_bpn = bpn; }

    public bool Arz { get { return m_arz; } set {m_arz = value; } }

    public string GetPPO()
    {
      // sgn is cleared first, so a mark that falls through every branch returns an empty string.
      sgn = "";
      string[] abms = new string[]{"9500", "9600", "9998"};
      // PreBase.Ne, applied to m_abm and the three listed codes, decides the first branch.
      // Otherwise "9600" and "9998" each select their own pair, taking the second code when Arz is
      // set. Example: m_abm "9998" with Arz true, and the first branch not taken, gives "3025".
      if(PreBase.Ne(m_abm, abms))
      {
        if(!m_arz) sgn = "3020";
        else sgn = "3021";
      }
      else if(m_abm == "9600")
      {
        if(!m_arz) sgn = "3022";
        else sgn = "3023";
      }
      else if(m_abm == "9998")
      {
        if(!m_arz) sgn = "3024";
        else sgn = "3025";
      }
      else if(m_abm == "9600") sgn = "3022";
      
      return sgn;
    }

    /// <summary>
    /// The code "4071" is returned, and text is set to the besonderePunktnummer, only when that
    /// number exists and Arz is not set; otherwise both are empty.
    /// </summary>
    public string GetTPO(out string text)
    {
      sgn = "";
      text = "";

      if(m_bpn != ""  && !m_arz)
      {
        sgn = "4071";
        text = m_bpn;
      }
      return sgn;
    }
  }

  public class Pre12001 : Pre0
  {
    /// <summary>
    /// Lookup from a five-part location key to its decoded name, supplied by the caller; the
    /// instance keeps the reference and only reads from it.
    /// </summary>
    Dictionary<string, string> m_lageKat;

    string ort;
    string unv;
    string bez;

    public Pre12001(Dictionary<string, string> lageKat) { m_lageKat = lageKat; }

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      ort = "";      // ortsteil
      unv = "";      // lagebezeichnung / unverschluesselt
      bez = "";      // lagebezeichnung / verschluesselt / Entschluesselung

      if(m_xeAx != null)
        foreach(System.Xml.Linq.XElement el in m_xeAx.Elements())
        {
          string elName = el.Name.LocalName;
          if(elName == "ortsteil")
            ort = el.Value;
          else if(elName == "lagebezeichnung")
          {
            AX_Lagebezeichnung lage = new AX_Lagebezeichnung(el);
            unv = lage.unverschluesselt;
            if(lage.verschluesselt != null)
            {
              AX_VerschluesselteLagebezeichnung v = lage.verschluesselt;
              // The key joins land, regierungsbezirk, kreis, gemeinde and lage with ';' in that
              // order and must match the dictionary keys exactly. A key that is not found leaves
              // bez empty.
              string key = v.land + ";" + v.regierungsbezirk + ";" + v.kreis + ";" + v.gemeinde + ";" + v.lage;
              if(!m_lageKat.TryGetValue(key, out bez))
                bez = "";
            }
          }
        }
    }

    public override void SetPre()
    {
      if(ort != "")
        TPO("Ort", "4160", ort, false);

      // Plain-text location takes precedence over the decoded name. The same text is then offered
      // to each of the seven location kinds, each with its own code.
      txt = unv != "" ? unv : bez;
      TPO("Gewanne","4206", txt, false);
      TPO("Strasse","4107", txt, false);
      TPO("Weg", "4107", txt, false);
      TPO("Platz","4141", txt, false);
      TPO("Bahnverkehr", "4141", txt, false);
      TPO("Fliessgewaesser", "4117", txt, false);
      TPO("StehendesGewaesser","4117", txt, false);
    }
  }
  
  public class Pre12002 : Pre0
  {
    string ort;
    string hnr;

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      ort = "";      // ortsteil
      hnr = "";      // hausnummer

      if(m_xeAx != null)
        foreach(System.Xml.Linq.XElement el in m_xeAx.Elements())
        {
          string elName = el.Name.LocalName;
          if(elName == "ortsteil")
            ort = el.Value;
          else if(elName == "hausnummer")
            hnr = el.Value;
        }
    }

    /// <summary>
    /// The house number is exposed to callers only; SetPre shows just the ortsteil.
    /// </summary>
    public string Hnr { get { return hnr; } }

    public override void SetPre()
    {
      if(ort != "")
        TPO("Ort", "4160", ort, false);
    }
  }

  public class Pre12003 : Pre0
  {
    string ort;
    string pnr;
    string lnr;

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      ort = "";      // ortsteil
      pnr = "";      // pseudonummer
      lnr = "";      // laufendeNummer

      if(m_xeAx != null)
        foreach(System.Xml.Linq.XElement el in m_xeAx.Elements())
        {
          string elName = el.Name.LocalName;
          if(elName == "ortsteil")
            ort = el.Value;
          else if(elName == "pseudonummer")
            pnr = el.Value;
          else if(elName == "laufendeNummer")
            lnr = el.Value;
        }
    }

    /// <summary>
    /// pseudonummer and laufendeNummer are only exposed here and are not presented by SetPre.
    /// </summary>
    public string Pnr { get { return pnr; } }
    public string Lnr { get { return lnr; } }

    public override void SetPre()
    {
      if(ort != "")
        TPO("Ort", "4160", ort, false);
    }
  }

  public class Pre31002 : Pre0
  {
    string bat;
    string ofl;
    string daf;
    string aog;

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      bat = "";         // bauart@
      ofl = "";         // lageZurErdoberflaeche@
      daf = "";         // dachform@
      aog = "";         // anzahlDerOberirdischenGeschosse

      if(m_xeAx != null)
        foreach(System.Xml.Linq.XElement el in m_xeAx.Elements())
        {
          string elName = el.Name.LocalName;
          if(elName == "bauart")
            bat = el.Value;
          else if(elName == "lageZurErdoberflaeche")
            ofl = el.Value;
          else if(elName == "dachform")
            daf = el.Value;
          else if(elName == "anzahlDerOberirdischenGeschosse")
            aog = el.Value;
        }
    }

    public override string GetSn()
    {
      // The result depends on bauart first and then on lageZurErdoberflaeche. For example, bat
      // "1300" with ofl "1400" gives "2511". Pairs that are not listed, such as bat "1100" with
      // ofl "1200", leave sgn unchanged.
      if(bat == "1100" || bat == "1200" || bat == "1400")
      {
        if(ofl == "") 
          sgn = "2507";
        else if(ofl == "1400") 
          sgn = "2508";
      }
      else if(bat == "1300")
      {
        if(ofl == "") 
          sgn = "2509";
        else if(ofl == "1400") 
          sgn = "2511";
      }
      else if(bat == "2000" || bat == "2100")
      {
        if(ofl == "") 
          sgn = "2507";
        else if(ofl == "1200") 
          sgn = "2512";
      }
      else if(bat == "2300" || bat == "2350" || bat == "2400" || bat == "2500" || bat == "2510" || bat == "2520" || bat == "2610" || bat == "2620")
        sgn = "2507";
      else if(bat == "2710") 
        sgn = "2513";
      else if(bat == "2720") 
        sgn = "2514";
      else if(bat == "9999")
      {
        if(ofl == "") 
          sgn = "2507";
        else if(ofl == "1400") 
          sgn = "2508";
      }
      return sgn;
    }

    public override void SetPre()
    {
      // The bauart point symbol is added only for bat "2100" when ofl is empty or "1200".
      if(bat == "2100")
        if(ofl == "" || ofl == "1200")
          PPO("BAT", "3336");

      // Between InitTPO and UpdateTPO, txt receives the short letter code for the dachform, for
      // example "3300" gives "KW".
      InitTPO("DAF", "4070");
      if(daf == "1000") txt = "F";
      else if(daf == "2100") txt = "P";
      else if(daf == "2200") txt = "VP";
      else if(daf == "3100") txt = "S";
      else if(daf == "3200") txt = "W";
      else if(daf == "3300") txt = "KW";
      else if(daf == "3400") txt = "M";
      else if(daf == "3500") txt = "Z";
      else if(daf == "3600") txt = "KE";
      else if(daf == "3700") txt = "KU";
      else if(daf == "3800") txt = "SH";
      else if(daf == "3900") txt = "B";
      else if(daf == "4000") txt = "T";
      else if(daf == "5000") txt = "MD";
      else if(daf == "9999") txt = "SD";
      UpdateTPO();

      // The floor count is shown only when the element was present, converted by
      // PreRes.ConvertRömicNum.
      if(aog != "")
        TPO("AOG", "4070", PreRes.ConvertRömicNum(aog));
    }
  }

  public class Pre31003: Pre0
  {
    public override string GetSn()
    {
      // Reads beschaffenheit directly from the source element instead of a field set in Init.
      // Values other than "1000" and "4000" leave sgn unchanged.
      string bsc = PreBase.GetValue(m_xeAx, "beschaffenheit");
      if(bsc == "1000")
        sgn = "2305";
      else if(bsc == "4000")
        sgn = "2302";

      return sgn;
    }
  }

  public class Pre31004: Pre0
  {
    public override string GetSn()
    {
      // A constant code that ignores every attribute of the object.
      return "2303";
    }
  }

  public class Pre42001: Pre0
  {
    string fkt;
    string znm;
    string zus;

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      fkt = "";      // funktion@
      znm = "";      // zweitName
      zus = "";      // zustand@

      if(m_xeAx != null)
        foreach(System.Xml.Linq.XElement el in m_xeAx.Elements())
        {
          string elName = el.Name.LocalName;
          if(elName == "funktion")
            fkt = el.Value;
          else if(elName == "zweitname")
            znm = el.Value;
          else if(elName == "zustand") 
            zus = el.Value;
        }
    }

    public override string GetSn()
    {
      // zustand "4000" overrides the function. Otherwise "2515" is the default, and the listed
      // functions replace it; for example, fkt "5130" with zus "" gives "1414".
      if(zus == "4000")
        sgn = "2516";
      else
      {
        sgn = "2515";
        if(fkt == "2312" || fkt == "2313") sgn = "1406";
        else if(fkt == "5130") sgn = "1414";
      }
      return sgn;
    }

    public override void SetPre()
    {
      // The Fußgängerzone label is added only when zustand is not "4000", which matches the GetSn
      // branch that keeps the function codes.
      if(fkt == "5130")
        if(zus == "" || zus != "4000")
          TPO("FKT", "4100", "Fußgängerzone");

      if(znm != "")
        TPO("ZNM", "4141", znm);
    }
  }

  public class Pre42006: Pre0
  {
    public override string GetSn()
    {
      return "2515";
    }

    public override void SetPre()
    {
      string fkt = PreBase.GetValue(m_xeAx, "funktion");
      // Attr is set before the single-argument PPO calls. A funktion outside the listed values
      // adds no point symbol.
      Attr = "FKT";
      if(fkt == "5220" || fkt == "5230") PPO("3424");
      else if(fkt == "5240") PPO("3426");
      else if(fkt == "5250") PPO("3428");
      else if(fkt == "5260") PPO("3430");
    }
  }

  public class Pre42009 : Pre0
  {
    string fkt;
    string znm;

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      fkt = "";      // funktion@
      znm = "";      // zweitName

      if(m_xeAx != null)
        foreach(System.Xml.Linq.XElement el in m_xeAx.Elements())
        {
          string elName = el.Name.LocalName;
          if(elName == "funktion")
            fkt = el.Value;
          else if(elName == "zweitname")
            znm = el.Value;
        }
    }

    public override string GetSn()
    {
      sgn = "2515";
      // The pedestrian-zone code is appended to the base code, giving "2515;1414", instead of
      // replacing it as in Pre42001.
      if(fkt == "5130") sgn += ";1414";    // Fußgängerzone
      
      return sgn;
    }

    public override void SetPre()
    {
      // At most one function presentation is emitted: a text for 5130, 5140 and 5150, or a point
      // symbol for 5310 to 5330.
      Attr = "FKT";
      if(fkt == "5130") TPO("4100", "Fußgängerzone");
      else if(fkt == "5310") PPO("3432");
      else if(fkt == "5320") PPO("3434");
      else if(fkt == "5330") PPO("3436");
      else if(fkt == "5140") TPO("4100", "Marktplatz");
      else if(fkt == "5150") TPO("4100", "Festplatz");

      if(znm != "")
        TPO("ZNM", "4141", znm);
    }
  }

  public class Pre42010: Pre0
  {
    string fkt;
    string znm;
    string zus;

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      fkt = "";      // funktion@
      znm = "";      // zweitName
      zus = "";      // zustand@

      if(m_xeAx != null)
        foreach(System.Xml.Linq.XElement el in m_xeAx.Elements())
        {
          string elName = el.Name.LocalName;
          if(elName == "funktion")
            fkt = el.Value;
          else if(elName == "zweitname")
            znm = el.Value;
          else if(elName == "zustand") 
            zus = el.Value;
        }
    }

    public override string GetSn()
    {
      // Same zustand rule as Pre42001, but only funktion "2322" switches to "1406".
      if(zus == "4000")
        sgn = "2516";
      else
      {
        sgn = "2515";
        if(fkt == "2322")
          sgn = "1406";
      }
      return sgn;
    }

    public override void SetPre()
    {
      if(znm != "")
        TPO("ZNM", "4141", znm);
    }
  }

  public class Pre42015 : Pre0
  {
    string art;
    string nam;
    string zus;

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      art = "";      // art@*
      nam = "";      // name
      zus = "";      // zustand@*

      if(m_xeAx != null)
        foreach(System.Xml.Linq.XElement el in m_xeAx.Elements())
        {
          string elName = el.Name.LocalName;
          if(elName == "art")
            art = el.Value;
          else if(elName == "name")
            nam = el.Value;
          else if(elName == "zustand") 
            zus = el.Value;
        }
    }

    public override string GetSn()
    {
      // zustand "4000" gives only "2516"; every other state gets both codes.
      if(zus == "4000") return "2516";
      return "2515;1406";
    }

    public override void SetPre()
    {
      // Only art "5530" and "5550" get a point symbol; the name text does not depend on art.
      Attr = "ART";
      if(art == "5530") PPO("3438");
      else if(art == "5550") PPO("3439");

      if(nam != "")
        TPO("NAM", "4200", nam);
    }
  }

  public class Pre42016 : Pre0
  {
    string nam;
    string zus;

    public override void Init(int objNo, System.Xml.Linq.XElement xeAx)
    {
      base.Init(objNo, xeAx);
      nam = "";      // name
      zus = "";      // zustand@*

      if(m_xeAx != null)
        foreach(System.Xml.Linq.XElement el in m_xeAx.Elements())
        {
          string elName = el.Name.LocalName;
          if(elName == "name")
            nam = el.Value;
          else if(elName == "zustand") 
            zus = el.Value;
        }
    }

    public override string GetSn()
    {
      // Same zustand rule as Pre42015, but without the second code.
      if(zus == "4000") return "2516";
      return "2515";
    }

    public override void SetPre()
    {
      if(nam != "")
        TPO("NAM", "4200", nam);
    }
  }
}
