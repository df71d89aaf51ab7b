/*
 * An AND of SelCondition tests: IsFulfilled is true only when every condition holds, and an empty
 * set is true for any object.
 */
using System.Collections.Generic;

using System.Xml.Linq;

namespace Ipa
{
    public class SelConditions
    {
        private List<SelCondition> m_conditions;

        public SelConditions()
        {
            m_conditions = new List<SelCondition>();
        }

        public void Clear()
        {
            m_conditions.Clear();
        }

        public int Count
        { get { return m_conditions.Count; } }

        public SelCondition AddCondition(string names, string value)
        {
            // Conditions added here get no options: case-insensitive, whole-value equality, no
            // regex. The condition is returned to the caller as well.
            SelCondition cond = new SelCondition(names, value, new SelOptions());
            m_conditions.Add(cond);
            return cond;
        }

        public bool IsFulfilled(XElement axObj)
        {
            bool yes = true;

            foreach (SelCondition s in m_conditions)
                if (s.IsFulfilled(axObj) == false)
                {
                    yes = false;
                    break;
                }

            return yes;
        }

    }
}
