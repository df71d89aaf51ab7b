/*
 * GeomGroup builds a tree keyed by prefixes of the nbz code string, where each level consumes two
 * more characters. A group at depth d keeps only entries whose nbz is exactly 2*d characters long
 * and passes longer ones to a child keyed by the first 2*d+2 characters, creating that child on
 * first use. Draw walks the tree, skips subtrees whose rectangle lies outside GeomStruct's
 * geographic area, and adds VisualElements to GeomStruct.Visuals. Draw also sets the Visible flags
 * of groups and graphs that SelectPoint and SelectGraph check, so selection reflects the most
 * recent Draw.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System;
using CydaTo;
namespace Ipa
{
  public class GeomGroup
  {
    /// <summary>
    /// Also the nbz prefix that routed entries here, so its length is 2*m_depth; it is the key in
    /// the parent's m_groups.
    /// </summary>
    private string                            m_name;       // Name der Gruppe
    private List<AxGraph>                     m_items;      // Liste der AxGraph-Objekte
    /// <summary>
    /// Child groups keyed by their own name, which is this name plus the next two characters of
    /// nbz.
    /// </summary>
    private Dictionary<string, GeomGroup>     m_groups;     // Enthaltene Gruppen
    /// <summary>
    /// m_points and m_lages stay null until the first point or lage arrives at this exact depth.
    /// </summary>
    private List<AxPoint>                     m_points;     // Liste der AxPoint-Objekte
    private List<AxLage>                      m_lages;
    private bool m_visible;                                 // Gruppe ist sichtbar
    private bool m_pointVisible;                            // AxPunkt ist sichtbar
    private int  m_depth;                                   // Gruppentiefe
    /// <summary>
    /// Taken once from the group name at construction; Draw uses it to skip this group and its
    /// whole subtree at once.
    /// </summary>
    private Rect m_rect;

    public GeomGroup(string name, int depth)
    {
      m_name    = name;
      m_depth   = depth;
      m_items   = new List<AxGraph>();
      m_groups  = new Dictionary<string, GeomGroup>();
      m_visible = true;
      m_pointVisible = false;
      m_rect = GeomStruct.GetRect(m_name);
    }
    /// <summary>
    /// Gibt den Namen der Gruppe zurück
    /// </summary>
    public string Name
    {
      get { return m_name; }
    }
    /// <summary>
    /// Gibt die Liste der AxGraph-Objekte zurück.
    /// </summary>
    public List<AxGraph> Items
    {
      get { return m_items; }
    }

    public bool Visible
    {
      get { return m_visible;  }
      set { m_visible = value; }
    }

    // speichert den AxGraph in den jeweiligen Gruppen
    public void AddAxGraph(string nbz, AxGraph graph)
    {
      GeomGroup     group;
      string        key;
      int           len;

      // Example: at depth 1, nbz "0512" gives len 2, which is not equal to the length 4, so the
      // key is "0512".Substring(0, 4) = "0512". A depth-2 child with that name is created, and
      // there len 4 matches and the graph is stored. An nbz of odd length such as "051" makes
      // Substring(0, 4) throw ArgumentOutOfRangeException.
      len = m_depth * 2;
      if (nbz.Length == len)
      {
        m_items.Add(graph);
      }
      else
      {
        key = nbz.Substring(0, len + 2);
        if (!m_groups.TryGetValue(key, out group))
        {
          group = new GeomGroup(key, m_depth + 1);
          m_groups.Add(key, group);
        }
        group.AddAxGraph(nbz, graph);
      }
    }
    // speichert den AxLage in den jeweiligen Gruppen
    public void AddAxLage(string nbz, AxLage lage)
    {
      GeomGroup     group;
      string        key;
      int           len;

      len = m_depth * 2;
      if (nbz.Length == len)
      {
        // Created lazily here, unlike m_items, which the constructor allocates.
        if (m_lages == null)
          m_lages = new List<AxLage>();
        m_lages.Add(lage);
      }
      else
      {
        key = nbz.Substring(0, len + 2);
        if (!m_groups.TryGetValue(key, out group))
        {
          group = new GeomGroup(key, m_depth + 1);
          m_groups.Add(key, group);
        }
        group.AddAxLage(nbz, lage);
      }
    }

    // speichert den AxPoint in den jeweiligen Gruppen
    public void AddAxPoint(string nbz, AxPoint point)
    {
      GeomGroup     group;
      string        key;
      int           len;

      len = m_depth * 2;
      if (nbz.Length == len)
      {
        if (m_points == null)
          m_points = new List<AxPoint>();
        m_points.Add(point);
      }
      else
      {
        key = nbz.Substring(0, len + 2);
        if (!m_groups.TryGetValue(key, out group))
        {
          group = new GeomGroup(key, m_depth + 1);
          m_groups.Add(key, group);
        }
        group.AddAxPoint(nbz, point);
      }
    }
    #region Zeichenmethoden

    /// <summary>
    /// Zeichnet alle Geometrien der AxGraph-Objekte.
    /// </summary>
    public void Draw()
    {
      // Resetting both flags first leaves culled groups invisible, so the selection methods skip
      // them and never reach their children.
      this.Visible = false;
      this.m_pointVisible = false;
      if (!GeomStruct.OutsideGeoRect(m_rect))
      {
        this.Visible = true;
        if (m_items.Count > 0)
        {
          DrawAxGeom();
        }

        // Children are drawn even when this group holds no items of its own.
        foreach (KeyValuePair<string, GeomGroup> item in m_groups)
          item.Value.Draw();

        // Lage texts appear only when GraphData.Scale is above 2.
        if (m_lages != null  &&  m_lages.Count > 0 && GraphData.Scale > 2)
        {
          DrawAxLage();
        }
      }
    }
    /// <summary>
    /// Zeichnet alle Geometrien der AxGraph-Objekte.
    /// </summary>
    public void DrawAxGeom()
    {
      int cnt       = 0; // Anzahl AX-Objekte
      int cntAp     = 0; // Anzahl Attribut-Objekte

      // Outlines and attribute symbols go into separate visuals so that the attribute visual can
      // be left out when nothing was drawn into it.
      VisualElement    veAx = new VisualElement(VisualType.VT_AXGRAPH, null);
      VisualElement    veAp = new VisualElement(VisualType.VT_APGRAPH, null);
      using (DrawingContext dcAx = veAx.RenderOpen())
      {
        using (DrawingContext dcAp = veAp.RenderOpen())
        {
          foreach (AxGraph ag in m_items)
          {
            // Reset on every pass; SelectGraph requires this flag, so only graphs that passed both
            // culling tests can be picked.
            ag.Visible = false;
            // Graphs whose m_diameter is not larger than GeomStruct.Diameter are skipped as too
            // small for the current view.
            if (ag.m_diameter > GeomStruct.Diameter)
            {
              // The current view transform is assigned before Bounds is read, so the window test
              // sees the transformed extent.
              ag.m_geom.Transform = GeomStruct.Transform;

              if (!GeomStruct.OutsideWinRect(ag.m_geom.Bounds))
              {
                ag.Visible = true;
                // The count goes up for every graph in the window, even when its type is hidden.
                ag.Type.Count++;
                if (ag.Type.Visible)
                {
                  DrawAxGraph(dcAx, dcAp, ag, ref cntAp);
                  ++cnt;
                }
              }
            }
          }
        }
      }
      // veAp is added only if at least one outline was also drawn.
      if (cnt > 0)
      {
        GeomStruct.Visuals.AddVisual(veAx);
        if (cntAp > 0)
          GeomStruct.Visuals.AddVisual(veAp);
      }
    }

    /// <summary>
    /// Zeichnet den Graph-Datensatz des Attributs bzw. der gesamten zerlegten Struktur incl. Attribut
    /// </summary>
    public void DrawAxGraph(DrawingContext dcAx, DrawingContext dcAp, AxGraph ag, ref int nAp)
    {
      Brush         brush = null;
      Pen           pen = null;
      PreData preData = null;

      // The layer pen is the default. A PreData record can replace the pen and supply a fill, and
      // without one the geometry is stroked but not filled.
      pen = GraphData.GetAxLayer(ag.Type.AxNo.ToString()).LineDef.m_pen;

      if (ag.m_pre != null)
      {
        preData = ag.m_pre;
        brush = preData.m_brush;
        if (preData.m_pen != null)
          pen = preData.m_pen;
      }

      dcAx.DrawGeometry(brush, pen, ag.m_geom);

      // Point symbols and texts are drawn only when GraphData.Scale is above 4. Each one
      // increments nAp, which DrawAxGeom uses to decide whether to add veAp.
      if (preData != null && GraphData.Scale > 4)
      {
        Point point;
        TranslateTransform transform = null;

        // Entries with a null Sig are skipped and the walk continues.
        for (PPO_Data ppo = preData.m_ppo; ppo != null; ppo = ppo.Next)
        {
          if (ppo.Sig != null)
          {
            point = GeomStruct.Transform.Transform(ppo.Pos);
            transform = new TranslateTransform(point.X, point.Y);
            ppo.Sig.Draw(dcAp, transform, ppo.Angle);
            ++nAp;
          }
        }
        PTO_Data pto = preData.m_pto;
        // Unlike the ppo loop, this walk stops at the first entry whose Sig is null.
        while (pto != null && pto.Sig != null)
        {
          point = GeomStruct.Transform.Transform(pto.Pos);
          pto.Sig.Draw(dcAp, pto.Text, point, pto.Angle);
          pto = pto.Next;
          ++nAp;
        }
      }
    }
    /// <summary>
    /// Zeichnet alle Lageangaben der AxLage-Objekte.
    /// </summary>
    public void DrawAxLage()
    {
      Point           point;
      PTO_Data        pto;

      VisualElement  ve = new VisualElement(VisualType.VT_AXLAGE, null);
      using (DrawingContext drc = ve.RenderOpen())
      {
        foreach (AxLage lage in m_lages)
        {
          pto = lage.Pto;
          // As in DrawAxGraph, the text chain ends at the first entry without a Sig.
          while (pto != null && pto.Sig != null)
          {
            point = GeomStruct.Transform.Transform(pto.Pos);
            pto.Sig.Draw(drc, pto.Text, point, pto.Angle);
            pto = pto.Next;
          }
        }
      }
      // The visual is added even when no text was drawn.
      GeomStruct.Visuals.AddVisual(ve);
    }

    /// <summary>
    /// Zeichnet alle Grenzpunkte der AxGrenzpunkt-Objekte.
    /// </summary>
    public void DrawAxPoint()
    {
      Point                 point = new Point();
      Point                 pnt;
      GraphLayer            layer;
      Brush                 brush;

      VisualElement  ve = new VisualElement(VisualType.VT_AXGRENZPUNKT, null);
      using (DrawingContext drc = ve.RenderOpen())
      {
        foreach (AxPoint p in m_points)
        {
          point.X = p.X;
          point.Y = p.Y;
          pnt = GeomStruct.Transform.Transform(point);
          // AG and AU point types have their own layers; every other type uses the TA layer.
          if (p.AxType == AxPointType.AX_PunktortAG)
            layer = GraphData.AX_PunktOrt_AG_Layer;
          else if (p.AxType == AxPointType.AX_PunktortAU)
            layer = GraphData.AX_PunktOrt_AU_Layer;
          else
            layer = GraphData.AX_PunktOrt_TA_Layer;
          // A layer that is not marked solid draws a hollow circle of radius 3 using only its pen.
          brush = layer.PointDef.m_solid ? layer.PointDef.m_brush : null;
          drc.DrawEllipse(brush, layer.PointDef.m_pen, pnt, 3, 3);
        }
      }
      GeomStruct.Visuals.AddVisual(ve);
    }

    /// <summary>
    /// Zeichnet alle Grenzpunkte in der Selektionsliste. Mehrfache Grenzpunkt-Objekte mit gleicher Position
    /// werden nur einmal gezeichnet. 
    /// </summary>
    public void DrawAxGrenzPunkt(DrawingContext drc, GrenzpunktSelect gpSelect,
                                 List<AxPoint> selPoints)
    {
      // A group without points still recurses into its children below.
      if (m_points != null)
      {
        Point point = new Point();
        Point pnt;
        GraphLayer layer;
        Brush brush;
        AxGrenzpunkt gp;
        TranslateTransform ipo;
        SigSymbol sym;

        foreach (AxPoint p in m_points)
        {
          gp = p as AxGrenzpunkt;
          point.X = gp.X;
          point.Y = gp.Y;
          // Only points inside the selection stroke are drawn and collected.
          if (gpSelect.StrokeContains(point))
          {
            pnt = GeomStruct.Transform.Transform(point);
            ipo = new TranslateTransform(pnt.X, pnt.Y);
            sym = gpSelect.GetSymbol(gp);
            // Without a symbol, the point is drawn as a white disk of radius 3.5 with a
            // layer-coloured disk of radius 2 on top.
            if (sym != null)
              sym.Draw(drc, ipo, 0);
            else
            {
              layer = GraphData.AX_PunktOrt_TA_Layer;
              brush = layer.PointDef.m_solid ? layer.PointDef.m_brush : Brushes.LightPink;
              drc.DrawEllipse(Brushes.White, null, pnt, 3.5, 3.5);
              drc.DrawEllipse(layer.PointDef.m_brush, layer.PointDef.m_pen, pnt, 2, 2);
            }
            // Points are collected in tree order, this group's own points before those of its
            // children.
            selPoints.Add(p);
          }
        }
      }
      foreach (KeyValuePair<string, GeomGroup> keyval in m_groups)
        keyval.Value.DrawAxGrenzPunkt(drc, gpSelect, selPoints);
    }

    #endregion Zeichenmethoden

    #region Select-Methoden
    /// <summary>
    /// Selektiert den Punkt in der Nähe des Mausklicks.
    /// </summary>
    /// <param name="point">Mausklick-Position</param>
    /// <param name="selPoint">Gefundener AxPoint</param>
    public bool SelectPoint(Point point, out AxPoint selPoint)
    {
      bool found = false;
      selPoint = null;
      // An invisible group reports no hit and its subtree is not searched.
      if (!this.Visible) return false;
      // Children are searched first and the first hit stops the search, so this group's own points
      // are checked only when no descendant matched.
      foreach (KeyValuePair<string, GeomGroup> keyval in m_groups)
      {
        if (keyval.Value.SelectPoint(point, out selPoint))
        {
          found = true;
          break;
        }
      }
      if (!found && m_pointVisible)
      {
        foreach (AxPoint p in m_points)
        {
          // A hit needs a distance strictly below GraphData.SearchRadius, and the first point in
          // list order wins.
          if (CydaTo.CydaTo.Distance(p.X, p.Y, point.X, point.Y) < GraphData.SearchRadius)
          {
            selPoint = p;
            found = true;
            break;
          }
        }
      }
      return found;
    }

    /// <summary>
    /// Selektiert den Graph an der gewählten Position.
    /// </summary>
    /// <param name="point">Mausklick-Position</param>
    /// <param name="selGraph">Gefundener Graph (passend zum Shortcut-Type)</param>
    /// <param name="structParent">Übergeordnetes Strukturbausteinobjekt</param>
    public void SelectGraph(Point point, ref IGraph selGraph, ref object structParent, List<IGraph> selGraphs)
    {
      if (!Visible)
        return;

      GeomGroup group;
      AxGraph ag;

      // Children are searched before own items. A later hit replaces selGraph only if
      // GeomStruct.IsSmaller says so, so the smallest containing geometry in the tree wins, and on
      // a tie the earlier hit stays.
      foreach (KeyValuePair<string, GeomGroup> keyval in m_groups)
      {
        group = keyval.Value;
        if (group.Visible)
          group.SelectGraph(point, ref selGraph, ref structParent, selGraphs);
      }
      foreach (var item in m_items)
      {
        ag = item as AxGraph;
        // FillContains uses an absolute tolerance of 1.
        if (ag.Visible && ag.Type.Visible && ag.m_geom.FillContains(point, 1, ToleranceType.Absolute))
        {
          if (selGraph != null)
          {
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
          // Every containing graph is collected, whether or not it became selGraph; structParent
          // is the group owning the chosen graph.
          selGraphs.Add(ag);
        }
      }
    }

    /// <summary>
    /// Selektiert das übergeordnete Strukturbausteinobjekt mit der gewählten Objektkennung.
    /// </summary>
    /// <param name="oid">Objektkennung</param>
    /// <param name="selGraph">Gefundener Graph (passend zum Shortcut-Type)</param>
    /// <param name="structParent">Übergeordnetes Strukturbausteinobjekt</param>
    public bool FindGraph(string oid, ref IGraph selGraph, ref object structParent)
    {
      // Own items are matched by m_axId before children are searched depth-first, Visible flags
      // are ignored, and both ref arguments are left unchanged when nothing matches.
      bool find = false;
      AxGraph ag;
      foreach (var item in m_items)
      {
        ag = item as AxGraph;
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
        foreach (KeyValuePair<string, GeomGroup> keyval in m_groups)
        {
          find = keyval.Value.FindGraph(oid, ref selGraph, ref structParent);
          if (find) break;
        }
      }
      return find;
    }
    /// <summary>
    /// Macht die Listen mit den Geometrien und Graphen selectierbar.
    /// </summary>
    public void Sort()
    {
      // The order comes from AxGraph's default comparison and is applied recursively to every
      // child.
      m_items.Sort();
      foreach (KeyValuePair<string, GeomGroup> keyval in m_groups)
      {
        keyval.Value.Sort();
      }
    }

    #endregion Select-Methoden
    public void Clear()
    {
      // Children are cleared recursively before the dictionary drops them; the name, depth and
      // rectangle stay as they are.
      foreach (KeyValuePair<string, GeomGroup> keyval in m_groups)
        keyval.Value.Clear();
      m_groups.Clear();
      m_items.Clear();
      if (m_points != null)
        m_points.Clear();
    }
  }
 }
