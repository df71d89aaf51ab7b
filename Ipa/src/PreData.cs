/*
 * Builds one presentation entry from an XML element. Its sn attribute selects a brush, a pen and a
 * short value through SigData.GetSig, and its ppo and tpo children become two singly linked lists
 * of PPO_Data and PTO_Data in document order.
 */
using System;
using System.Windows.Media;

using CydaTo;
using System.Xml.Linq;

namespace Ipa {
    public class PreData {
        public SolidColorBrush m_brush;
        public System.Windows.Media.Pen m_pen;
        public short m_dp;
        public PPO_Data m_ppo;
        public PTO_Data m_pto;

        public PreData(XElement xePre) {
            Init(xePre);
        }
        public void Init(XElement xePre) {
            string nn;
            PPO_Data ppo, ppo1 = null;
            PTO_Data pto, pto2 = null;

            m_brush = null;
            m_pen = null;
            m_dp = 0;
            m_ppo = null;
            m_pto = null;
            // Fields are reset first and then filled by GetSig from the sn attribute.
            nn = Alkis.Attribute(xePre, "sn");
            SigData.GetSig(nn, out m_brush, out m_pen, out m_dp);
            // m_ppo and m_pto keep each list's head while ppo1 and pto2 track its tail; e.g.
            // children ppo, tpo, ppo give m_ppo two nodes and m_pto one. Children with other names
            // are ignored.
            foreach (XElement xeSub in xePre.Elements()) {
                nn = xeSub.Name.LocalName;
                if (nn == "ppo") {
                    ppo = new PPO_Data(xeSub);
                    if (m_ppo == null) {
                        m_ppo = ppo;
                    }
                    if (ppo1 != null) {
                        ppo1.Next = ppo;
                    }
                    ppo1 = ppo;
                }
                else if (nn == "tpo") {
                    pto = new PTO_Data(xeSub);
                    if (m_pto == null) {
                        m_pto = pto;
                    }
                    if (pto2 != null) {
                        pto2.Next = pto;
                    }
                    pto2 = pto;
                }
            }
        }
    }
}
