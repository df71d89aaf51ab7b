using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using CydaTo;

namespace VallaRia
{
    /// <summary>
    /// One table of a calculation export, read from a text file: a header line of column names,
    /// then one line a row, fields separated by ';'; an empty field is null. A cursor runs over
    /// the rows that the current Select filter lets through. Null values read as "", Undef.I,
    /// Undef.D and false.
    /// </summary>
    public class TableData
    {
        private DataTable m_table;
        private DataView m_view;
        private int m_index;

        public void LoadFromFile(string fileName)
        {
            m_table = new DataTable();
            string[] lines = File.ReadAllLines(fileName, Encoding.Default);
            foreach (string name in lines[0].Split(';'))
            {
                m_table.Columns.Add(name.Trim(), typeof(string));
            }
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Trim() == "") continue;
                string[] fields = lines[i].Split(';');
                DataRow row = m_table.NewRow();
                for (int c = 0; c < fields.Length && c < m_table.Columns.Count; c++)
                {
                    string field = fields[c].Trim();
                    if (field != "") row[c] = field;
                }
                m_table.Rows.Add(row);
            }
            m_view = new DataView(m_table);
            First();
        }

        /// <summary>
        /// A DataView row filter such as "PLfd=3"; "" lets every row through.
        /// </summary>
        public void Select(string filter)
        {
            m_view.RowFilter = filter;
            First();
        }

        public void First()
        {
            m_index = 0;
        }

        public void Next()
        {
            m_index++;
        }

        public bool Eof
        {
            get { return m_index >= m_view.Count; }
        }

        public bool IsNull(string name)
        {
            return m_view[m_index].Row.IsNull(name);
        }

        public string GetStr(string name)
        {
            return IsNull(name) ? "" : (string)m_view[m_index][name];
        }

        public int GetInt(string name)
        {
            return IsNull(name) ? Undef.I : Int32.Parse(GetStr(name), CultureInfo.InvariantCulture);
        }

        public double GetDouble(string name)
        {
            return IsNull(name) ? Undef.D : Double.Parse(GetStr(name).Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "1", "-1" and "true" (any case) read as true.
        /// </summary>
        public bool GetBool(string name)
        {
            string value = GetStr(name).ToLowerInvariant();
            return value == "1" || value == "-1" || value == "true";
        }
    }
}
