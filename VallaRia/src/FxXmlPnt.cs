/*
 * Converts the Punktdaten section of an XML input into a Koordinaten output document with one
 * SO_KO element per point. Open requires Punktdaten before it creates the indented writer. Read
 * gathers the Punkte groups and passes each Punkt to one of two readers chosen by m_attrLH.
 * ReadPoint writes every Lage and Hoehe as La and Ho child elements, with raw values and Mittelung
 * averages kept apart. ReadPointLH writes one position and one height as attributes of SO_KO,
 * preferring the averages. Both readers copy the point's field-book attributes through
 * m_fieldAttrs and close SO_KO themselves.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace VallaRia
{
    public class FxXmlPnt : IpPntXml
    {
        /// <summary>
        /// Punktdaten element of the input; null until Open finds it.
        /// </summary>
        private XElement m_xePDaten;
        /// <summary>
        /// Punkte children of Punktdaten, refilled by each CollectGroup call.
        /// </summary>
        private List<XElement> m_groups;

        //Felgbuch Attribut
        public FieldAttrs m_fieldAttrs;
        //偏心計算フラグ
        public bool m_attrLH;

        public FxXmlPnt()
        {
            m_xdIn = null;
            m_xwOut = null;
            m_xePDaten = null;
            m_groups = new List<XElement>();
            m_fieldAttrs = new FieldAttrs();
            // True by default, so Read uses ReadPointLH unless a caller clears the flag before
            // Read.
            m_attrLH = true;
        }

        public bool Open(string inFile, string outFile)
        {
            m_xdIn = XDocument.Load(inFile);

            m_xePDaten = Element(m_xdIn.Root, "Punktdaten");
            if (m_xePDaten != null)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "  ";
                m_xwOut = XmlWriter.Create(outFile, settings);

                // The field attributes receive the writer, so they can only be initialised after
                // it exists.
                m_fieldAttrs.Init(m_xwOut);

                return true;
            }

            // Without Punktdaten no output file is created.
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
            m_xePDaten = null;
        }

        public int CollectGroup()
        {
            m_groups.Clear();

            //punktdaten/punkten
            foreach (XElement xeGrp in m_xePDaten.Elements())
            {
                // Only direct Punkte children count; other elements under Punktdaten are ignored.
                if (xeGrp.Name.LocalName == "Punkte") m_groups.Add(xeGrp);
            }
            return m_groups.Count;
        }

        public int Read()
        {
            int grpCount = CollectGroup();
            // With no groups nothing is written, not even the document start.
            if (grpCount == 0) return 0;    //群はない

            // header
            m_xwOut.WriteStartDocument();
            m_xwOut.WriteStartElement("Koordinaten");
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


        public void ReadGroup(XElement xeGroup)
        {
            foreach (XElement xePnt in xeGroup.Elements())
            {
                // Children of a group other than Punkt are skipped.
                if (xePnt.Name.LocalName == "Punkt")
                {
                    if (m_attrLH)
                        ReadPointLH(xePnt);
                    else
                        ReadPoint(xePnt);
                }
            }
        }

        public void ReadPoint(XElement xePnt)
        {
            string naeme; string value;

            //点名（FXは点名を属性に記録）
            string pn = "";
            // A point with no Name attribute is still written, with pn="".
            pn = Attribute(xePnt, "Name");
            WritePoint(pn);

            //フィールドブック属性はあれば取り込む
            string lst, hst;
            XElement xeAttrs = Element(xePnt, "Attribute");
            if (xeAttrs != null)
            {
                // The set is cleared and each Attribute child goes out through WriteAttr in
                // document order, right after WritePoint opens SO_KO.
                m_fieldAttrs.Clear();
                foreach (XElement xe in xeAttrs.Elements())
                {
                    m_fieldAttrs.WriteAttr(xe.Name.LocalName, xe.Value.ToString());
                }
            }

            //X,Y,Z init
            double y, x, h, ym, xm, hm;
            // NaN marks a value that is absent or unparsable.
            ym = xm = h = hm = x = y = double.NaN;

            //点名要素
            //lageとhoeheを出力順にするため分けて出力
            foreach (XElement xe in xePnt.Elements())
            {
                naeme = xe.Name.LocalName;
                value = xe.Value.ToString();
                if (naeme == "Lagen")
                {
                    foreach (XElement xeLage in Elements(xe, "Lage"))
                    {
                        ReadLage(xeLage, out lst, out y, out x, out ym, out xm);
                        // A Lage with both raw and averaged coordinates yields two La elements,
                        // one without flag and one with flag="m"; a pair missing either coordinate
                        // is not written.
                        if (!double.IsNaN(y) && !double.IsNaN(x)) WriteLage(lst, y, x, "");
                        if (!double.IsNaN(ym) && !double.IsNaN(xm)) WriteLage(lst, ym, xm, "m");
                    }
                }
                else if (naeme == "Hoehen")
                {
                    foreach (XElement xeHoehe in Elements(xe, "Hoehe"))
                    {
                        // Heights follow the same rule: raw Z gives an Ho without flag, and the
                        // Mittelung Z gives one with flag="m".
                        ReadHoehe(xeHoehe, out hst, out h, out hm);
                        if (!double.IsNaN(h)) WriteHoehe(hst, h, "");
                        if (!double.IsNaN(hm)) WriteHoehe(hst, hm, "m");
                    }
                }
            }

            // </SO_KO>
            m_xwOut.WriteEndElement();
        }

        public void ReadPointLH(XElement xePnt)
        {
            string naeme; string value;

            //点名（FXは点名を属性に記録）
            string pn = "";
            pn = Attribute(xePnt, "Name");
            WritePoint(pn);

            //フィールドブック属性はあれば取り込む
            string lst, hst;
            XElement xeAttrs = Element(xePnt, "Attribute");
            if (xeAttrs != null)
            {
                m_fieldAttrs.Clear();
                foreach (XElement xe in xeAttrs.Elements())
                {
                    m_fieldAttrs.WriteAttr(xe.Name.LocalName, xe.Value.ToString());
                }
            }

            //X,Y,Z init
            double y, x, h, ym, xm, hm;
            ym = xm = h = hm = x = y = double.NaN;

            //点名要素
            //lageとhoeheを出力順にするため分けて出力
            foreach (XElement xe in xePnt.Elements())
            {
                naeme = xe.Name.LocalName;
                value = xe.Value.ToString();
                if (naeme == "Lagen")
                {
                    foreach (XElement xeLage in Elements(xe, "Lage"))
                    {
                        ReadLage(xeLage, out lst, out y, out x, out ym, out xm);
                        // Each Lage overwrites y and x, so the last Lage wins. Within it the
                        // averaged pair replaces the raw pair when both averaged coordinates
                        // exist; for example Y 10, X 20 with Mittelung Y 10.1, X 20.1 gives y
                        // 10.1, x 20.1.
                        if (!double.IsNaN(ym) && !double.IsNaN(xm))
                        {
                            y = ym;
                            x = xm;
                        }
                    }
                }
                else if (naeme == "Hoehen")
                {
                    foreach (XElement xeHoehe in Elements(xe, "Hoehe"))
                    {
                        ReadHoehe(xeHoehe, out hst, out h, out hm);
                        // As with positions, the last Hoehe wins, and its averaged Z replaces the
                        // raw one when present.
                        if (!double.IsNaN(hm)) h = hm;
                    }
                }
            }

            // Position and height go onto the still open SO_KO as attributes after the field
            // attributes; no La or Ho children are written here.
            if (!double.IsNaN(y) && !double.IsNaN(x)) WriteAttrLage(y, x);
            if (!double.IsNaN(h)) WriteAttrHoehe(h);

            // </SO_KO>
            m_xwOut.WriteEndElement();
        }

        //Lage
        public void ReadLage(XElement xeLage, out string lst, out double y, out double x, out double ym, out double xm)
        {
            // Name attribute of the Lage, "" when missing.
            lst = Attribute(xeLage, "Name");

            // All four outputs start as NaN, so a missing or unparsable coordinate stays NaN; a
            // repeated Y or X keeps the last value.
            y = x = ym = xm = double.NaN;
            string naeme; string value;
            //点名/Lage 要素
            foreach (XElement xe in xeLage.Elements())
            {
                naeme = xe.Name.LocalName;
                value = xe.Value.ToString();
                if (naeme == "Y") y = StrToDbl(value);
                else if (naeme == "X") x = StrToDbl(value);
                else if (naeme == "Mittelung")
                {
                    //点名/Lage/Mittelung 要素
                    foreach (XElement xeLageMit in xe.Elements())
                    {
                        // Only Y and X directly under Mittelung are read, into ym and xm.
                        naeme = xeLageMit.Name.LocalName;
                        value = xeLageMit.Value.ToString();
                        if (naeme == "Y") ym = StrToDbl(value);
                        else if (naeme == "X") xm = StrToDbl(value);
                    }
                }
            }
        }

        //Höhe
        public void ReadHoehe(XElement xeHoehe, out string hst, out double h, out double hm)
        {
            // Same pattern as ReadLage with one coordinate: Z gives h and Mittelung/Z gives hm,
            // each NaN when absent.
            hst = Attribute(xeHoehe, "Name");

            h = hm = double.NaN;
            string naeme; string value;
            //点名/Höhe 要素
            foreach (XElement xe in xeHoehe.Elements())
            {
                naeme = xe.Name.LocalName;
                value = xe.Value.ToString();
                if (naeme == "Z") h = StrToDbl(value);
                else if (naeme == "Mittelung")
                {
                    //点名/Höhe/Mittelung 要素
                    foreach (XElement xeHoehenMit in xe.Elements())
                    {
                        naeme = xeHoehenMit.Name.LocalName;
                        value = xeHoehenMit.Value.ToString();
                        if (naeme == "Z") hm = StrToDbl(value);
                    }

                }
            }
        }
    }
}
