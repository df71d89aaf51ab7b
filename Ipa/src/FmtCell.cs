/*
 * Reads one field of a text line and writes its value into a DataRow column. A cell comes either
 * from an XML element or is a constant that writes the same value into every row. An XML cell that
 * has both Pos and Len is fixed-width; otherwise it is read up to the delimiter. LinkColumn must
 * run before Read, because Read does nothing while no column with the cell's name was found. Read
 * moves a shared 1-based position along the line, so the cells of one format must be read in their
 * declared order.
 */
using CydaTo;
using System;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Xml.Linq;

namespace Ipa
{
    public class FmtCell
    {
        string m_name;
        /// <summary>
        /// 1-based start column and length of a fixed-width field; both stay undefined through
        /// Undef unless the XML gives them.
        /// </summary>
        int m_pos;
        int m_len;
        char m_delimiter;
        DataColumn m_col;
        FmtDataType m_type;
        bool m_fixed;

        // for const cells
        bool m_constant;
        /// <summary>
        /// Value written by a constant cell; such a cell reads nothing from the line, so position,
        /// length and delimiter stay unset.
        /// </summary>
        string m_constValue;

        public FmtCell(XElement xeCell, char delimiter)
        {
            m_delimiter = delimiter;
            m_fixed = false;
            m_constant = false;
            // Pos and Len start undefined so FromXml can tell whether each attribute was present.
            Undef.Set(out m_pos);
            Undef.Set(out m_len);
            FromXml(xeCell);
        }

        public FmtCell(string name, string constValue)
        {
            m_name = name;
            m_constValue = constValue;
            m_constant = true;
        }

        public void FromXml(XElement xeCell)
        {
            m_name = Alkis.Attribute(xeCell, "Name");

            string s = Alkis.Attribute(xeCell, "Pos");
            if (s != "")
            {
                m_pos = ToInt(s);
            }

            s = Alkis.Attribute(xeCell, "Len");
            if (s != "")
            {
                m_len = ToInt(s);
            }
            // Only both values together make the cell fixed-width; a lone Pos or Len, or one that
            // ToInt could not parse, leaves it delimiter-based.
            if (!Undef.Is(m_pos) && !Undef.Is(m_len))
            {
                m_fixed = true;
            }
        }

        public void LinkColumn(DataTable table)
        {
            // The name must match exactly. If no column matches, m_col stays null and Read ignores
            // this cell. Column types other than string, double and int leave m_type unchanged.
            foreach (DataColumn col in table.Columns)
            {
                if (col.ColumnName == m_name)
                {
                    m_col = col;
                    if (m_col.DataType == typeof(string))
                    {
                        m_type = FmtDataType.dtString;
                    }
                    else if (m_col.DataType == typeof(double))
                    {
                        m_type = FmtDataType.dtDouble;
                    }
                    else if (m_col.DataType == typeof(int))
                    {
                        m_type = FmtDataType.dtInt;
                    }
                    break;
                }
            }
        }

        public string ReadStr(ref string line, ref int pos)
        {
            string s = "";
            if (m_fixed)
            {
                // The incoming position is ignored here: with Pos=5 and Len=3 the characters at
                // columns 5 to 7 are taken and pos becomes 8, ready for a following delimited
                // cell. If nothing was taken, pos is left as it was.
                s = IpaStr.SubStr(line, m_pos - 1, m_len);
                if (s != "")
                {
                    pos = m_pos + m_len;
                }
            }
            else
            {
                // Leading blanks are skipped, and the skipped count is added to pos. Example with
                // delimiter ';', pos=1 and line "  ab ;cd": after trimming, pos is 3; n=3 and
                // s="ab "; pos becomes 3+3+1=7, which is the 'c'; s is returned as "ab". With a
                // space delimiter, this trimming makes a run of spaces act as one separator.
                string tmp = IpaStr.SubStr(line, pos - 1);
                if (tmp != "")
                {
                    int n;
                    int len = tmp.Length;
                    tmp = tmp.TrimStart();
                    pos = pos + (len - tmp.Length);
                    n = tmp.IndexOf(m_delimiter);
                    // A delimiter straight after the trimmed start marks an empty field; with no
                    // delimiter the whole remainder is taken.
                    if (n >= 0)
                    {
                        s = tmp.Substring(0, n);
                    }
                    else
                    {
                        s = tmp;
                    }
                    // The +1 steps over the delimiter; when no delimiter was found, pos lands one
                    // past the end of the line.
                    pos = pos + s.Length + 1;
                    s = s.Trim();
                }
            }
            return s;
        }

        public int ToInt(string s)
        {
            int n;
            // Returns the undefined marker for empty or non-integer text: "12" gives 12, but "1.5"
            // or "abc" gives undefined.
            Undef.Set(out n);
            if (s != "")
            {
                if (!int.TryParse(s, out n))
                {
                    Undef.Set(out n);
                }
            }
            return n;
        }

        public double ToFloat(string s)
        {
            double d;
            Undef.Set(out d);
            if (s != "")
            {
                // Turning commas into dots lets "3,75" and "3.75" both parse as 3.75 under the
                // invariant culture; text that still fails, such as "1.234,5", becomes "1.234.5"
                // and yields undefined.
                s = s.Replace(',', '.');
                try
                {
                    d = double.Parse(s, CultureInfo.InvariantCulture);
                }
                catch
                {
                    Undef.Set(out d);
                }
            }
            return d;
        }

        public bool Read(ref string line, ref int pos, DataRow row)
        {
            // Returns true only when a value was taken from the line. Constant cells write their
            // value but return false, so they never make a row count as filled. Empty text leaves
            // the column untouched.
            bool returned = false;

            if (m_col != null)
            {
                if (m_constant)
                {
                    row[m_col] = m_constValue;
                }
                else
                {
                    string str = ReadStr(ref line, ref pos);
                    if (str != "")
                    {
                        if (m_type == FmtDataType.dtString)
                        {
                            row[m_col] = str;
                        }
                        else if (m_type == FmtDataType.dtDouble)
                        {
                            row[m_col] = ToFloat(str);
                        }
                        else if (m_type == FmtDataType.dtInt)
                        {
                            row[m_col] = ToInt(str);
                        }
                        returned = true;
                    }
                }
            }
            return returned;
        }
    }
}
