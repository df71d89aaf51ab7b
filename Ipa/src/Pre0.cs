/*
 * Base presentation rule for one object: Init binds a type number and its XML element, subclasses
 * override GetSn to return the object's signature and SetPre to record point (PPO) and text (TPO)
 * presentations. All recording goes through the static PreRes, so its entries are shared across
 * instances, and each Init calls PreRes.InitPre. GetRestPPO and GetRestTPO place the remaining
 * signs at the object's midpoint.
 */
using System.Xml.Linq;
using System.Windows;

namespace Ipa
{
    public class Pre0
    {
        protected XElement m_xeAx;
        protected int m_objNo;
        protected string m_axName;
        protected string m_attr;
        protected string sgn;
        protected string txt;

        public bool IsSurface;
        /// <summary>
        /// Cached midpoint of the position geometry; every Init sets it back to null so it is
        /// recomputed for the next object.
        /// </summary>
        protected PreMidPoint m_midPoint;

        public Pre0()
        {
            // Init is virtual, so a subclass override also runs here, before the subclass
            // constructor body and with a null element.
            Init(0, null);
        }

        public virtual void Init(int objNo, XElement xeAx)
        {
            m_objNo = objNo;
            m_axName = AxTypeData.GetAxName(objNo);
            m_xeAx = xeAx;
            m_attr = "";
            sgn = "";
            txt = "";
            PreRes.InitPre();
            IsSurface = false;
            m_midPoint = null;
        }

        public virtual string GetSn()
        {
            return "";
        }
        public virtual void SetPre()
        {
        }

        public string Attr
        {
            get { return m_attr; }
            set { m_attr = value; }
        }

        public void PPO(string attr, string sigNo, bool necessary)
        { PreRes.AddPPO(attr, sigNo, necessary); }

        public void PPO(string attr, string sigNo)
        { PreRes.AddPPO(attr, sigNo, true); }


        /// <summary>
        /// Records under the current Attr, so callers set Attr before using this one-argument form.
        /// </summary>
        public void PPO(string sigNo)
        { PreRes.AddPPO(m_attr, sigNo, true); }


        public string GetPPO(string art)
        { return PreRes.GetPPO(art); }


        public void TPO(string attr, string sigNo, string text, bool necessary)
        { PreRes.AddTPO(attr, sigNo, text, necessary); }

        public void TPO(string attr, string sigNo, string text)
        { PreRes.AddTPO(attr, sigNo, text, true); }


        public void TPO(string sigNo, string text)
        { PreRes.AddTPO(m_attr, sigNo, text, true); }

        public virtual string GetTPO(string art, out string text)
        { text = ""; return PreRes.GetTPO(art, out text); }

        /// <summary>
        /// Starts a pending text: the caller then fills txt and calls UpdateTPO, which records
        /// nothing while txt is still empty.
        /// </summary>
        protected void InitTPO(string attr, string sigNo)
        { m_attr = attr; sgn = sigNo; txt = ""; }

        protected void UpdateTPO()
        { if (txt != "") PreRes.AddTPO(m_attr, sgn, txt, true); }


        protected string GetSelVal(string attName, int attNo, string code)
        {
            string text = "";
            if (code != "")
                text = PreRes.GetSelValue(m_axName, m_objNo, attName, attNo, code);
            return text;
        }

        /// <summary>
        /// Requires a prior Init with a non-null element, since m_xeAx.Name is read.
        /// </summary>
        public AA_Objekt CreateObj()
        {
            return AxObjCreation.Create(m_xeAx.Name.LocalName, m_xeAx);
        }

        /// <summary>
        /// The sign comes from PreRes.RestPPO; only when it is non-empty are x and y taken from the
        /// position midpoint, built on first use, otherwise both stay 0.
        /// </summary>
        public virtual string GetRestPPO(out double x, out double y)
        {
            string sigNo = PreRes.RestPPO();
            x = y = 0;
            if (sigNo != "")
            {
                if(m_midPoint == null)
                    m_midPoint = new PreMidPoint(Alkis.Element(m_xeAx, "position"));
                x = m_midPoint.X;
                y = m_midPoint.Y;
            }
            return sigNo;
        }

        public virtual string GetRestTPO(out double x, out double y)
        {
            string sigNo = PreRes.RestTPO();
            x = y = 0;
            if (sigNo != "")
            {
                if (m_midPoint == null)
                    m_midPoint = new PreMidPoint(Alkis.Element(m_xeAx, "position"));
                x = m_midPoint.X;
                y = m_midPoint.Y;
            }
            return sigNo;
        }
    }
}
