/*
 * Manages a WPF drawing canvas for geometric data. A MatrixTransform maps data coordinates to
 * canvas pixels with the y axis flipped upward, and four GraphBlock containers hold graphs, one
 * each for IpDataType AxObj, Curve, Point and Image. Draw refits the transform whenever TransValid
 * is false, and the Draw and TextOut methods here turn data geometry into canvas visuals. Pan and
 * zoom edit the matrix in place and keep m_pointTrans as a separate pixel offset for reference
 * point circles and labels. Selection, the found vertex and edit outlines each reuse one
 * VisualElement that is added to or removed from the canvas. Clear or InitDraw must run before new
 * content is loaded, because they empty every block and invalidate the transform.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Ipa
{
    public class GraphView
    {
        private GraphCanvas m_canvas;
        /// <summary>
        /// Maps data coordinates to canvas pixels. While TransValid is true this same instance is
        /// published through GraphData.CurrentTrans, and pan and zoom change its Matrix in place,
        /// so anything holding the instance sees the update.
        /// </summary>
        private MatrixTransform m_transform;
        /// <summary>
        /// Pixel offset added by panning since the transform was last rebuilt. Reference point
        /// circles and their labels carry it as their own transform, so a pan moves them without
        /// recomputing their centres. CalcuTransform and ScaleBy reset it to zero.
        /// </summary>
        private TranslateTransform m_pointTrans;
        private List<GraphBlock> m_grBlocks;
        private IGraph m_selected;
        private AxPoint m_selectPoint;
        private Gml_CurveSegment m_selectedSegment;
        public GraphContent Content;
        private VisualElement m_selectVisual;
        /// <summary>
        /// True while m_selectVisual is on the canvas, so ShowSelect adds it only once however
        /// often the selection is redrawn.
        /// </summary>
        private bool m_selectAdded;
        private VisualElement m_editVisual;
        /// <summary>
        /// Object whose geometry ShowAxObj loaded into the curve block. UpdateCurve reads it again,
        /// so it must be set before that call.
        /// </summary>
        public IGraph m_AxObj;
        private FoundPoint m_foundPt;
        private VisualElement m_foundPtVisual;
        private GraphBlock m_blockAxObj;
        private GraphBlock m_blockCurve;
        private GraphBlock m_blockPoint;
        private GraphBlock m_blockImage;
        private int m_AxObjPointCount;
        private int m_RefPointCount;
        /// <summary>
        /// Parent of every label visual made by TextOutRefPoint. Its transform is m_pointTrans, so
        /// the labels shift with each pan.
        /// </summary>
        private VisualElement m_textVisuals;
        private bool m_transValid;
        /// <summary>
        /// Bounds for M11, the x scale factor of m_transform. ScaleBy clamps to both bounds,
        /// CalcuTransform only to the minimum, and Scale and GetScaleRatio map 0..1 onto this
        /// range.
        /// </summary>
        private double m_minScale = 0.1;
        private double m_maxScale = 28;

        public GraphView(GraphCanvas canvas)
        {
            m_canvas = canvas;
            m_transform = new MatrixTransform();
            m_pointTrans = new TranslateTransform();

            m_grBlocks = new List<GraphBlock>();

            m_blockAxObj = new GraphBlock(IpDataType.AxObj, "AxObj");
            m_grBlocks.Add(m_blockAxObj);

            m_blockCurve = new GraphBlock(IpDataType.Curve, "Curve");
            m_grBlocks.Add(m_blockCurve);

            m_blockPoint = new GraphBlock(IpDataType.Point, "Point");
            m_grBlocks.Add(m_blockPoint);

            m_blockImage = new GraphBlock(IpDataType.Image, "Image");
            m_grBlocks.Add(m_blockImage);


            Content = GraphContent.None;
            m_selected = null;
            m_selectPoint = null;
            m_selectedSegment = null;
            m_AxObjPointCount = 0;
            m_RefPointCount = 0;

            m_textVisuals = new VisualElement(VisualType.RefPointText);
            m_textVisuals.Transform = m_pointTrans;

            m_selectVisual = new VisualElement(VisualType.Select);
            m_selectAdded = false;
            m_editVisual = new VisualElement(VisualType.Edit);
            m_foundPt = new FoundPoint();
            m_foundPtVisual = new VisualElement(VisualType.FoundPoint);
        }

        public GraphCanvas GrCanvas { get { return m_canvas; } }
        /// <summary>
        /// Setting true publishes m_transform through GraphData.CurrentTrans. Setting false
        /// withdraws it and makes the next Draw refit the view through CalcuTransform.
        /// </summary>
        public bool TransValid
        {
            get { return m_transValid; }
            set
            {
                m_transValid = value;
                if (m_transValid)
                {
                    GraphData.CurrentTrans = m_transform;
                }
                else
                {
                    GraphData.CurrentTrans = null;
                }
            }
        }
        public FoundPoint FoundPt
        {
            get { return m_foundPt; }
        }
        public Geometry SelectGeom
        {
            get
            {
                if (m_selected != null)
                {
                    return m_selected.GetGeometry();
                }
                else
                {
                    return null;
                }
            }
        }
        public Size RenderSize
        {
            get { return m_canvas.RenderSize; }
        }

        public MatrixTransform Transform
        {
            get { return m_transform; }
            set { m_transform = value; }
        }


        public void AddVisual(VisualElement visual)
        {
            m_canvas.AddVisual(visual);
        }
        public void InsertVisual(int index, VisualElement visual)
        {
            m_canvas.InsertVisual(index, visual);
        }

        public void RemoveVisual(VisualElement visual)
        {
            m_canvas.RemoveVisual(visual);
        }

        public void AddBitmap(string groupId, ImageGraph map)
        {
            m_blockImage.AddGraph(groupId, map);
        }

        public void LoadPoints(ListView lvPoints)
        {
            m_blockPoint.LoadPoints(lvPoints);
        }

        public void LoadPoints()
        {
            m_blockPoint.LoadPoints();
        }

        public void AddAxObj(string groupId, IGraph graph)
        {
            m_blockAxObj.AddGraph(groupId, graph);
        }

        public void AddPoint(string groupId, IGraph graph)
        {
            m_blockCurve.AddGraph(groupId, graph);
        }

        public void AddCurve(string groupId, IGraph graph)
        {
            m_blockCurve.AddGraph(groupId, graph);
        }

        public void RemoveCurve(string groupId, IGraph graph)
        {
            m_blockCurve.RemoveGraph(groupId, graph);
        }

        public void InitDraw(GraphContent type)
        {
            Clear();
            Content = type;
        }

        /// <summary>
        /// Seeds the result with the bounds of the first graph that has bounds, then passes it by
        /// ref to that same block's GraphMaxRect or PointMaxRect. Blocks are tried in the order
        /// AxObj, Curve, Point, Image. Curve is consulted only when the AxObj block has no items,
        /// and Image only when the Point block has none. With no usable bounds the result is a zero
        /// size rectangle at the origin.
        /// </summary>
        public Rect DataRect()
        {
            bool bAxObj = false;
            bool bCurve = false;
            bool bPoint = false;
            bool bImage = false;
            Rect ext = Rect.Empty;
            Rect rect;
            IGraph graph = null;
            if (m_blockAxObj.Items.Count > 0)
            {
                graph = m_blockAxObj.GetFirstGraphWithBounds();
                if (graph != null)
                {
                    rect = graph.Bounds;
                    if (!rect.IsEmpty)
                    {
                        ext = new Rect(rect.TopLeft, new Size(rect.Width, rect.Height));
                        bAxObj = true;
                    }
                }
            }
            else if (m_blockCurve.Items.Count > 0)
            {
                graph = m_blockCurve.GetFirstGraphWithBounds();
                if (graph != null)
                {
                    rect = graph.Bounds;
                    if (!rect.IsEmpty)
                    {
                        ext = new Rect(rect.TopLeft, new Size(rect.Width, rect.Height));
                        bCurve = true;
                    }
                }
            }

            if (ext.IsEmpty)
            {
                if (m_blockPoint.Items.Count > 0)
                {
                    // Like the AxObj and Curve branches, this one checks
                    // GetFirstGraphWithBounds for null.
                    graph = m_blockPoint.GetFirstGraphWithBounds();
                    rect = graph != null ? graph.Bounds : Rect.Empty;
                    if (!rect.IsEmpty)
                    {
                        ext = new Rect(rect.TopLeft, new Size(rect.Width, rect.Height));
                        bPoint = true;
                    }
                }
                else if (m_blockImage.Items.Count > 0)
                {
                    graph = m_blockImage.GetFirstGraphWithBounds();
                    rect = graph != null ? graph.Bounds : Rect.Empty;
                    if (!rect.IsEmpty)
                    {
                        ext = new Rect(rect.TopLeft, new Size(rect.Width, rect.Height));
                        bImage = true;
                    }
                }
            }

            if (ext.IsEmpty)
            {
                // Rect.Empty has infinite position and negative infinite size, so a zero size
                // rectangle at the origin is returned in its place.
                ext = new Rect(new Point(0, 0), new Size(0, 0));
            }

            if (bAxObj)
            {
                m_blockAxObj.GraphMaxRect(ref ext);
            }
            else if (bCurve)
            {
                m_blockCurve.GraphMaxRect(ref ext);
            }
            else if (bPoint)
            {
                m_blockPoint.PointMaxRect(ref ext);
            }
            else if (bImage)
            {
                m_blockImage.GraphMaxRect(ref ext);
            }
            return ext;
        }

        /// <summary>
        /// Fits the extent in GeomStruct.R0 into the canvas. The extent is centred, scaled
        /// uniformly to fit inside a 10 pixel margin, then mirrored vertically so data y grows
        /// upward on screen.
        /// </summary>
        public void CalcuTransform()
        {
            double ratio;
            double dist;
            double wScale;
            double margin = 10;
            // Rect is a struct, so widening ext below leaves GeomStruct.R0 untouched.
            Rect ext = GeomStruct.R0;
            Size size = RenderSize;
            Matrix mat;
            mat = new Matrix();

            mat.SetIdentity();
            // A zero width, as with a single point or a vertical line, would divide by zero in the
            // scale. It is widened to 200 units centred on the old X, so X 500 becomes the span
            // 400 to 600. Height is handled the same way.
            if (ext.Width == 0)
            {
                ext.Width = 200;
                ext.X -= ext.Width / 2;
            }
            if (ext.Height == 0)
            {
                ext.Height = 200;
                ext.Y -= ext.Height / 2;
            }

            // These offsets move the extent centre onto the canvas centre. For an 800 by 600
            // canvas and an extent with X 100 and width 1000, the x shift is 400 - 100 - 500 =
            // -200.
            dist = size.Width / 2 - ext.X - ext.Width / 2;
            ratio = size.Height / 2 - ext.Y - ext.Height / 2;
            mat.Translate(dist, ratio);
            // Largest uniform scale that keeps the extent inside the margins. For 800 by 600 and
            // an extent of 1000 by 500 it is min(780/1000, 580/500) = 0.78.
            wScale = Math.Min((size.Width - 2 * margin) / ext.Width, (size.Height - 2 * margin) / ext.Height);

            // For Curve content the scale is halved when the fitted extent would cover more than
            // half the canvas in both directions. With the numbers above, 780 > 400 and 390 > 300,
            // so the scale becomes 0.39.
            if (Content == GraphContent.Curve)
            {
                dist = size.Width - ext.Width * wScale;
                ratio = size.Height - ext.Height * wScale;
                if (dist < size.Width / 2 && ratio < size.Height / 2)
                {
                    wScale *= 0.5;
                }
            }

            // Only the lower bound applies here, so a very small extent can be fitted at a scale
            // above m_maxScale. ScaleAt keeps the canvas centre fixed, so the centring done above
            // survives the scaling.
            wScale = Math.Max(m_minScale, wScale);
            mat.ScaleAt(wScale, wScale, size.Width / 2, size.Height / 2);
            // Negating the y column and setting OffsetY to height minus itself gives y' = height -
            // y'old, a vertical mirror of the whole mapping, so data y increases upward.
            mat.M12 = -mat.M12;
            mat.M22 = -mat.M22;
            mat.OffsetY = size.Height - mat.OffsetY;
            m_transform.Matrix = mat;

            m_pointTrans.X = 0;
            m_pointTrans.Y = 0;
            // Going through TransValid publishes the transform and makes Draw skip refitting until
            // something invalidates it.
            TransValid = true;
        }

        /// <summary>
        /// Rebuilds every visual from scratch. It clears the canvas, refits if needed, prepares
        /// GeomStruct with the transform and the canvas rectangle, then draws AxObjData.AxGeom.
        /// Both point counters are zeroed after the pass.
        /// </summary>
        public void Draw()
        {
            m_canvas.Clear();
            if (!m_transValid)
            {
                CalcuTransform();
            }

            GeomStruct.PrepareDraw(m_transform, m_canvas, new Rect(0, 0, RenderSize.Width, RenderSize.Height));
            AxObjData.AxGeom.Draw();
            m_AxObjPointCount = 0;
            m_RefPointCount = 0;
        }


        public void RenderCurve()
        {
            m_blockCurve.Draw(this, false);
        }

        /// <summary>
        /// Each call creates a new VisualElement, optionally tagged with data, and appends it to
        /// the canvas. The geometry is drawn with whatever Transform it already has.
        /// </summary>
        public void DrawGeometry(VisualType vtype, Brush brush, Pen pen, Geometry geometry, object data)
        {
            VisualElement ve = new VisualElement(vtype, data);
            using (DrawingContext dc = ve.RenderOpen())
            {
                dc.DrawGeometry(brush, pen, geometry);
            }
            m_canvas.AddVisual(ve);
        }

        public void DrawGeometry(VisualType vtype, Brush brush, Pen pen, Geometry geometry)
        {
            DrawGeometry(vtype, brush, pen, geometry, null);
        }
        /// <summary>
        /// This overload assigns m_transform to the caller's geometry object itself, so geometry in
        /// data coordinates lands in the right place on screen.
        /// </summary>
        public void DrawGeometry(Brush brush, Pen pen, Geometry geometry)
        {
            geometry.Transform = m_transform;
            DrawGeometry(VisualType.Graph, brush, pen, geometry, null);
        }

        public void DrawDrawing(VisualType vtype, Drawing drawing)
        {
            VisualElement ve = new VisualElement(vtype);
            using (DrawingContext dc = ve.RenderOpen())
            {
                dc.DrawDrawing(drawing);
            }
            m_canvas.AddVisual(ve);
        }

        public void DrawDrawing(Drawing drawing)
        {
            DrawDrawing(VisualType.Bitmap, drawing);
        }

        /// <summary>
        /// Redraws into an existing visual without adding it to the canvas. The reusable selection,
        /// found point and edit visuals are drawn this way.
        /// </summary>
        public void DrawVisual(Brush brush, Pen pen, Geometry geometry, VisualElement ve)
        {
            using (DrawingContext dc = ve.RenderOpen())
            {
                dc.DrawGeometry(brush, pen, geometry);
            }
        }

        /// <summary>
        /// Null geometry is skipped. Outlines use the layer's line pen with no fill.
        /// </summary>
        public void DrawAxObj(GraphLayer layer, Geometry geom)
        {
            if (geom != null)
            {
                DrawGeometry(null, layer.LineDef.m_pen, geom);
            }
        }

        public void DrawAxObjPoint(GraphLayer layer, Geometry geom)
        {
            geom.Transform = m_transform;
            DrawGeometry(null, layer.PointDef.m_pen, geom);
            // The counter tracks AxObj points drawn during the current Draw pass.
            m_AxObjPointCount++;
        }

        /// <summary>
        /// Circles are moved to screen coordinates now and carry only m_pointTrans, so their radius
        /// stays in pixels at any zoom and a pan moves them by shifting m_pointTrans. For example,
        /// a centre that maps to (100,50) with m_pointTrans at (20,0) is stored as (80,50) and
        /// still shows at (100,50); a pan of 10 then shows it at (110,50). Other geometry takes the
        /// full transform and scales with zoom.
        /// </summary>
        public void DrawRefPoint(GraphLayer layer, Geometry geom)
        {
            if (geom is EllipseGeometry)
            {
                EllipseGeometry ellipse = geom as EllipseGeometry;
                Point center;
                m_transform.TryTransform(ellipse.Center, out center);
                center.X -= m_pointTrans.X;
                center.Y -= m_pointTrans.Y;
                ellipse.Center = center;
                geom.Transform = m_pointTrans;
            }
            else
            {
                geom.Transform = m_transform;
            }

            DrawGeometry(VisualType.Point, null, layer.PointDef.m_pen, geom);
            m_RefPointCount++;
        }

        /// <summary>
        /// Places the label 5 pixels right of and 7 pixels below the point's screen position. The
        /// label is collected in m_textVisuals rather than added to the canvas directly.
        /// </summary>
        public void TextOutRefPoint(FormattedText text, Point pnt)
        {
            Point pt;
            VisualElement ve = new VisualElement(VisualType.RefPointText);

            m_transform.TryTransform(pnt, out pt);
            pt.X += 5;
            pt.Y += 7;
            using (DrawingContext dc = ve.RenderOpen())
            {
                dc.DrawText(text, pt);
            }
            m_textVisuals.Children.Add(ve);
        }

        /// <summary>
        /// The image receives the current transform before its drawing is added as a Bitmap visual.
        /// </summary>
        public void DrawBitmap(GraphLayer layer, ImageGraph map)
        {
            map.Trans(m_transform);
            DrawDrawing(map.Drawing);
        }

        /// <summary>
        /// Pans by dx, dy screen pixels; Matrix.Translate appends the shift after the existing
        /// mapping, so it is in screen units at any zoom. m_pointTrans accumulates the same shift
        /// for circles and labels, images are re-transformed, and the found point marker is
        /// redrawn. Other content is not redrawn here. bHide calls GrCanvas.HideNoAxObjs first, and
        /// the busy flag is held for the duration.
        /// </summary>
        public void TranslateBy(double dx, double dy, bool bHide)
        {
            Matrix mat = m_transform.Matrix;


            GlobalData.SetBusy(true);
            if (bHide)
            {
                GrCanvas.HideNoAxObjs();
            }
            mat.Translate(dx, dy);
            m_transform.Matrix = mat;
            m_pointTrans.X += dx;
            m_pointTrans.Y += dy;
            ShowFoundPoint();

            if (m_blockImage.Items.Count > 0)
            {
                m_blockImage.TransImage(m_transform);
            }
            GlobalData.SetBusy(false);
        }

        /// <summary>
        /// ratio runs from 0 to 1 across min to max scale. Dividing by the current matrix M11
        /// turns the absolute target into a relative factor for ScaleBy.
        /// </summary>
        public void Scale(double ratio)
        {
            // Example: ratio 0.5 gives 0.1 + 27.9 * 0.5 = 14.05. With a current M11 of 2, the
            // relative factor passed on is 7.025.
            double wScale = m_minScale + (m_maxScale - m_minScale) * ratio;
            wScale /= m_transform.Matrix.M11;
            ScaleBy(wScale);
        }

        /// <summary>
        /// Zooms by a relative factor about the canvas centre, clamped so the resulting M11 stays
        /// between m_minScale and m_maxScale. With M11 at 20, a factor of 2 is cut to 28 / 20 =
        /// 1.4. A factor of exactly 1, including one clamped to 1 at a limit, does nothing; any
        /// other factor ends in a full redraw through Refresh.
        /// </summary>
        public void ScaleBy(double scale)
        {
            double minScale, maxScale;
            Matrix mat = m_transform.Matrix;

            minScale = m_minScale / mat.M11;
            maxScale = m_maxScale / mat.M11;
            if (scale < minScale)
            {
                scale = minScale;
            }
            else if (scale > maxScale)
            {
                scale = maxScale;
            }
            if (scale != 1)
            {
                mat.ScaleAt(scale, scale, RenderSize.Width / 2, RenderSize.Height / 2);
                GlobalData.SetBusy(true);
                GrCanvas.HideNoAxObjs();
                m_transform.Matrix = mat;

                // The pan offset is zeroed because the new matrix already contains all earlier
                // pans, and Refresh rebuilds the point visuals against it.
                m_pointTrans.X = 0;
                m_pointTrans.Y = 0;

                // GraphData receives the new M11 both as its scale and for its search radius,
                // which SelectInCurves uses for vertex search.
                GraphData.Scale = mat.M11;
                GraphData.ScaleSearchRadius(mat.M11);
                ShowFoundPoint();
                Refresh();
                GlobalData.SetBusy(false);
            }
        }

        /// <summary>
        /// Inverse of Scale: an M11 of 14.05 gives (14.05 - 0.1) / 27.9 = 0.5. A fit above
        /// m_maxScale from CalcuTransform gives a result above 1.
        /// </summary>
        public double GetScaleRatio()
        {
            return (m_transform.Matrix.M11 - m_minScale) / (m_maxScale - m_minScale);
        }

        /// <summary>
        /// Moves an existing circle to the point's current position using the same screen-minus-pan
        /// rule as DrawRefPoint. Any other geometry is left alone.
        /// </summary>
        public void RefreshRefPoint(Geometry geom, Gml_Point pnt)
        {
            if (geom is EllipseGeometry)
            {
                Point pt = new Point(pnt.x, pnt.y);
                EllipseGeometry ellipse = geom as EllipseGeometry;
                Point center;

                m_transform.TryTransform(pt, out center);
                center.X -= m_pointTrans.X;
                center.Y -= m_pointTrans.Y;
                ellipse.Center = center;
            }
        }

        /// <summary>
        /// Empties the label container and has the point block write all labels again.
        /// </summary>
        public void RedrawPointText()
        {
            m_textVisuals.Children.Clear();
            m_blockPoint.TextOut(this);
        }

        public bool IsCurveEmpty()
        {
            return m_blockCurve.Items.Count == 0;
        }

        public void StartDraw()
        {
            Draw();
        }

        /// <summary>
        /// Hit tests only the point block. On success m_selected holds the graph that was hit.
        /// </summary>
        public bool SelectInPoints(Point point)
        {
            bool result = false;
            if (m_blockPoint.Items.Count > 0)
            {
                result = m_blockPoint.SelectGraph(point, out m_selected);
            }
            return result;
        }

        /// <summary>
        /// Tries a vertex first: the click is turned into data coordinates and searched within
        /// GraphData.SearchRadius. A vertex hit is passed to GeomEditor and shows the found marker,
        /// yet the method still returns false. Only when no vertex is found is the curve block hit
        /// tested at the screen point, and a curve hit also records the clicked segment in
        /// m_selectedSegment.
        /// </summary>
        public bool SelectInCurves(Point point)
        {
            bool result = false;
            bool bInGeo = GeomEditor.CurrType == IpGeomType.Surface || GeomEditor.CurrType == IpGeomType.CurveCol;

            if (m_blockCurve.Items.Count > 0)
            {
                Point geoPoint;
                geoPoint = new Point();
                if (m_transform.Inverse.TryTransform(point, out geoPoint))
                {
                    if (m_blockCurve.FindPoint(geoPoint, GraphData.SearchRadius, ref m_foundPt))
                    {
                        GeomEditor.SetSelect(m_foundPt);
                        ShowFoundPoint();
                    }
                }

                if (!m_foundPt.IsFound)
                {
                    result = m_blockCurve.SelectGraph(point, out m_selected);
                    if (result)
                    {
                        if (m_selected is Gml_Curve)
                        {
                            Gml_Curve crv = m_selected as Gml_Curve;
                            m_selectedSegment = crv.Select(point, m_transform);
                            GeomEditor.SetSelect(crv);
                        }
                        else if (m_selected is Gml_Point)
                        {
                            GeomEditor.SetSelect(m_selected as Gml_Point);
                        }
                    }
                }
            }


            return result;
        }


        /// <summary>
        /// Clears any selection first. Only AxObj content is searched: single points first, in data
        /// coordinates, then graphs at the screen point, which may also fill structParent and
        /// selGraphs. A hit is highlighted.
        /// </summary>
        public bool Select(Point point, out object structParent, List<IGraph> selGraphs)
        {

            bool result = false;

            structParent = null;
            ClearSelect();
            if (Content == GraphContent.AxObj)
            {
                result = AxObjData.SelectPoint(m_transform.Inverse.Transform(point), out m_selectPoint);
                if (!result)
                {
                    AxObjData.AxGeom.SelectGraph(point, ref m_selected, ref structParent, selGraphs);
                    result = m_selected != null;
                }
            }

            if (result)
            {
                ShowSelect();
            }
            return result;
        }

        /// <summary>
        /// Finds a graph by id in AxObjData.AxGeom, makes its type visible, and brings it into
        /// view. If its point m_p0 lies off the canvas, the view pans to put it at the centre; if
        /// its diameter is below GeomStruct.Diameter, the view zooms in. ScaleBy refreshes on its
        /// own, so Refresh is called only when a pan happened without a zoom.
        /// </summary>
        public bool SelectById(string oid, out object structParent)
        {
            bool result = false;
            bool bRefresh = false;
            double extend = 0;

            structParent = null;
            ClearSelect();
            if (Content == GraphContent.AxObj)
            {
                if (AxObjData.AxGeom.FindGraph(oid, ref m_selected, ref structParent))
                {
                    AxGraph pGr = m_selected as AxGraph;
                    if (!pGr.Type.Visible)
                    {
                        pGr.Type.Visible = true;
                    }
                    if (pGr.m_diameter < GeomStruct.Diameter)
                    {
                        // Ratio of GeomStruct.Diameter to the object's diameter; 50 over 10 gives
                        // just over 5. ScaleBy still clamps this factor.
                        extend = GeomStruct.Diameter / pGr.m_diameter + 0.00000001;
                    }
                    result = true;
                }
            }
            if (result)
            {
                AxGraph pGr = m_selected as AxGraph;
                Size size = RenderSize;
                Point pnt = m_transform.Transform(pGr.m_p0);
                if (pnt.X < 0 || pnt.X > size.Width || pnt.Y < 0 || pnt.Y > size.Height)
                {
                    // Shift that moves m_p0's screen position to the canvas centre. Visuals are
                    // not hidden because a redraw is requested below.
                    TranslateBy(size.Width / 2 - pnt.X, size.Height / 2 - pnt.Y, false);
                    bRefresh = true;
                }
                if (extend > 0)
                {
                    ScaleBy(extend);
                }
                else if (bRefresh)
                {
                    Refresh();
                }

                ShowSelect();
            }
            return result;
        }

        /// <summary>
        /// Replaces any previous selection with the given graph and highlights it.
        /// </summary>
        public void Select(IGraph select)
        {
            ClearSelect();
            m_selected = select;
            ShowSelect();
        }

        /// <summary>
        /// A selected single point takes priority over a selected graph.
        /// </summary>
        public object Selected
        {
            get
            {
                if (m_selectPoint != null)
                {
                    return m_selectPoint;
                }
                else
                {
                    return m_selected;
                }
            }
        }

        public Gml_CurveSegment SelectedSegment
        {
            get
            {
                return m_selectedSegment;
            }
        }

        /// <summary>
        /// A selected point is marked by a red filled circle of 3 pixel radius at its screen
        /// position. A selected graph is stroked twice in the same visual: a 3 pixel white line
        /// under a 1.5 pixel blue dash of 4 on, 3 off. The visual is added to the canvas only the
        /// first time.
        /// </summary>
        public void ShowSelect()
        {
            bool bSelect = false;
            if (m_selectPoint != null)
            {
                Point pnt = new Point(m_selectPoint.X, m_selectPoint.Y);
                Pen pen = new Pen(System.Windows.Media.Brushes.Red, 1);
                EllipseGeometry circle = new EllipseGeometry(m_transform.Transform(pnt), 3, 3);
                DrawVisual(System.Windows.Media.Brushes.Red, pen, circle, m_selectVisual);
                bSelect = true;
            }
            else if (m_selected != null)
            {
                Pen pen;
                Geometry geom = m_selected.GetGeometry();
                using (DrawingContext dc = m_selectVisual.RenderOpen())
                {
                    pen = new Pen(System.Windows.Media.Brushes.White, 3);
                    dc.DrawGeometry(null, pen, geom);
                    pen = new Pen(System.Windows.Media.Brushes.Blue, 1.5);
                    pen.DashStyle = new DashStyle(new double[] { 4, 3 }, 0);
                    dc.DrawGeometry(null, pen, geom);
                }
                bSelect = true;
            }
            if (bSelect && !m_selectAdded)
            {
                AddVisual(m_selectVisual);
                m_selectAdded = true;
            }
        }

        /// <summary>
        /// Takes the highlight off the canvas only when a graph is selected, so a selected single
        /// point stays visible. The selection itself is kept.
        /// </summary>
        public void HideSelect()
        {
            if (m_selected != null)
            {
                RemoveVisual(m_selectVisual);
                m_selectAdded = false;
            }
        }

        /// <summary>
        /// Removes the highlight and forgets the point, graph and segment selection. Every
        /// selection path starts with this.
        /// </summary>
        public void ClearSelect()
        {
            RemoveVisual(m_selectVisual);
            m_selectAdded = false;
            m_selected = null;
            m_selectPoint = null;
            m_selectedSegment = null;
        }

        /// <summary>
        /// When a vertex is found, draws its symbol in blue at its screen position into the
        /// reusable visual and adds that visual to the canvas; otherwise removes the visual.
        /// TranslateBy and ScaleBy call this so the marker follows the view.
        /// </summary>
        public void ShowFoundPoint()
        {
            if (m_foundPt.IsFound)
            {
                Point pnt;
                pnt = new Point();
                if (m_transform.TryTransform(m_foundPt.Pt.Coord, out pnt))
                {
                    DrawVisual(System.Windows.Media.Brushes.Blue, new Pen(System.Windows.Media.Brushes.Blue, 1), m_foundPt.GetSymbol(pnt), m_foundPtVisual);
                    AddVisual(m_foundPtVisual);
                }
            }
            else
            {
                RemoveVisual(m_foundPtVisual);
            }
        }

        public void ClearFoundPoint()
        {
            RemoveVisual(m_foundPtVisual);
            m_foundPt.Clear();
        }


        /// <summary>
        /// Null geometry does nothing. Otherwise the outline is drawn with a 2 pixel white pen and
        /// the edit visual is added.
        /// </summary>
        public void ShowEdit(Geometry geom)
        {
            if (geom != null)
            {
                Pen pen = new Pen(System.Windows.Media.Brushes.White, 2);
                DrawVisual(null, pen, geom, m_editVisual);
                AddVisual(m_editVisual);
            }
        }

        public void ClearEdit()
        {
            RemoveVisual(m_editVisual);
        }

        /// <summary>
        /// Resets to an empty view: content None, the transform invalid so the next Draw refits, no
        /// selection or found point, no labels or AxObj, an empty canvas and every block emptied.
        /// </summary>
        public void Clear()
        {
            Content = GraphContent.None;
            TransValid = false;
            ClearSelect();
            ClearFoundPoint();
            m_textVisuals.Children.Clear();

            m_AxObj = null;
            m_canvas.Clear();
            foreach (GraphBlock block in m_grBlocks)
            {
                block.Clear();
            }
        }

        /// <summary>
        /// Converts a canvas point to data coordinates only while the transform is valid. Otherwise
        /// it returns false and leaves ptGeo unchanged.
        /// </summary>
        public bool TransPoint(Point ptWin, ref Point ptGeo)
        {
            bool result = false;
            if (TransValid)
            {
                result = m_transform.Inverse.TryTransform(ptWin, out ptGeo);
            }
            return result;
        }
        public void ShowPntIds()
        {
        }

        /// <summary>
        /// Invalidating the transform makes the following Draw refit the view to GeomStruct.R0.
        /// </summary>
        public void Maximize()
        {
            TransValid = false;
            Refresh();
        }

        public void Refresh()
        {
            Draw();
        }
        /// <summary>
        /// Replaces the view with one object's geometry. InitDraw clears everything and sets Curve
        /// content, which enables the halving in CalcuTransform. A point object adds its single
        /// point, and any other object adds each curve it collects; all of them go to the curve
        /// block under the group Curve.
        /// </summary>
        public void ShowAxObj(IGraph grAx)
        {
            List<IGraph> grLines = new List<IGraph>();
            InitDraw(GraphContent.Curve);
            m_AxObj = grAx;
            if (grAx.HasGeometry)
            {
                if (grAx.GeomType == IpGeomType.Point)
                {
                    Gml_Point pnt = grAx.GetPoint();
                    if (pnt != null)
                    {
                        AddCurve("Curve", pnt);
                    }
                }
                else
                {
                    grAx.CollectCurve(grLines);
                    foreach (IGraph cur in grLines)
                    {
                        AddCurve("Curve", cur);
                    }
                }
            }
            StartDraw();
        }

        /// <summary>
        /// Reloads the curves of m_AxObj and clears the selection, but leaves the transform valid
        /// so the current pan and zoom are kept. ShowAxObj must have set m_AxObj first.
        /// </summary>
        public void UpdateCurve()
        {
            List<IGraph> grLines = new List<IGraph>();
            m_blockCurve.Clear();
            ClearSelect();
            if (m_AxObj.HasGeometry)
            {
                if (m_AxObj.GeomType == IpGeomType.Point)
                {
                    Gml_Point pnt = m_AxObj.GetPoint();
                    if (pnt != null)
                    {
                        AddCurve("Curve", pnt);
                    }
                }
                else
                {
                    m_AxObj.CollectCurve(grLines);
                    foreach (IGraph cur in grLines)
                    {
                        AddCurve("Curve", cur);
                    }
                }
            }
            StartDraw();
        }

        public void DrawPrintRect(Size pr)
        {
        }
    }
}
