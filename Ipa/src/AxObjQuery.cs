/*
 * Keeps one SelConditions set per object-type name in a dictionary; AddConditions registers a set
 * and Clear empties the table.
 */
using System.Collections.Generic;

namespace Ipa
{
    public class AxObjQuery
    {
        private Dictionary<string, SelConditions> m_selConds;

        public AxObjQuery()
        {
            m_selConds = new Dictionary<string, SelConditions>();
        }

        public void Clear()
        {
            m_selConds.Clear();
        }

        public void AddConditions(string axName, SelConditions cons)
        {
            // Dictionary.Add throws ArgumentException if axName is already registered.
            m_selConds.Add(axName, cons);
        }

        public int Select(IList<AxItem> axObjs, IList<AxItem> selAxObjs)
        {
            return selAxObjs.Count;
        }
    }
}
