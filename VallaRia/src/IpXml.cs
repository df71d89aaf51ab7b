/*
 * Base helpers for the XML converters: child lookup by local name, attribute reads that give ""
 * when absent, culture-independent number parsing and formatting, and point-number splitting.
 * IpXml holds the input document and the output writer that the derived readers share. IpPntXml
 * adds the SO_KO, La and Ho writers for coordinates, and IpObsXml adds the SO_PM and Zp writers
 * for observations. WritePoint, WriteInst and WriteGroup leave their element open for the caller
 * to close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VallaRia
{
    public class IpXml
    {
        /// <summary>
        /// Input document and output writer set by the derived classes' Open; every Write method
        /// needs m_xwOut to be open.
        /// </summary>
        protected XDocument m_xdIn;
        protected XmlWriter m_xwOut;

        public IpXml()
        {
        }

        public double StrToDbl(string s)
        {
            double d;
            // A ',' is read as the decimal separator too, whatever the machine's culture.
            // Unparseable text gives NaN.
            if (!double.TryParse(s.Replace(',', '.'), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out d)) d = double.NaN;
            return d;
        }

        public string DblToStr(double d, int prec)
        {
            // prec 4 builds the format 0.0000, so 12.34567 becomes 12.3457. String.Format uses the
            // current culture, so a decimal comma is turned into a dot afterwards.
            string fmt = "0."+(new string('0',prec));
            return (String.Format("{0:" + fmt + "}", d)).Replace(',', '.');
        }

        public double DmsToDegree(double dms)
        {
            // dms is packed as degrees.minutesseconds. For 12.3045: d = 12, r = 30.45, m = 30, and
            // the leftover 0.45 is seconds / 100, so dividing by 36 gives 0.0125 (45/3600), for a
            // result of 12.5125.
            double d = (int)dms;       //度
            double r = (dms - d) * 100;        //０　or　分+秒
            int m = (int)r;         //分
            d = d + m / 60.0 + (r-m)/36.0;
            return d;
        }

        public XElement Element(XElement xeEl, string name)
        {
            // Compares local names only, so a namespace in the input makes no difference; returns
            // the first match or null.
            return xeEl.Elements().Where(xe => xe.Name.LocalName == name).FirstOrDefault();
        }

        public XElement ChildElement(XElement xeEl, params string[] names)
        {
            // Walks down one level per name and returns null as soon as a step is missing; with no
            // names it returns xeEl itself.
            XElement xeTarget = xeEl;

            foreach (String name in names)
            {
                xeTarget = Element(xeTarget, name);
                if (xeTarget == null) break;
            }
            return xeTarget;
        }

        public IEnumerable<XElement> Elements(XElement xeEl, string name)
        {
            return xeEl.Elements().Where(xe => xe.Name.LocalName == name);
        }

        public IEnumerable<XElement> Elements(XElement xeEl, string name1, string name2)
        {
            return xeEl.Elements().Where(xe => xe.Name.LocalName == name1 || xe.Name.LocalName == name2);
        }


        public string Attribute(XElement xeEl, string name)
        {
            // Looks the attribute up by its plain name; a missing attribute gives "", which
            // callers test for.
            XAttribute att = xeEl.Attribute(name);
            if (att != null) return att.Value;
            else return "";
        }

        public void SetAttrDefs(string[] pars, int start, int len, FieldAttrs fieldAttrs)
        {
            int hyphen;
            // Reads pars[start] through pars[start + len − 1], a range that must lie inside pars.
            // Each entry splits at its first hyphen, so "A-B-C" gives name A and label B-C;
            // entries with no hyphen or an empty side are skipped.
            for (int i = start, lnd = start + len; i < lnd; i++)
            {
                string desc = pars[i];
                hyphen = desc.IndexOf('-');
                if (hyphen >= 0)
                {
                    string name = desc.Substring(0, hyphen);
                    string label = desc.Substring(hyphen + 1, desc.Length - hyphen - 1);
                    if (name != "" && label != "") fieldAttrs.AddDef(name, label);
                }
            }
            return;
        }

        //先頭のゼロ削除
        public string LeftTrimZero(string val)
        {
            int i;
            int start = 0;
            int ln = val.Length;

            // Starting at the length makes an all-zero string trim to "": "000" gives "" and
            // "00120" gives "120". A string not starting with 0, or an empty one, is returned
            // unchanged.
            start = ln;
            for (i = 0; i < ln; ++i) //先頭から
            {
                if (val[i] != '0')
                {
                    start = i;
                    break;
                }
            }
            if (start <= 0) return val;

            return val.Substring(start, ln - start);
        }

        //点番号分解
        public void DissolvePkz(string pn, out string pkz0, out string pkz1, out string pkz2)
        {
            int ln = pn.Length;
            pkz0 = pkz1 = pkz2 = "";
            // Splits from the right: the last five characters are pkz2, the one before them pkz1
            // and the rest pkz0, each with leading zeros removed. For "01000123" this gives pkz0
            // "1", pkz1 "" and pkz2 "123"; five characters or fewer all go to pkz2.
            if (ln > 6) pkz0 = LeftTrimZero(pn.Substring(0, ln - 6));
            if (ln > 5) pkz1 = LeftTrimZero(pn.Substring(ln - 6, 1));
            if (ln > 5) pkz2 = LeftTrimZero(pn.Substring(ln - 5, 5));
            else pkz2 = LeftTrimZero(pn);
        }

        #region 定数
        /// <summary>
        /// ReduceExz multiplies angles by this factor before Sin and Cos and divides Atan results
        /// by it.
        /// </summary>
        protected double m_gradPi = IpMath.GradPi;
        #endregion
    }

    public class IpPntXml : IpXml
    {
        #region 点成果出力
        public void WritePoint(string pn)
        {
            // SO_KO stays open: the caller adds attributes and children, then closes it.
            m_xwOut.WriteStartElement("SO_KO");
            m_xwOut.WriteAttributeString("pn", pn);
        }

        public void WriteLage(string lst, double y, double x, string flag)
        {
            m_xwOut.WriteStartElement("La");
            m_xwOut.WriteAttributeString("lst", lst);
            // Coordinates get four decimals; flag is written only when non-empty, as with "m" for
            // averaged values.
            m_xwOut.WriteAttributeString("y", DblToStr(y, 4));
            m_xwOut.WriteAttributeString("x", DblToStr(x, 4));
            if (flag != "") m_xwOut.WriteAttributeString("flag", flag);
            m_xwOut.WriteEndElement();
        }

        public void WriteAttrLage(double y, double x)
        {
            // Writes onto whatever element is open, so it must come before any child element of
            // SO_KO.
            m_xwOut.WriteAttributeString("y", DblToStr(y, 4));
            m_xwOut.WriteAttributeString("x", DblToStr(x, 4));
        }

        public void WriteHoehe(string hst, double h, string flag)
        {
            m_xwOut.WriteStartElement("Ho");
            m_xwOut.WriteAttributeString("hst", hst);
            m_xwOut.WriteAttributeString("h", DblToStr(h, 4));
            if (flag != "") m_xwOut.WriteAttributeString("flag", flag);
            m_xwOut.WriteEndElement();
        }

        public void WriteAttrHoehe(double h)
        {
            m_xwOut.WriteAttributeString("h", DblToStr(h, 4));
        }
        #endregion
    }

    public class IpObsXml : IpXml
    {
        /// <summary>
        /// Record counters: m_instRecNo rises on each WriteInst and m_obsRecNo on each WriteObs
        /// that takes a code string; the FieldAttrs overloads leave both alone.
        /// </summary>
        protected int m_instRecNo;
        protected int m_obsRecNo;

        public void WriteInst(string pn, double hi, string code)
        {
            m_xwOut.WriteStartElement("SO_PM");
            m_xwOut.WriteAttributeString("stp", pn);
            if (!double.IsNaN(hi)) m_xwOut.WriteAttributeString("hi", DblToStr(hi, 3));
            if (code != "") m_xwOut.WriteAttributeString("code", code);
            // m_instRecNo counts the open SO_PM records. This overload leaves SO_PM open for the
            // caller to close.
            m_instRecNo++;
        }

        public void WriteObs(string pn, double ri, double st, double zd, double hr, string code)
        {
            m_xwOut.WriteStartElement("Zp");
            m_xwOut.WriteAttributeString("pn", pn);
            // Direction and zenith get five decimals, distance four and reflector height three;
            // missing optional values are left out rather than written as NaN.
            m_xwOut.WriteAttributeString("ri", DblToStr(ri, 5));
            if (!double.IsNaN(st)) m_xwOut.WriteAttributeString("st", DblToStr(st, 4));
            if (!double.IsNaN(zd)) m_xwOut.WriteAttributeString("zd", DblToStr(zd, 5));
            if (!double.IsNaN(hr)) m_xwOut.WriteAttributeString("hr", DblToStr(hr, 3));
            if (code != "") m_xwOut.WriteAttributeString("code", code);
            m_xwOut.WriteEndElement();
            m_obsRecNo++;
        }

        //見方向観測属性つき
        public void WriteGroup(string pn, double hi, FieldAttrs attrs)
        {
            //<SO_PM stp="87">
            m_xwOut.WriteStartElement("SO_PM");
            // SO_PM is left open; FxXmlObs.ReadGroup writes the Zp children and closes it.
            m_xwOut.WriteAttributeString("stp", pn);
            if (!double.IsNaN(hi)) m_xwOut.WriteAttributeString("hi", DblToStr(hi, 3));

            // The station name is handed to attrs.Write; point names are also the key CollectAttrs
            // passes to Save.
            attrs.Write(pn);
        }

        //観測方向毎の点名属性付き
        public void WriteObs(string pn, double ri, double st, double zd, double hr, FieldAttrs attrs)
        {
            m_xwOut.WriteStartElement("Zp");
            m_xwOut.WriteAttributeString("pn", pn);
            m_xwOut.WriteAttributeString("ri", DblToStr(ri, 5));
            if (!double.IsNaN(st)) m_xwOut.WriteAttributeString("st", DblToStr(st, 4));
            if (!double.IsNaN(zd)) m_xwOut.WriteAttributeString("zd", DblToStr(zd, 5));
            if (!double.IsNaN(hr)) m_xwOut.WriteAttributeString("hr", DblToStr(hr, 3));
            // Field attributes for the target point are written before the Zp element closes.
            attrs.Write(pn);
            m_xwOut.WriteEndElement();
        }

    }
}
