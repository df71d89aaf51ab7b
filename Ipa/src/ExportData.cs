/*
 * Serializes geometry and text taken from XML elements into a binary stream of tagged records. A
 * caller opens a target with OpenFile or OpenStream, then for each object calls BeginWrite, then
 * WritePosition or WritePTO as needed, then EndWrite. The payload gathers in m_bb, and EndWrite
 * writes an 'H' header with the object number and payload length ahead of it. CloseFile ends a
 * file with an 'E' byte, while GetBytes reads back a stream opened by OpenStream. The shared array
 * ss carries split coordinate tokens from the public writers to the private record writers, so
 * those must run right after ss is set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using CydaTo;
using System.IO;

namespace Ipa {
    public class ExportData {
        private BinaryBuilder m_bb = new BinaryBuilder();
        private BinaryWriter m_bwData;
        /// <summary>
        /// Single-byte record tags written ahead of each record kind: H header, P polygon start, L
        /// line, A arc, T text, E end of file.
        /// </summary>
        private byte H_H = Convert.ToByte('H');
        private byte G_P = Convert.ToByte('P');
        private byte G_L = Convert.ToByte('L');
        private byte G_A = Convert.ToByte('A');
        private byte T_C = Convert.ToByte('T');
        private byte F_E = Convert.ToByte('E');
        private int m_objNo;
        /// <summary>
        /// Offset added to even-index coordinates below 1000000; it stays 0 unless the crs string
        /// ends in 32 or 33.
        /// </summary>
        private double m_addY = 0;
        private string[] ss;

        public ExportData(string crs) {
            // Only the end of crs is checked; e.g. with a crs ending in "32", WritePosList turns
            // an even-index value of 512345.6 into 32512345.6.
            if (crs.EndsWith("32")) {
                m_addY = 32000000.0f;
            }
            else if (crs.EndsWith("33")) {
                m_addY = 33000000.0f;
            }
        }
        public void Clear() {
            m_bb.Clear();
            if (m_bwData != null) {
                m_bwData = null;
            }
        }
        public void OpenFile(string file) {
            Clear();
            m_bwData = new BinaryWriter(File.Create(file));
        }
        public void CloseFile() {
            // The 'E' byte ends the record sequence; it is written only for files, not for streams
            // from OpenStream.
            m_bwData.Write(F_E);
            m_bwData.Close();
            Clear();
        }
        public void OpenStream() {
            Clear();
            m_bwData =   new BinaryWriter(new MemoryStream());
        }
        public byte[] GetBytes() {
            MemoryStream ms;
            byte[] buff;
            // Expects the writer to come from OpenStream; ToArray copies the whole stream content
            // regardless of the current position.
            ms = m_bwData.BaseStream as MemoryStream;
            buff = ms.ToArray();
            return buff;
        }
        public void BeginWrite(int objNo) {
            m_objNo = objNo;
            m_bb.Clear();
        }
        public void EndWrite() {
            byte[] dat = m_bb.GetBytes();
            int nl = dat.Length;

            // Record layout: 'H', the object number as a 4-byte int, the payload length as a
            // 4-byte int, then the payload bytes written since BeginWrite.
            WriteHeadH(m_objNo, nl);
            m_bwData.Write(dat);
        }
        private void WriteHeadH(int objNo, int nl) {
            m_bwData.Write(H_H);
            m_bwData.Write(objNo);
            m_bwData.Write(nl);
        }
        private void WriteNumber(short no) {
            m_bb.Write(no);
        }
        private void WritePosList(int start, int len) {
            int i, j;
            double p;

            // Writes tokens start to start+len-1 as doubles; the parity test uses the absolute
            // index i, so with start 2 the tokens 2, 4, ... still count as the first value of each
            // pair.
            j = start + len;
            for (i = start; i < j; i++) {
                p = Alkis.StrToDouble(ss[i]);
                if ((i % 2 == 0) && (p < 1000000.0f)) {
                    p += m_addY;
                }
                m_bb.Write(p);
            }
        }
        private void WritePolygon() {
            // Writes 'P' and the segment's first coordinate pair, opening a ring; needs at least
            // three tokens.
            if (ss.Length > 2) {
                m_bb.Write(G_P);
                WritePosList(0, 2);
            }
        }
        private void WriteLine() {
            short n;
            if (ss.Length >= 4) {
                // Counts the points after the first pair: 8 tokens give n = 3 and write tokens 2
                // to 7; with 9 tokens n is still 3 and the last token is not written.
                n = (short)(ss.Length / 2 - 1);
                m_bb.Write(G_L);
                WriteNumber(n);
                WritePosList(2, n * 2);
            }
        }
        private void WriteArc() {
            // Only an arc with exactly three points (six tokens) is written, as a count of 2
            // followed by its second and third points.
            if (ss.Length == 6) {
                m_bb.Write(G_A);
                WriteNumber(2);
                WritePosList(2, 4);
            }
        }
        private void WriteText(string txt, string sPos) {
            byte[] ty;
            short nc;
            // The position string must split into exactly two tokens on single spaces; otherwise
            // nothing is written.
            ss = sPos.Split(' ');
            if (ss.Length == 2) {
                ty = System.Text.Encoding.Default.GetBytes(txt);
                // The count is the byte length of the text in the system default encoding, not its
                // character count, stored as a 16-bit value.
                nc = (short)ty.Length;
                m_bb.Write(T_C);
                WritePosList(0, 2);
                m_bb.Write(nc);
                m_bb.Write(ty);
            }
        }
        // für PolygonOrientable
        public void WritePosition(XElement xePos) {
            bool flag;
            string name;
            XElement xeCoord;

            // Each Ring gets one 'P' record, from its first segment that has a posList; later
            // segments add only 'L' or 'A' records, and segments of other kinds write nothing
            // apart from that possible 'P'.
            foreach (XElement xeSeg1 in Alkis.Elements(xePos, "Ring")) {
                flag = true;
                foreach (XElement xeSeg2 in Alkis.Elements(xeSeg1, "segments")) {
                    foreach (XElement xeSeg3 in xeSeg2.Elements()) {
                        name = xeSeg3.Name.LocalName;
                        xeCoord = Alkis.ChildElement(xeSeg3, "posList");
                        if (xeCoord != null) {
                            ss = xeCoord.Value.Split(' ');
                            if (flag) {
                                WritePolygon();
                                flag = false;
                            }
                            // Any element name starting with "Line" counts as a line segment,
                            // while arcs need the exact name "Arc".
                            if (name.StartsWith("Line")) {
                                WriteLine();
                            }
                            else if (name == "Arc") {
                                WriteArc();
                            }
                        }
                    }
                }
            }
        }
        // für Pointobjects
        public void WritePTO(XElement xeTpo) {
            string a;
            string pos = "", txt = "";
            foreach (XAttribute xaPos in xeTpo.Attributes()) {
                a = xaPos.Name.LocalName;
                if (a == "pos") {
                    pos = xaPos.Value;
                }
                else if (a == "txt") {
                    txt = xaPos.Value;
                }
            }
            // Both pos and txt must be non-empty; other attributes are ignored and a repeated
            // attribute keeps its last value.
            if (pos != "" && txt != "") {
                WriteText(txt, pos);
            }
        }
    }
}
