/*
 * Builds an XML project document of survey objects from exported table files and writes it to
 * disk. Export drives the run: it reads the calculation order, loads points from each listed
 * step's coordinate table, emits vertices, labels and points for them, then lets each step type
 * add baseline dimensions, aligned dimensions or polygon areas, and finally saves. All objects
 * draw ids from one shared counter, and callers read that counter right after GetNextId to learn
 * the id just assigned. Point codes, line kinds and area usages become object types through three
 * dictionaries filled from a definition file in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using CydaTo;

namespace VallaRia {
  /// <summary>
  /// Holds every output element list in memory until SaveFile joins them under one Project root, so
  /// objects can be added in any order while ids stay unique across the whole project.
  /// </summary>
  public class GeoMapperXml {
    private List<CalcuData> m_calcus;
    /// <summary>
    /// Loaded points keyed by their PkzId string; the first row seen for a key wins, so later step
    /// files cannot overwrite a point.
    /// </summary>
    private Dictionary<String, RmPoint> m_points;
    /// <summary>
    /// Point code to object type, filled from the [Point_Code-ObjectType] section of the definition
    /// file.
    /// </summary>
    private Dictionary<String, String> m_codeList;
    /// <summary>
    /// Line kind to object type, from [Line_Berechnung-ObjectType]; GetLineType and AddLineString
    /// look up here.
    /// </summary>
    private Dictionary<String, String> m_lineList;
    /// <summary>
    /// Area usage to object type, from [Area_Nutzung-ObjectType]; used by AddFlaechen.
    /// </summary>
    private Dictionary<String, String> m_areaList;
    /// <summary>
    /// Folder that holds the Exp_ files; Export joins it with a backslash.
    /// </summary>
    private String m_path;

    /// <summary>
    /// Last id handed out; shared by every object kind, so a vertex and a segment never get the
    /// same id.
    /// </summary>
    private int m_autoId;
    
    /// <summary>
    /// Project root; gets its Name attribute here and its Version attribute and Objects child only
    /// in SaveFile.
    /// </summary>
    private XElement m_xeProj;
    private XElement m_xeProjectSettings;
    private XElement m_xeVertices;
    private XElement m_xeSegments;
    private XElement m_xeLabels;
    private XElement m_xePoints;
    private XElement m_xeBaselinePoints;
    private XElement m_xeBaselineDimensions;
    private XElement m_xeAlignedDimensions;
    private XElement m_xePolygons;
    private XElement m_xeAreaLabels;
    private XElement m_xeAreas;
    private XElement m_xeLineStrings;
    
    private List<RmLineObj> m_rmLineObjs;
    
    private List<int> m_segIdsOt;
    private List<int> m_segIdsSt;
    private List<String> m_segIdsOt_Help;
    private List<String> m_segIdsSt_Help;

    // =====================================================================
    // Verwaltung
    // =====================================================================
    public GeoMapperXml(String defFile, String path, String projName) {
      // All collections must exist before LoadDef runs, since LoadDef fills the three
      // dictionaries.
      m_path = path;
      
      m_calcus = new List<CalcuData>();
      m_points = new Dictionary<String, RmPoint>();
      m_autoId = 0;

      m_xeProj = new XElement("Project");
      m_xeProj.Add(new XAttribute("Name", projName));
      m_xeProjectSettings = new XElement("ProjectSettings");
      m_xeProj.Add(m_xeProjectSettings);
      m_xeVertices = new XElement("Vertices");
      m_xeSegments = new XElement("Segments");
      m_xeLabels = new XElement("PointLabels");
      m_xePoints = new XElement("Points");
      m_xeBaselinePoints = new XElement("BaselinePoints");
      m_xeBaselineDimensions = new XElement("BaselineDimensions");
      m_xeAlignedDimensions = new XElement("AlignedDimensions");
      m_xePolygons = new XElement("Polygons");
      m_xeAreaLabels = new XElement("AeraLabels");
      m_xeAreas = new XElement("Areas");
      m_xeLineStrings = new XElement("LineStrings");
      
      m_rmLineObjs = new List<RmLineObj>();
      
      m_segIdsOt = new List<int>();
      m_segIdsSt = new List<int>();
      m_segIdsOt_Help = new List<String>();
      m_segIdsSt_Help = new List<String>();

      m_codeList = new Dictionary<String, String>();
      m_lineList = new Dictionary<String, String>();
      m_areaList = new Dictionary<String, String>();

      // Reads the definition file; a missing file makes File.OpenText throw out of the
      // constructor.
      LoadDef(defFile);
    }

    /// <summary>
    /// Increments before returning, so ids start at 1 and m_autoId equals the id just issued;
    /// callers rely on that to read the numeric id back.
    /// </summary>
    private String GetNextId() {
      m_autoId++;
      return m_autoId.ToString();
    }

    /// <summary>
    /// Reads "key value" lines into dt until a line starting with "[" or end of file, and returns
    /// that stopping line (or null) so LoadDef can dispatch it without reading it again.
    /// </summary>
    private String LoadDict(System.IO.StreamReader sr, Dictionary<String, String> dt) {
      int p;
      String s = sr.ReadLine();
      while (s != null) {
        s = s.Trim();
        // A new section header ends this section; it is handed back to LoadDef untrimmed of its
        // meaning but already trimmed of spaces.
        if (s.StartsWith("[")) {
          break;
        }
        // Splits at the first space only: "K7  Fence post" gives key "K7" and value "Fence post"
        // after trimming; lines with no space, such as blank lines, are skipped.
        p = s.IndexOf(' ');
        if (p > 0) {
          String m = s.Substring(0, p);
          String o = s.Substring(p + 1, s.Length - p - 1);
          // Dictionary.Add throws ArgumentException when a key repeats within one section.
          dt.Add(m, o.Trim());
        }
        s = sr.ReadLine();
      }
      return s;
    }

    /// <summary>
    /// Scans for the three exact section headers; any other line, including a header with
    /// surrounding spaces on its first read, is skipped line by line.
    /// </summary>
    private void LoadDef(String defFile) {
      using (System.IO.StreamReader sr = System.IO.File.OpenText(defFile)) {
        String s = sr.ReadLine();
        while (s != null) {
          if (s == "[Point_Code-ObjectType]") {
            s = LoadDict(sr, m_codeList);
          } else if (s == "[Line_Berechnung-ObjectType]") {
            s = LoadDict(sr, m_lineList);
          } else if (s == "[Area_Nutzung-ObjectType]") {
            s = LoadDict(sr, m_areaList);
          } else {
            s = sr.ReadLine();
          }
        }
      }
    }
    
    /// <summary>
    /// Returns the mapped object type, or the given name itself when the definition file has no
    /// entry, so output always gets some type string.
    /// </summary>
    private String GetLineType(String calcuType) {
      String res = "";
      if (!m_lineList.TryGetValue(calcuType, out res)) {
        res = calcuType;
      }
      return res;
    }

    /// <summary>
    /// Each child element of &lt;prefix&gt;BerechFolge.xml becomes one step: its text is the step
    /// number and its Typ attribute the step type; a non-numeric text makes int.Parse throw, and a
    /// child without Typ throws on .Value.
    /// </summary>
    public void LoadBerechFolge(String prefix) {
      String typ;
      XElement doc = XElement.Load(prefix + "BerechFolge.xml");
      foreach (XElement xel in doc.Elements()) {
        typ = xel.Attribute("Typ").Value;
        m_calcus.Add(new CalcuData(int.Parse(xel.Value), typ));
      }
    }

    // =====================================================================
    // Projekteinstellung
    // =====================================================================
    private void AddProjSet(String name, String type, String value) {
      XElement xe = new XElement("ProjectSetting");
      xe.Add(new XAttribute("Name", name));
      xe.Add(new XAttribute("Type", type));
      xe.Add(new XAttribute("Value", value));
      m_xeProjectSettings.Add(xe);
    }

    /// <summary>
    /// Runs from SaveFile; a second SaveFile on the same instance would add the Version attribute
    /// again, which XElement rejects with an exception.
    /// </summary>
    private void InitProj() {
      m_xeProj.Add(new XAttribute("Version", "1"));
      AddProjSet("FloatingPointPrecisionPosition", "System.Int32", "3");
      AddProjSet("FloatingPointPrecisionElevation", "System.Int32", "3");
    }

    // =====================================================================
    // Punkte
    // =====================================================================
    public void LoadPoints(String prefix) {
      double y, x, h;
      String fileName, pkzId, code;
      fileName = prefix +"KooVerz.dat";
      if (!System.IO.File.Exists(fileName)) {
        return;
      }

      TableData tb = new TableData();
      tb.LoadFromFile(fileName);
      tb.First();
      while (!tb.Eof) {
        pkzId = tb.GetStr("PkzId");
        if (!m_points.ContainsKey(pkzId)) {
          y = tb.GetDouble("Y");
          x = tb.GetDouble("X");
          h = tb.GetDouble("H");
          code = tb.GetStr("code");
          m_points.Add(pkzId, new RmPoint(y, x, h, code));
        }
        tb.Next();
      }
    }

    /// <summary>
    /// Must run after all LoadPoints calls and before AddPointLabels and AddPoints, because it
    /// stores each point's VertexId that the later steps reference.
    /// </summary>
    public void AddVertices() {
      // Each object group starts from the counter value DbHelper.GetNextRoundId returns, rather
      // than straight after the previous group.
      m_autoId = DbHelper.GetNextRoundId(m_autoId);
      RmPoint pt;
      XElement xe;
      foreach(KeyValuePair<String, RmPoint> kv in m_points) {
        pt = kv.Value;
        // GetNextId has just set m_autoId to this vertex's id, so the next line can copy it onto
        // the point.
        xe = new XElement("Vertex", new XAttribute("Id", GetNextId()));     // fortlaufende Objekt-Id im Projekt !!
        pt.VertexId = m_autoId;
        // Y is written as East and X as North.
        xe.Add(new XElement("East", DbHelper.DoubleToStr(pt.Y)));
        xe.Add(new XElement("North", DbHelper.DoubleToStr(pt.X)));
        xe.Add(new XElement("Elevation", DbHelper.DoubleToStr(pt.H)));
        m_xeVertices.Add(xe);
      }
    }

    /// <summary>
    /// Gives each point a label object and stores its id in LabelId for AddPoints; the key is split
    /// by DbHelper.DissolvePkz and only its nr and pan parts are written.
    /// </summary>
    public void AddPointLabels() {
      String pan, prof, nr;
      XElement xe;
      m_autoId = DbHelper.GetNextRoundId(m_autoId);
      foreach(KeyValuePair<String, RmPoint> kv in m_points) {
        RmPoint pt = kv.Value;
        xe = new XElement("PointLabel", new XAttribute("Id", GetNextId()));
        pt.LabelId = m_autoId;
        DbHelper.DissolvePkz(kv.Key, out pan, out prof, out nr);
        xe.Add(new XElement("Name", nr));
        xe.Add(new XElement("Region", pan));
        m_xeLabels.Add(xe);
      }
    }

    /// <summary>
    /// Writes one Point per loaded point that ties its vertex and label together; needs AddVertices
    /// and AddPointLabels to have run, otherwise the stored ids are not yet set.
    /// </summary>
    public void AddPoints() {
      String code;
      String objType;
      RmPoint pt;
      XElement xe;
      m_autoId = DbHelper.GetNextRoundId(m_autoId);
      foreach(KeyValuePair<String, RmPoint> kv in m_points) {
        pt = kv.Value;
        xe = new XElement("Point", new XAttribute("Id", GetNextId()));
        xe.Add(new XElement("VertexId", pt.VertexId.ToString()));
        xe.Add(new XElement("PointLabelId", pt.LabelId.ToString()));
        code = pt.Code;
        // An empty code is looked up as "$0", so the definition file can give uncoded points a
        // type; an unmapped code is written as it is.
        if (code == "") code = "$0";
        if (!m_codeList.TryGetValue(code, out objType)) {
          objType = code;
        }
        xe.Add(new XElement("ObjectType", objType));
        m_xePoints.Add(xe);
      }
    }

    /// <summary>
    /// Builds the key from the three parts with DbHelper.MakePkzId and returns null when no point
    /// was loaded under it.
    /// </summary>
    public RmPoint FindPoint(String pkz0, String pkz1, String pkz2) {
      String id;
      RmPoint pt = null;
      id = DbHelper.MakePkzId(pkz0, pkz1, pkz2);
      if (!m_points.TryGetValue(id, out pt)) {
        pt = null;
      }
      return pt;
    }

    /// <summary>
    /// Returns false and sets both outputs to the Undef marker when the point is unknown, so
    /// callers can test either the result or the values.
    /// </summary>
    public bool GetLage(String pkz0, String pkz1, String pkz2, out double y, out double x) {
      bool res = false;
      RmPoint pt = FindPoint(pkz0, pkz1, pkz2);
      if (pt != null) {
        y = pt.Y;
        x = pt.X;
        res = true;
      }
      else {
        Undef.Set(out y);
        Undef.Set(out x);
      }
      return res;
    }

    /// <summary>
    /// Adds a vertex that belongs to no loaded point, such as a computed baseline end; its
    /// elevation is written as DbHelper.UndefStr.
    /// </summary>
    public int AddVertex(double y, double x) {
      XElement xe = new XElement("Vertex", new XAttribute("Id", GetNextId()));
      int vId = m_autoId;
      xe.Add(new XElement("East", DbHelper.DoubleToStr(y)));
      xe.Add(new XElement("North", DbHelper.DoubleToStr(x)));
      xe.Add(new XElement("Elevation", DbHelper.UndefStr));
      m_xeVertices.Add(xe);
      return vId;
    }

    /// <summary>
    /// Returns the new baseline point's id for use in a semicolon list passed to
    /// AddBaselineDimension.
    /// </summary>
    public int AddBaselinePoint(int vertexId, String objType) {
      XElement xe = new XElement("BaselinePoint", new XAttribute("Id", GetNextId()));
      int blId = m_autoId;
      xe.Add(new XElement("VertexId", vertexId));
      xe.Add(new XElement("ObjectType", objType));
      m_xeBaselinePoints.Add(xe);
      return blId;
    }

    /// <summary>
    /// blPoints is a semicolon-separated id list; its order is kept as the order of the baseline
    /// points, and an empty string yields one empty id element.
    /// </summary>
    public void AddBaselineDimension(String blPoints, String objType) {
      XElement xe = new XElement("BaselineDimension", new XAttribute("Id", GetNextId()));
      XElement xeBpl = new XElement("BaselinePointList");
      xe.Add(xeBpl);
      String[] spl = blPoints.Split(';');
      foreach(String blId in spl) {
        xeBpl.Add(new XElement("BeaselinePointId", blId));
      }
      xe.Add(new XElement("ObjectType", objType));
      m_xeBaselineDimensions.Add(xe);
    }

    /// <summary>
    /// Measured distance between two existing vertices, given by vertex id.
    /// </summary>
    public void AddAlignedDimension(int startVertexId, int endVertexId, String objType) {
      XElement xe = new XElement("AlignedDimension", new XAttribute("Id", GetNextId()));
      xe.Add(new XElement("StartVertexId", startVertexId));
      xe.Add(new XElement("EndVertexId", endVertexId));
      xe.Add(new XElement("ObjectType", objType));
      m_xeAlignedDimensions.Add(xe);
    }

    // =====================================================================
    // Segmente
    // =====================================================================
    public int AddLineSegment(int id1, int id2) {
      XElement xe = new XElement("Segment", new XAttribute("Id", GetNextId()));
      int segId = m_autoId;
      xe.Add(new XElement("StartVertexId", id1));
      xe.Add(new XElement("EndVertexId", id2));
      m_xeSegments.Add(xe);
      return segId;
    }

    /// <summary>
    /// Writes an arc as a bulge, the arc height divided by half the chord. When h is undefined it
    /// is derived from radius r; the sign of r sets the side.
    /// </summary>
    public int AddArcSegment(int id1, int id2, double y1, double x1, double y2, double x2, double r, double h) {
      double e, d = 0.0;
      // e is half the chord length between the two end points.
      e = DbHelper.Distance(y1, x1, y2, x2) / 2.0;
      if (Undef.Is(h)) {
        if (!Undef.Is(r)) {
          double a = Math.Abs(r);
          // Arc height from radius: chord 10 gives e=5; r=-13 gives a=13, h=13-12=1, then -1, so
          // the bulge is -1/5=-0.2; r=5 gives h=5 and bulge 1, a half circle. When |r| is below e,
          // Math.Sqrt returns NaN and so does the bulge.
          h = a - Math.Sqrt(a*a - e*e);
          if (r < 0.0) {
            h = -h;
          }
        } else {
          // Neither height nor radius given: the bulge is 0, a straight segment.
          h = 0;
        }
      }
      // Coincident end points leave e at 0; the bulge then stays 0 instead of dividing by zero.
      if (e > 0.0) {
        d = h / e;
      }
      String sBulge = DbHelper.DoubleToLongStr(d);
      XElement xe = new XElement("Segment", new XAttribute("Id", GetNextId()));
      int segId = m_autoId;
      xe.Add(new XElement("StartVertexId", id1));
      xe.Add(new XElement("EndVertexId", id2));
      xe.Add(new XElement("Bulge", sBulge));
      m_xeSegments.Add(xe);
      return segId;
    }

    /// <summary>
    /// segList is a semicolon-separated segment id list forming the polygon's only, exterior ring;
    /// the returned polygon id feeds AddArea.
    /// </summary>
    public int AddPolygon(String segList) {
      XElement xe = new XElement("Polygon", new XAttribute("Id", GetNextId()));
      int polId = m_autoId;
      XElement xeSeg = new XElement("SegmentList");
      xe.Add(new XElement("Exterior", xeSeg));
      String[] spl = segList.Split(';');
      foreach (String sId in spl) {
        xeSeg.Add(new XElement("SegmentId", sId));
      }
      m_xePolygons.Add(xe);
      return polId;
    }

    public int AddAreaLabel(String name) {
      XElement xe = new XElement("AreaLabel", new XAttribute("Id", GetNextId()));
      int lblId = m_autoId;
      xe.Add(new XElement("Name", name));
      m_xeAreaLabels.Add(xe);
      return lblId;
    }

    /// <summary>
    /// The area takes its id before its label, so the label id is the larger one; label and insert
    /// point are written only for a non-empty name.
    /// </summary>
    public void AddArea(String objType, String polygonList, String name, double ym, double xm) {
      XElement xe = new XElement("Area", new XAttribute("Id", GetNextId()));
      if (name != "") {
        int lblId = AddAreaLabel(name);
        xe.Add(new XElement("AreaLabelId", lblId.ToString()));
        XElement xeIp = new XElement("InsertPoint");
        xeIp.Add(new XElement("East", DbHelper.DoubleToStr(ym)));
        xeIp.Add(new XElement("North", DbHelper.DoubleToStr(xm)));
        xe.Add(new XElement("InsertPointList", xeIp));
      }
      XElement xePol = new XElement("PolygonList");
      // polygonList is semicolon-separated, like the other id lists.
      String[] spl = polygonList.Split(';');
      foreach (String polId in spl) {
        xePol.Add(new XElement("PolygonId", polId));
      }
      xe.Add(xePol);
      xe.Add(new XElement("ObjectType", objType));
      m_xeAreas.Add(xe);
    }

    /// <summary>
    /// Adds the segment and also records it with its line type in m_rmLineObjs.
    /// </summary>
    public void AddLine(RmLineType rmType, int id1, int id2) {
      int segId = AddLineSegment(id1, id2);
      m_rmLineObjs.Add(new RmLineObj(rmType, segId));
    }

    public void AddArc(RmLineType rmType, int id1, int id2, double y1, double x1, double y2, double x2, double r, double h) {
      int segId = AddArcSegment(id1, id2, y1, x1, y2, x2, r, h);
      m_rmLineObjs.Add(new RmLineObj(rmType, segId));
    }

    /// <summary>
    /// ObjectType is written only when the type's name is a key in the line-kind dictionary;
    /// otherwise the element has none.
    /// </summary>
    public int AddLineString(RmLineType rmType, params int[] ids) {
      int strId;
      String objType;
      XElement xe = new XElement("LineString", new XAttribute("Id", GetNextId()));
      strId = m_autoId;
      XElement xeSeg = new XElement("SegmentList");
      xe.Add(xeSeg);
      foreach (int sId in ids) {
        xeSeg.Add(new XElement("SegmentId", sId.ToString()));
      }
      if (m_lineList.TryGetValue(rmType.ToString(), out objType)) {
        xe.Add(new XElement("ObjectType", objType));
      }
      m_xeLineStrings.Add(xe);
      return strId;
    }
    
    /// <summary>
    /// One orthogonal line from OeLinien.dat and OePunkte.dat: each known point becomes a baseline
    /// point, and with more than two of them computed start and end vertices close the line into
    /// one baseline dimension.
    /// </summary>
    public void AddOrthoElem(String prefix) {
      int id, pid, cnt;
      double rot;
      String pkz0, pkz1, pkz2, blIdList;
      RmPoint rmp;
      GmLine ortho = new GmLine();
      m_autoId = DbHelper.GetNextRoundId(m_autoId);
      String lineType = GetLineType("Orthogonal");
      String lineTypeSt = GetLineType("Strecken");
      TableData linien = new TableData();
      linien.LoadFromFile(prefix + "OeLinien.dat");
      TableData punkte = new TableData();
      punkte.LoadFromFile(prefix + "OePunkte.dat");

      cnt = 0;
      blIdList = "";
      linien.First();
      // The rotation comes from the first row of OeLinien.dat, converted from gon to radians.
      rot = IpMath.GonToRad(linien.GetDouble("drehung"));
      punkte.First();
      while (!punkte.Eof) {
        pkz0 = punkte.GetStr("pkz_OePunkt0");
        pkz1 = punkte.GetStr("pkz_OePunkt1");
        pkz2 = punkte.GetStr("pkz_OePunkt2");

        rmp = FindPoint(pkz0, pkz1, pkz2);
        if (rmp != null) {
          // The first known point and its ordinate set up the line; points not loaded are skipped
          // and do not count.
          if (cnt == 0) {
            ortho.Init(rmp.Y, rmp.X, punkte.GetDouble("ordi"), rot);
          }
          
          ortho.AddOrthoPoint(rmp.Y, rmp.X);

          // Baseline points are added even when too few are found for a dimension; they then stay
          // in the output without one.
          pid = AddBaselinePoint(rmp.VertexId, lineType + "-Zwischenpunkte");
          if (blIdList != "") blIdList += ";";
          blIdList += pid.ToString();
          cnt++;
        }
        punkte.Next();
      }

      // Framing the list: with baseline ids 501;502;503, a start vertex 504 and its baseline 505
      // give 505;501;502;503, then vertex 506 and baseline 507 give 505;501;502;503;507.
      if (cnt > 2) {
        // Pt0 and PtL are the line's end points as GmLine computes them from the points added.
        id = AddVertex(ortho.Pt0.Y, ortho.Pt0.X);
        pid = AddBaselinePoint(id, lineType + "-Anfangspunkt");
        blIdList = pid.ToString() + ";" + blIdList;

        id = AddVertex(ortho.PtL.Y, ortho.PtL.X);
        pid = AddBaselinePoint(id, lineType + "-Endpunkt");
        blIdList = blIdList + ";" + pid.ToString();

        AddBaselineDimension(blIdList, lineType);
      }
    }

    /// <summary>
    /// Adds one aligned dimension per KontStr.dat row whose both end points are loaded; a step
    /// without that file adds nothing.
    /// </summary>
    public void AddKontStr(String prefix) {
      String objType;
      if (!System.IO.File.Exists(prefix + "KontStr.dat")) {
        return;
      }
      m_autoId = DbHelper.GetNextRoundId(m_autoId);
      objType = GetLineType("Strecken");
      RmPoint pt0, pt1;
      TableData tbl = new TableData();
      tbl.LoadFromFile(prefix + "KontStr.dat");
      tbl.First();
      while (!tbl.Eof) {
        pt0 = FindPoint(tbl.GetStr("pkz_AnfKon0"), tbl.GetStr("pkz_AnfKon1"), tbl.GetStr("pkz_AnfKon2"));
        pt1 = FindPoint(tbl.GetStr("pkz_EndKon0"), tbl.GetStr("pkz_EndKon1"), tbl.GetStr("pkz_EndKon2"));
        // FindPoint returns null for an unknown point, and such a row is skipped.
        if (pt0 != null && pt1 != null) {
          AddAlignedDimension(pt0.VertexId, pt1.VertexId, objType);
        }
        tbl.Next();
      }
    }
    
    /// <summary>
    /// Reads the first row of NagStatus.dat; its ortkont and strkont flags choose which measurement
    /// groups of that run are exported, and a step without the status file adds nothing.
    /// </summary>
    public void AddNetzAusgl(String prefix) {
      int lfd, id, pid, cnt, mid;
      double rot;
      String fileName;
      String pkz0, pkz1, pkz2, blIdList;
      RmPoint rmp, rpt0, rpt1;
      TableData grp, othLinie, olMess;
      GmLine ortho = new GmLine();

      fileName = prefix + "NagStatus.dat";
      if (!System.IO.File.Exists(fileName)) {
        return;
      }

      m_autoId = DbHelper.GetNextRoundId(m_autoId);
      String lineType = GetLineType("Orthogonal");
      String lineTypeSt = GetLineType("Strecken");
      grp = new TableData();
      grp.LoadFromFile(fileName);
      othLinie = new TableData();
      olMess = new TableData();

      grp.First();
      lfd = grp.GetInt("Lfd");
      if (grp.GetBool("ortkont")) {
        othLinie.LoadFromFile(prefix +"OrthoLinie.dat");
        olMess.LoadFromFile(prefix +"OrthoMess.dat");
        // Select keeps only rows whose PLfd matches the parent's Lfd, linking child tables to
        // their parent row.
        othLinie.Select("PLfd=" + lfd.ToString());
        othLinie.First();
        while (!othLinie.Eof) {
          id = othLinie.GetInt("Lfd");
          olMess.Select("PLfd=" + id.ToString());

          // Count and id list restart for each line, and the shared GmLine is set up again from
          // that line's first known point.
          cnt = 0;
          blIdList = "";
          rot = IpMath.GonToRad(othLinie.GetDouble("drehung"));
          olMess.First();
          while (!olMess.Eof) {
            pkz0 = olMess.GetStr("pkz_OePunkt0");
            pkz1 = olMess.GetStr("pkz_OePunkt1");
            pkz2 = olMess.GetStr("pkz_OePunkt2");
            
            rmp = FindPoint(pkz0, pkz1, pkz2);
            if (rmp != null) {
              if (cnt == 0) {
                ortho.Init(rmp.Y, rmp.X, olMess.GetDouble("ordi"), rot);
              }

              ortho.AddOrthoPoint(rmp.Y, rmp.X);

              pid = AddBaselinePoint(rmp.VertexId, lineType + "-Zwischenpunkte");
              if (blIdList != "") blIdList += ";";
              blIdList += pid.ToString();
              cnt++;
            }
            olMess.Next();
          }

          // Same framing as in AddOrthoElem: start and end baseline points around the measured
          // ones, one dimension per line with more than two points.
          if (cnt > 2) {
            mid = AddVertex(ortho.Pt0.Y, ortho.Pt0.X);
            pid = AddBaselinePoint(mid, lineType + "-Anfangspunkt");
            blIdList = pid.ToString() + ";" + blIdList;

            mid = AddVertex(ortho.PtL.Y, ortho.PtL.X);
            pid = AddBaselinePoint(mid, lineType + "-Endpunkt");
            blIdList = blIdList + ";" + pid.ToString();

            AddBaselineDimension(blIdList, lineType);
          }

          othLinie.Next();
        }
      }

      // Distance groups: each measured pair with both ends loaded becomes one aligned dimension of
      // the line type mapped from "Strecken".
      if (grp.GetBool("strkont")) {
        othLinie.LoadFromFile(prefix + "StreckenGruppe.dat");
        olMess.LoadFromFile(prefix + "StreckenMess.dat");
        othLinie.Select("PLfd=" + lfd.ToString());
        othLinie.First();
        while (!othLinie.Eof) {
          id = othLinie.GetInt("Lfd");
          olMess.Select("PLfd=" + id.ToString());
          olMess.First();
          while (!olMess.Eof) {
            rpt0 = FindPoint(olMess.GetStr("pkz_AnfStKon0"), olMess.GetStr("pkz_AnfStKon1"), olMess.GetStr("pkz_AnfStKon2"));
            rpt1 = FindPoint(olMess.GetStr("pkz_EndStKon0"), olMess.GetStr("pkz_EndStKon1"), olMess.GetStr("pkz_EndStKon2"));
            if (rpt0 != null && rpt1 != null) {
              AddAlignedDimension(rpt0.VertexId, rpt1.VertexId, lineTypeSt);
            }
            olMess.Next();
          }
          othLinie.Next();
        }
      }
    }
    
    /// <summary>
    /// Walks the groups of the first KatStatus.dat run: OT groups become orthogonal lines whose
    /// rotation comes from two reference rows, ST groups become aligned dimensions between two
    /// points per row.
    /// </summary>
    public void AddKataster(String prefix) {
      int lfd, id, cnt, mid, pid;
      double x0, y0, rot, y1, x1, n0, o0, n1, o1;
      String typ, blIdList;
      RmPoint rmp, rpt0, rpt1;
      TableData grp, kat, kMass;
      Trans2D tr2 = new Trans2D();
      GmLine ortho = new GmLine();

      m_autoId = DbHelper.GetNextRoundId(m_autoId);
      String lineType = GetLineType("Orthogonal");
      String lineTypeSt = GetLineType("Strecken");

      grp = new TableData();
      grp.LoadFromFile(prefix + "KatStatus.dat");
      kat = new TableData();
      kat.LoadFromFile(prefix + "KatGroup.dat");
      kMass = new TableData();
      kMass.LoadFromFile(prefix + "ObsDiff.dat");
      
      grp.First();
      lfd = grp.GetInt("Lfd");
      kat.Select("PLfd=" + lfd.ToString());
      kat.First();
      while (!kat.Eof) {
        id = kat.GetInt("Lfd");
        typ = kat.GetStr("Typ");
        if (typ == "OT") {
          kMass.Select("PLfd=" + id.ToString());
          
          cnt = 0;
          // Reset per group so values from an earlier group cannot leak into this one.
          y0 = x0 = y1 = x1 = n0 = o0 = n1 = o1 = 0.0;
          kMass.First();
          while (!kMass.Eof) {
            String sbe = kMass.GetStr("Be");
            rmp = FindPoint(kMass.GetStr("pkz_Obs10"), kMass.GetStr("pkz_Obs11"), kMass.GetStr("pkz_Obs12"));

            // Only rows with a non-empty Be value serve as references; the loop stops after the
            // second one.
            if (sbe != "") {
              if (cnt == 0) {
                y0 = rmp.Y;
                x0 = rmp.X;
                // Local line coordinates of the reference; a null value counts as 0.
                n0 = kMass.IsNull("y0") ? 0.0 : kMass.GetDouble("y0");
                o0 = kMass.IsNull("x0") ? 0.0 : kMass.GetDouble("x0");
                cnt++;
              } else if (cnt == 1) {
                y1 = rmp.Y;
                x1 = rmp.X;
                n1 = kMass.IsNull("y0") ? 0.0 : kMass.GetDouble("y0");
                // Without an x0 value the second reference lies along the line at its measured
                // distance: o0=0 and points 30 apart give o1=30.
                o1 = kMass.IsNull("x0") ? o0 + IpMath.Distance(y0, x0, y1, x1) : kMass.GetDouble("x0");
                cnt++;
                break; // ...while (!kMass.Eof)
              }
            }
            kMass.Next();
          }

          // Two references fix a transform from line to map coordinates; its inverse rotation
          // orients the line started at the first reference.
          if (cnt > 1) {
            tr2.SetBase(n0, o0, n1, o1, y0, x0, y1, x1);
            rot = tr2.GetInvRot();

            ortho.Init(y0, x0, n0, rot);
            
            blIdList = "";
            // Starts again at the first row of the group so every row, not only the references,
            // becomes a baseline point.
            kMass.First();
            while (!kMass.Eof) {
              rmp = FindPoint(kMass.GetStr("pkz_Obs10"), kMass.GetStr("pkz_Obs11"), kMass.GetStr("pkz_Obs12"));
              ortho.AddOrthoPoint(rmp.Y, rmp.X);

              pid = AddBaselinePoint(rmp.VertexId, lineType + "-Zwischenpunkte");
              if (blIdList != "") blIdList += ";";
              blIdList += pid.ToString();

              kMass.Next();
            }
            
            mid = AddVertex(ortho.Pt0.Y, ortho.Pt0.X);
            pid = AddBaselinePoint(mid, lineType + "-Anfangspunkt");
            blIdList = pid.ToString() + ";" + blIdList;

            mid = AddVertex(ortho.PtL.Y, ortho.PtL.X);
            pid = AddBaselinePoint(mid, lineType + "-Endpunkt");
            blIdList = blIdList + ";" + pid.ToString();

            AddBaselineDimension(blIdList, lineType);
          }
        } else if (typ == "ST") {
          kMass.Select("PLfd=" + id.ToString());
          kMass.First();
          while (!kMass.Eof) {
            rpt0 = FindPoint(kMass.GetStr("pkz_Obs10"), kMass.GetStr("pkz_Obs11"), kMass.GetStr("pkz_Obs12"));
            rpt1 = FindPoint(kMass.GetStr("pkz_Obs20"), kMass.GetStr("pkz_Obs21"), kMass.GetStr("pkz_Obs22"));
            if (rpt0 != null && rpt1 != null) {
              AddAlignedDimension(rpt0.VertexId, rpt1.VertexId, lineTypeSt);
            }
            kMass.Next();
          }
        }
        
        kat.Next();
      }
    }

    /// <summary>
    /// Builds one polygon and area per part of the first FlGesamt.dat run, from the ordered corner
    /// points in FlTeilPkt.dat.
    /// </summary>
    public void AddFlaechen(String prefix) {
      int lfd, id, pid, cnt, segId;
      double rad, pfl, ym, xm;
      String name;
      String segList, nart, objType;
      String nutzArt = "";
      RmPoint rmp = null, rpt0 = null, rpt1 = null;
      TableData flAll, flPart, flPts;
      List<System.Windows.Point> pts = new List<System.Windows.Point>();

      m_autoId = DbHelper.GetNextRoundId(m_autoId);

      flAll = new TableData();
      flAll.LoadFromFile(prefix + "FlGesamt.dat");
      flPart = new TableData();
      flPart.LoadFromFile(prefix + "FlTeil.dat");
      flPts = new TableData();
      flPts.LoadFromFile(prefix + "FlTeilPkt.dat");

      flAll.First();
      lfd = flAll.GetInt("Lfd");
      flPart.Select("PLfd=" + lfd.ToString());
      flPart.First();
      while (!flPart.Eof) {
        id = flPart.GetInt("Lfd");
        flPts.Select("PLfd=" + id.ToString());
        
        cnt = 0;
        // rad and pfl hold the values of the previous row; both start undefined.
        Undef.Set(out rad);
        pfl = rad;
        segList = "";
        pts.Clear();
        flPts.First();
        // Each segment runs from the previous point to the current one and uses the radius and
        // height read on the previous row, so those values describe the edge that leaves a point.
        while (!flPts.Eof) {
          rpt0 = FindPoint(flPts.GetStr("pkz_tfl0"), flPts.GetStr("pkz_tfl1"), flPts.GetStr("pkz_tfl2"));
          pts.Add(new System.Windows.Point(rpt0.Y, rpt0.X));

          if (cnt == 0) {
            rpt1 = rpt0;
          } else {
            // Both undefined means a straight edge; otherwise AddArcSegment derives the bulge from
            // height or radius.
            if (Undef.Is(rad) && Undef.Is(pfl)) {
              pid = AddLineSegment(rmp.VertexId, rpt0.VertexId);
            } else {
              pid = AddArcSegment(rmp.VertexId, rpt0.VertexId, rmp.Y, rmp.X, rpt0.Y, rpt0.X, rad, pfl);
            }
            if (segList != "") segList += ";";
            segList += pid.ToString();
          }

          rmp = rpt0;
          // Read after the segment is built so they apply to the next edge, or to the closing edge
          // after the last row.
          rad = flPts.GetDouble("rad");
          pfl = flPts.GetDouble("pfl");
          cnt++;
          
          flPts.Next();
        }
        // A ring needs at least three corners; the closing edge from the last point back to the
        // first uses the last row's radius and height.
        if (cnt > 2) {
          if (Undef.Is(rad) && Undef.Is(pfl)) {
            pid = AddLineSegment(rmp.VertexId, rpt1.VertexId);
          } else {
            pid = AddArcSegment(rmp.VertexId, rpt1.VertexId, rmp.Y, rmp.X, rpt1.Y, rpt1.X, rad, pfl);
          }
          if (segList != "") segList += ";";
          segList += pid.ToString();

          segId = AddPolygon(segList);
          name = flPart.GetStr("flurst");
          nart = flPart.GetStr("nart");
          // Empty usage maps to "$0" before lookup; an unmapped usage is used as the object type
          // unchanged.
          if (nart == "") nart = "$0";
          if (!m_areaList.TryGetValue(nart, out objType)) {
            objType = nart;
          }
          nutzArt = segId.ToString();
          // Insert point for the area label, computed by IpMath.CalcuMiddlePoint from the corner
          // coordinates gathered above.
          IpMath.CalcuMiddlePoint(pts, out ym, out xm);

          AddArea(objType, nutzArt, name, ym, xm);
        }

        flPart.Next();
      }
    }

    /// <summary>
    /// Assembles Project with ProjectSettings first and then Objects in a fixed section order, and
    /// writes it as UTF-8 with a standalone declaration.
    /// </summary>
    public void SaveFile(String fileName) {
      InitProj();
      XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
      xDoc.Add(m_xeProj);
      XElement xeObj = new XElement("Objects");
      m_xeProj.Add(xeObj);
      xeObj.Add(m_xeVertices);
      xeObj.Add(m_xeSegments);
      xeObj.Add(m_xeLabels);
      xeObj.Add(m_xePoints);
      xeObj.Add(m_xeBaselinePoints);
      xeObj.Add(m_xeBaselineDimensions);
      xeObj.Add(m_xeAlignedDimensions);
      xeObj.Add(m_xePolygons);
      xeObj.Add(m_xeAreaLabels);
      xeObj.Add(m_xeAreas);
      
      xDoc.Save(fileName);
    }

    // =====================================================================
    // Export
    // =====================================================================
    public void Export(String fileName) {
      String prefix, typ;
      
      LoadBerechFolge(m_path + "\\Exp_");
      foreach (CalcuData cld in m_calcus) {
        prefix = m_path + "\\Exp_" + cld.Bnr.ToString() + "_";
        typ = cld.Typ;
        // Only these five step types have point tables loaded; other types are skipped here and in
        // the second pass.
        if (typ == "OT" || typ == "KS" || typ == "NE" || typ == "FL" || typ == "KT") {
          LoadPoints(prefix);
        }
      }

      // Fixed order: vertex ids first, then labels, then points that reference both.
      AddVertices();
      AddPointLabels();
      AddPoints();

      foreach (CalcuData cld in m_calcus) {
        prefix = m_path + "\\Exp_" + cld.Bnr.ToString() + "_";
        typ = cld.Typ;
        // Steps run in the order of BerechFolge.xml, so their object ids follow that order.
        switch(typ) {
          case "OT":
            AddOrthoElem(prefix);
            break;
          case "KS":  
            AddKontStr(prefix);
            break;
          case "NE":  
            AddNetzAusgl(prefix);
            break;
          case "FL":  
            AddFlaechen(prefix);
            break;
          case "KT":  
            AddKataster(prefix);
            break;
        }
      }
      
      SaveFile(fileName);
    }
  }
}
