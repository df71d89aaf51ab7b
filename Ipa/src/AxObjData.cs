/*
 * Reads a project's record files into memory, imports XML feature files into those files, and
 * draws and hit-tests the loaded objects. InitProj must run first, because every loader and
 * DeleteFiles uses the paths it builds. LoadData then reads .geo records into the shared
 * GeomBlock, .inx records into an id-to-offset map and .pnt records as boundary points. Each of
 * these files stores its records as a marker char, an Int32 length and that many bytes of XML or
 * plain text in the system default encoding. GeomStruct turns coordinates into a grid key string
 * relative to R0, and GeomBlock uses that key to file objects into GeomGroup buckets. FindDat and
 * FindAxObj seek into the .dat file through the offsets kept in the index map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using CydaTo;
using Microsoft.Win32;

namespace Ipa
{
    //============================= AxObjData ==============================

    public static class AxObjData
    {
        /// <summary>
        /// Paths stay empty until InitProj sets them, so HasData reports false before then, because
        /// File.Exists returns false for an empty path.
        /// </summary>
        static string m_geoFile = "";
        static string m_datFile = "";
        static string m_inxFile = "";
        static string m_pntFile = "";
        static string m_preFile = "";
        static string m_potFile = "";
        static string m_lagFile = "";
        static string m_expFile = "";
        static string m_prtFile = "";

        /// <summary>
        /// Maps an object id (the second field of an index record) to its type number and byte
        /// offset in the .dat file; LoadInx fills it, and FindDat, SelectAxObjs and FindAxObj read
        /// it.
        /// </summary>
        static Dictionary<string, AxIndex> m_inx = new Dictionary<string, AxIndex>();
        /// <summary>
        /// Single in-memory store of loaded geometry, label anchors and points, shared by LoadData,
        /// drawing and selection.
        /// </summary>
        static GeomBlock m_axGeom = new GeomBlock(IpDataType.AxObj, "AX");
        static GrenzpunktSelect m_gpSelect = new GrenzpunktSelect();
        /// <summary>
        /// One visual is reused for the boundary-point display: ShowPoints redraws and attaches it,
        /// and RemovePoints detaches it.
        /// </summary>
        static VisualElement m_pointsVisual = new VisualElement(VisualType.Point);
        /// <summary>
        /// Points drawn by the last ShowPoints call; SelectPoint searches only this list.
        /// </summary>
        static List<AxPoint> m_selPoints = new List<AxPoint>();
        /// <summary>
        /// Each record read overwrites this buffer, so its contents only hold the most recent
        /// record.
        /// </summary>
        static byte[] m_bytes = null;

        //------------------------------------------------
        // Init
        // Called from IpaCore.OpenProject

                public static void InitProj(string projDir, string projName)
                {
                    // Every project file shares this base path and differs only by extension; for
                    // example, directory D and name N give D\N.geo, D\N.dat and so on.
                    string fn = projDir + "\\" + projName;
                    m_geoFile = fn + ".geo";
                    m_datFile = fn + ".dat";
                    m_inxFile = fn + ".inx";
                    m_pntFile = fn + ".pnt";
                    m_preFile = fn + ".pre";
                    m_potFile = fn + ".pot";
                    m_lagFile = fn + ".lag";
                    m_expFile = fn + ".exp";
                    m_prtFile = fn + ".prt";
                }

        //------------------------------------------------
        // Clear

                public static void Clear()
                {
                    // Empties the in-memory collections but leaves the file paths and the
                    // GeomStruct values untouched; LoadData calls it after a failed load.
                    m_selPoints.Clear();  // AxPoint-List
                    m_inx.Clear();        // AxIndex-List
                    m_axGeom.Clear();     // GeomBlock
                }

        //------------------------------------------------
        // HasData
        // Called from IpaCore.OpenProject

                public static bool HasData
                {
                    // Only the .geo file decides whether a project has data; if .inx or .pnt is
                    // missing, the open in LoadData throws and its catch reports the error and
                    // clears.
                    get { return File.Exists(m_geoFile); }
                }

                public static GeomBlock AxGeom
                {
                    get { return m_axGeom; }
                }

                 public static GrenzpunktSelect GpSelect
                {
                    get { return m_gpSelect; }
                }

        //------------------------------------------------
        // LoadData
        // Called from IpaCore.OpenProject

                public static bool LoadData()
                {
                    bool has = false;
                    // Cleared before the existence test, so a project without a .geo file ends up
                    // with an empty block.
                    m_axGeom.Clear();
                    if (HasData)
                    {
                        // AxTypeData is reset before the loaders run, because they look up type
                        // numbers through it.
                        AxTypeData.Reset();
                        try
                        {
                            // LoadGeo sets GeomStruct.R0 from the .geo header, and LoadPnt needs
                            // R0 to compute grid keys for points, so LoadGeo must come first.
                            LoadGeo(m_axGeom);
                            LoadInx();
                            LoadPnt(m_axGeom);
                            has = true;
                        }
                        catch (Exception ex)
                        {
                            // Any parse or IO error shows its message and drops the loaded objects
                            // and index, so the method returns true only when all three loaders
                            // finish.
                            MessageBox.Show(ex.Message);
                            Clear();
                        }
                    }
                    return has;
                }

        //-------------------------------------
        // read geo-file

                public static void LoadGeo(GeomBlock block)
                {
                    // Reads the .geo header (origin rectangle and crs text), then one XML record
                    // per object, and files each record into the block under its grid key.
                    int byteLen, axNo;
                    long fLen;
                    long pos = 0;
                    PreData pre;

                    // FillNos is paired with ClearNos after the loop, around the DecodeAxNo and
                    // GetType lookups done inside it.
                    AxTypeData.FillNos();
                    BinaryReader br = new BinaryReader(File.OpenRead(m_geoFile));
                    fLen = br.BaseStream.Length;
                    // Header marker; its value is not checked.
                    br.ReadChar();  //G
                    double x1 = br.ReadDouble();
                    double y1 = br.ReadDouble();
                    double x2 = br.ReadDouble();
                    double y2 = br.ReadDouble();
                    // The two corner points become the origin rectangle R0, and grid keys are
                    // measured from its X and Y; for example, corners (1000,2000) and (4000,6000)
                    // give a 3000 by 4000 rect at (1000,2000).
                    GeomStruct.R0 = new Rect(x1, y1, x2 - x1, y2 - y1);
                    byteLen = br.ReadInt32();
                    m_bytes = br.ReadBytes(byteLen);
                    // The crs text length comes from the prefix just read, so the header size
                    // varies with it.
                    GeomStruct.Crs = Encoding.Default.GetString(m_bytes, 0, byteLen);
                    // The header before the first record is a marker char, four doubles and a
                    // length prefix (1 + 32 + 4 bytes) and the crs text; the stream position is
                    // tracked by hand so the loop below can stop at the file length without
                    // querying the stream.
                    pos = 37 + byteLen;
                    
                    while (pos < fLen)
                    {
                        char c = br.ReadChar();
                        // Any marker other than 'A' ends reading early, and the rest of the file
                        // is ignored.
                        if (c != 'A') break;
                        byteLen = br.ReadInt32();
                        m_bytes = br.ReadBytes(byteLen);
                        XElement xe = XElement.Parse(Encoding.Default.GetString(m_bytes, 0, byteLen));
                        // The type number is decoded from the record element's local name.
                        axNo = AxTypeData.DecodeAxNo(xe.Name.LocalName);
                        string id = Alkis.Attribute(xe, "id");
                        // Type numbers 12001 to 12003 are read as a tpo chain through ReadLag and
                        // filed by the first entry's position; all other types go through ReadGeo
                        // and are filed by the bounds of their geometry.
                        if (axNo > 12000 && axNo < 12004)
                        {
                            PTO_Data lage = ReadLag(xe);
                            if (lage != null)
                            {
                                AxLage axLage = new AxLage(axNo, id, lage);
                                // A point key always has three levels, so AddAxLage never receives
                                // an empty key.
                                string nbz = GeomStruct.GetNbz(lage.Pos.X, lage.Pos.Y);
                                block.AddAxLage(nbz, axLage);
                            }
                        }
                        else
                        {
                            Geometry geom = ReadGeo(xe, out pre);
                            // Records without a Curve or Surface position produce no geometry and
                            // are skipped.
                            if (geom != null)
                            {
                                // A bounds key can be shorter than a point key, or empty when the
                                // bounds cross a top-level cell border; AddAxGraph handles the
                                // empty case.
                                string nbz = GeomStruct.GetNbz(geom.Bounds);
                                AxGraph graph = new AxGraph(AxTypeData.GetType(axNo), id, geom, pre);
                                block.AddAxGraph(nbz, graph);
                            }
                        }
                        // Moves past the record: 1 marker byte, 4 length bytes and the payload.
                        // For example, a 200-byte payload moves pos by 205.
                        pos += byteLen + 5;
                    }
                    br.Close();
                    AxTypeData.ClearNos();
                    // Sorting waits until every record has been added, and covers block-level
                    // items and each group.
                    block.Sort();
                }

                /// <summary>
                /// Scans the direct children: a position child whose first child element is Curve
                /// or Surface gives the geometry, and a pst child gives the presentation data. A
                /// later match overwrites an earlier one, and the result is null when neither
                /// geometry kind is present.
                /// </summary>
                public static Geometry ReadGeo(XElement xeParent, out PreData pre)
                {
                    string s;
                    Geometry ax_geom = null;
                    pre = null;

                    foreach (XElement xe in xeParent.Elements())
                    {
                        s = xe.Name.LocalName;
                        if (s == "position")
                        {
                            XElement xeFirst = xe.FirstNode as XElement;
                            if (xeFirst.Name.LocalName == "Curve")
                            {
                                Gml_Curve gml = new Gml_Curve(xe);
                                ax_geom = gml.Geometry;
                            }
                            else if (xeFirst.Name.LocalName == "Surface")
                            {
                                Gml_Surface gml = new Gml_Surface(xe);
                                ax_geom = gml.Geometry;
                            }
                        }
                        else if (s == "pst")
                        {
                            pre = new PreData(xe);
                        }
                    }
                    return ax_geom;
                }

                /// <summary>
                /// Links every tpo child into a singly linked chain through Next, in document
                /// order, and returns its head; the result is null when there are no tpo children.
                /// </summary>
                public static PTO_Data ReadLag(XElement xeParent)
                {
                    PTO_Data first = null;
                    PTO_Data last = null;
                    PTO_Data pto = null;
                    foreach (XElement xe in xeParent.Elements())
                    {
                        if (xe.Name.LocalName == "tpo")
                        {
                            pto = new PTO_Data(xe);
                            if (first == null)
                            {
                                first = pto;
                            }
                            if (last != null)
                            {
                                last.Next = pto;
                            }
                            last = pto;
                        }
                    }
                    return first;
                }

        //-------------------------------------

                public static void LoadInx()
                {
                    // Index records are marker 'I', an Int64 offset into the .dat file, an Int32
                    // length and the text "typeNo;id".
                    int byteLen;
                    long fLen;
                    long pos = 0;

                    m_inx.Clear();
                    BinaryReader br = new BinaryReader(File.OpenRead(m_inxFile));
                    fLen = br.BaseStream.Length;
                    while (pos < fLen)
                    {
                        char c = br.ReadChar();
                        if (c != 'I') break;
                        long seek = br.ReadInt64();
                        byteLen = br.ReadInt32();
                        m_bytes = br.ReadBytes(byteLen);
                        string[] sa = Encoding.Default.GetString(m_bytes, 0, byteLen).Split(';');
                        // For example, text "5;abc" with offset 1024 maps id abc to type 5 at
                        // offset 1024. Dictionary.Add throws on a duplicate id, which aborts
                        // LoadData through its catch.
                        m_inx.Add(sa[1], new AxIndex(int.Parse(sa[0]), seek));
                        // The header here is 13 bytes: 1 marker, 8 offset and 4 length.
                        pos += byteLen + 13;
                    }
                    br.Close();
                }

                public static void LoadPnt(GeomBlock block)
                {
                    // Same record layout as .geo but without a file header, so reading starts at
                    // offset 0.
                    int byteLen;
                    long fLen;
                    long pos = 0;
                    double x, y;

                    BinaryReader br = new BinaryReader(File.OpenRead(m_pntFile));
                    fLen = br.BaseStream.Length;
                    while (pos < fLen)
                    {
                        char c = br.ReadChar();
                        if (c != 'A') break;
                        byteLen = br.ReadInt32();
                        m_bytes = br.ReadBytes(byteLen);
                        XElement xe = XElement.Parse(Encoding.Default.GetString(m_bytes, 0, byteLen));
                        string marke = "";
                        string bpn = "";
                        // marke and bpn stay empty when the matching child is absent;
                        // GrenzpunktSelect.GetSymbol later passes them on.
                        foreach (XElement xn in xe.Elements()) 
                        {
                            string s = xn.Name.LocalName;
                            if (s == "abmarkung_Marke")
                            {
                                marke = xn.Value;
                            }
                            else if (s == "besonderePunktnummer")
                            {
                                bpn = xn.Value;
                            }
                        }
                        // Records without a pos element are skipped.
                        if (ReadPnt(xe, out x, out y))
                        {
                            string id = Alkis.Attribute(xe, "id");
                            AxGrenzpunkt gp = new AxGrenzpunkt(AxPointType.AX_Grenzpunkt, id, x, y, marke, bpn);
                            string nbz = GeomStruct.GetNbz(gp.X, gp.Y);
                            block.AddAxPoint(nbz, gp);
                        }
                        pos += byteLen + 5;
                    }
                    br.Close();
                }

                /// <summary>
                /// Splits the text of the pos element found through Alkis.Element at spaces and
                /// reads the first two parts as x and y; for example, "3500.5 5800.2" gives
                /// x=3500.5 and y=5800.2. Without a pos element it returns false and both values
                /// stay 0.
                /// </summary>
                public static bool ReadPnt(XElement xeParent, out double x, out double y)
                {
                    bool isPos = false;
                    XElement xePos = Alkis.Element(xeParent, "pos");
                    x = y = 0;
                    if (xePos != null)
                    {
                        string[] sa = xePos.Value.Split(' ');
                        x = Alkis.StrToDouble(sa[0]);
                        y = Alkis.StrToDouble(sa[1]);
                        isPos = true;
                    }
                    return isPos;
                }

                /// <summary>
                /// Looks up the id's offset, seeks there, skips the marker and returns the record
                /// text. An unknown id returns an empty string without opening the file.
                /// </summary>
                public static string FindDat(string axId)
                {
                    string sXml = "";
                    AxIndex inx;
                    if (m_inx.TryGetValue(axId, out inx))
                    {
                        BinaryReader br = new BinaryReader(File.OpenRead(m_datFile));
                        br.BaseStream.Seek(inx.Pos, SeekOrigin.Begin);
                        br.ReadChar();
                        int byteLen = br.ReadInt32();
                        m_bytes = br.ReadBytes(byteLen);
                        br.Close();
                        sXml = Encoding.Default.GetString(m_bytes, 0, byteLen);
                    }
                    return sXml;
                }

                /// <summary>
                /// Appends an AxItem for every indexed id whose type number matches the name's. The
                /// result is true whenever sels is non-empty afterwards, which includes items it
                /// already held.
                /// </summary>
                public static bool SelectAxObjs(string axName, IList<AxItem> sels)
                {
                    int axNo = AxTypeData.GetAxNo(axName);
                    foreach (KeyValuePair<string, AxIndex> kp in m_inx)
                    {
                        if (kp.Value.AxNo == axNo)
                        {
                            AxItem item = new AxItem(axName, kp.Key);
                            sels.Add(item);
                        }
                    }
                    return sels.Count > 0;
                }

        //-------------------------------------
        //  Import

                public static bool ImportFile(string[] impFiles, string projDir, string projName)
                {
                    // Writes the member features of each input file into the project files through
                    // ImportData and tracks the coordinate range from the boundedBy envelopes,
                    // then has PreGeom build the point and geometry output. Returns false when no
                    // member was written, no valid range was found, or the PreGeom step throws.
                    bool hasRect = false;
                    bool done = false;

                    int axNo;
                    XElement xeFile, xeEnv;
                    string s;

                    // Counts members written to the .dat file; zero means nothing was imported.
                    long nAx = 0;
                    double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
                    string crs = "";

                    ImportData data = new ImportData();
                    PreGeom preGeom = null;
                    data.OpenFiles(projDir, projName);

                    foreach (string impFile in impFiles)
                    {
                        // Only members under enthaelt and then FeatureCollection are read; a file
                        // without either level contributes nothing.
                        xeFile = Alkis.ChildElement(XDocument.Load(impFile).Root, "enthaelt");
                        if (xeFile != null)
                        {
                            xeFile = Alkis.ChildElement(xeFile, "FeatureCollection");
                        }
                        if (xeFile != null)
                        {
                            foreach (XElement xe in xeFile.Elements())
                            {
                                s = xe.Name.LocalName;
                                if (s == "boundedBy")
                                {
                                    int n = 0;
                                    // The range so far is captured before this envelope overwrites
                                    // x1 to y2, so it can be merged below.
                                    double[] xs = { x1, x2 }, ys = { y1, y2 };
                                    bool prevRect = hasRect;
                                    xeEnv = Alkis.ChildElement(xe, "Envelope");
                                    if (xeEnv != null)
                                    {
                                        crs = Alkis.Attribute(xeEnv, "srsName");
                                        foreach (XElement xn in xeEnv.Elements())
                                        {
                                            // The first child of the envelope is read as one
                                            // corner and every later child as the other; if the
                                            // envelope has no srsName, crs falls back to the first
                                            // corner's attribute.
                                            if (n++ == 0)
                                            {
                                                Alkis.GetPos(xn, out x1, out y1);
                                                if (crs == "") crs = Alkis.Attribute(xn, "srsName");
                                            }
                                            else
                                            {
                                                Alkis.GetPos(xn, out x2, out y2);
                                            }
                                        }
                                        crs = Alkis.RemovePrefix(crs);
                                        data.Crs = crs;
                                        // A range counts only when all four values are positive.
                                        // An envelope with a zero or negative value sets hasRect
                                        // to false even if earlier files had a valid one.
                                        hasRect = x1 > 0 && y1 > 0 && x2 > 0 && y2 > 0;
                                        // The range covers the envelopes of all files read so far.
                                        if (prevRect && hasRect)
                                        {
                                            // For example, a previous range of 100 to 200 and a
                                            // new one of 150 to 300 give xs {100,200,150,300}, so
                                            // x1=100 and x2=300.
                                            xs = xs.Concat(new[] { x1, x2 }).ToArray();
                                            ys = ys.Concat(new[] { y1, y2 }).ToArray();
                                            x1 = xs.Min(); x2 = xs.Max(); y1 = ys.Min(); y2 = ys.Max();
                                        }
                                    }
                                }
                                else if (s == "member" || s == "featureMember")
                                {
                                    // Each member is expected to wrap one feature as its first
                                    // node.
                                    XElement xeMember = xe.FirstNode as XElement;
                                    s = xeMember.Name.LocalName;
                                    axNo = AxTypeData.GetAxNo(s);
                                    // A negative number marks a name AxTypeData does not know, and
                                    // such members are dropped entirely.
                                    if (axNo >= 0)
                                    {
                                        // The element is renamed to its encoded type number in the
                                        // same namespace before any write, so every output written
                                        // here uses the encoded name.
                                        xeMember.Name = xeMember.Name.Namespace + AxTypeData.EncodeAxNo(axNo);
                                        // Every known member goes to the .dat file; the kinds
                                        // below are also written to one other file each.
                                        data.WriteDat(xeMember);
                                        nAx++;
                                        if (s.StartsWith("AX_"))
                                        {
                                            if (s == "AX_Grenzpunkt")  
                                            {
                                                // .pnt
                                                data.WritePnt(xeMember);
                                            }
                                            else if (s.StartsWith("AX_Punktort"))
                                            {
                                                data.WritePot(xeMember);
                                            }
                                            else if (s.StartsWith("AX_Lage") || s == "AX_GemarkungsteilFlur")
                                            {
                                                // Names ending in "eintrag" go through WritePre, as
                                                // AP_ members do; the rest go through WriteLag.
                                                if (s.EndsWith("eintrag"))
                                                {
                                                    data.WritePre(xeMember);
                                                }
                                                else
                                                {
                                                    data.WriteLag(xeMember);
                                                }
                                            }
                                            else if (Alkis.ChildElement(xeMember, "position") != null)
                                            {
                                                // .geo
                                                data.WriteGeo(xeMember);
                                            }
                                        }
                                        else if (s.StartsWith("AP_"))
                                        {
                                            data.WritePre(xeMember);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    data.CloseFiles();
                    data = null;

                    if (nAx == 0)
                    {
                        MessageBox.Show("Keine AX-Objekte wurden eingelesen!");
                        return false;
                    }
                    if (!hasRect)
                    {
                        MessageBox.Show("Der Koordinatenbereich wurde nicht gefunden!");
                        return false;
                    }

                    // Preset to true, so only an exception in the PreGeom step turns the result
                    // false.
                    done = true;
                    try
                    {
                        // The PreGeom steps run in this order inside one try; a throw skips the
                        // remaining steps and shows its message.
                        preGeom = new PreGeom(projDir, projName);
                        preGeom.WriteAxPnt();
                        preGeom.LoadPre();
                        // The corners are swapped into min and max order because LoadGeo builds R0
                        // from x2-x1 and y2-y1, and a Rect cannot have a negative width or height.
                        if (x1 > x2) // min and max
                        {
                            double dummy = x1;
                            x1 = x2; x2 = dummy;
                        }
                        if (y1 > y2)
                        {
                            double dummy = y1;
                            y1 = y2; y2 = dummy;
                        }
                        preGeom.WriteAxGeom(crs, x1, y1, x2, y2);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        done = false;
                    }
                    // Close runs whether or not the steps succeeded, as long as the constructor
                    // did.
                    if (preGeom != null) preGeom.Close();
                    return done;
                }

        //-------------------------------------

                public static void DeleteFiles()
                {
                    // Relies on InitProj having set the paths, since File.Delete throws on an
                    // empty path; a missing file is not an error for File.Delete.
                    File.Delete(m_geoFile);
                    File.Delete(m_datFile);
                    File.Delete(m_inxFile);
                    File.Delete(m_pntFile);
                    File.Delete(m_preFile);
                    File.Delete(m_potFile);
                    File.Delete(m_lagFile);
                    File.Delete(m_expFile);
                    File.Delete(m_prtFile);
                }

        //------------------------------------------------
        //  AX_Grenzpunkte

                public static void ShowPoints(XElement xeAx, GraphView grView, object structParent)
                {
                    // Drops the previous points and detaches the visual before redrawing it.
                    RemovePoints(grView);
                    // Init loads the parcel's bounds and vertices, which the drawing calls below
                    // use through StrokeContains and GetSymbol.
                    GpSelect.Init(xeAx);
                    using (DrawingContext drc = m_pointsVisual.RenderOpen())
                    {
                        // When the selected object's parent is a GeomGroup, only that group draws
                        // points; otherwise the whole block does.
                        if (structParent is GeomGroup)
                        {
                            (structParent as GeomGroup).DrawAxGrenzPunkt(drc, GpSelect, m_selPoints);
                        }
                        else
                        {
                            AxGeom.DrawAxGrenzPunkt(drc, GpSelect, m_selPoints);
                        }
                    }
                    m_pointsVisual.Opacity = 1;
                    grView.AddVisual(m_pointsVisual);
                }

                public static void RemovePoints(GraphView grView)
                {
                    m_selPoints.Clear();
                    grView.RemoveVisual(m_pointsVisual);
                }

                public static bool SelectPoint(Point point, out AxPoint selPoint)
                {
                    // Returns the first point in m_selPoints closer than GraphData.SearchRadius,
                    // in list order, which is not necessarily the nearest one.
                    bool isPoint = false;
                    selPoint = null;
                    double r = GraphData.SearchRadius;
                    foreach (AxPoint ap in m_selPoints)
                    {
                        if (CydaTo.CydaTo.Distance(ap.X, ap.Y, point.X, point.Y) < r)
                        {
                            selPoint = ap;
                            isPoint = true;
                            break;
                        }
                    }
                    return isPoint;
                }
        //------------------------------------------------

                public static void FindAxObj(string objName, string attrName, string selText, 
                                             SelOptions selOpts, IList<AxItem> items)
                {
                    // Collects the .dat offsets of every indexed object of the type, then reads
                    // each record with one reader, parses it and adds an AxItem when SelCondition
                    // matches.
                    int axNo;
                    long seek, diff;
                    long oldSeek = 0;
                    int dataLen;
                    XElement xe;
                    AxItem item;
                    // Keyed by offset, so two ids sharing one offset would make Add throw.
                    Dictionary<long, string> poslist = new Dictionary<long, string>();

                    axNo = AxTypeData.GetAxNo(objName);
                    foreach (KeyValuePair<string, AxIndex> inx in m_inx)
                    {
                        AxIndex ai = inx.Value;
                        if (ai.AxNo == axNo)
                        {
                            poslist.Add(ai.Pos, inx.Key);
                        }
                    }

                    SelCondition cond = new SelCondition(attrName, selText, selOpts);
                    BinaryReader br = new BinaryReader(File.OpenRead(m_datFile));
                    foreach (KeyValuePair<long, string> kp in poslist)
                    {
                        seek = kp.Key;
                        // oldSeek is 0 only before the first record, so the first read seeks from
                        // the start and later reads seek relative to the end of the previous
                        // record. For example, a record at 100 with 50 bytes leaves the stream at
                        // 155, and a next record at 300 seeks +145. A negative difference seeks
                        // backward.
                        if (oldSeek == 0)
                        {
                            br.BaseStream.Seek(seek, SeekOrigin.Begin);
                        }
                        else
                        {
                            diff = seek - oldSeek;
                            br.BaseStream.Seek(diff, SeekOrigin.Current);
                        }
                        br.ReadChar();  // 'A'
                        dataLen = br.ReadInt32();
                        m_bytes = br.ReadBytes(dataLen);
                        xe = XElement.Parse(Encoding.Default.GetString(m_bytes, 0, dataLen));
                        if (cond.IsFulfilled(xe))
                        {
                            item = new AxItem(objName, kp.Value);
                            items.Add(item);
                        }
                        // The end of the record: offset plus 1 marker byte, 4 length bytes and the
                        // payload.
                        oldSeek = seek + 5 + dataLen;
                    }
                    br.Close();
                }
            }

    //============================= AxPoint ==============================

    public class AxPoint
    {
        /// <summary>
        /// Plain fields set once by the constructor; X and Y are in geometry coordinates and feed
        /// the grid key.
        /// </summary>
        public AxPointType AxType;
        public string Id;
        public double X;
        public double Y;

        public AxPoint(AxPointType axType, string axId, double x, double y)
        {
            AxType = axType;
            Id = axId;
            X = x;
            Y = y;
        }
        /// <summary>
        /// The enum member's name, for example AX_Grenzpunkt.
        /// </summary>
        public string AxName
        {
            get { return AxType.ToString(); }
        }

        /// <summary>
        /// Any name other than AX_Grenzpunkt must have at least 13 characters, and characters 11
        /// and 12 pick the kind; for example, "AX_PunktortAG" gives "AG". A shorter name makes
        /// Substring throw, and any other pair gives Unknown.
        /// </summary>
        public static AxPointType GetAxPointType(string axName)
        {
            AxPointType axType = AxPointType.Unknown;
            if (axName == "AX_Grenzpunkt")
            {
                axType = AxPointType.AX_Grenzpunkt;
            }
            else
            {
                string ss = axName.Substring(11, 2);
                if (ss == "AG")
                {
                    axType = AxPointType.AX_PunktortAG;
                }
                else if (ss == "AU")
                {
                    axType = AxPointType.AX_PunktortAU;
                }
                else if (ss == "TA")
                {
                    axType = AxPointType.AX_PunktortTA;
                }
            }
            return axType;
        }
    }

    public class AxGrenzpunkt : AxPoint
    {
        /// <summary>
        /// Text of the abmarkung_Marke and besonderePunktnummer children, empty if absent;
        /// GetSymbol passes both to Pre11003.Init.
        /// </summary>
        public string m_abm;
        public string m_bpn;

        public AxGrenzpunkt(AxPointType pntType, string axId, double x, double y, string abm, string bpn)
            : base(pntType, axId, x, y)
        {
            m_abm = abm;
            m_bpn = bpn;
        }
    }

    //============================= AxLage ==============================

    public class AxLage
    {
        public int AxNo;
        public string Id;
        /// <summary>
        /// Head of the tpo chain built by ReadLag; it is never null here, because LoadGeo skips
        /// null chains.
        /// </summary>
        public PTO_Data Pto;

        public AxLage(int axNo, string axId, PTO_Data pto)
        {
            AxNo = axNo;
            Id = axId;
            Pto = pto;
        }
    }

    //============================= GrenzpunktSelect ==============================
    /// <summary>
    /// Select AxGrenzpunkt because.pnt is mostly void.
    /// If ag2 in AX_Flurst, then get ag1 (abmarkung_Marke, besonderePunktnummer) 
    /// and draw grenzpunkt-symbol if described in PRE11003
    /// </summary>

    public class GrenzpunktSelect
    {
        /// <summary>
        /// Vertices of the current parcel; Init refills this list.
        /// </summary>
        List<Point> m_points;
        /// <summary>
        /// Match tolerance in geometry units used by StrokeContains.
        /// </summary>
        double m_r0;
        AX_Flurstueck m_flurSt;
        /// <summary>
        /// Parcel bounds widened by 1 on each side, used as a quick pre-test.
        /// </summary>
        Rect m_bound;
        Pre11003 m_p11003;

        public GrenzpunktSelect()
        {
            m_points = new List<Point>();
            m_r0 = 0.01;
            m_flurSt = new AX_Flurstueck();
            m_bound = new Rect();
            m_p11003 = new Pre11003();
        }

        /// <summary>
        /// Must run for a parcel before StrokeContains or GetSymbol, because it reloads the parcel
        /// object, sets the widened bounds and the Arz flag, and collects the vertices.
        /// </summary>
        public void Init(XElement xeFlurSt)
        {
            m_flurSt.Init();
            m_flurSt.FromXml(xeFlurSt);
            // For example, bounds at (100,200) sized 50 by 30 become (99,199) sized 52 by 32.
            m_bound.X = m_flurSt.Bounds.X -1;
            m_bound.Y = m_flurSt.Bounds.Y -1;
            m_bound.Width  = m_flurSt.Bounds.Width  + 2;
            m_bound.Height = m_flurSt.Bounds.Height + 2;
            Pre11003 d = m_p11003;
            {
                // Arz is true only when abweichenderRechtszustand equals true.
                bool isArz = m_flurSt.abweichenderRechtszustand == true;
                {
                    d.Arz = isArz;
                    // CollectPoins clears the list first, so only this parcel's points are kept.
                    PreBase.CollectPoins(Alkis.Element(xeFlurSt, "position"), m_points);
                }
            }
        }

        /// <summary>
        /// Runs the bounding-box test first, then a linear scan; returns true if any vertex lies
        /// within 0.01 of the point.
        /// </summary>
        public bool StrokeContains(Point point)
        {
            bool contains = false;
            if (m_bound.Contains(point))
            {
                foreach (Point p in m_points)
                {
                    if (CydaTo.CydaTo.Distance(p.X, p.Y, point.X, point.Y) < m_r0)
                    {
                        contains = true;
                        break;
                    }
                }
            }
            return contains;
        }

        /// <summary>
        /// Returns null when GetPPO yields an empty string; otherwise the text is parsed as a
        /// short, which throws on non-numeric text.
        /// </summary>
        public SigSymbol GetSymbol(AxGrenzpunkt gp)
        {
            string s;
            SigSymbol symbol = null;
            m_p11003.Init(gp.m_abm, gp.m_bpn);
            s = m_p11003.GetPPO();
            if (s != "")
            {
                symbol = SigData.GetSigSymbol(short.Parse(s));
            }
            return symbol;
        }
    }

    //============================= GeomStruct ==============================

    public static class GeomStruct
    {
        public static string Crs;
        /// <summary>
        /// Origin rectangle from the .geo header; only its X and Y feed the grid keys in GetNbz and
        /// GetRect.
        /// </summary>
        public static Rect   R0;

        /// <summary>
        /// DrawAxGeom skips items whose m_diameter is not larger than this value, which PrepareDraw
        /// sets.
        /// </summary>
        public static int    Diameter; // actual diameter of d0 in double
        public static Rect   WinRect;  // window-coordinates
        public static Rect   GeoRect;  // geometry coordinates
        public static MatrixTransform Transform; // from geometry to window coordinator
        /// <summary>
        /// Target collection for the visuals built in DrawAxGeom.
        /// </summary>
        public static IVisualData Visuals;

        /// <summary>
        /// Base size in window units; PrepareDraw divides it by the scale, so scale 4 gives
        /// Diameter 5.
        /// </summary>
        private static double m_D0 = 20;

        //---------------------------------

        public static string GetNbz(Rect rect)
        {
            // Builds a key of three levels with cell sizes 3200, 800 and 200, each adding the x
            // and y cell index, and stops at the first level the rect does not fit. For example,
            // offset (3300,100) sized 50 by 50 gives "10", "00", "00", that is "100000". With
            // width 150 the last level fails and the key is "1000". A rect crossing a 3200 border
            // gives "".
            int x, y, w, h;
            int k = 3200;
            string s;
            string nbz = "";
            x = (int)(rect.X - R0.X);       // to object-space
            y = (int)(rect.Y - R0.Y);       // 
            w = (int)rect.Width;
            h = (int)rect.Height;
            for (int j = 0; j < 3; j++)
            {
                int x1 = x / k;
                int y1 = y / k;
                x -= x1 * k;
                y -= y1 * k;
                if (x + w > k) break;
                if (y + h > k) break;
                s = x1.ToString() + y1.ToString();
                nbz += s;
                k /= 4;
            }
            return nbz;
        }

        public static string GetNbz(double x, double y)
        {
            // Point version with no fit test, so it always has three levels. For example, offset
            // (3300,900) gives "10" with remainder (100,900), then "01" at size 800 with remainder
            // (100,100), then "00", that is "100100".
            int x1, y1, x2, y2;
            int k = 3200;
            string s;
            string nbz = "";
            x2 = (int)(x - R0.X);       // to object-space
            y2 = (int)(y - R0.Y);       // 
            for (int j = 0; j < 3; j++)
            {
                x1 = x2 / k;
                y1 = y2 / k;
                x2 -= x1 * k;
                y2 -= y1 * k;
                s = x1.ToString() + y1.ToString();
                nbz += s;
                k /= 4;
            }
            return nbz;
        }

        public static Rect GetRect(string nbz)
        {
            // Inverts a key: each pair adds index times cell size, and the rectangle side is the
            // cell size of the last level read. For example, "1001" gives x=3200 and y=800 from
            // R0, with side 800.
            int k = 3200;
            string s;
            double x = 0, y = 0;
            for (int j = 0; j < 3; j++)
            {
                s = nbz.Substring(0, 1);
                x += double.Parse(s) * k;
                s = nbz.Substring(1, 1);
                y += double.Parse(s) * k;
                nbz = nbz.Remove(0, 2);
                if (nbz == "") break;
                k /= 4;
            }
            x += R0.X;
            y += R0.Y;
            return new Rect(x, y, k, k);   // quadratic rectangle
        }

        //--- diagonale of any rectangle

        public static double RectDiameter(Rect rt)
        {
            // For example, a 3 by 4 rectangle gives 5.
            return Math.Sqrt(rt.Width * rt.Width + rt.Height * rt.Height);
        }

        //--- Small == diameter
        public static bool IsSmaller(Geometry geom1, Geometry geom2)
        {
            // Compares the diagonals of the bounding boxes, not the areas.
            return RectDiameter(geom1.Bounds) < RectDiameter(geom2.Bounds);
        }

        public static void PrepareDraw(MatrixTransform trans, IVisualData visuals, Rect winRect)
        {
            // Must run before drawing or the Outside tests, because they read the fields set here.
            Transform = trans;
            Visuals = visuals;
            Point p;
            // M11 is taken as the uniform scale in window units per geometry unit.
            double scale = trans.Matrix.M11;
            Diameter = (int)(m_D0 / scale);
            WinRect = winRect;
            // GeoRect starts at the geometry point under the window's bottom-left corner and spans
            // the window size divided by the scale; for example, an 800 by 600 window at scale 4
            // gives 200 by 150.
            p = trans.Inverse.Transform(winRect.BottomLeft);
            GeoRect.X = p.X;       // geo
            GeoRect.Y = p.Y;
            GeoRect.Width  = winRect.Width  / scale;
            GeoRect.Height = winRect.Height / scale;
            GraphData.Scale = scale;
            GraphData.ScaleSearchRadius(scale);
        }

        public static bool OutsideWinRect(Rect rect)
        {
            // True only when the rects are disjoint; a rect touching the window edge counts as
            // inside.
            return rect.Right  < WinRect.Left || rect.Bottom < WinRect.Top ||
                   rect.Left  > WinRect.Right || rect.Top    > WinRect.Bottom;
        }

        public static bool OutsideGeoRect(Rect rect)
        {
            // Same disjointness test against the geometry-space view rectangle set by PrepareDraw.
            return rect.Right  < GeoRect.Left || rect.Bottom < GeoRect.Top ||
                   rect.Left   > GeoRect.Right || rect.Top    > GeoRect.Bottom;
        }

    }

    //============================= GeomBlock ==============================

    public class GeomBlock
    {
        string m_id;
        IpDataType m_dataType;
        /// <summary>
        /// Holds items whose key is empty because their bounds cross a top-level cell border.
        /// </summary>
        List<AxGraph> m_items;  // only if dataType = AXOBJ 
        /// <summary>
        /// Top-level cells keyed by the first two characters of an object's key.
        /// </summary>
        Dictionary<string, GeomGroup> m_groups;
        bool m_visible;

        public GeomBlock(IpDataType type, string id)
        {
            m_dataType = type;
            m_id = id;
            m_items = new List<AxGraph>();
            m_groups = new Dictionary<string, GeomGroup>();
            m_visible = true;
        }

        public IpDataType BlockType
        {
            get { return m_dataType; }
        }

        public string BlockId
        {
            get { return m_id; }
        }

        public Dictionary<string, GeomGroup> Groups
        {
            get { return m_groups; }
        }

        public void AddGroup(string groupId, GeomGroup group)
        {
            // Throws if a group with this id already exists.
            m_groups.Add(groupId, group);
        }

        public void Clear()
        {
            // Each group is cleared before the map is dropped.
            foreach (KeyValuePair<string, GeomGroup> kv in m_groups)
            {
                kv.Value.Clear();
            }
            m_groups.Clear();
            m_items.Clear();
        }

        // Called from LoadGeo
        // - sort graph-elements of m_items
        // - sort all graph-elements in m_groups 
        public void Sort()
        {
            m_items.Sort();
            foreach (KeyValuePair<string, GeomGroup> kv in m_groups)
            {
                kv.Value.Sort();
            }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }

        // Called from LoadGeo
        public void AddAxGraph(string nbz, AxGraph graph)
        {
            // An empty key means the bounds do not fit one top-level cell, so the item stays at
            // block level, where DrawAxGeom and SelectGraph handle it.
            if (nbz.Length == 0)
            {
                m_items.Add(graph);
                return;
            }

            // The first index pair picks the top-level group, created on demand at level 1, and
            // the group receives the full key.
            string nb1 = nbz.Substring(0, 2);
            GeomGroup group = null;
            if (!m_groups.TryGetValue(nb1, out group))
            {
                group = new GeomGroup(nb1, 1);
                m_groups.Add(nb1, group);
            }
            group.AddAxGraph(nbz, graph);
        }

        // Called from LoadGeo
        public void AddAxLage(string nbz, AxLage lage)
        {
            // There is no empty-key branch here, because keys from point coordinates always have
            // three levels.
            string nb1 = nbz.Substring(0, 2);
            GeomGroup group = null;
            if (!m_groups.TryGetValue(nb1, out group)) // if group not found
            {
                group = new GeomGroup(nb1, 1);
                m_groups.Add(nb1, group);
            }
            group.AddAxLage(nbz, lage);
        }

        // Called from LoadPnt
        public void AddAxPoint(string nbz, AxPoint point)
        {
            // Same grouping as AddAxLage; keys come from point coordinates and so always have
            // three levels.
            string nb1 = nbz.Substring(0, 2);
            GeomGroup group = null;
            if (!m_groups.TryGetValue(nb1, out group)) // if group not found
            {
                group = new GeomGroup(nb1, 1);
                m_groups.Add(nb1, group);
            }
            group.AddAxPoint(nbz, point);
        }

        // Called from GraphView.DrawGeom
        // For blockType = AXOBJ: 
        //      - draw from m_items:  draw into AX_Visual and AP_Visual
        // Call: DrawAxGeom
        // Call: GeomGroup.Draw
        public void Draw()
        {
            // Type counts are reset once per draw; DrawAxGeom increments them for the items in
            // view.
            AxTypeData.ClearCount();
            if (m_items.Count > 0) DrawAxGeom();
            foreach (KeyValuePair<string, GeomGroup> kv in m_groups)
            {
                kv.Value.Draw();
            }
        }

        public void DrawAxGeom()
        {
            // Both contexts are opened even when nothing is drawn; the geometry visual is attached
            // only if an item was drawn, and the symbol visual only if at least one symbol or text
            // was drawn.
            int nAx = 0, nAp = 0;
            
            DrawingContext dcAx, dcAp;
            VisualElement axVisual = new VisualElement(VisualType.Geom);
                          dcAx = axVisual.RenderOpen();
            VisualElement apVisual = new VisualElement(VisualType.Prepared);
                          dcAp = apVisual.RenderOpen();
            foreach (AxGraph ag in m_items)
            {
                // Visible is reset on every pass and set only for items large enough and inside
                // the window; SelectGraph tests this flag.
                ag.Visible = false;
                if (ag.m_diameter > GeomStruct.Diameter)
                {
                    // Assigning the shared transform makes Bounds return window coordinates for
                    // the test below.
                    ag.m_geom.Transform = GeomStruct.Transform;
                    if (!GeomStruct.OutsideWinRect(ag.m_geom.Bounds))
                    {
                        ag.Visible = true;
                        // Counted even when its type is hidden, so the count covers all objects in
                        // view.
                        ag.Type.Count++;
                        if (ag.Type.Visible)
                        {
                            DrawAxGraph(dcAx, dcAp, ag, ref nAp);
                            nAx++;
                        }
                    }
                }
            }
            // The contexts are closed before the visuals are attached.
            dcAx.Close();
            dcAp.Close();
            if (nAx > 0)
            {
                GeomStruct.Visuals.AddVisual(axVisual);
                if (nAp > 0)
                {
                    GeomStruct.Visuals.AddVisual(apVisual);
                }
            }
        }  

        //--- draw graphical objects of current window

        public void DrawAxGraph(DrawingContext dcAx, DrawingContext dcAp, 
                                AxGraph ag, ref int nAp)
        {
            // The pen defaults to the layer pen for the type number. Presentation data can supply
            // a brush and replace the pen; without it the brush stays null and only the outline is
            // drawn.
            SolidColorBrush br = null;
            Pen pn = null;
            PreData pre = null;
            pn = GraphData.GetAxLayer(ag.Type.AxNo.ToString()).LineDef.m_pen;
            if (ag.m_pre != null)
            {
                pre = ag.m_pre;
                br = pre.m_brush;  // next level
                if (pre.m_pen != null) pn = pre.m_pen;
            }
            dcAx.DrawGeometry(br, pn, ag.m_geom);

            //--- draw prepared objects

            if ((pre != null) && (GraphData.Scale > 4))
            {
                // Symbols and texts are drawn only when the scale exceeds 4; their geometry
                // positions are transformed to window coordinates.
                Point p;
                TranslateTransform translate = null;
                PPO_Data ppo = pre.m_ppo;
                PTO_Data pto = pre.m_pto;
                // Every ppo entry is visited, and entries without a symbol are skipped.
                while (ppo != null)
                {
                    if (ppo.Sig != null)
                    {
                        p = GeomStruct.Transform.Transform(ppo.Pos);
                        translate = new TranslateTransform(p.X, p.Y);
                        ppo.Sig.Draw(dcAp, translate, ppo.Angle);
                        nAp++;
                    }
                    ppo = ppo.Next;
                }
                // The text chain stops at the first entry without a symbol, so later entries are
                // not drawn.
                while (pto != null && pto.Sig != null)
                {
                    p = GeomStruct.Transform.Transform(pto.Pos);
                    pto.Sig.Draw(dcAp, pto.Text, p, pto.Angle);
                    pto = pto.Next;
                    nAp++;
                }
            }
        }

        /// <summary>
        /// Delegates to every group; block-level items are not visited.
        /// </summary>
        public void DrawAxGrenzPunkt(DrawingContext drc, GrenzpunktSelect gpSelect, List<AxPoint> selPoints)
        {
            foreach (KeyValuePair<string, GeomGroup> kv in m_groups)
            {
                kv.Value.DrawAxGrenzPunkt(drc, gpSelect, selPoints);
            }
        }

        /// <summary>
        /// Stops at the first group reporting a hit, in dictionary order.
        /// </summary>
        public bool SelectPoint(Point point, out AxPoint selPoint)
        {
            selPoint = null;
            foreach (KeyValuePair<string, GeomGroup> kv in m_groups)
            {
                if (kv.Value.SelectPoint(point, out selPoint))
                {
                    break;
                }
            }
            return selPoint != null;
        }

        // Called from GraphView.MouseDown
        // Call: GeomGroup.SelectGraph
        // Call: IsSmaller(Geometry)
        public void SelectGraph(Point point, ref IGraph selGraph, ref object structParent, List<IGraph> selGraphs)
        {
            // Groups are searched first, then block-level items. Among the hits, the one with the
            // smaller bounding diagonal becomes selGraph, and every hit is appended to selGraphs.
            AxGraph ag = null;
            GeomGroup gg;
            foreach (KeyValuePair<string, GeomGroup> kv in m_groups)
            {
                gg = kv.Value;
                if (gg.Visible)
                {
                    gg.SelectGraph(point, ref selGraph, ref structParent, selGraphs);
                }
            }
            foreach (IGraph graph in m_items)
            {
                ag = graph as AxGraph;
                // The hit test uses a fill tolerance of 1.0 in absolute units.
                if (ag.Visible && ag.Type.Visible && ag.m_geom.FillContains(point, 1.0, ToleranceType.Absolute))
                {
                    if (selGraph != null)
                    {
                        // For example, a 10 by 10 parcel inside a 100 by 100 one has a diagonal of
                        // about 14.1 against 141.4, so the inner one is chosen.
                        if (GeomStruct.IsSmaller(ag.m_geom, selGraph.GetGeometry()))
                        {
                            selGraph = ag;
                            structParent = this;
                        }
                    }
                    else
                    {
                        selGraph = ag;
                        structParent = this;
                    }
                    selGraphs.Add(ag);
                }
            }
        }

        // Called from IpaCore.FindGeomObject (via IpaCore.SelectAxObjs)
        // searches by oid
        public bool FindGraph(string oid, ref IGraph selGraph, ref object structParent)
        {
            // Block-level items are checked before groups, and the first matching id wins.
            bool find = false;
            AxGraph ag;
            GeomGroup group;
            foreach (IGraph ig in m_items)
            {
                ag = ig as AxGraph;
                if (ag.m_axId == oid)
                {
                    selGraph = ag;
                    structParent = this;
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                foreach (KeyValuePair<string, GeomGroup> kv in m_groups)
                {
                    group = kv.Value;
                    find = group.FindGraph(oid, ref selGraph, ref structParent);
                    if (find)
                    {
                        break;
                    }
                }
            }
            return find;
        }

    }

}
