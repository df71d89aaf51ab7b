/*
 * A list of SelOption flags read by SelCondition; Add allows duplicates, which change nothing
 * since only Contains is queried.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ipa
{
    public class SelOptions
    {
        private List<SelOption> m_options;

        public SelOptions()
        {
            m_options = new List<SelOption>();
        }

        public void Clear()
        {
            m_options.Clear();
        }

        public void Add(SelOption opt)
        {
            m_options.Add(opt);
        }

        public bool Contains(SelOption opt)
        {
            return m_options.Contains(opt);
        }
    }
}
