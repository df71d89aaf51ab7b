/*
 * Presentation rule for buildings. Init reads the building's attribute codes from the child
 * elements into strings and marks the object as a surface. GetSn derives the area signature from
 * the first digit of the function code, the high-rise flag, the position relative to the ground
 * surface and the condition code; SetPre records point symbols for function codes and texts for
 * name, storey counts, roof form and condition. Both read only the fields set by Init, so Init
 * must run first for each object.
 */
using System.Xml.Linq;

namespace Ipa
{
    public class Pre31001 : Pre0
    {
        private string gfk;  //GFK 
        private string wgf;  //WGF = weiter Gebäudefunktion
        private string nam;  //NAM = Gebäudename
        private string baw;  //BAW = Bauweise
        private string aog;  //AOG = Anzahl oberer Geschosse
        private string aug;  //AUG = Anzahl unter Geschosse
        private bool hoh;    //HOH = hochhaus
        private string daf;  //DAF = Dachform
        private string zus;  //ZUS = Zustand 
        private string ofl;   //OFL = oberflachenlageZurErdoberflache

        public Pre31001()
        {
        }

        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);

            // Marks buildings as surfaces so PreSig's GetRestPPO and GetRestTPO compute a midpoint
            // for them.
            IsSurface = true;
            gfk = ""; wgf = ""; nam = "";
            baw = ""; aog = ""; aug = ""; hoh = false; daf = "";
            zus = ""; ofl = "";

            // The base constructor calls Init with a null element, so parsing is skipped then and
            // all codes stay empty.
            if (m_xeAx != null)
            {
                string attrName;
                // Only direct children are read; if a name occurs more than once, the last value
                // wins.
                foreach (XElement attr in m_xeAx.Elements())
                {
                    attrName = attr.Name.LocalName;
                    if (attrName == "gebaeudefunktion")
                        gfk = attr.Value;
                    else if (attrName == "weitereGebaeudefunktion")
                        wgf = attr.Value;
                    else if (attrName == "name")
                        nam = attr.Value;
                    else if (attrName == "bauweise")
                        baw = attr.Value;
                    else if (attrName == "anzahlDerOberirdischenGeschosse")
                        aog = attr.Value;
                    else if (attrName == "anzahlDerUnterirdischenGeschosse")
                        aug = attr.Value;
                    else if (attrName == "hochhaus")
                        hoh = Alkis.StrToBool(attr.Value);
                    else if (attrName == "dachform")
                        daf = attr.Value;
                    else if (attrName == "zustand")
                        zus = attr.Value;
                    else if (attrName == "lageZurErdoberflaeche")
                        ofl = attr.Value;
                }
            }
        }

        /// <summary>
        /// sgn starts empty from Init and stays empty when no branch matches; it is also the
        /// pending sign used by InitTPO, so SetPre overwrites it and GetSn returns its own result
        /// only when called before SetPre.
        /// </summary>
        public override string GetSn()
        {
            GetSn_Gfk();
            return sgn;
        }

        public void GetSn_Gfk()
        {
            // Dispatch on the first character of the function code: "2071" goes to GetSn_2x,
            // "9998" has its own table, and any other code, such as one starting with 4, leaves
            // sgn empty.
            if (gfk == "") return;
            char first = gfk[0];
            if (first == '1')
                GetSn_1x();
            else if (first == '2')
                GetSn_2x();
            else if (first == '3')
                GetSn_3x();
            else if (gfk == "9998")
                GetSn_9998();
        }

        public void GetSn_1x()
        {//[1xxx]

            // Non-high-rise: ofl "1200" gives "2032" whatever the condition; otherwise the
            // condition decides. Ne is true when zus is none of 2200, 2300, 3000, 4000, the codes
            // SetPre prints as destroyed, partly destroyed, planned or under construction.
            if (!hoh)
            {
                if (ofl == "1200") //Uberdachung
                    sgn = "2032";
                else if (PreBase.Ne(zus, "2200", "2300", "3000", "4000") || zus == "")
                {
                    // Existing building: ofl "" gives "2505;1301" and ofl "1400" gives
                    // "2031;1301"; other ofl values leave sgn empty. Example: hoh false, ofl "",
                    // zus "" gives "2505;1301".
                    if (ofl == "")
                        sgn = "2505;1301";
                    else if (ofl == "1400")
                        sgn = "2031;1301";
                }
                else
                {
                    // Building with one of the four condition codes: only the single signature
                    // "2031", without the second part.
                    if (ofl == "" || ofl == "1400")
                        sgn = "2031";
                }
            }
            else
            {
                // High-rise: there is no "1200" case, so a high-rise with ofl "1200" gets no
                // signature.
                if (PreBase.Ne(zus, "2200", "2300", "3000", "4000") || zus == "")
                {
                    if (ofl == "")
                        sgn = "2623;1301";
                    else if (ofl == "1400")
                        sgn = "2030;1301";
                }
                else
                {
                    if (ofl == "" || ofl == "1400")
                        sgn = "2030";
                }
            }

        }

        public void GetSn_2x()
        {//[2xxx]
            if (!hoh)
            {
                if (ofl == "1200") //Uberdachung
                    sgn = "2032";
                else if (PreBase.Ne(zus, "2200", "2300", "3000", "4000") || zus == "")
                {
                    if (ofl == "")
                    {
                        // Here the construction type also counts: baw "4000" gives "2031;1304",
                        // any other baw, including empty, gives "2505;1304". Example: ofl "", zus
                        // "", baw "2100" gives "2505;1304".
                        if (baw == "" || baw != "4000")
                            sgn = "2505;1304";
                        else
                            sgn = "2031;1304";
                    }
                    else if (ofl == "1400")
                        sgn = "2031;1304";
                }
                else
                {
                    if (ofl == "" || ofl == "1400")
                        sgn = "2031";
                }
            }
            else
            {
                // High-rise signatures here use "2603" rather than the "2623" of the 1xxx table.
                if (PreBase.Ne(zus, "2200", "2300", "3000", "4000") || zus == "")
                {
                    if (ofl == "")
                        sgn = "2603;1304";
                    else if (ofl == "1400")
                        sgn = "2030;1304";
                }
                else
                {
                    // Unlike the non-high-rise branch, ofl "" gives no signature here; only "1400"
                    // does.
                    if (ofl == "1400")
                        sgn = "2030";
                }
            }

        }

        public void GetSn_3x()
        {//[3xxx]
            if (!hoh)
            {
                if (ofl == "1200") //Uberdachung
                    sgn = "2032";
                else if (PreBase.Ne(zus, "2200", "2300", "3000", "4000") || zus == "")
                {
                    // Without braces the else binds to the baw test, so any ofl other than "",
                    // including "1400", leaves sgn empty here, as does any of the four condition
                    // codes.
                    if (ofl == "")
                        if (baw == "" || baw != "4000")
                            sgn = "2505;1309";
                        else
                            sgn = "2031;1309";
                }
            }
            else
            {
                // Existing high-rise: ofl "" gives "2603;1309", "1400" gives "2030;1309".
                if (PreBase.Ne(zus, "2200", "2300", "3000", "4000") || zus == "")
                {
                    if (ofl == "")
                        sgn = "2603;1309";
                    else if (ofl == "1400")
                        sgn = "2030;1309";
                    else if (ofl == "1400")
                        sgn = "2031;1309";
                }
                else
                {
                    // A high-rise with one of the four condition codes and ofl "1400" gets "2031",
                    // not "2030" as in the 2xxx table.
                    if (ofl == "1400")
                        sgn = "2031";
                }
            }
        }

        /// <summary>
        /// Same signatures as GetSn_1x but with second part "1304", except that a building with one
        /// of the four condition codes gets a signature only for ofl "1400".
        /// </summary>
        public void GetSn_9998()
        {//[9998]
            if (!hoh)
            {
                if (ofl == "1200") //Uberdachung
                    sgn = "2032";
                else if (PreBase.Ne(zus, "2200", "2300", "3000", "4000") || zus == "")
                {
                    if (ofl == "")
                        sgn = "2505;1304";
                    else if (ofl == "1400")
                        sgn = "2031;1304";
                }
                else
                {
                    if (ofl == "1400")
                        sgn = "2031";
                }
            }
            else
            {
                if (PreBase.Ne(zus, "2200", "2300", "3000", "4000") || zus == "")
                {
                    if (ofl == "")
                        sgn = "2623;1304";
                    else if (ofl == "1400")
                        sgn = "2030;1304";
                }
                else
                {
                    if (ofl == "1400")
                        sgn = "2030";
                }
            }
        }

        /// <summary>
        /// Each block sets Attr first because the one- and two-argument PPO and TPO overloads
        /// record under the current Attr; the GFK and WGF chains each record at most one entry.
        /// </summary>
        public override void SetPre()
        {
            Attr = "GFK";
            // Function code to point symbol; some codes instead give a fixed text with sign
            // "4070", e.g. "3021" records the text "Schule". Codes not listed record nothing.
            if (gfk == "2030")
                PPO("3300");
            else if (gfk == "2056")
                PPO("3338");
            else if (gfk == "2071")
                PPO("3302");
            else if (gfk == "2072")
                PPO("3303");
            else if (gfk == "2081")
                PPO("3305");
            else if (gfk == "2092")
                PPO("3306");
            else if (gfk == "2094")
                PPO("3308");
            else if (gfk == "2461" || gfk == "2462")
                PPO("3309");
            else if (gfk == "2465")
                PPO("3336");
            else if (gfk == "2523")
                PPO("3521");
            else if (gfk == "2612")
                PPO("3311");
            else if (gfk == "3012")
                TPO("4070", "Rathaus");
            else if (gfk == "3013")
                PPO("3312");
            else if (gfk == "3014")
                TPO("4070", "Zoll");
            else if (gfk == "3015")
                TPO("4070", "Gericht");
            else if (gfk == "3021")
                TPO("4070", "Schule");
            else if (gfk == "3032")
                PPO("3314");
            else if (gfk == "3034")
                TPO("4070", "Museum");
            else if (gfk == "3037")
                PPO("3315");
            else if (gfk == "3041")
                PPO("3316");
            else if (gfk == "3042")
                PPO("3317");
            else if (gfk == "3043")
                PPO("3318");
            else if (gfk == "3046")
                PPO("3319");
            else if (gfk == "3047")
                PPO("3320");
            else if (gfk == "3051" || gfk == "3052")
                PPO("3321");
            else if (gfk == "3065")
                PPO("3323");
            else if (gfk == "3071")
                PPO("3324");
            else if (gfk == "3072")
                PPO("3326");
            else if (gfk == "3091")
                TPO("4070", "Bahnhof");
            else if (gfk == "3094")
                PPO("3328");
            else if (gfk == "3095")
                PPO("3330");
            else if (gfk == "3097")
                PPO("3332");
            else if (gfk == "3221")
                PPO("3334");
            else if (gfk == "3290")
                PPO("3340");
            else if (gfk == "9998")
            {
                // The "oF" text is limited to ofl "" and "1400", so a roofing ("1200") gets none.
                if (ofl == "" || ofl == "1400")
                    TPO("4070", "oF");
            }

            Attr = "WGF";
            // Further function codes map into the same symbol set as GFK, e.g. WGF "1010" and GFK
            // "2071" both give "3302".
            if (wgf == "1000")
                PPO("3300");
            else if (wgf == "1010")
                PPO("3302");
            else if (wgf == "1020")
                PPO("3303");
            else if (wgf == "1030")
                PPO("3305");
            else if (wgf == "1040")
                PPO("3306");
            else if (wgf == "1050")
                PPO("3308");
            else if (wgf == "1060")
                PPO("3336");
            else if (wgf == "1070")
                PPO("3309");
            else if (wgf == "1080")
                PPO("3311");
            else if (wgf == "1090")
                PPO("3312");
            else if (wgf == "1100")
                TPO("4070", "Zoll");
            else if (wgf == "1110")
                PPO("3314");
            else if (wgf == "1120")
                TPO("4070", "Museum");
            else if (wgf == "1130")
                PPO("3315");
            else if (wgf == "1140")
                PPO("3318");
            else if (wgf == "1150")
                PPO("3319");
            else if (wgf == "1160")
                PPO("3320");
            else if (wgf == "1170")
                PPO("3338");
            else if (wgf == "1180")
                PPO("3324");
            else if (wgf == "1190")
                PPO("3321");
            else if (wgf == "1200")
                PPO("3340");
            else if (wgf == "1210")
                PPO("3323");
            else if (wgf == "1220")
                PPO("3342");

            // Name text under attribute "NAM" with sign "4074"; the last argument marks it
            // necessary only when the name is non-empty. This overload takes the attribute
            // explicitly and leaves Attr unchanged.
            TPO("NAM", "4074", nam, nam != "");

            Attr = "AOG_AUG";
            // Storey text: with both counts, e.g. aog "3" and aug "1", the text is
            // ConvertRömicNum("3") + "/-" + ConvertRömicNum("1"); with only aug it starts with
            // "-".
            if (aog != "" && aug != "")
                TPO("4074", PreRes.ConvertRömicNum(aog) + "/-" + PreRes.ConvertRömicNum(aug));
            else if (aog != "")
                TPO("4074", PreRes.ConvertRömicNum(aog));
            else if (aug != "")
                TPO("4074", "-" + PreRes.ConvertRömicNum(aug));

            // Roof form to a short letter code; an unlisted code, including empty, leaves txt
            // empty and UpdateTPO records nothing.
            InitTPO("DAF","4070");
            if (daf == "1000")
                txt = "F";
            else if (daf == "2100")
                txt = "P";
            else if (daf == "2200")
                txt = "VP";
            else if (daf == "3100")
                txt = "S";
            else if (daf == "3200")
                txt = "W";
            else if (daf == "3300")
                txt = "KW";
            else if (daf == "3400")
                txt = "M";
            else if (daf == "3500")
                txt = "Z";
            else if (daf == "3600")
                txt = "KE";
            else if (daf == "3700")
                txt = "KU";
            else if (daf == "3800")
                txt = "SH";
            else if (daf == "3900")
                txt = "B";
            else if (daf == "4000")
                txt = "T";
            else if (daf == "5000")
                txt = "MD";
            else if (daf == "9999")
                txt = "SD";
            UpdateTPO();

            // Condition texts use the same four codes that select the single-signature branches in
            // GetSn.
            InitTPO("ZUS", "4070");
            if (zus == "2200")
                txt = "(zerstört)";
            else if (zus == "2300")
                txt = "(teilweise zerstört)";
            else if (zus == "3000")
                txt = "(geplant)";
            else if (zus == "4000")
                txt = "(im Bau)";
            UpdateTPO();
        }
    }
}
