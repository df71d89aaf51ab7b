/*
 * Turns parsed XML objects into label and symbol presets, and holds the per-object registry of
 * those presets. Each Pre subclass first collects the child element values it needs in Init.
 * SetPre then builds texts and passes them, with signature numbers, to the inherited TPO and PPO.
 * Attr and GetSn supply the attribute and signature number. PreRes keeps registered entries in two
 * static dictionaries, where GetPPO and GetTPO mark entries used and RestPPO and RestTPO report
 * necessary ones never fetched. PreRes also caches code-to-text selections read from the select
 * file and converts numbers to Roman numerals.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Ipa
{
    /// <summary>
    /// Init must run before SetPre, since Init resets every field and so a reused instance keeps
    /// nothing from an earlier object.
    /// </summary>
    public class Pre72001 : Pre0
    {
        /// <summary>
        /// Raw codes and values copied from the child elements; each stays empty (jah zero) when
        /// its element is absent, and a repeated element keeps its last value.
        /// </summary>
        private string kul;
        private string kn1;
        private string kn2;
        private string kn3;
        private string we1;
        private string we2;
        private string son;
        private int jah;

        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            kul = "";
            kn1 = "";
            kn2 = "";
            kn3 = "";
            we1 = "";
            we2 = "";
            son = "";
            jah = 0;

            if (m_xeAx != null)
            {
                string elname;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    elname = xe.Name.LocalName;
                    if (elname == "kulturart")
                    {
                        kul = xe.Value;
                    }
                    else if (elname == "bodenart")
                    {
                        kn1 = xe.Value;
                    }
                    else if (elname == "zustandsstufeOderBodenstufe")
                    {
                        kn2 = xe.Value;
                    }
                    else if (elname == "entstehungsartOderKlimastufeWasserverhaeltnisse")
                    {
                        kn3 = xe.Value;
                    }
                    else if (elname == "bodenzahlOderGruenlandgrundzahl")
                    {
                        we1 = xe.Value;
                    }
                    else if (elname == "ackerzahlOderGruenlandzahl")
                    {
                        we2 = xe.Value;
                    }
                    else if (elname == "sonstigeAngaben")
                    {
                        son = xe.Value;
                    }
                    else if (elname == "jahreszahl")
                    {
                        // jah is an int, so SetPre appends it as decimal digits; conversion of bad
                        // input is left to Alkis.StrToInt.
                        jah = Alkis.StrToInt(xe.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the text between the last '(' and the final character, so "Sand (S)" gives ip 5
        /// and Substring(6, 1), which is "S". This assumes the value ends in ')'. A value with no
        /// '(' or with '(' only at index 0 comes back unchanged, and null stays null, which the +
        /// concatenations in SetPre treat as empty.
        /// </summary>
        private string GetLast(string val)
        {
            string bs = val;

            if (val != null)
            {
                int ip = val.LastIndexOf('(');

                if (ip > 0)
                {
                    bs = val.Substring(ip + 1, val.Length - ip - 2);
                }
            }

            return bs;
        }

        /// <summary>
        /// KN1, KN2, KN3 and SON pass a raw code, its element name and a fixed attribute number
        /// from 1 to 4 to GetSelVal, then keep only the bracketed abbreviation of the result.
        /// </summary>
        private string KN1(string code)
        {
            return GetLast(GetSelVal("bodenart", 1, code));
        }

        private string KN2(string code)
        {
            return GetLast(GetSelVal("zustandsstufeOderBodenstufe", 2, code));
        }

        private string KN3(string code)
        {
            return GetLast(GetSelVal("entstehungsartOderKlimastufeWasserverhaeltnisse", 3, code));
        }

        private string SON(string code)
        {
            return GetLast(GetSelVal("sonstigeAngaben", 4, code));
        }

        public override string GetSn()
        {
            return "2703";
        }

        public override void SetPre()
        {
            // No text is built unless both numbers are present; txt then keeps the value it
            // already had.
            if (we1 != "" && we2 != "")
            {
                txt = KN1(kn1) + KN2(kn2) + KN3(kn3);

                // Culture codes 2000 and 4000 wrap the soil letters in parentheses, e.g. "L4D"
                // becomes "(L4D)", before a new line with we1/we2 such as 45/50 is added.
                if (kul == "2000" || kul == "4000")
                {
                    txt = "(" + txt + ")";
                }            

                txt += "\n" + we1 + "/" + we2;                

                if (son != "")
                {
                    txt += "\n" + SON(son);

                    // Only these two other-info codes carry a year: jah's digits follow the SON
                    // text directly, with no separator.
                    if (son == "3000" || son == "4000")
                    {
                        txt += jah;
                    }
                }
            }

            if (txt != "")
            {
                Attr = "BSA";

                // Codes 1000, 2000 and 4000 use 4148, and 3000 uses 4147; any other culture code
                // sets Attr but registers no text.
                if (kul == "1000")
                {
                    TPO("4148", txt);
                }
                else if (kul == "2000")
                {
                    TPO("4148", txt);
                }
                else if (kul == "3000")
                {
                    TPO("4147", txt);
                }
                else if (kul == "4000")
                {
                    TPO("4148", txt);
                }
            }
        }
    }

    public class Pre72002 : Pre0
    {
        private string mdb;

        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            mdb = "";

            if (m_xeAx != null)
            {
                foreach (XElement xe in m_xeAx.Elements())
                {
                    // Only the last merkmal element read is kept.
                    if (xe.Name.LocalName == "merkmal")
                    {
                        mdb = xe.Value;
                    }
                }
            }
        }

        public override string GetSn()
        {
            // Codes 1000 and 2000 overwrite sgn with 1740; for every other code sgn is returned
            // unchanged.
            if (mdb == "1000")
            {
                sgn = "1740";
            }
            else if (mdb == "2000")
            {
                sgn = "1740";
            }

            return sgn;
        }

        public override void SetPre()
        {
            Attr = "MDB";

            // Codes 1000, 2000 and 3000 give M, L and V; other codes set Attr only.
            if (mdb == "1000")
            {
                TPO("4149", "M");
            }
            else if (mdb == "2000")
            {
                TPO("4149", "L");
            }
            else if (mdb == "3000")
            {
                TPO("4149", "V");
            }
        }
    }

    public class Pre72003 : Pre0
    {
        private string bed;
        private string num;
        private string we1;

        public override void Init(int objNo, XElement xeAx)
        {
            base.Init(objNo, xeAx);
            bed = "";
            num = "";
            we1 = "";
            if (m_xeAx != null)
            {
                string elname;
                foreach (XElement xe in m_xeAx.Elements())
                {
                    elname = xe.Name.LocalName;
                    if (elname == "bedeutung")
                    {
                        bed = xe.Value;
                    }
                    else if (elname == "kennziffer")
                    {
                        // Only the hole number is taken from the nested kennziffer structure.
                        AX_KennzifferGrabloch kzg = new AX_KennzifferGrabloch(xe);
                        num = kzg.nummerDesGrablochs;
                    }
                    else if (elname == "bodenzahlOderGruenlandgrundzahl")
                    {
                        we1 = xe.Value;
                    }
                }
            }
        }
        public override string GetSn()
        {
            return sgn;
        }

        public override void SetPre()
        {
            // These four meanings register the hole number as text under GKN, even when num is
            // still empty.
            if (bed == "1100" || bed == "1200" || bed == "1300" || bed == "3000")
            {
                TPO("GKN", "4106", num);
            }
            // A present soil number registers both a point symbol and its text, under two distinct
            // attribute keys.
            if (we1 != "")
            {
                PPO("WE1", "3641");
                TPO("WE1_TEXT", "4119", we1);
            }
        }
    }
    public class Pre73008 : Pre0
    {
        public override void SetPre()
        {
            // This local txt hides the inherited txt field, so that field stays untouched; the
            // label gets the prefix "Flur ".
            string txt = PreBase.GetValue(m_xeAx, "bezeichnung");
            if (txt != "")
            {
                TPO("BEZ", "4200", "Flur "+txt);
            }
        }
    }
    /// <summary>
    /// One registered symbol or text entry. Used starts false and is set when GetPPO or GetTPO
    /// fetches the entry, so RestPPO and RestTPO can report necessary entries that were never
    /// fetched.
    /// </summary>
    public class PreResData
    {
        public string SigNo;
        public string Text;
        public bool Necessary;
        public bool Used;

        public PreResData(string sigNo, string text, bool necessary)
        {
            SigNo = sigNo;
            Text = text;
            Necessary = necessary;
            Used = false;
        }
    }
    /// <summary>
    /// All state is static, so every caller shares one registry and one selection cache; m_data is
    /// only a scratch slot that each Get and Rest call overwrites.
    /// </summary>
    public static class PreRes
    {
        private static Dictionary<string, PreResData> m_ppo;
        private static Dictionary<string, PreResData> m_tpo;
        private static PreResData m_data;
        private static XDocument m_xdoc;
        /// <summary>
        /// m_sels caches each loaded selection under objNo*10+attNo; m_currSel and m_currId
        /// remember the last one looked up, so repeated codes for the same attribute skip the
        /// dictionary search.
        /// </summary>
        private static Dictionary<int, Dictionary<string, string>> m_sels;
        private static Dictionary<string, string> m_currSel;
        private static int m_currId;

        static PreRes()
        {
            m_ppo = new Dictionary<string, PreResData>();
            m_tpo = new Dictionary<string, PreResData>();
            m_sels = new Dictionary<int, Dictionary<string, string>>();
        }

        public static void Init()
        {
            // Must run before GetSelValue loads any selection, as that reads m_xdoc; the m_sels
            // cache is kept and only the current-selection cursor is reset.
            m_xdoc = XDocument.Load(GlobalData.AlkisSelectFile);
            m_currSel = null;
            m_currId = 0;
        }

        public static void InitPre()
        {
            // Empties both registries for the next object while m_sels and the loaded document
            // stay; this matters because AddPPO and AddTPO throw on a key already present.
            m_ppo.Clear();
            m_tpo.Clear();
        }

        public static void Clear()
        {
            m_ppo.Clear();
            m_tpo.Clear();
            // After Clear, Init has to run again before any selection not yet cached can be
            // loaded.
            m_xdoc = null;

            foreach (KeyValuePair<int, Dictionary<string, string>> kvp in m_sels)
            {
                kvp.Value.Clear();
            }
            m_sels.Clear();
        }

        public static string GetSelValue(string axName, int objNo, string attName, int attNo, string code)
        {
            // The id packs both numbers, e.g. objNo 7 with attNo 3 gives 73; it stays unique only
            // while attNo is between 0 and 9.
            int id = objNo * 10 + attNo;
            string val = "";

            if (id != m_currId)
            {
                // On a cache miss TryGetValue leaves m_currSel null, so a missing axName or
                // attName element yields no selection and caches nothing; the document is searched
                // again the next time this id follows another.
                if (!m_sels.TryGetValue(id, out m_currSel))
                {
                    XElement xel = null;
                    XElement xeatt = null;
                    xel = m_xdoc.Root.Element(axName);
                    if (xel is XElement)
                    {
                        xeatt = xel.Element(attName);
                    }

                    if (xeatt is XElement)
                    {
                        m_currSel = new Dictionary<string, string>();
                        foreach (XElement xe in xeatt.Elements())
                        {
                            // The key is the four characters after the first character of each
                            // child's local name; a name shorter than five characters makes
                            // Substring throw, and two children with the same key make Add throw.
                            m_currSel.Add(xe.Name.LocalName.Substring(1, 4), xe.Value);
                        }
                        m_sels.Add(id, m_currSel);
                    }
                }
                // m_currId always names the selection in m_currSel, also after a failed lookup.
                m_currId = id;
            }

            if (m_currSel is Dictionary<string, string>)
            {
                // When the code is absent TryGetValue sets val to null, so an unknown code returns
                // null while a missing selection returns an empty string.
                m_currSel.TryGetValue(code, out val);
            }

            return val;
        }

        /// <summary>
        /// Joins with ';' unless s1 is empty: ("", "a") gives "a", then ("a", "b") gives "a;b".
        /// </summary>
        private static string CatStr(string s1, string s2)
        {
            string er = s1;

            if (er != "")
            {
                er += ";";
            }

            er += s2;
            return er;
        }

        /// <summary>
        /// Dictionary.Add throws when attr is already registered, so each attribute key can be
        /// added once between InitPre calls.
        /// </summary>
        public static void AddPPO(string attr, string sigNo, bool necessary)
        {
            m_ppo.Add(attr, new PreResData(sigNo, "", necessary));
        }
        public static void AddTPO(string attr, string sigNo, string text, bool necessary)
        {
            m_tpo.Add(attr, new PreResData(sigNo, text, necessary));
        }

        /// <summary>
        /// Returns an empty string for an unknown attr; a hit marks the entry used even if the
        /// caller ignores the result.
        /// </summary>
        public static string GetPPO(string attr)
        {
            string er = "";

            if (m_ppo.TryGetValue(attr, out m_data))
            {
                er = m_data.SigNo;
                m_data.Used = true;
            }

            return er;
        }

        public static string GetTPO(string attr, out string text)
        {
            string er = "";
            text = "";

            if (m_tpo.TryGetValue(attr, out m_data))
            {
                er = m_data.SigNo;
                text = m_data.Text;
                m_data.Used = true;
            }

            return er;
        }

        /// <summary>
        /// Lists the sig numbers of necessary entries never fetched, ';'-separated in dictionary
        /// enumeration order; the result is empty when all were used.
        /// </summary>
        public static string RestPPO()
        {
            string er = "";
            foreach (KeyValuePair<string, PreResData> kvp in m_ppo)
            {
                m_data = kvp.Value;
                if (m_data.Necessary && !m_data.Used)
                {
                    er = CatStr(er, m_data.SigNo);
                }
            }
            return er;
        }

        public static string RestTPO()
        {
            string er = "";
            foreach (KeyValuePair<string, PreResData> kvp in m_tpo)
            {
                m_data = kvp.Value;
                if (m_data.Necessary && !m_data.Used)
                {
                    // Each item is the sig number, a dash, then the text, such as 4106-12.
                    er = CatStr(er, m_data.SigNo + "-" + m_data.Text);
                }
            }
            return er;
        }

        /// <summary>
        /// Index n-1 holds the numeral for n, from 1 to 9.
        /// </summary>
        static string[] m_RomicBase = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX" };

        /// <summary>
        /// Non-numeric input comes back unchanged, 0 and negative numbers give an empty string, and
        /// values above 100 come back as decimal digits. Ones come from the table and tens are put
        /// in front: 47 gives a=7 and b=4, so "VII" becomes "XLVII"; 68 gives "L" plus one X plus
        /// "VIII".
        /// </summary>
        public static string ConvertRömicNum(string sn)
        {
            int a, b, i;
            string roman = "";
            
            if (int.TryParse(sn, out i))
            {
                a = i % 10;
                b = i / 10;

                if (a > 0)
                {
                    roman = m_RomicBase[a - 1];
                }
                
                if (b > 0)
                {
                    if (i >= 10 && i < 40)
                    {
                        roman = new string('X', b)+roman;
                    }
                    else if (i >= 40 && i < 50)
                    {
                        roman = "XL"+roman;
                    }
                    else if (i >= 50 && i < 60)
                    {
                        roman = "L" + new string('X', b-5)+roman;
                    }
                    else if (i >= 60 && i < 90)
                    {
                        roman = "L" + new string('X', b-5)+roman;
                    }
                    else if (i >= 90 && i < 100)
                    {
                        roman = "XC"+roman;
                    }
                    else if (i == 100)
                    {
                        // For exactly 100 the ones digit is 0, so replacing roman loses nothing.
                        roman = "C";
                    }
                    else
                        roman = i.ToString();
                }
            }
            else
            {
                roman = sn;
            }

            return roman;
        }
    }
}
