/*
 * Reads values from an object's XML attribute element and turns them into code strings and text
 * output, with one class per object kind, each derived from Pre0. Classes that override Init copy
 * the direct child elements of m_xeAx into string fields by local name. GetSn then picks a code
 * string from those fields and stores it in the inherited sgn; some results hold two codes joined
 * by ';'. SetPre issues PPO and TPO calls with code strings, fixed German text or the object's own
 * name. GetSn and SetPre read fields that only Init fills, so Init must run before either of them;
 * classes without an Init override read their values through PreBase.GetValue when needed.
 */
using System.Xml.Linq;

namespace Ipa
{
    /// <summary>
    /// Reads art, name and bezeichnung. Only art selects the code in GetSn. SetPre uses bez only as
    /// a presence flag, emits the fixed text "Furt" for art "2000", and passes the name through as
    /// text.
    /// </summary>
    public class Pre53002: Pre0
    {
        /// <summary>
        /// Holds the text of the last "art" child element, or "" when there is none; it drives both
        /// GetSn and the "Furt" text.
        /// </summary>
        string art;
        string nam;
        string bez;
        /// <summary>
        /// Clears every field to "" before scanning, so an absent element reads as empty, and every
        /// later comparison treats that as not given. Only direct children of m_xeAx are examined,
        /// and they are matched by local name, so any namespace is ignored. If a name occurs twice,
        /// the later element overwrites the earlier one. base.Init is called before m_xeAx is read.
        /// </summary>
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            art = "";
            nam = "";
            bez = "";
            if (m_xeAx != null)
            {
                string s;
                // xe.Value is the concatenated text of the element and all its descendants, so
                // nested content would also be copied into the field.
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "art")
                    {
                        art = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                    else if (s == "bezeichnung")
                    {
                        bez = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Compares art against five values and writes the match into the inherited sgn. For any
        /// other art, including "", nothing is assigned here and whatever sgn already held is
        /// returned. Example: art "2000" returns "1320".
        /// </summary>
        public override string GetSn()
        {
            if (art == "1000")
            {
                sgn = "1540";
            }
            else if (art == "1010")
            {
                sgn = "2527";
            }
            else if (art == "1011")
            {
                sgn = "2506";
            }
            else if (art == "2000")
            {
                sgn = "1320";
            }
            else if (art == "9999")
            {
                sgn = "1548";
            }
            return sgn;
        }
        /// <summary>
        /// Three independent checks, so one object can produce up to three calls. The bez text
        /// itself is never passed on; only a non-empty value triggers the PPO call with "3574".
        /// </summary>
        public override void SetPre()
        {
            if (bez != "")
            {
                PPO("BEZ", "3574");
            }
            if (art == "2000")
            {
                TPO("ART", "4100", "Furt");
            }
            if (nam != "")
            {
                TPO("NAM", "4141", nam);
            }
        }
    }
    /// <summary>
    /// Reads art and name. art chooses between code pairs joined by ';' and a small set of PPO
    /// codes, and the name is passed through as text.
    /// </summary>
    public class Pre53003 : Pre0
    {
        string art;
        string nam;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            art = "";
            nam = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "art")
                    {
                        art = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// An empty art is grouped with "1103" and "1105", so an object without art still gets
        /// "2535;1542". Six of the eight accepted values give that same pair; "1108" gives
        /// "2537;1543" and "1109" gives the single code "2539". Any other value leaves sgn
        /// unassigned here.
        /// </summary>
        public override string GetSn()
        {
            if ((art == "") || (art == "1103") || (art == "1105"))
            {
                sgn = "2535;1542";
            }
            else if (art == "1106")
            {
                sgn = "2535;1542";
            }
            else if (art == "1107")
            {
                sgn = "2535;1542";
            }
            else if (art == "1108")
            {
                sgn = "2537;1543";
            }
            else if (art == "1109")
            {
                sgn = "2539";
            }
            else if (art == "1110")
            {
                sgn = "2535;1542";
            }
            else if (art == "1111")
            {
                sgn = "2535;1542";
            }
            return sgn;
        }
        public override void SetPre()
        {
            // Attr is assigned before the PPO calls below, which pass only a code and no attribute
            // name of their own.
            Attr = "ART";
            // Only four art values produce a PPO call. "", "1103", "1105", "1108" and "1109" get a
            // code from GetSn but no PPO call here.
            if (art == "1106")
            {
                PPO("3426");
            }
            else if (art == "1107")
            {
                PPO("3430");
            }
            else if (art == "1110")
            {
                PPO("3428");
            }
            else if (art == "1111")
            {
                PPO("3576");
            }
            // The name is emitted with "4109" regardless of art.
            if (nam != "")
            {
                TPO("NAM", "4109", nam);
            }
        }
    }
    /// <summary>
    /// Combines bahnhofskategorie (bfk) with bahnkategorie (bkt). bfk gates every output, and bkt
    /// refines only SetPre.
    /// </summary>
    public class Pre53004 : Pre0
    {
        /// <summary>
        /// Holds the bahnhofskategorie value. Only "1010", "1020" and "1030" lead to any output.
        /// </summary>
        string bfk;
        string nam;
        /// <summary>
        /// Holds the bahnkategorie value. It is compared only in SetPre and never in GetSn.
        /// </summary>
        string bkt;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            bfk = "";
            nam = "";
            bkt = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "bahnhofskategorie")
                    {
                        bfk = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                    else if (s == "bahnkategorie")
                    {
                        bkt = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// All three accepted bfk values give "1541"; bkt plays no part here. Any other bfk leaves
        /// sgn unassigned.
        /// </summary>
        public override string GetSn()
        {
            if (bfk == "1010")
            {
                sgn = "1541";
            }
            else if ((bfk == "1020") || (bfk == "1030"))
            {
                sgn = "1541";
            }
            return sgn;
        }
        public override void SetPre()
        {
            // Attr is set before the one-argument PPO calls that follow.
            Attr = "BKT";
            // The first block picks a PPO code from bkt. Under "1010", only four bkt values give
            // one. Under "1020"/"1030", nine further values share "3578". Example: bfk "1020" with
            // bkt "1500" calls PPO("3578"), while bfk "1010" with bkt "1500" calls nothing in this
            // block.
            if (bfk == "1010")
            {
                if (bkt == "1104")
                {
                    PPO("3330");
                }
                else if (bkt == "1200")
                {
                    PPO("3343");
                }
                else if (bkt == "1201")
                {
                    PPO("3354");
                }
                else if (bkt == "1202")
                {
                    PPO("3328");
                }
            }
            else if ((bfk == "1020") || (bfk == "1030"))
            {
                if ((bkt == "1100") || (bkt == "1102") || (bkt == "1300")
                    || (bkt == "1301") || (bkt == "1302") || (bkt == "1400") || (bkt == "1500")
                    || (bkt == "1600") || (bkt == "9999"))
                {
                    PPO("3578");
                }
                else if (bkt == "1104")
                {
                    PPO("3330");
                }
                else if (bkt == "1200")
                {
                    PPO("3343");
                }
                else if (bkt == "1201")
                {
                    PPO("3354");
                }
                else if (bkt == "1202")
                {
                    PPO("3328");
                }
            }
            // The second block handles text, and only for the thirteen listed bkt values. Under
            // "1010", a missing name falls back to the fixed "Bahnhof" under BFK with "4140";
            // otherwise the name goes out with "4141". Under "1020"/"1030", the name uses "4107"
            // and nothing is emitted without a name.
            if (bfk == "1010")
            {
                if ((bkt == "1100") || (bkt == "1102") || (bkt == "1104") || (bkt == "1200")
                    || (bkt == "1201") || (bkt == "1202") || (bkt == "1300") || (bkt == "1301")
                    || (bkt == "1302") || (bkt == "1400") || (bkt == "1500") || (bkt == "1600")
                    || (bkt == "9999"))
                {
                    if (nam == "")
                    {
                        TPO("BFK", "4140", "Bahnhof");
                    }
                    else
                    {
                        TPO("NAM", "4141", nam);
                    }
                }
            }
            else if ((bfk == "1020") || (bfk == "1030"))
            {
                if ((bkt == "1100") || (bkt == "1102") || (bkt == "1104") || (bkt == "1200")
                    || (bkt == "1201") || (bkt == "1202") || (bkt == "1300") || (bkt == "1301")
                    || (bkt == "1302") || (bkt == "1400") || (bkt == "1500") || (bkt == "1600")
                    || (bkt == "9999"))
                {
                    if (nam != "")
                    {
                        TPO("NAM", "4107", nam);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Reads bahnkategorie and name. bkt only selects the code, and SetPre uses the name alone.
    /// </summary>
    public class Pre53005 : Pre0
    {
        string bkt;
        string nam;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            bkt = "";
            nam = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "bahnkategorie")
                    {
                        bkt = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Six bkt values are accepted, and each of them gives "2001"; the split into separate
        /// branches does not change the result. Any other value, including "", leaves sgn
        /// unassigned.
        /// </summary>
        public override string GetSn()
        {
            if ((bkt == "2100") || (bkt == "2200"))
            {
                sgn = "2001";
            }
            else if ((bkt == "2300") || (bkt == "2400"))
            {
                sgn = "2001";
            }
            else if (bkt == "2500")
            {
                sgn = "2001";
            }
            else if (bkt == "2600")
            {
                sgn = "2001";
            }
            return sgn;
        }
        /// <summary>
        /// bkt is ignored here; the only output is the name with "4107".
        /// </summary>
        public override void SetPre()
        {
            if (nam != "")
            {
                TPO("NAM", "4107", nam);
            }
        }
    }
    /// <summary>
    /// Reads art, bahnkategorie, lageZurOberflaeche and name. bkt and the surface position ofl
    /// jointly pick the code, while art matters only when bkt is empty or for one PPO call.
    /// </summary>
    public class Pre53006 : Pre0
    {
        string art;
        string bkt;
        /// <summary>
        /// Holds the lageZurOberflaeche value. Only "", "1200" and "1400" map to a code.
        /// </summary>
        string ofl;
        string nam;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            art = "";
            bkt = "";
            ofl = "";
            nam = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "art")
                    {
                        art = xe.Value;
                    }
                    else if (s == "bahnkategorie")
                    {
                        bkt = xe.Value;
                    }
                    else if (s == "lageZurOberflaeche")
                    {
                        ofl = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Works in two levels. When bkt is empty, only art "1200" sets a code ("1541"). Otherwise
        /// each of the thirteen accepted bkt values applies the same ofl table, so the bkt branches
        /// differ only in which values they accept.
        /// </summary>
        public override string GetSn()
        {
            if (bkt == "")
            {
                if (art == "1200")
                {
                    sgn = "1541";
                }
            }
            else if ((bkt == "1100") || (bkt == "1102") || (bkt == "1104") || (bkt == "1200")
                || (bkt == "1202") || (bkt == "1400") || (bkt == "1500") || (bkt == "9999"))
            {
                // The ofl table maps "" to "2525", "1200" to "2300" and "1400" to "2301". Any
                // other ofl leaves sgn unassigned. Example: bkt "1301" with ofl "1400" gives
                // "2301".
                if (ofl == "")
                {
                    sgn = "2525";
                }
                else if (ofl == "1200")
                {
                    sgn = "2300";
                }
                else if (ofl == "1400")
                {
                    sgn = "2301";
                }
            }
            else if (bkt == "1201")
            {
                if (ofl == "")
                {
                    sgn = "2525";
                }
                else if (ofl == "1200")
                {
                    sgn = "2300";
                }
                else if (ofl == "1400")
                {
                    sgn = "2301";
                }
            }
            else if (bkt == "1300")
            {
                if (ofl == "")
                {
                    sgn = "2525";
                }
                else if (ofl == "1200")
                {
                    sgn = "2300";
                }
                else if (ofl == "1400")
                {
                    sgn = "2301";
                }
            }
            else if (bkt == "1301")
            {
                if (ofl == "")
                {
                    sgn = "2525";
                }
                else if (ofl == "1200")
                {
                    sgn = "2300";
                }
                else if (ofl == "1400")
                {
                    sgn = "2301";
                }
            }
            else if (bkt == "1302")
            {
                if (ofl == "")
                {
                    sgn = "2525";
                }
                else if (ofl == "1200")
                {
                    sgn = "2300";
                }
                else if (ofl == "1400")
                {
                    sgn = "2301";
                }
            }
            else if (bkt == "1600")
            {
                if (ofl == "")
                {
                    sgn = "2525";
                }
                else if (ofl == "1200")
                {
                    sgn = "2300";
                }
                else if (ofl == "1400")
                {
                    sgn = "2301";
                }
            }
            return sgn;
        }
        public override void SetPre()
        {
            // Only art "5531" produces a PPO call. art "1200", which GetSn uses when bkt is empty,
            // has no effect here.
            if (art == "5531")
            {
                PPO("ART", "3588");
            }
            if (nam != "")
            {
                TPO("NAM", "4107", nam);
            }
        }
    }
    /// <summary>
    /// Reads art and name. Four art values share one code, and one different art value triggers a
    /// PPO call.
    /// </summary>
    public class Pre53007 : Pre0
    {
        string art;
        string nam;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            art = "";
            nam = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "art")
                    {
                        art = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// "1310", "1320", "1330" and "5531" all give "1808". Other values leave sgn unassigned.
        /// </summary>
        public override string GetSn()
        {
            if ((art == "1310") || (art == "1320") || (art == "1330"))
            {
                sgn = "1808";
            }
            else if (art == "5531")
            {
                sgn = "1808";
            }
            return sgn;
        }
        public override void SetPre()
        {
            // The two methods check art independently: "1200" triggers PPO here although GetSn
            // assigns no code for it, and the code values from GetSn trigger nothing here.
            if (art == "1200")
            {
                PPO("ART", "3587");
            }
            if (nam != "")
            {
                TPO("NAM", "4107", nam);
            }
        }
    }
    /// <summary>
    /// Reads art, kilometerangabe and name. art picks the code, and the other two are emitted as
    /// text.
    /// </summary>
    public class Pre53008 : Pre0
    {
        string art;
        /// <summary>
        /// Holds the kilometerangabe text, which is passed to TPO unchanged rather than parsed as a
        /// number.
        /// </summary>
        string kma;
        string nam;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            art = "";
            kma = "";
            nam = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "art")
                    {
                        art = xe.Value;
                    }
                    else if (s == "kilometerangabe")
                    {
                        kma = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Both accepted art values, "1460" and "9999", give "1544".
        /// </summary>
        public override string GetSn()
        {
            if (art == "1460")
            {
                sgn = "1544";
            }
            else if (art == "9999")
            {
                sgn = "1544";
            }
            return sgn;
        }
        /// <summary>
        /// The kilometre text (with "4101") and the name (with "4081") are independent, so both can
        /// be emitted for one object.
        /// </summary>
        public override void SetPre()
        {
            if (kma != "")
            {
                TPO("KMA", "4101", kma);
            }
            if (nam != "")
            {
                TPO("NAM", "4081", nam);
            }
        }
    }
    /// <summary>
    /// Reads bauwerksfunktion, name and zustand. bwf drives both methods, and zus refines two bwf
    /// values.
    /// </summary>
    public class Pre53009 : Pre0
    {
        string bwf;
        string nam;
        /// <summary>
        /// Holds the zustand value. It only matters when bwf is "2030" or "2040".
        /// </summary>
        string zus;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            bwf = "";
            nam = "";
            zus = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "bauwerksfunktion")
                    {
                        bwf = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                    else if (s == "zustand")
                    {
                        zus = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// A chain over bwf. Several results are pairs joined by ';', and some values share
        /// results, such as "2050", "2080" and "9999" all giving "2003;1548".
        /// </summary>
        public override string GetSn()
        {
            if ((bwf == "2010") || (bwf == "2011") || (bwf == "2070"))
            {
                sgn = "2560;1550";
            }
            else if (bwf == "2012")
            {
                sgn = "2561";
            }
            else if (bwf == "2020")
            {
                sgn = "1551";
            }
            else if (bwf == "2030")
            {
                // For "2030" and "2040", only zus "" or "2100" yields a code ("1305" or "1551").
                // Example: bwf "2040" with zus "2100" gives "1551", but with zus "4000" nothing is
                // assigned.
                if (zus == "")
                {
                    sgn = "1305";
                }
                else if (zus == "2100")
                {
                    sgn = "1305";
                }
            }
            else if (bwf == "2040")
            {
                if (zus == "")
                {
                    sgn = "1551";
                }
                else if (zus == "2100")
                {
                    sgn = "1551";
                }
            }
            else if (bwf == "2050")
            {
                sgn = "2003;1548";
            }
            else if (bwf == "2060")
            {
                sgn = "2060;1548";
            }
            else if (bwf == "2080")
            {
                sgn = "2003;1548";
            }
            else if (bwf == "2090")
            {
                sgn = "2003;1305";
            }
            else if (bwf == "2110")
            {
                sgn = "1548";
            }
            else if (bwf == "2131")
            {
                sgn = "1308";
            }
            else if (bwf == "2132")
            {
                sgn = "2003";
            }
            else if (bwf == "2133")
            {
                sgn = "1308";
            }
            else if (bwf == "2136")
            {
                sgn = "2510";
            }
            else if (bwf == "9999")
            {
                sgn = "2003;1548";
            }
            return sgn;
        }
        public override void SetPre()
        {
            // Attr is set before the PPO calls, which pass only a code.
            Attr = "BWF";
            if (bwf == "2050")
            {
                PPO("3653");
            }
            else if (bwf == "2060")
            {
                PPO("3592");
            }
            else if (bwf == "2080")
            {
                PPO("3593");
            }
            else if (bwf == "2090")
            {
                PPO("3594");
            }
            else if (bwf == "2110")
            {
                PPO("3595");
            }
            else if (bwf == "2131")
            {
                PPO("3482");
            }
            // The second chain emits fixed text. For "2030", Attr is switched to "ZUS" before the
            // two-argument TPO calls. Example: bwf "2030" with zus "4000" emits "Staumauer (im
            // Bau)" although GetSn assigns no code for that combination.
            if (bwf == "2020")
            {
                TPO("4105", "Rückhaltebecken");
            }
            else if (bwf == "2030")
            {
                Attr = "ZUS";
                if (zus == "2100")
                {
                    TPO("4070", "(außer Betrieb)");
                }
                else if (zus == "4000")
                {
                    TPO("4070", "Staumauer (im Bau)");
                }
            }
            // The name is passed with its own attribute name and "4074", independent of bwf.
            if (nam != "")
            {
                TPO("NAM", "4074", nam);
            }
        }
    }
    /// <summary>
    /// Reads bewuchs, name and zustand. bws picks the code and PPO value, and zus is consulted only
    /// when no listed bws value matched.
    /// </summary>
    public class Pre54001 : Pre0
    {
        string bws;
        string nam;
        string zus;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            bws = "";
            nam = "";
            zus = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "bewuchs")
                    {
                        bws = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                    else if (s == "zustand")
                    {
                        zus = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Every accepted bws gives "1560" except "1300", which gives "1561". The zus "5000" test
        /// is the last else-branch, so any matching bws wins over it. Example: bws "" with zus
        /// "5000" gives "1563", but bws "1021" with zus "5000" gives "1560".
        /// </summary>
        public override string GetSn()
        {
            if (bws == "1021")
            {
                sgn = "1560";
            }
            else if (bws == "1022")
            {
                sgn = "1560";
            }
            else if (bws == "1023")
            {
                sgn = "1560";
            }
            else if (bws == "1050")
            {
                sgn = "1560";
            }
            else if (bws == "1260")
            {
                sgn = "1560";
            }
            else if (bws == "1300")
            {
                sgn = "1561";
            }
            else if (bws == "1500")
            {
                sgn = "1560";
            }
            else if (bws == "1510")
            {
                sgn = "1560";
            }
            else if (bws == "1600")
            {
                sgn = "1560";
            }
            else if (bws == "1700")
            {
                sgn = "1560";
            }
            else if (bws == "1800")
            {
                sgn = "1560";
            }
            else if (zus == "5000")
            {
                sgn = "1563";
            }
            return sgn;
        }
        public override void SetPre()
        {
            // This chain parallels GetSn, but its list differs: it contains "1400" and omits
            // "1300", and "1500" and "1510" share "3413". Because "1300" is absent here, bws
            // "1300" with zus "5000" reaches PPO("3478").
            Attr = "BWS";
            if (bws == "1021")
            {
                PPO("3458");
            }
            else if (bws == "1022")
            {
                PPO("3460");
            }
            else if (bws == "1023")
            {
                PPO("3462");
            }
            else if (bws == "1050")
            {
                PPO("3470");
            }
            else if (bws == "1260")
            {
                PPO("3601");
            }
            else if (bws == "1400")
            {
                PPO("3603");
            }
            else if (bws == "1500")
            {
                PPO("3413");
            }
            else if (bws == "1510")
            {
                PPO("3413");
            }
            else if (bws == "1600")
            {
                PPO("3605");
            }
            else if (bws == "1700")
            {
                PPO("3607");
            }
            else if (bws == "1800")
            {
                PPO("3609");
            }
            else if (zus == "5000")
            {
                PPO("3478");
            }
            // bws "1300" gets the fixed text "Schneise" in a separate check, so it is emitted
            // alongside any PPO call above.
            if (bws == "1300")
            {
                TPO("BWS", "4070", "Schneise");
            }
            if (nam != "")
            {
                TPO("NAM", "4074", nam);
            }
        }
    }
    /// <summary>
    /// Reads art and name. art picks the code, a PPO code or fixed text, and also decides which
    /// code the name is emitted with.
    /// </summary>
    public class Pre55001 : Pre0
    {
        string art;
        string nam;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            art = "";
            nam = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "art")
                    {
                        art = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// "1610", "1620" and "1630" share "1562"; the other four accepted values each have their
        /// own code. Unlisted values leave sgn unassigned.
        /// </summary>
        public override string GetSn()
        {
            if (art == "1610")
            {
                sgn = "1562";
            }
            else if (art == "1620")
            {
                sgn = "1562";
            }
            else if (art == "1630")
            {
                sgn = "1562";
            }
            else if (art == "1640")
            {
                sgn = "1570";
            }
            else if (art == "1650")
            {
                sgn = "1571";
            }
            else if (art == "1660")
            {
                sgn = "1523";
            }
            else if (art == "9999")
            {
                sgn = "1551";
            }
            return sgn;
        }
        public override void SetPre()
        {
            // Attr is "ART" for the PPO calls and the "Qu" text below.
            Attr = "ART";
            if (art == "1620")
            {
                PPO("3615");
            }
            else if (art == "1630")
            {
                PPO("3617");
            }
            else if (art == "1640")
            {
                PPO("3484");
            }
            else if (art == "1660")
            {
                PPO("3490");
            }
            // art "1610" has no PPO branch above; it gets the fixed text "Qu" with "4103" instead.
            if (art == "1610")
            {
                TPO("4103", "Qu");
            }
            if (nam != "")
            {
                // Attr is switched to "NAM" because the TPO calls below pass no attribute name.
                // The code depends on the art group: "4117" for 1610/1620/1630/1660 and "4107" for
                // 1640/1650/9999. Any other art, including "", drops the name entirely.
                Attr = "NAM";
                if ((art == "1610") || (art == "1620") || (art == "1630") || (art == "1660"))
                {
                    TPO("4117", nam);
                }
                else if ((art == "1640") || (art == "1650") || (art == "9999"))
                {
                    TPO("4107", nam);
                }
            }
        }
    }
    /// <summary>
    /// Reads name, funktion, lageZurErdoberflaeche and hydrologischesMerkmal. The three codes nest
    /// in that order in GetSn and SetPre, and a few combinations add fixed text.
    /// </summary>
    public class Pre55002 : Pre0
    {
        string nam;
        string fkt;
        string ofl;
        /// <summary>
        /// Holds hydrologischesMerkmal. Only "", "2000" and "3000" are recognised.
        /// </summary>
        string hyd;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            nam = "";
            fkt = "";
            ofl = "";
            hyd = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "name")
                    {
                        nam = xe.Value;
                    }
                    else if (s == "funktion")
                    {
                        fkt = xe.Value;
                    }
                    else if (s == "lageZurErdoberflaeche")
                    {
                        ofl = xe.Value;
                    }
                    else if (s == "hydrologischesMerkmal")
                    {
                        hyd = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Keyed first by fkt, then ofl, then hyd. fkt "" and "1010"/"1020"/"1030" use identical
        /// tables: with ofl "", hyd picks a pair; with ofl "1800" or "1810", the result is
        /// "2560;1550". "1011" to "1013" give single codes, and only when ofl is empty. "1040"
        /// ignores ofl. Example: fkt "1040", ofl "1800", hyd "2000" gives "1572".
        /// </summary>
        public override string GetSn()
        {
            if (fkt == "")
            {
                if (ofl == "")
                {
                    if (hyd == "")
                    {
                        sgn = "2592;1523";
                    }
                    else if (hyd == "2000")
                    {
                        sgn = "2593;1572";
                    }
                    else if (hyd == "3000")
                    {
                        sgn = "2595;1573";
                    }
                }
                else if (ofl == "1800")
                {
                    sgn = "2560;1550";
                }
                else if (ofl == "1810")
                {
                    sgn = "2560;1550";
                }
            }
            else if ((fkt == "1010") || (fkt == "1020") || (fkt == "1030"))
            {
                if (ofl == "")
                {
                    if (hyd == "")
                    {
                        sgn = "2592;1523";
                    }
                    else if (hyd == "2000")
                    {
                        sgn = "2593;1572";
                    }
                    else if (hyd == "3000")
                    {
                        sgn = "2595;1573";
                    }
                }
                else if (ofl == "1800")
                {
                    sgn = "2560;1550";
                }
                else if (ofl == "1810")
                {
                    sgn = "2560;1550";
                }
            }
            else if (fkt == "1011")
            {
                if (ofl == "")
                {
                    if (hyd == "")
                    {
                        sgn = "2592";
                    }
                    else if (hyd == "2000")
                    {
                        sgn = "2593";
                    }
                    else if (hyd == "3000")
                    {
                        sgn = "2595";
                    }
                }
            }
            else if (fkt == "1012")
            {
                if (ofl == "")
                {
                    if (hyd == "")
                    {
                        sgn = "2592";
                    }
                    else if (hyd == "2000")
                    {
                        sgn = "2593";
                    }
                    else if (hyd == "3000")
                    {
                        sgn = "2595";
                    }
                }
            }
            else if (fkt == "1013")
            {
                if (ofl == "")
                {
                    if (hyd == "")
                    {
                        sgn = "2592";
                    }
                    else if (hyd == "2000")
                    {
                        sgn = "2593";
                    }
                    else if (hyd == "3000")
                    {
                        sgn = "2595";
                    }
                }
            }
            else if (fkt == "1040")
            {
                if (hyd == "")
                {
                    sgn = "1523";
                }
                else if (hyd == "2000")
                {
                    sgn = "1572";
                }
                else if (hyd == "3000")
                {
                    sgn = "1573";
                }
            }
            return sgn;
        }
        public override void SetPre()
        {
            // Attr is set before the one-argument PPO calls.
            Attr = "FKT";
            // fkt "" calls PPO("3490") whatever ofl and hyd are, although GetSn treats it like
            // "1010"/"1020"/"1030". For the other groups, only hyd "" or "2000" with ofl ""
            // produce a PPO call, and hyd "3000" produces none.
            if (fkt == "")
            {
                PPO("3490");
            }
            else if ((fkt == "1010") || (fkt == "1020") || (fkt == "1030"))
            {
                if (ofl == "")
                {
                    if (hyd == "")
                    {
                        PPO("3488");
                    }
                    else if (hyd == "2000")
                    {
                        PPO("3621");
                    }
                }
                else if (ofl == "1800")
                {
                    PPO("3619");
                }
            }
            else if (fkt == "1011")
            {
                if (ofl == "")
                {
                    if (hyd == "")
                    {
                        PPO("3488");
                    }
                    else if (hyd == "2000")
                    {
                        PPO("3621");
                    }
                }
            }
            else if (fkt == "1012")
            {
                if (ofl == "")
                {
                    if (hyd == "")
                    {
                        PPO("3488");
                    }
                    else if (hyd == "2000")
                    {
                        PPO("3621");
                    }
                }
            }
            else if (fkt == "1013")
            {
                if (ofl == "")
                {
                    if (hyd == "")
                    {
                        PPO("3488");
                    }
                    else if (hyd == "2000")
                    {
                        PPO("3621");
                    }
                }
            }
            else if (fkt == "1040")
            {
                PPO("3490");
            }
            // "Verdolt" is emitted for ofl "1810" only in the fkt groups whose GetSn table maps
            // "1810" to "2560;1550".
            if (ofl == "1810")
            {
                if ((fkt == "") || (fkt == "1010") || (fkt == "1020") || (fkt == "1030"))
                {
                    TPO("OFL", "4070", "Verdolt");
                }
            }
            // Example: fkt "1013", ofl "", hyd "3000" gives sgn "2595", no PPO call and the text
            // "Graben" under FKT.
            if ((fkt == "1013") && (ofl == "") && (hyd == "3000"))
            {
                TPO("FKT", "4070", "Graben");
            }
            if (nam != "")
            {
                // The name uses "4117" regardless of the other three fields.
                TPO("NAM", "4117", nam);
            }
        }
    }
    /// <summary>
    /// Has no Init override or fields. GetSn returns the constant "2531" without touching sgn, and
    /// SetPre looks up the name itself.
    /// </summary>
    public class Pre61001 : Pre0
    {
        public override string GetSn()
        {
            return "2531";
        }
        public override void SetPre()
        {
            // The name is looked up on each SetPre call instead of being cached in a field; an
            // empty result suppresses the text.
            string s = PreBase.GetValue(m_xeAx, "name");
            if (s != "")
            {
                TPO("NAM", "4118", s);
            }
        }
    }
    /// <summary>
    /// Reads art and name. Most art values share the code "2620", and four of them also trigger a
    /// PPO call.
    /// </summary>
    public class Pre61003 : Pre0
    {
        string art;
        string nam;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            art = "";
            nam = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "art")
                    {
                        art = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// An empty art and the nine values "1910" to "1990" give "2620;1551". The ten values from
        /// "1992" to "2013" give "2620" alone. Any other value leaves sgn unassigned.
        /// </summary>
        public override string GetSn()
        {
            if ((art == "") || (art == "1910") || (art == "1920") || (art == "1930") || (art == "1940")
                || (art == "1950") || (art == "1960") || (art == "1970") || (art == "1980") || (art == "1990"))
            {
                sgn = "2620;1551";
            }
            else if (art == "1992")
            {
                sgn = "2620";
            }
            else if (art == "1993")
            {
                sgn = "2620";
            }
            else if (art == "2000")
            {
                sgn = "2620";
            }
            else if (art == "2001")
            {
                sgn = "2620";
            }
            else if (art == "2002")
            {
                sgn = "2620";
            }
            else if (art == "2003")
            {
                sgn = "2620";
            }
            else if (art == "2010")
            {
                sgn = "2620";
            }
            else if (art == "2011")
            {
                sgn = "2620";
            }
            else if (art == "2012")
            {
                sgn = "2620";
            }
            else if (art == "2013")
            {
                sgn = "2620";
            }
            return sgn;
        }
        public override void SetPre()
        {
            Attr = "ART";
            // Only "2010" to "2013" call PPO, and all four use "3488"; every other art produces no
            // PPO call.
            if (art == "2010")
            {
                PPO("3488");
            }
            else if (art == "2011")
            {
                PPO("3488");
            }
            else if (art == "2012")
            {
                PPO("3488");
            }
            else if (art == "2013")
            {
                PPO("3488");
            }
            if (nam != "")
            {
                TPO("NAM", "4109", nam);
            }
        }
    }
    /// <summary>
    /// GetSn returns "" on every call and never assigns sgn. SetPre only passes the name on.
    /// </summary>
    public class Pre61005 : Pre0
    {
        public override string GetSn()
        {
            return "";
        }
        public override void SetPre()
        {
            string s = PreBase.GetValue(m_xeAx, "name");
            if (s != "")
            {
                TPO("NAM", "4118", s);
            }
        }
    }
    /// <summary>
    /// GetSn returns the constant "1551". SetPre calls PPO("Felsen", "3627") on every call, before
    /// and regardless of the name check.
    /// </summary>
    public class Pre61006 : Pre0
    {
        public override string GetSn()
        {
            return "1551";
        }
        public override void SetPre()
        {
            string s = PreBase.GetValue(m_xeAx, "name");
            PPO("Felsen", "3627");
            if (s != "")
            {
                TPO("NAM", "4118", s);
            }
        }
    }
    /// <summary>
    /// Same shape as the class above, with "1570" from GetSn and PPO("Duene", "3684") issued
    /// unconditionally.
    /// </summary>
    public class Pre61007 : Pre0
    {
        public override string GetSn()
        {
            return "1570";
        }
        public override void SetPre()
        {
            string s = PreBase.GetValue(m_xeAx, "name");
            PPO("Duene", "3684");
            if (s != "")
            {
                TPO("NAM", "4118", s);
            }
        }
    }
    /// <summary>
    /// Overrides only GetSn and reads art directly with PreBase.GetValue. "1220", "1230" and "1240"
    /// give "2531", and "1210" gives "2622".
    /// </summary>
    public class Pre62040 : Pre0
    {
        public override string GetSn()
        {
            string s = PreBase.GetValue(m_xeAx, "art");
            if ((s == "1220") || (s == "1230") || (s == "1240"))
            {
                sgn = "2531";
            }
            else if (s == "1210")
            {
                sgn = "2622";
            }
            return sgn;
        }
    }
    /// <summary>
    /// Reads artDerFestlegung and bezeichnung. adf picks the code, and bez is passed through as
    /// text.
    /// </summary>
    public class Pre71001 : Pre0
    {
        string adf;
        string bez;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            adf = "";
            bez = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "artDerFestlegung")
                    {
                        adf = xe.Value;
                    }
                    else if (s == "bezeichnung")
                    {
                        bez = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// "1110" and "1120" share "1701", and "1130" gives "1702". Other values leave sgn
        /// unassigned.
        /// </summary>
        public override string GetSn()
        {
            if ((adf == "1110") || (adf == "1120"))
            {
                sgn = "1701";
            }
            else if (adf == "1130")
            {
                sgn = "1702";
            }
            return sgn;
        }
        public override void SetPre()
        {
            // The bez text is emitted with "4140" whatever adf is.
            if (bez != "")
            {
                TPO("BEZ", "4140", bez);
            }
        }
    }
    /// <summary>
    /// Reads artDerFestlegung and name. Only adf "1621" produces output, and the name is merged
    /// into the label text.
    /// </summary>
    public class Pre71006 : Pre0
    {
        string adf;
        string nam;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            adf = "";
            nam = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "artDerFestlegung")
                    {
                        adf = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                }
            }
        }
        public override string GetSn()
        {
            if (adf == "1621")
            {
                sgn = "1703";
            }
            return sgn;
        }
        /// <summary>
        /// The label is built in the inherited txt. With a name, the name is appended in double
        /// quotes and emitted under NAM; without a name, the bare label goes out under ADF. Both
        /// cases use "4143". Example: nam "Heide" gives the text Naturschutzgebiet "Heide". Any
        /// other adf emits nothing, even when a name is present.
        /// </summary>
        public override void SetPre()
        {
            if (adf == "1621")
            {
                txt = "Naturschutzgebiet";
                if (nam != "")
                {
                    txt = txt + " \"" + nam + "\"";
                    TPO("NAM", "4143", txt);
                }
                else
                {
                    TPO("ADF", "4143", txt);
                }
            }
        }
    }
    /// <summary>
    /// Same shape as the class above, for adf "1670" with the label "Nationalpark".
    /// </summary>
    public class Pre71007 : Pre0
    {
        string adf;
        string nam;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            adf = "";
            nam = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "artDerFestlegung")
                    {
                        adf = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                }
            }
        }
        public override string GetSn()
        {
            if (adf == "1670")
            {
                sgn = "1703";
            }
            return sgn;
        }
        public override void SetPre()
        {
            if (adf == "1670")
            {
                txt = "Nationalpark";
                if (nam != "")
                {
                    txt = txt + " \"" + nam + "\"";
                    TPO("NAM", "4143", txt);
                }
                else
                {
                    TPO("ADF", "4143", txt);
                }
            }
        }
    }
    /// <summary>
    /// Reads artDerFestlegung and name. Eight adf values share one code, and adf selects one of
    /// three labels.
    /// </summary>
    public class Pre71008 : Pre0
    {
        string adf;
        string nam;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            adf = "";
            nam = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "artDerFestlegung")
                    {
                        adf = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                }
            }
        }
        /// <summary>
        /// "1750", "1840" and the six values "2100" to "2150" all give "1704".
        /// </summary>
        public override string GetSn()
        {
            if (adf == "1750")
            {
                sgn = "1704";
            }
            else if (adf == "1840")
            {
                sgn = "1704";
            }
            else if ((adf == "2100") || (adf == "2110") || (adf == "2120") || (adf == "2130")
                || (adf == "2140") || (adf == "2150"))
            {
                sgn = "1704";
            }
            return sgn;
        }
        /// <summary>
        /// The label is chosen from adf, and all six values from "2100" to "2150" map to
        /// "Flurbereinigung".
        /// </summary>
        public override void SetPre()
        {
            if (adf == "1750")
            {
                txt = "Umlegung";
            }
            else if (adf == "1840")
            {
                txt = "Sanierung";
            }
            else if ((adf == "2100") || (adf == "2110") || (adf == "2120") || (adf == "2130")
                || (adf == "2140") || (adf == "2150"))
            {
                txt = "Flurbereinigung";
            }
            if (txt != "")
            {
                // With a name, the quoted name is appended and emitted under NAM with "4144"; the
                // bare label goes out under ADF with "4143". Example: adf "1750" with nam "Nord"
                // gives the text Umlegung "Nord" with "4144".
                if (nam != "")
                {
                    txt = txt + " \"" + nam + "\"";
                    TPO("NAM", "4144", txt);
                }
                else
                {
                    TPO("ADF", "4143", txt);
                }
            }
        }
    }
    /// <summary>
    /// Reads artDerFestlegung and name, and emits the label and the name as separate texts.
    /// </summary>
    public class Pre71011 : Pre0
    {
        string adf;
        string nam;
        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            adf = "";
            nam = "";
            if (m_xeAx != null)
            {
                string s;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    s = xe.Name.LocalName;
                    if (s == "artDerFestlegung")
                    {
                        adf = xe.Value;
                    }
                    else if (s == "name")
                    {
                        nam = xe.Value;
                    }
                }
            }
        }
        public override string GetSn()
        {
            if (adf == "4720")
            {
                sgn = "1704";
            }
            return sgn;
        }
        public override void SetPre()
        {
            // The fixed text and the name are separate calls, both with "4144" and an extra false
            // argument. Unlike the two adf-gated classes above, the name is emitted even when adf
            // is not "4720".
            if (adf == "4720")
            {
                TPO("ADF", "4144", "Truppenübungsplatz", false);
            }
            if (nam != "")
            {
                TPO("NAM", "4144", nam, false);
            }
        }
    }
    /// <summary>
    /// Overrides only SetPre. It reads the name with PreBase.GetValue and emits it with "4200" when
    /// it is not empty.
    /// </summary>
    public class Pre74005 : Pre0
    {
        public override void SetPre()
        {
            string s = PreBase.GetValue(m_xeAx, "name");
            if (s != "")
            {
                TPO("NAM", "4200", s);
            }
        }
    }
}
