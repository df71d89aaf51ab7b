/*
 * Supplies the objects a map view draws: a raster image placed in geometry coordinates and
 * optionally rotated, a wrapper around a vector Geometry with an ordering value, DrawingVisual
 * elements tagged with a type, and two hosts for those elements, one inside the WPF visual tree
 * and one standalone for printing. ImageGraph and AxGraph both implement IGraph, but only AxGraph
 * carries a Geometry. ImageGraph is drawn through GraphView.DrawBitmap, and Trans moves and
 * resizes it whenever the view transform changes. GraphCanvas reports its VisualCollection to WPF
 * as its visual children, so any element added there is rendered over the canvas background.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Data.Common;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using CydaTo;

namespace Ipa
{
    // ************************************* GeomData
    public class ImageGraph : IGraph
    {
        /// <summary>
        /// Either the loaded bitmap or, for a nonzero angle, a rotated copy; every size below comes
        /// from its pixel dimensions.
        /// </summary>
        BitmapSource    m_imgSource;
        /// <summary>
        /// Starts as the requested top-left corner, but Init moves it down by the image height, so
        /// afterwards it holds the lower-left corner that Trans maps into view coordinates.
        /// </summary>
        Point           m_origin;
        double          m_scale;
        /// <summary>
        /// Placement in geometry coordinates; it is set only in Init and is what Bounds returns.
        /// </summary>
        Rect            m_rectMap;
        /// <summary>
        /// Trans rewrites this drawing's Rect in view coordinates; Rect is a value type, so
        /// m_rectMap keeps its geometry-coordinate value.
        /// </summary>
        ImageDrawing    m_drawMap;

        /// <summary>
        /// Places the image unrotated at (0,0), one geometry unit per pixel.
        /// </summary>
        public ImageGraph(string file) { Init(file, new System.Windows.Point(0,0), 1, 0); }
        public ImageGraph(string file, Point origin, double scale, double angle)
        {
            Init(file, origin, scale, angle);
        }
        void Init(string file, Point origin, double scale, double angle)
        {
            // Read the existing picture from the local file system and provide a reference.
            BitmapImage bitmap = new BitmapImage();
            bitmap = new BitmapImage();
            bitmap.BeginInit();
            // OnLoad decodes the whole file during EndInit, so the file is not held open after
            // construction.
            bitmap.CacheOption  = BitmapCacheOption.OnLoad;
            // A relative path is resolved against the process's current directory.
            bitmap.UriSource    = new Uri(System.IO.Path.GetFullPath(file), UriKind.Absolute);
            bitmap.EndInit();

            // The angle is in radians, because it goes straight to Math.Cos and Math.Sin in
            // RotateImage.
            if(angle == 0)
                m_imgSource = bitmap;
            else
            {
                m_imgSource = RotateImage(bitmap, angle);
            }

            m_origin    = origin;
            m_scale     = scale;
            // Example: a 200 x 100 pixel image at origin (10, 20) with scale 0.5 covers (10, 20)
            // to (110, 70).
            m_rectMap   = new Rect(m_origin.X, m_origin.Y, 
                                    m_imgSource.PixelWidth * m_scale, 
                                    m_imgSource.PixelHeight * m_scale);
            // With that example, m_origin becomes (10, 70).
            m_origin.Y  += m_rectMap.Height;
            m_drawMap   = new ImageDrawing(m_imgSource, m_rectMap);
        }
        public ImageDrawing Drawing
        {
            get { return m_drawMap; }
        }
        public BitmapSource Bitmap
        {
            get { return m_imgSource; }
        }
        public double Scale
        {
            get { return m_scale; }
        }
        /// <summary>
        /// The stored corner, transformed, becomes the rectangle's top-left. Width and height are
        /// multiplied by M11 alone, so the matrix's vertical scale and any rotation or skew terms
        /// do not change the size. Continuing the example with M11 = 2, the width becomes 200 * 0.5
        /// * 2 = 200.
        /// </summary>
        public void Trans(MatrixTransform trans)
        {
            double  scale;
            Point   pt;

            Rect rec = m_drawMap.Rect;
            trans.TryTransform(m_origin, out pt);
            rec.X = pt.X;
            rec.Y = pt.Y;
            scale = trans.Matrix.M11;
            rec.Width = m_imgSource.PixelWidth * m_scale * scale;
            rec.Height = m_imgSource.PixelHeight * m_scale * scale;
            m_drawMap.Rect = rec;
        }
        /// <summary>
        /// Rotates by inverse mapping. For each target pixel it takes the offset from the target
        /// centre, rotates that offset, adds the source centre and copies the source pixel found
        /// there, with no interpolation. The centres match: for a 100 x 50 source at π/2, target
        /// pixel (25, 50) reads source pixel (50, 25).
        /// </summary>
        public WriteableBitmap RotateImage(BitmapImage source, double angle)
        {
            double  Cos     = Math.Cos(angle);
            double  Sin     = Math.Sin(angle);
            double  Wp      = source.PixelWidth;
            double  Hp      = source.PixelHeight;
            double Wn, Hn;
            double x0, y0, x1, y1;

            // Length of one pixel in bytes.
            var bytesPerPixel   = (source.Format.BitsPerPixel + 7) / 8;
            var arr = new byte[bytesPerPixel];
            Int32Rect rOld      = new Int32Rect(0, 0, 1, 1);
            Int32Rect rNew      = new Int32Rect(0, 0, 1, 1);

            // Bounding box of the rotated image. For a 100 x 50 image at π/2 this is about 50 x
            // 100, and the casts below truncate it to whole pixels.
            Wn = (Wp * Math.Abs(Cos) + Hp * Math.Abs(Sin));
            Hn = (Wp * Math.Abs(Sin) + Hp * Math.Abs(Cos));

            // Keeps the source's format, DPI and palette, so the raw single-pixel bytes copied
            // below can be written without conversion.
            var target = new WriteableBitmap((int)Wn, (int)Hn, source.DpiX, source.DpiY, source.Format, source.Palette);
            for (int i = 0; i < target.PixelWidth; i++)
            {
                rNew.X = i;
                x0 = i - Wn / 2;
                for (int j = 0; j < target.PixelHeight; j++)
                {
                    rNew.Y = j;
                    y0 = j - Hn / 2;

                    x1 = (x0 * Cos + y0 * Sin) + Wp / 2;
                    y1 = (-x0 * Sin + y0 * Cos) + Hp / 2;
                    // The cast truncates toward zero, so a coordinate between -1 and 0 reads row
                    // or column 0 instead of being skipped.
                    rOld.X = (int)x1;
                    rOld.Y = (int)y1;
                    // Target pixels whose source lies outside the image, such as the corners of a
                    // rotated box, are never written.
                    if (rOld.X < 0 || rOld.X >= source.PixelWidth ||
                        rOld.Y < 0 || rOld.Y >= source.PixelHeight)
                    {
                        continue; // Skip if out of bounds
                    }

                    // Copies one pixel per call, with a stride of one pixel's bytes; arr is reused
                    // as the transfer buffer.
                    source.CopyPixels(rOld, arr, bytesPerPixel, 0);
                    target.WritePixels(rNew, arr, bytesPerPixel, 0);
                }
            }
            return target;
        }
        public IpGeomType GeomType
        {
            get { return IpGeomType.Image; }
        }
        /// <summary>
        /// An image has no vector geometry: HasGeometry is false and GetGeometry returns null.
        /// </summary>
        public bool HasGeometry
        {
            get { return false; }
        }
        public System.Windows.Media.Geometry GetGeometry() { return null; }
        // Bounds in Geometry Coordinates
        public Rect Bounds { get { return m_rectMap; } }
        // Display
        public void Draw(GraphView grView, bool selected) { grView.DrawBitmap(null, this); }
        /// <summary>
        /// Images add no tree entries, curves or point, so these members return null or do nothing.
        /// </summary>
        public TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent) { return null; }
        public TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type) { return null; }
        public void CollectCurve(List<IGraph> curves) { }
        public Gml_Point GetPoint() { return null; }
    }
    // ************************************* GeomData
    public class AxGraph : IGraph, IComparable<AxGraph>
    {
        public AxType               Type;
        public string               m_axId;
        public System.Windows.Media.Geometry 
                                    m_geom;
        public PreData              m_pre;
        /// <summary>
        /// Copied from pre.m_dp, or 0 when pre is null. CompareTo uses only this value, so sorting
        /// these objects orders them by it, ascending.
        /// </summary>
        public short                m_dp;
        public int                  m_diameter;         // Diameter of Geometry.Bounds
        public Point                m_p0;               // Center of Geometry.Bounds
        public bool                 Visible;

        /// <summary>
        /// geom must not be null, because the constructor reads its Bounds at once. m_diameter and
        /// m_p0 are computed only here and are not refreshed if m_geom is later replaced.
        /// </summary>
        public AxGraph(AxType type, string axId, System.Windows.Media.Geometry geom, PreData pre)
        {
            Type        = type;
            m_axId      = axId;
            m_geom      = geom;  
            m_pre       = pre;  
            m_dp        = (pre != null) ? pre.m_dp : (short)0;
            // The result of RectDiameter is truncated to int.
            m_diameter  = (int)GeomStruct.RectDiameter(m_geom.Bounds);
            // Example: bounds (0, 0, 10, 4) give a centre of (5, 2).
            m_p0        = new Point(m_geom.Bounds.X + m_geom.Bounds.Width / 2,  
                                    m_geom.Bounds.Y + m_geom.Bounds.Height / 2);
            Visible     = true;
        }
        public IpGeomType GeomType
        {
            get { return IpGeomType.Surface; }
        }
        public bool HasGeometry
        {
            get { return m_geom != null; }
        }
        public System.Windows.Media.Geometry GetGeometry() { return m_geom; }
        // Bounds in Geometry Coordinates
        public Rect Bounds { 
            // Clears the geometry's Transform before reading, so the result is in geometry
            // coordinates. As a side effect, any view transform set on the geometry is gone until
            // something sets it again.
            get { 
                m_geom.Transform = null; 
                return m_geom.Bounds; 
            }
        }
        // Display
        public void Draw(GraphView grView, bool selected)
        {
            // Draws nothing.
            return;
        }
        public TreeViewItem FillGeometry(TreeView tvGeometry, TreeViewItem parent) { return null; }
        public TreeViewItem NewGeometry(TreeView tvGeometry, TreeViewItem parent, string type) { return null; }
        public void CollectCurve(List<IGraph> curves) { }
        public Gml_Point GetPoint() { return null; }
        // **** Comparer
        public int CompareTo(AxGraph x)
        {
            return m_dp.CompareTo(x.m_dp);
        }
    }
    // ************************************ GraphElement
    public class VisualElement : System.Windows.Media.DrawingVisual
    {
        public VisualType           Type;       // application purpose
        public object               Data;       // AxGraph or GeomData
        public object               Link;       // Store whatever
        public bool                 Selected;

        /// <summary>
        /// Both constructors leave Link null and Selected false; this one also leaves Data null.
        /// </summary>
        public VisualElement(VisualType type)
        {
            Type    = type;
            Data    = null;
            Link    = null;
            Selected    = false;
        }
        public VisualElement(VisualType type, object data)
        {
            Type    = type;
            Data    = data;
            Link    = null;
            Selected    = false;
        }
    }
    // ******************************************** GraphElement
    public class GraphCanvas : System.Windows.FrameworkElement, IVisualData
    {
        /// <summary>
        /// Created with this canvas as parent, so added visuals join this element's visual tree.
        /// </summary>
        public VisualCollection     m_visuals;

        static GraphCanvas()
        {
            Type type = typeof(GraphCanvas);
            // Makes the element look up a default style keyed by GraphCanvas itself instead of by
            // FrameworkElement.
            DefaultStyleKeyProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(type));
        }
        public GraphCanvas()
        {
            m_visuals           = new VisualCollection(this);
        }
        public void RemoveTransform(AxGraph graph)
        {
            if (graph == null)
                return;

            // GetGeometry is expected to return a geometry here. Clearing its transform puts it
            // back in geometry coordinates.
            graph.GetGeometry().Transform = null;
        }
        /// <summary>
        /// Filled behind the visuals, so that the whole canvas takes mouse input.
        /// </summary>
        public Brush Background { get; set; }

        protected override void OnRender(DrawingContext dc)
        {
            // RenderSize covers the whole laid-out element; a null Background draws nothing.
            dc.DrawRectangle(Background, null, new Rect(RenderSize));
        }

        public VisualCollection Visuals
        {
            get { return m_visuals; }
        }

        // keep track of visuals
        public void AddVisual(VisualElement visual)
        {
            m_visuals.Add(visual);
        }
        public void InsertVisual(Int32 index, VisualElement visual)
        {
            m_visuals.Insert(index, visual);
        }
        public void RemoveVisual(VisualElement visual)
        {
            m_visuals.Remove(visual);
        }
        public void RemoveVisuals(Int32 startIndex, Int32 length)
        {
            m_visuals.RemoveRange(startIndex, length);
        }
        /// <summary>
        /// Hides matching elements by setting Opacity to 0 rather than removing them, so the
        /// indices used by InsertVisual and RemoveVisuals(start, length) stay the same. Every child
        /// is expected to be a VisualElement.
        /// </summary>
        public void RemoveVisuals(VisualType vtype)
        {
            VisualElement element;

            foreach (Visual visual in m_visuals)
            {
                element = visual as VisualElement;
                if(element.Type == vtype)
                    element.Opacity = 0;
            }
        }
        /// <summary>
        /// Uses the same hiding approach, keeping only AxObj and SelectGeom elements visible;
        /// nothing in this class sets Opacity back.
        /// </summary>
        public void HideNoAxObjs()
        {
            VisualElement element;

            foreach (Visual visual in m_visuals)
            {
                element = visual as VisualElement;
                if (element.Type != VisualType.AxObj && element.Type != VisualType.SelectGeom)
                    element.Opacity = 0;
            }
        }
        public void Clear()
        {
            m_visuals.Clear();
        }

        // specify the visuals I have
        protected override int VisualChildrenCount
        {
            // WPF walks the children through this count and GetVisualChild, which is how the
            // collection's visuals get rendered.
            get { return m_visuals.Count; }
        }

        // provide desired visual
        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= m_visuals.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return m_visuals[index];
        }
    }
    // ******************************************** Printing
    public class PrintCanvas : IVisualData
    {
        /// <summary>
        /// Collects elements in a standalone ContainerVisual rather than in a FrameworkElement; the
        /// container is exposed through Visuals.
        /// </summary>
        ContainerVisual m_visuals;

        public PrintCanvas()
        {
            m_visuals           = new ContainerVisual();
        }
        public void AddVisual(VisualElement visual) { m_visuals.Children.Add(visual); }
        public void Clear() { m_visuals.Children.Clear(); }

        public ContainerVisual Visuals
        {
            get { return m_visuals; }
        }
    }
}
