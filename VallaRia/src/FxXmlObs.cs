/*
 * Converts the active polar measurement programs in an XML input into a Messungen output document.
 * Open loads the input and first collects reflector constants by name and field-book attributes
 * per point name. It creates the indented output writer only when a Stapel element exists. Read
 * picks the qualifying Programm elements and, for each station, writes an SO_PM element holding
 * one Zp per measurement. Each Zp has the reflector constant added to its slope distance and its
 * offsets reduced by ReduceExz. Open must succeed before Read, and Close disposes the writer and
 * clears the collected reflectors and attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace VallaRia
{
    public class FxXmlObs : IpObsXml
    {
        /// <summary>
        /// Stapel element of the loaded input; null until Open finds it, and CollectObs walks its
        /// children.
        /// </summary>
        private XElement m_xeStapel;
        /// <summary>
        /// Active Polar Programm elements found by CollectObs, cleared at the start of each call.
        /// </summary>
        private List<XElement> m_groups;
        /// <summary>
        /// Messung elements of the group ReadGroup is working on, reused for every group.
        /// </summary>
        private List<XElement> m_obss;
        /// <summary>
        /// Reflector constant keyed by Bezeichnung, filled by CollectReflector and looked up for
        /// each measurement's Reflektor.
        /// </summary>
        private Dictionary<string, double> m_reflectors;
        //Felgbuch Attribut
        public FieldAttrs m_fieldAttrs;

        public FxXmlObs()
        {
            m_xdIn = null;
            m_xwOut = null;
            m_xeStapel = null;
            m_groups = new List<XElement>();
            m_obss = new List<XElement>();
            m_reflectors = new Dictionary<string, double>();

            m_fieldAttrs = new FieldAttrs();
        }

        public bool Open(string inFile, string outFile)
        {
            // Reflectors and attributes are gathered from the whole document before Stapel is
            // checked, so they are filled even when Open returns false.
            m_xdIn = XDocument.Load(inFile);
            CollectReflector();
            CollectAttrs();

            m_xeStapel = Element(m_xdIn.Root, "Stapel");
            if (m_xeStapel != null)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "  ";
                m_xwOut = XmlWriter.Create(outFile, settings);
                // The field attributes receive the same writer, so they can only be initialised
                // after XmlWriter.Create.
                m_fieldAttrs.Init(m_xwOut);

                return true;
            }
            // Without Stapel no output file is created and the input is dropped.
            m_xdIn = null;
            return false;
        }

        public void Close()
        {
            m_xdIn = null;
            if (m_xwOut != null)
            {
                m_xwOut.Close();
                m_xwOut = null;
            }
            m_xeStapel = null;
            m_reflectors.Clear();

            m_fieldAttrs.ClearAttrs();
        }

        //Konfiduration/Messgeräte からreflektor を取り込む
        public int CollectReflector()
        {
            m_reflectors.Clear();
            XElement xeMess = ChildElement(m_xdIn.Root, "Konfiguration", "Messgeraete");
            foreach (XElement xeRfl in Elements(xeMess, "Reflektor"))
            {
                string bzg = "";
                double r = double.NaN;

                // If Bezeichnung or Konstante appears more than once, the last one read wins.
                foreach (XElement xe in xeRfl.Elements())
                {
                    string name = xe.Name.LocalName;
                    if (name == "Bezeichnung") bzg = xe.Value.ToString();
                    else if (name == "Konstante") r = StrToDbl(xe.Value.ToString());
                }
                // A reflector is kept only with a non-empty name and a Konstante that parses; a
                // name seen twice makes Dictionary.Add throw.
                if (bzg != "" && !double.IsNaN(r)) m_reflectors.Add(bzg, r);
            }
            return m_reflectors.Count;
        }

        public void CollectAttrs()
        {
            //フィールドブック属性
            m_fieldAttrs.ClearAttrs();

            //一旦属性全部取り込む
            //Punktdaten/Punkte/Punkt/Attribute
            XElement xePnts = ChildElement(m_xdIn.Root, "Punktdaten", "Punkte");
            if (xePnts != null)
            {
                foreach (XElement xePnt in Elements(xePnts, "Punkt"))
                {
                    string pn = Attribute(xePnt, "Name");
                    XElement xeAttrs = Element(xePnt, "Attribute");
                    if (xeAttrs != null)
                    {
                        // For each point the set is cleared, filled from every child of Attribute,
                        // then saved under the point's Name; a point with no Name is read but not
                        // saved.
                        m_fieldAttrs.Clear();
                        foreach (XElement xe in xeAttrs.Elements())
                        {
                            m_fieldAttrs.SetAttr(xe.Name.LocalName,xe.Value.ToString());
                        }
                        if (pn != "") m_fieldAttrs.Save(pn);
                    }
                }
            }
        }

        //観測群要素取り込み
        public int CollectObs()
        {
            m_groups.Clear();

            //Stapel/Programm[@Name="Polar" and @Aktiv!="nein"]
            foreach (XElement xeObs in m_xeStapel.Elements())
            {
                // A missing Aktiv attribute reads as "", so the program counts as active; only the
                // exact value "nein" excludes it.
                if (xeObs.Name.LocalName == "Programm" && Attribute(xeObs, "Name") == "Polar" && Attribute(xeObs, "Aktiv") != "nein")
                {
                    m_groups.Add(xeObs);
                }
            }
            return m_groups.Count;
        }

        public int Read()
        {
            int grpCount = CollectObs();
            // With no groups nothing is written, not even the document start.
            if (grpCount == 0) return 0;    //群はない

            // header
            m_xwOut.WriteStartDocument();
            m_xwOut.WriteStartElement("Messungen");
            m_xwOut.WriteAttributeString("Version", "1.0");

            //各群
            foreach (XElement xeGrp in m_groups)
            {
                ReadGroup(xeGrp);
            }

            // footer
            m_xwOut.WriteEndElement();
            m_xwOut.WriteEndDocument();

            return grpCount;
        }

        //観測群
        public void ReadGroup(XElement xeGroup)
        {
            double hi = double.NaN;
            string naeme;
            string pn = "";
            m_obss.Clear();
            //群要素
            foreach (XElement xe in xeGroup.Elements())
            {
                naeme = xe.Name.LocalName;
                if (naeme == "Kennzeichen") pn = xe.Value.ToString();
                else if (naeme == "Instrumentenhoehe") hi = StrToDbl(xe.Value.ToString());
                else if (naeme == "Messung") m_obss.Add(xe);
            }

            // A group needs a non-empty Kennzeichen and at least one Messung, otherwise it is
            // skipped; hi stays NaN when Instrumentenhoehe is missing or unparsable, and
            // WriteGroup then leaves it out.
            if (pn != "" && m_obss.Count > 0)
            {
                WriteGroup(pn, hi, m_fieldAttrs);
                foreach (XElement xeObs in m_obss)
                {
                    ReadObs(xeObs);
                }
                // Closes the SO_PM that WriteGroup left open, after all its Zp children.
                m_xwOut.WriteEndElement();
            }
        }

        //観測値
        public void ReadObs(XElement xeObs)
        {
            string naeme; string value;
            string pn = "";
            double hr = double.NaN;
            double HZ = double.NaN;
            double SD = double.NaN;
            double ZD = double.NaN;
            double qy = double.NaN, qx = double.NaN;
            // Reflector constant; it stays 0.0 when the measurement has no Reflektor or names one
            // not in m_reflectors.
            double m = 0.0;

            //観測値要素
            foreach (XElement xe in xeObs.Elements())
            {
                naeme = xe.Name.LocalName;
                value = xe.Value.ToString();
                if (naeme == "Kennzeichen") pn = value;
                else if (naeme == "Reflektor")
                {
                    if (!m_reflectors.TryGetValue(value, out m)) m = 0.0;
                }
                else if (naeme == "Reflektorhoehe") hr = StrToDbl(value);
                else if (naeme == "HZ") HZ = StrToDbl(value);
                else if (naeme == "SD") SD = StrToDbl(value);
                else if (naeme == "VZ") ZD = StrToDbl(value);
                else if (naeme == "Quer") qx = StrToDbl(value);
                else if (naeme == "Laengs") qy = StrToDbl(value);
            }

            // A measurement is written only with a non-empty Kennzeichen and a parsable HZ; SD and
            // VZ may be missing.
            if (pn != "" && !double.IsNaN(HZ))
            {
                // The constant is added before the reduction, so the offsets act on the corrected
                // distance.
                if (!double.IsNaN(SD)) SD += m;
                // Quer is read into qx and Laengs into qy, and ReduceExz takes qx as its sideways
                // offset and qy as its offset along the line.
                if (!double.IsNaN(qx) || !double.IsNaN(qy)) ReduceExz(qx, qy, ref HZ, ref SD, ref ZD);

                WriteObs(pn, HZ, SD, ZD, hr, m_fieldAttrs);
            }
        }

        //偏心補正
        public void ReduceExz(double ey, double ex, ref double ri, ref double st, ref double zd)
        {
            // dpi is π/2.
            const double dpi = 1.5707963267948966;
            bool reverZD = false;

            // Without a distance there is nothing to reduce, and direction and zenith stay as they
            // are too.
            if (double.IsNaN(st)) return;

            double y = 0.0;
            double rst, h, axy;
            if (!double.IsNaN(zd))
            {
                // zd is scaled by m_gradPi and compared with π. At or beyond π it is mirrored to
                // 2π − rzd, and the rebuilt zenith is mirrored back as 400 − zd at the end.
                double rzd = zd * m_gradPi;
                if (rzd >= 2.0 * dpi)
                {
                    rzd = 4.0 * dpi - rzd;
                    reverZD = true;
                }
                // Splits the slope distance into a horizontal part rst and a vertical part h.
                rst = st * Math.Sin(rzd);
                h = st * Math.Cos(rzd); ;
            }
            else
            {
                // Without a zenith the distance is treated as horizontal. For example, st 10 with
                // no sideways offset and 0.5 along the line gives st 10.5.
                rst = st;
                h = 0.0;
            }

            // The first offset moves the target sideways (y); the second lengthens the horizontal
            // distance.
            if (!double.IsNaN(ey)) y += ey;
            if (!double.IsNaN(ex)) rst += ex;

            if (!double.IsNaN(ey))
            {
                if (!double.IsNaN(ri))
                {
                    // The direction turns by the angle the sideways offset makes at the new
                    // horizontal distance, then wraps into 0 ≤ ri < 400; for example 399.9 plus
                    // 0.2 becomes 0.1. With no sideways offset ri is left alone.
                    ri = ri + Math.Atan(y / rst) / m_gradPi;
                    if (ri >= 400.0) ri = ri - 400.0;
                    if (ri < 0.0) ri = ri + 400.0;
                }
                axy = Math.Sqrt(y * y + rst * rst);
            }
            else axy = rst;

            if (!double.IsNaN(zd))
            {
                // Slope distance and zenith are rebuilt from the new horizontal distance and the
                // unchanged height part h.
                st = Math.Sqrt(axy * axy + h * h);
                zd = (dpi - Math.Atan(h / axy)) / m_gradPi;
                if (reverZD) zd = 400.0 - zd;
            }
            else st = axy;
        }
    }
}
