/*
 * Reads and rewrites the project's record files. Each file is a run of records made of a char
 * marker 'A', an Int32 byte length and that many bytes of XML text in Encoding.Default. WriteAxPnt
 * merges positions from the .pot file into the .pnt records. LoadPre collects PPO and PTO entries
 * and the location catalogue from the .pre file. WriteAxGeom writes an envelope record, the
 * enriched .lag records and the enriched .geo records into a temporary file that replaces .geo,
 * and sends selected object types to the export file. The dictionaries carry state between these
 * passes, and messages go to the .prt protocol opened in the constructor and closed by Close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection.Emit;
using System.Text;
using System.Xml.Linq;

namespace Ipa
{
    /// <summary>
    /// Klasse PreGeom
    /// </summary>
    /// <remarks>
    /// ähnlich PreGeom.java
    /// 
    /// - Ortungsdaten (.pot) laden und in die Punkt-Objekte (.pnt) schreiben
    /// - Hilfsdaten (.pre) laden: PPO, PTO und Lagekatalog
    /// - Lage-Objekte (.lag) und Geometrie (.geo) mit Signaturen und Texten anreichern und exportieren
    /// </remarks>
    public class PreGeom
    {
        /// <summary>
        /// Position text per point id, filled by LoadOrt and cleared at the end of WriteAxPnt.
        /// </summary>
        Dictionary<String, String> m_pntOrt;
        /// <summary>
        /// PPO and PTO entries are keyed by the id of the object they belong to. Further entries
        /// for the same id hang off the first one through SetNext and are walked through Next.
        /// </summary>
        Dictionary<String, PPO_Str> m_ppo;
        Dictionary<String, PTO_Str> m_pto;
        Dictionary<String, String> m_lageKat;
        /// <summary>
        /// House numbers (m_hnr) and "Pnr;Lnr" pseudo numbers (m_pnr) are keyed by object id.
        /// WriteLag fills them during the .lag pass, and WriteGeoPos reads them.
        /// </summary>
        Dictionary<String, String> m_hnr;
        Dictionary<String, String> m_pnr;

        String m_pntFile, m_potFile, m_preFile, m_lagFile, m_geoFile, m_expFile, m_tmpFile, m_prtFile;
        /// <summary>
        /// Scratch buffer shared by the readers, WriteEnvelope and WriteAx; its contents have no
        /// meaning between calls.
        /// </summary>
        byte[] m_bytes;
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="projDir">Projektverzeichnis</param>
        /// <param name="projName">Projektname / Dateiname.ax</param>
        public PreGeom(String projDir, string projName)
        {
            // Base path with a backslash separator; every project file is this base plus its
            // extension.
            String p = projDir + @"\" + projName;

            m_pntFile = p + ".pnt";     // Eingabedatei, Grunddaten
            m_potFile = p + ".pot";     // Eingabedatei, Hilfsdaten, Ortungsdaten aller Punkte
            m_preFile = p + ".pre";     // Eingabedatei, Hilfsdaten, alle Signaturdaten
            m_lagFile = p + ".lag";     // Eingabedatei, Hilfsdaten, nur Lage-Signaturdaten
            m_geoFile = p + ".geo";     // Eingabedatei, Grunddaten

            m_expFile = p + ".exp";     // Export-Datei
            m_tmpFile = p + ".tmp";     // temorär: vollständige Hilfsdatei pnt/lag
            m_prtFile = p + ".prt";     // Arbeits-Protokoll

            m_pntOrt = new Dictionary<string, string>(); // Hilfsdatei - Ortungsdaten
            m_ppo = new Dictionary<string, PPO_Str>();
            m_pto = new Dictionary<string, PTO_Str>();
            m_lageKat = new Dictionary<string, string>();
            m_hnr = new Dictionary<string, string>();
            m_pnr = new Dictionary<string, string>();

            // The protocol is opened here and stays open until Close is called.
            IpaProtocol.OpenWrite(m_prtFile);

        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// Protokoll schließen
        /// </summary>
        public void Close()
        {
            IpaProtocol.CloseWrite();
        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// AX-Station AP_PunktortAG und AP_PunktortTA laden
        /// </summary>
        public void LoadOrt()
        {
            int size;
            XElement xe;
            XAttribute xa;
            Int64 p = 0, l;

            // The marker char is read as a single byte for 'A', followed by the 4-byte length and
            // the payload. Any other marker ends the loop, and the rest of the file is ignored.
            BinaryReader br = new BinaryReader(File.OpenRead(m_potFile));
            l = br.BaseStream.Length;

            while (p < l)
            {
                if (br.ReadChar() != 'A') break;
                size = br.ReadInt32();

                m_bytes = br.ReadBytes(size);

                xe = XElement.Parse(Encoding.Default.GetString(m_bytes, 0, size));
                xa = Alkis.FindAttr(xe, "pnt_id");
                XElement xeOrt = Alkis.ChildElement(xe, "pos");

                // For a repeated pnt_id, a later record replaces the stored position unless its
                // element name is A14004. Such a record therefore only fills an id that has not
                // been seen yet.
                if (m_pntOrt.ContainsKey(xa.Value))
                {
                    if (xe.Name.LocalName != "A14004") m_pntOrt[xa.Value] = xeOrt.Value;
                }
                else
                    m_pntOrt.Add(xa.Value, xeOrt.Value);

                // Advances by 1 marker byte, 4 length bytes and the payload; for example, a
                // 300-byte payload moves p by 305.
                p += size + 5;  // 'A' + size + data
            }
            br.Close();

        }

        /// <summary>
        /// AX-Geomtrie - die Ortungsdaten AG / TA in Punkt-Objekte schreiben
        /// </summary>
        /// <remarks>
        /// - von AAA2EK.pos2pnt_neu
        /// - Port von GeomProject.write_axPunktNummer()
        /// </remarks>
        public void WriteAxPnt()
        {
            byte[] bytes;
            int size;
            XElement xe;
            Int64 p = 0, l;

            // Records are rewritten from .pnt into .tmp, which then replaces .pnt. LoadOrt runs
            // first so that m_pntOrt holds every position before any point is written.
            BinaryReader brPnt = new BinaryReader(File.OpenRead(m_pntFile));
            BinaryWriter bwAx = new BinaryWriter(File.Create(m_tmpFile));

            LoadOrt();

            l = brPnt.BaseStream.Length;

            while (p < l)
            {
                if (brPnt.ReadChar() != 'A') break;
                size = brPnt.ReadInt32();

                bytes = brPnt.ReadBytes(size);

                xe = XElement.Parse(Encoding.Default.GetString(bytes, 0, size));
                WritePntPos(xe, bwAx);

                p += size + 5;  // 'A' + size + data
            }
            brPnt.Close();
            bwAx.Close();

            // The positions are needed only for this pass.
            m_pntOrt.Clear();

            File.Delete(m_pntFile);
            File.Move(m_tmpFile, m_pntFile);
        }
        /// <summary>
        /// XML-Ausgabe der Geomtrie - AX-AP_Punkt_xx: Punktnummer, Besond. Punktnr., Pos.,
        /// </summary>
        /// <param name="xeAx">lfd Node der Datei aus .pnt</param>
        /// <param name="bwAx">Ausgabe-Datei .ax</param>
        /// <remarks>
        /// - Port von GeomProject.write_point()
        /// </remarks>
        public void WritePntPos(XElement xeAx, BinaryWriter bwAx)
        {
            String sName = xeAx.Name.LocalName;
            Int32 n = 0;
            // The first attribute is taken as the object id and used as the key into m_pntOrt.
            string oid = xeAx.FirstAttribute.Value;

            // The new element keeps only the name, the id attribute, up to two abmarkung_Marke or
            // besonderePunktnummer children, and the position.
            XElement xeAp = new XElement(sName, xeAx.FirstAttribute);

            foreach (XElement e in xeAx.Elements())
            {
                var s = e.Name.LocalName;

                if (s == "abmarkung_Marke" ||
                    s == "besonderePunktnummer")
                {
                    xeAp.Add(e);
                    // Stops after the second matching child, so any later matches are not copied.
                    if (++n == 2) break;
                }
            }

            String pos;
            // A point with no position in m_pntOrt is not written, so it drops out of the
            // rewritten .pnt file.
            if (m_pntOrt.TryGetValue(oid, out pos))
            {
                XElement xePos = new XElement("pos", pos);

                xeAp.Add(xePos);

                WriteAx(bwAx, xeAp);
            }

        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// alle Hilfsdaten laden, PPO, PTO usw.
        /// </summary>
        public void LoadPre()
        {
            int size, n;
            XElement xeAx;
            Int64 p = 0, l;

            // Same record framing as the other readers. Run this before WriteAxGeom, whose passes
            // read m_ppo, m_pto and m_lageKat.
            BinaryReader br = new BinaryReader(File.OpenRead(m_preFile));
            l = br.BaseStream.Length;

            while (p < l)
            {
                if (br.ReadChar() != 'A') break;
                size = br.ReadInt32();

                m_bytes = br.ReadBytes(size);

                xeAx = XElement.Parse(Encoding.Default.GetString(m_bytes, 0, size));
                // The element name is decoded to a type number. Records numbered 2310 go to
                // ReadPPO, 2341 to ReadPTO, 73013 to ReadLageKatalog, and all others are skipped.
                n = AxTypeData.DecodeAxNo(xeAx.Name.LocalName);

                if (n == 2310)
                    ReadPPO(xeAx);
                else if (n == 2341)
                    ReadPTO(xeAx);
                else if (n == 73013)
                    ReadLageKatalog(xeAx);

                p += size + 5;  // 'A' + size + data
            }
            br.Close();
        }

        /// <summary>
        /// Geometrieobjekte PPO speichern
        /// </summary>
        /// <param name="xeAp">PPO-XML-Knoten</param>
        public void ReadPPO(XElement xeAp)
        {
            // Any child that is missing leaves its field as "". An entry without
            // dientZurDarstellungVon is therefore stored under the empty key.
            String sName, dient = "";
            String sn = "", art = "", pos = "", dwi = "";

            foreach (XElement e in xeAp.Elements())
            {
                sName = e.Name.LocalName;

                if (sName == "position")
                    pos = Alkis.Element(e, "pos").Value.ToString();
                else if (sName == "drehwinkel")
                    dwi = e.Value;
                else if (sName == "signaturnummer")
                    sn = e.Value;
                else if (sName == "art")
                    art = e.Value;
                else if (sName == "dientZurDarstellungVon")
                    dient = Alkis.RemovePrefix(Alkis.Attribute(e, "href"));
            }

            PPO_Str ppoNew = new PPO_Str(sn, art, pos, dwi);
            PPO_Str ppoOld;

            // The first entry for an id becomes the dictionary value, and later ones are handed to
            // its SetNext.
            if (m_ppo.TryGetValue(dient, out ppoOld))
                ppoOld.SetNext(ppoNew);
            else
                m_ppo.Add(dient, ppoNew);
        }
        /// <summary>
        /// Works like ReadPPO for PTO entries, and additionally keeps the schriftinhalt text as the
        /// entry's Text.
        /// </summary>
        public void ReadPTO(XElement xeAp)
        {
            String sName, dient = "";
            String sn = "", art = "", pos = "", dwi = "", txt = "";

            foreach (XElement e in xeAp.Elements())
            {
                sName = e.Name.LocalName;

                if (sName == "position")
                    pos = Alkis.Element(e, "pos").Value.ToString();
                else if (sName == "drehwinkel")
                    dwi = e.Value;
                else if (sName == "schriftinhalt")
                    txt = e.Value;
                else if (sName == "signaturnummer")
                    sn = e.Value;
                else if (sName == "art")
                    art = e.Value;
                else if (sName == "dientZurDarstellungVon")
                    dient = Alkis.RemovePrefix(Alkis.Attribute(e, "href"));
            }

            PTO_Str ptoNew = new PTO_Str(sn, art, pos, dwi, txt);
            PTO_Str ptoOld;

            if (m_pto.TryGetValue(dient, out ptoOld))
                ptoOld.SetNext(ptoNew);
            else
                m_pto.Add(dient, ptoNew);
        }
        /// <summary>
        /// die LageBezeichnung konvertieren land;regierungsbezirk;kreis;gemeinde;lage in lage
        /// </summary>
        /// <param name="xeAx">AX_VerschluesselteLagebezeichnung</param>
        public void ReadLageKatalog(XElement xeAx)
        {
            String sName, schl = "", bez = "";

            foreach (XElement e in xeAx.Elements())
            {
                sName = e.Name.LocalName;

                if (sName == "bezeichnung")
                    bez = e.Value;
                else if (sName == "schluessel")
                {
                    var lb = new AX_VerschluesselteLagebezeichnung(e);
                    // The key joins the five fields with ';', so fields a, b, c, d and e give the
                    // key "a;b;c;d;e".
                    schl = lb.land + ";" + lb.regierungsbezirk + ";" + lb.kreis + ";" + lb.gemeinde + ";" + lb.lage;
                }
            }

            // Entries without a key or a name are dropped, and for a repeated key the first name
            // is kept.
            if (bez != "" && schl != "" && !m_lageKat.ContainsKey(schl))
                m_lageKat.Add(schl, bez);
        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// AX-Lage-Objekte (.lag) laden und mit ihren Texten in die Ausgabe schreiben
        /// </summary>
        /// <remarks>
        /// - von AAA2EK.trans-code2/apf2x_neu
        /// - Port von GeomProject.apf()
        ///   -- statt write_apf wird WriteAx in BBD-File geschrieben
        /// </remarks>
        public void LoadAxLag(BinaryWriter bwAx, PreSig preSig)
        {
            int size;
            XElement xeAx;
            Int64 p = 0, l;

            // Each .lag record goes through WriteLag, which writes to the shared writer and fills
            // m_hnr and m_pnr as it goes.
            BinaryReader brAx = new BinaryReader(File.OpenRead(m_lagFile));
            l = brAx.BaseStream.Length;

            while (p < l)
            {
                if (brAx.ReadChar() != 'A') break;
                size = brAx.ReadInt32();

                m_bytes = brAx.ReadBytes(size);

                xeAx = XElement.Parse(Encoding.Default.GetString(m_bytes, 0, size));
                WriteLag(xeAx, bwAx, preSig);

                p += size + 5;  // 'A' + size + data
            }
            brAx.Close();
        }
        /// <summary>
        /// Koordinaten der Geomtrie mit Position Text und Signatur wenn erforderlich in Export-Datei ausgeben
        /// </summary>
        /// <remarks>von AAA2EK.position_neu</remarks>
        public void WriteAxGeom(string crs, double x1, double y1, double x2, double y2)
        {
            byte[] bytes;
            int size;
            XElement xe;
            Int64 p = 0, l;

            // The .geo file is read while the rewritten records go to .tmp, which replaces .geo at
            // the end.
            BinaryReader brGeom = new BinaryReader(File.OpenRead(m_geoFile));
            BinaryWriter bwAx = new BinaryWriter(File.Create(m_tmpFile));

            // PreSig is built on m_lageKat, and the later steps read m_ppo and m_pto, so LoadPre
            // must have filled them beforehand.
            PreSig preSig = new PreSig(m_lageKat);
            ExportData expFile = new ExportData(crs);

            // The output order is the envelope record, then the .lag records, then the .geo
            // records.
            WriteEnvelope(bwAx, crs, x1, y1, x2, y2);

            // The .lag pass must precede the .geo loop, because WriteGeoPos looks up the house and
            // pseudo numbers that WriteLag stores.
            LoadAxLag(bwAx, preSig);

            PreRes.Init();
            expFile.OpenFile(m_expFile);

            l = brGeom.BaseStream.Length;

            while (p < l)
            {
                if (brGeom.ReadChar() != 'A') break;
                size = brGeom.ReadInt32();

                bytes = brGeom.ReadBytes(size);

                xe = XElement.Parse(Encoding.Default.GetString(bytes, 0, size));
                WriteGeoPos(xe, bwAx, preSig, expFile);

                p += size + 5;  // 'A' + size + data
            }
            brGeom.Close();
            bwAx.Close();

            // The export file is closed only after the loop, once every exported object has been
            // written to it.
            expFile.CloseFile();
            PreRes.Clear();

            File.Delete(m_geoFile);
            File.Move(m_tmpFile, m_geoFile);
        }
        /// <summary>
        /// Envelope für Export-Grafik
        /// </summary>
        /// <param name="bwAx"></param>
        /// <remarks>
        /// - Port von Ipa_Export_XBase.set_envelope()
        /// </remarks>
        public void WriteEnvelope(BinaryWriter bwAx, string crs, double x1, double y1, double x2, double y2)
        {
            // This record starts with 'e' instead of 'A'. It consists of the marker, four doubles
            // (x1, y1, x2, y2), an Int32 byte count and the crs text in Encoding.Default. For
            // example, a 10-byte crs makes the record 1 + 32 + 4 + 10 = 47 bytes.
            bwAx.Write('e');
            bwAx.Write(x1);
            bwAx.Write(y1);
            bwAx.Write(x2);
            bwAx.Write(y2);

            m_bytes = Encoding.Default.GetBytes(crs.ToString());
            int size = m_bytes.Length;
            bwAx.Write(size);
            bwAx.Write(m_bytes, 0, size);
        }
        /// <param name="xeAx"></param>
        /// <param name="bwAx"></param>
        /// <param name="preSig"></param>
        /// <param name="expFile">File für Export-Grafik</param>
        /// <remarks>
        /// - Port von AAA2EK.write_pns()
        ///   -- statt write_axGeom wird WriteAx in BBD-File geschrieben und vorher die Grafik-File geschrieben
        /// </remarks>
        public void WriteGeoPos(XElement xeAx, BinaryWriter bwAx, PreSig preSig, ExportData expFile)
        {
            Boolean bIsHnk = false;
            Int32 objNr, i;
            Double x, y;
            String id, sn;
            String pos;
            String s1, s2, haus_nr;
            String[] saSn;
            String[] saSnTxt;
            XElement xeAp, xeApSn, xeSn, xePos;
            PPO_Str ppo = null;
            PTO_Str pto = null;

            // The output element keeps the name, the id attribute and the position child; all
            // signatures are collected under a single pst child.
            objNr = AxTypeData.DecodeAxNo(xeAx.Name.LocalName);
            id = xeAx.FirstAttribute.Value;

            xePos = Alkis.ChildElement(xeAx, "position");

            xeAp = new XElement(xeAx.Name.LocalName, xeAx.FirstAttribute, xePos);

            // die Signatur des Objekts holen - wenn mehr als eine Signatur, dann "xx;xx;xx"
            preSig.Init(objNr, xeAx);
            // GetSn may return several numbers joined by ';', and they are kept as one sn
            // attribute.
            s2 = preSig.GetSn();
            xeApSn = new XElement("pst", new XAttribute("sn", s2));
            xeAp.Add(xeApSn);

            // die Signaturen für die Texte holen - wenn mehr als eine Signatur, dann "xx;xx;xx"
            preSig.SetPre();

            // Signaturen PPO holen - als Element "ppo"
            if (m_ppo.TryGetValue(id, out ppo))
            {
                do
                {
                    // The catalogue signature for the art is used only when the entry has none of
                    // its own. The assignment changes the stored entry in m_ppo, so later calls
                    // find it already filled.
                    s1 = preSig.GetPPO(ppo.Art);

                    if (ppo.SigNo == "")
                        ppo.SigNo = s1;     // hier nur ausserhalb gespeicherte Sig

                    // Entries still without a signature are logged to the protocol and not
                    // written.
                    if (ppo.SigNo == "")
                        IpaProtocol.Write(
                            string.Format("PPO-SigNo empty: Obj = {0}, Obj-Nr = {1}, ID = {2}, Art = {3}",
                                AxTypeData.GetAxName(objNr), objNr, id, ppo.Art));
                    else
                    {
                        XElement xePpo = new XElement("ppo",
                            new XAttribute("sn", ppo.SigNo), new XAttribute("pos", ppo.Pos), new XAttribute("dwi", ppo.Angle));
                        xeApSn.Add(xePpo);
                    }
                    ppo = ppo.Next;

                } while (ppo != null);
            }

            // die übrig gebliebenen PPO-Signaturen werden an den Anfang gesetzt
            if (preSig.GetRestPPO(out s1, out x, out y))
            {
                // Each ';'-separated leftover signature becomes its own ppo at the same point with
                // angle 0; for example, "a;b" gives two ppo elements sharing one position.
                saSn = s1.Split(';');

                for (i = 0; i < saSn.Length; i++)
                {
                    pos = Alkis.FormatPos(x) + " " + Alkis.FormatPos(y);

                    XElement xePpo = new XElement("ppo",
                        new XAttribute("sn", saSn[i]), new XAttribute("pos", pos), new XAttribute("dwi", "0"));
                    xeApSn.Add(xePpo);
                }
            }

            // Signaturen PTO holen - als Element "pto"

            if (m_pto.TryGetValue(id, out pto))
            {
                do
                {
                    s1 = "";

                    // For type 11001 an art of ZAE is renamed ZAE_NEN before the lookup, and the
                    // new name stays in m_pto.
                    if (objNr == 11001 && pto.Art == "ZAE")
                        pto.Art = "ZAE_NEN";

                    // GetTPO returns the signature and puts the catalogue text into s1. Each value
                    // fills the entry only where the entry's own field is empty.
                    sn = preSig.GetTPO(pto.Art, out s1);

                    if (pto.SigNo == "")
                        pto.SigNo = sn;     // hier nur ausserhalb gespeicherte Sig

                    if (pto.Text == "")
                        pto.Text = s1;

                    if (pto.SigNo == "")
                        IpaProtocol.Write(
                            string.Format("TPO-SigNo empty: Obj = {0}, Obj-No = {1}, ID = {2}, Art = {3}",
                                AxTypeData.GetAxName(objNr), objNr, id, pto.Art));
                    else
                    {
                        // A text that is still empty or null is written as "kein".
                        if (pto.Text == "" || pto.Text == null) pto.Text = "kein";
                        XElement xePto = new XElement("tpo",
                            new XAttribute("sn", pto.SigNo), new XAttribute("pos", pto.Pos), new XAttribute("dwi", pto.Angle),
                            new XAttribute("txt", pto.Text));
                        xeApSn.Add(xePto);
                    }
                    pto = pto.Next;

                } while (pto != null);
            }

            // die übrig gebliebenen PTO-Signaturen werden an den Anfang gesetzt
            if (preSig.GetRestTPO(out s1, out x, out y))
            {
                saSn = s1.Split(';');

                for (i = 0; i < saSn.Length; i++)
                {
                    pos = Alkis.FormatPos(x) + " " + Alkis.FormatPos(y);

                    // Each leftover entry is split at '-'; part 0 becomes sn and part 1 becomes
                    // txt, so "s-t" gives sn s and txt t.
                    saSnTxt = saSn[i].Split('-');

                    XElement xePto = new XElement("tpo",
                        new XAttribute("sn", saSnTxt[0]), new XAttribute("pos", pos), new XAttribute("dwi", "0"),
                        new XAttribute("txt", saSnTxt[1]));
                    xeApSn.Add(xePto);
                }
            }

            // die Hausnummern oder Punktnummern holen wenn vorhanden
            id = "";

            // Looks for a reference to a linked object. For 31001 this is the first zeigtAuf or
            // hat child, and for 51001 the zeigtAuf child. zeigtAuf selects the house number
            // table, while hat selects the pseudo number table.
            haus_nr = "";

            if (objNr == 31001)
            {
                foreach (XElement e in xeAx.Elements())
                {
                    s1 = e.Name.LocalName;
                    if (s1 == "zeigtAuf")
                    {
                        id = Alkis.Attribute(e, "href");
                        bIsHnk = true;
                    }
                    else if (s1 == "hat")
                        id = Alkis.Attribute(e, "href");

                    // The loop ends at the first child that yields a non-empty href.
                    if (id != "") break;
                }
            }
            else if (objNr == 51001)
            {
                xeSn = Alkis.ChildElement(xeAx, "zeigtAuf");
                if (xeSn != null)
                {
                    id = Alkis.Attribute(xeSn, "href");
                    bIsHnk = true;
                }
            }

            if (id != "")
            {
                String nr = "";

                id = Alkis.RemovePrefix(id);

                if (bIsHnk)
                {
                    if (m_hnr.TryGetValue(id, out nr))
                        haus_nr += nr;
                }
                else
                {
                    // Stored pseudo numbers have the form "Pnr;Lnr". With a ';', the text is the
                    // part after it in parentheses, so "7;3" gives "(3)". Without one, the text is
                    // "P" plus the value.
                    if (m_pnr.TryGetValue(id, out nr))
                    {
                        i = nr.IndexOf(';');
                        if (i < 0)
                            haus_nr = "P" + nr;
                        else
                        {
                            haus_nr = "(" + nr.Substring(i + 1, nr.Length - i - 1) + ")";
                        }
                    }
                }

                // PTOs belonging to the referenced object are written with haus_nr as text. A
                // PTO's own non-empty text replaces haus_nr and carries over to the following
                // entries of the chain.
                if (m_pto.TryGetValue(id, out pto))
                {
                    do
                    {
                        // A missing signature defaults to "4070", and the default is stored in
                        // m_pto.
                        if (pto.SigNo == "") pto.SigNo = "4070";

                        if (pto.Text != "")
                            haus_nr = pto.Text;

                        XElement xePto = new XElement("tpo",
                            new XAttribute("sn", pto.SigNo), new XAttribute("pos", pto.Pos), new XAttribute("dwi", pto.Angle),
                            new XAttribute("txt", haus_nr));
                        xeApSn.Add(xePto);
                        pto = pto.Next;

                    } while (pto != null);
                }
                else if (nr != "")
                {
                    // With no PTOs for the referenced object, the number is added as a plain hnr
                    // or pnr child.
                    if (bIsHnk)
                        xeApSn.Add(new XElement("hnr", nr));
                    else
                        xeApSn.Add(new XElement("pnr", nr));
                }
            }

            // Geometrie in PNS-Datei schreiben
            WriteAx(bwAx, xeAp);

            // Only these four types also go to the export file, written as their position plus the
            // tpo children of pst; ppo children are not exported.
            switch (objNr)
            {
                case 11001:     // AX_Flurstueck
                case 31001:     // AX_Gebaeude
                case 31002:     // AX_Bauwerk
                case 51009:     // AX_Gewaesser
                    expFile.BeginWrite(objNr);
                    expFile.WritePosition(xePos);
                    foreach (XElement e in Alkis.ChildElements(xeApSn, "tpo"))
                        expFile.WritePTO(e);
                    expFile.EndWrite();
                    break;
            }
        }
        /// <summary>
        /// Geometrieobjekt schreiben
        /// </summary>
        /// <param name="xeAx"></param>
        /// <param name="bwAx"></param>
        /// <param name="preSig"></param>
        public void WriteLag(XElement xeAx, BinaryWriter bwAx, PreSig preSig)
        {
            // getrest records whether any tpo was added; the record is written only in that case.
            Boolean getrest = false;
            Int32 objNr;
            String id;
            String sn, sText;
            XElement xeSn, xez = null;
            PTO_Str pto = null;

            objNr = AxTypeData.DecodeAxNo(xeAx.Name.LocalName);
            id = xeAx.FirstAttribute.Value;

            preSig.Init(objNr, xeAx);
            preSig.SetPre();

            // For 12002 the house number, and for 12003 "Pnr;Lnr", is stored under the object id
            // for WriteGeoPos. Dictionary.Add throws if the same id occurs twice.
            if (objNr == 12002)     // Adresse_Hausnummer
            {
                Pre12002 v12002 = preSig.SelPre as Pre12002;
                if (v12002.Hnr != "")
                    m_hnr.Add(id, v12002.Hnr);
            }
            else if (objNr == 12003)    // Adresse_Pseudonummer (1:n)
            {
                Pre12003 v = preSig.SelPre as Pre12003;
                if (v.Pnr != "" || v.Lnr != "")
                    m_pnr.Add(id, v.Pnr + ";" + v.Lnr);
            }

            xez = new XElement(xeAx.Name.LocalName, xeAx.FirstAttribute);

            if (m_pto.TryGetValue(id, out pto))
            {
                do
                {
                    // The HNR and PNR arts are skipped here. WriteGeoPos writes the PTO chain of
                    // the referenced object itself, using the resolved number as text.
                    if (pto.Art != "HNR" && pto.Art != "PNR")
                    {
                        // The catalogue is consulted only when the signature or the text is
                        // missing, and only the empty field is filled.
                        if (pto.SigNo == "" || pto.Text == "")
                        {
                            sn = sText = "";

                            sn = preSig.GetTPO(pto.Art, out sText);

                            if (pto.SigNo == "")
                                pto.SigNo = sn;

                            if (pto.Text == "")
                                pto.Text = sText;
                        }

                        if (pto.SigNo == "")
                            IpaProtocol.Write(
                                string.Format("TPO-SigNo empty: Obj = {0}, Obj-No = {1}, ID = {2}, Art = {3}",
                                    AxTypeData.GetAxName(objNr), objNr, id, pto.Art));
                        else
                        {
                            if (pto.Text == "" || pto.Text == null) pto.Text = "kein";
                            xeSn = new XElement("tpo",
                                new XAttribute("sn", pto.SigNo), new XAttribute("pos", pto.Pos), new XAttribute("dwi", pto.Angle),
                                new XAttribute("txt", pto.Text));
                            xez.Add(xeSn);
                            getrest = true;
                        }
                    }
                    pto = pto.Next;

                } while (pto != null);
            }

            if (getrest)
                WriteAx(bwAx, xez);

        }
        /// <summary>
        /// Writes one record in the framing the readers expect: the char 'A' as one byte, the Int32
        /// length, then the XML text in Encoding.Default.
        /// </summary>
        private void WriteAx(BinaryWriter bw, XElement xeAx)
        {
            m_bytes = Encoding.Default.GetBytes(xeAx.ToString());
            int size = m_bytes.Length;
            bw.Write('A');
            bw.Write(size);
            bw.Write(m_bytes, 0, size);
        }
    }
}
