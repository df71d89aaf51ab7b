/*
 * One selection test on an XML object: a dotted path of element names is resolved through nested
 * descendants, and the found element's text is compared with a value exactly, as a substring, or
 * by regular expression, case-insensitively unless CaseSensive is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using System.Xml.Linq;

namespace Ipa
{
    public class SelCondition
    {
        private string[] m_names;
        private string m_value;
        private bool m_case;
        private bool m_part;
        private bool m_reg;
        private Regex m_regex;

        public SelCondition(string names, string value, SelOptions options)
        {
            // E.g. "a.b" becomes ["a","b"]: the first descendant named a, then the first
            // descendant of that element named b.
            m_names = names.Split('.');
            m_value = value;
            m_case = options.Contains(SelOption.CaseSensive);
            if (!m_case) m_value = m_value.ToUpper();
            m_part = options.Contains(SelOption.PartString);
            m_reg = options.Contains(SelOption.RegularString);
            // The regex is built from the value as given, not upper-cased, and ignores the case
            // and part options; an invalid pattern throws ArgumentException here.
            if (m_reg) m_regex = new Regex(value);
            else m_regex = null;
        }

        /// <summary>
        /// if axObj satisfies the condition, return true
        /// </summary>
        public bool IsFulfilled(XElement axObj)
        {
            bool yes = false;
            string val;
            XElement found = null;
            IEnumerable<XElement> elements = axObj.Descendants();
            foreach (string name in m_names)
            {
                found = null;
                foreach (XElement pr in elements)
                {
                    if (pr.Name.LocalName == name)
                    {
                        found = pr;
                        elements = pr.Descendants();
                        break;
                    }
                }
                // A missing segment stops the walk with found null, so the condition is false.
                if (found == null || elements == null) break;
            }

            if (found != null)
            {
                // XElement.Value is the concatenated text of the element and all its descendants.
                val = found.Value.ToString();
                if (m_reg) yes = m_regex.IsMatch(val);
                else
                {
                    if (!m_case) val = val.ToUpper();
                    if (m_part) yes = val.Contains(m_value);
                    else yes = val == m_value;
                }
            }

            return yes;
        }
    }
}
