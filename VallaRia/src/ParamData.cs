/*
 * Holds program settings as string pairs in static state, read from and written to a file of
 * key=value; entries. Loaded values and values to save live in two separate dictionaries. GetValue
 * and GetInt read only what LoadFromFile read, while SetValue only feeds SaveToFile. A value set
 * now is therefore seen by GetValue only after saving and reloading. FileName must be set before
 * any file call, and LoadPkzDef and the window and colour helpers rely on a prior load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace VallaRia
{
    public static class ParamData
    {
        private static Dictionary<string, string> m_dataLoad;
        private static Dictionary<string, string> m_dataSave;
        private static string m_file;
        private static PkzDefs m_pkzDefs;


        static ParamData()
        {
            m_dataLoad = new Dictionary<string, string>();
            m_dataSave = new Dictionary<string, string>();
            m_pkzDefs = null;
        }

        public static void Clear()
        {
            m_dataLoad.Clear();
            m_dataSave.Clear();
        }
        public static string FileName { get { return m_file; } set { m_file = value; } }

        public static void SetValue(string key, string value)
        {
            // Adds or replaces, so the last value given for a key is the one saved.
            if (m_dataSave.ContainsKey(key)) m_dataSave[key] = value;
            else m_dataSave.Add(key, value);
        }

        public static void SetValue(string key, int value)
        {
            SetValue(key, value.ToString());
        }

        public static string GetValue(string key)
        {
            string val = "";
            if (!m_dataLoad.TryGetValue(key, out val)) val = "";
            return val;
        }

        //int取得
        public static int GetInt(string key)
        {
            // A missing key gives Int32.MaxValue; a present but unparsable value gives 0, since
            // TryParse sets its result to 0 on failure.
            int i = Int32.MaxValue;
            string val = "";
            if (m_dataLoad.TryGetValue(key, out val))
            {
                Int32.TryParse(val, out i);
            }
            return i;
        }

        //データファイルの読み込み
        public static void LoadFromFile()
        {
            m_dataLoad.Clear();
            using (StreamReader sr = new StreamReader(m_file, Encoding.Default))
            {
                string lines = sr.ReadToEnd();
                string[] pair = new string[2];
                // Pairs are separated by ';', so the trailing ';' SaveToFile writes leaves an
                // empty piece, which is skipped; a key read twice makes Add throw.
                foreach (string line in lines.Split(';'))
                {
                    if (line != "")
                    {
                        pair = line.Split('=');
                        m_dataLoad.Add(pair[0], pair[1]);
                    }
                }
            }
        }

        //データファイルの保存
        public static void SaveToFile()
        {
            // Overwrites the file with every saved pair as key=value;, in dictionary order.
            using (StreamWriter sw = File.CreateText(m_file))
            {
                sw.AutoFlush = false;
                foreach (KeyValuePair<string, string> kvPair in m_dataSave)
                {
                    sw.Write(kvPair.Key + "=" + kvPair.Value + ";");
                }
                sw.Flush();
            }
        }

        public static void DeleteFile()
        {
            File.Delete(m_file);
        }

        public static void LoadPkzDef()
        {
            // Each PkzDefN value is a type,len,vtype,label string; PkzDef stays null until this
            // runs.
            m_pkzDefs = new VallaRia.PkzDefs(GetValue("PkzDef0"), GetValue("PkzDef1"), GetValue("PkzDef2"));
        }

        public static PkzDefs PkzDef
        {
            get { return m_pkzDefs; }
        }

        //初期化
        public static void SetFormSize(Window form)
        {
            double margin = 30.0;
            string[] sp = GetValue("BravadorSize").Split(',');
            // BravadorSize holds left,top,width,height, and the window is inset by the margin on
            // every side: 100,50,800,600 gives Left 130, Top 80, Width 740, Height 540. Any other
            // number of parts leaves the window as it is.
            if (sp.Length == 4)
            {
                form.WindowStartupLocation = WindowStartupLocation.Manual;
                form.Left = Int32.Parse(sp[0]) + margin;
                form.Top = Int32.Parse(sp[1]) + margin;
                form.Width = Int32.Parse(sp[2]) - margin * 2;
                form.Height = Int32.Parse(sp[3]) - margin * 2;
            }
        }

        //選択項目の色
        public static Color SelColor
        {
            get
            {
                // Green unless SelColor holds a string ColorConverter accepts, such as a colour
                // name or #RRGGBB.
                Color color = Colors.Green;
                string colstr = GetValue("SelColor");
                if (colstr != "") color = (Color)ColorConverter.ConvertFromString(colstr);

                return color;
            }
        }
    }
}
