/*
 * Imports a text file into a DataTable using a format read from XML. Each child element of the
 * format element becomes a FmtCell, constant cells can be added, and LinkTable binds every cell to
 * its table column. Import reads the file line by line, lets the cells take their fields in order,
 * and adds a row only when at least one cell read a value. LinkTable must be called before Import.
 */
using CydaTo;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace Ipa
{
    public class IpaFormat
    {
        List<FmtCell> m_cells;
        string m_name;
        string m_fileExt;
        char m_delimiter;
        DataTable m_table;

        public IpaFormat(XElement xeFormat)
        {
            m_cells = new List<FmtCell>();
            FromXml(xeFormat);
        }

        public string FileExt
        {
            get { return m_fileExt; }
        }

        public void FromXml(XElement xeFormat)
        {
            m_name = Alkis.Attribute(xeFormat, "Name");
            m_fileExt = Alkis.Attribute(xeFormat, "FileExt");
            string s = Alkis.Attribute(xeFormat, "Delimiter");
            if (s != "")
            {
                // Only the first character of the Delimiter attribute counts; a missing or empty
                // one means space.
                m_delimiter = s[0];
            }
            else
            {
                m_delimiter = ' ';
            }

            // Every child element becomes a cell whatever its name, in document order, which is
            // also the read order.
            foreach (XElement xeCell in xeFormat.Elements())
            {
                m_cells.Add(new FmtCell(xeCell, m_delimiter));
            }
        }

        public void AddConstCell(string name, string constValue)
        {
            // Constant cells must be added before LinkTable; otherwise they stay unlinked and
            // write nothing.
            m_cells.Add(new FmtCell(name, constValue));
        }

        public void LinkTable(DataTable table)
        {
            m_table = table;
            foreach (FmtCell cell in m_cells)
            {
                cell.LinkColumn(table);
            }
        }

        public int Import(string file)
        {
            int cells;
            int rows = 0;
            int pos;
            string line;

            using (StreamReader file_r = new StreamReader(file, Encoding.Default))
            {
                line = file_r.ReadLine();
                while (line != null)
                {
                    cells = 0;
                    // The position restarts at column 1 for each line, and it is 1-based as
                    // FmtCell expects.
                    pos = 1;
                    // destination string must not contain tab characters
                    line = line.Replace('\t', ' ');
                    DataRow row = m_table.NewRow();
                    foreach (FmtCell cell in m_cells)
                    {
                        if (cell.Read(ref line, ref pos, row))
                        {
                            cells++;
                        }
                    }
                    // Lines where no cell read anything, such as blank lines, are skipped;
                    // constant cells do not count. The method returns the number of rows added.
                    if (cells > 0)
                    {
                        m_table.Rows.Add(row);
                        rows++;
                    }

                    line = file_r.ReadLine();
                }
            }
            return rows;
        }
    }
}
