using System.Collections.Generic;
using System.Xml;

namespace VallaRia
{
    /// <summary>
    /// Field-book attributes of the points. Only attributes that have a definition (AddDef, from
    /// the "name-label" arguments) are written, under their label, as XML attributes of the
    /// element that is open at that moment (SO_PM, Zp or SO_KO).
    /// </summary>
    public class FieldAttrs
    {
        private Dictionary<string, string> m_defs;
        private Dictionary<string, string> m_attrs;
        private Dictionary<string, Dictionary<string, string>> m_points;
        private XmlWriter m_xwOut;

        public FieldAttrs()
        {
            m_defs = new Dictionary<string, string>();
            m_attrs = new Dictionary<string, string>();
            m_points = new Dictionary<string, Dictionary<string, string>>();
        }

        public void AddDef(string name, string label)
        {
            m_defs[name] = label;
        }

        public void Init(XmlWriter xwOut)
        {
            m_xwOut = xwOut;
        }

        /// <summary>
        /// Starts the attributes of the next point.
        /// </summary>
        public void Clear()
        {
            m_attrs = new Dictionary<string, string>();
        }

        /// <summary>
        /// Drops the attributes saved for all points.
        /// </summary>
        public void ClearAttrs()
        {
            m_points.Clear();
            Clear();
        }

        public void SetAttr(string name, string value)
        {
            m_attrs[name] = value;
        }

        public void Save(string pn)
        {
            m_points[pn] = m_attrs;
            Clear();
        }

        /// <summary>
        /// Writes the defined attributes saved for point pn, in the order of the definitions.
        /// </summary>
        public void Write(string pn)
        {
            Dictionary<string, string> attrs;
            if (!m_points.TryGetValue(pn, out attrs)) return;

            string value;
            foreach (KeyValuePair<string, string> def in m_defs)
            {
                if (attrs.TryGetValue(def.Key, out value)) m_xwOut.WriteAttributeString(def.Value, value);
            }
        }

        /// <summary>
        /// Writes one attribute of the current point at once if it has a definition; a name given
        /// twice since Clear is written once.
        /// </summary>
        public void WriteAttr(string name, string value)
        {
            string label;
            if (m_defs.TryGetValue(name, out label) && !m_attrs.ContainsKey(name))
            {
                m_attrs[name] = value;
                m_xwOut.WriteAttributeString(label, value);
            }
        }
    }
}
