/*
 * Defines drawing styles for points, lines and text, groups them into named layers, and keeps a
 * static registry of those layers in GraphData. The first use of GraphData runs its static
 * constructor. That constructor builds the fixed layers, then reads the style file and adds one
 * layer per style element, keyed by a number looked up from its target name. GetAxLayer resolves a
 * name, or an object's type name, to a layer and falls back to DefaultLayer. Point and line styles
 * round-trip through XML via XmlObj, and CreateAxStyles writes a starter style file in the shape
 * LoadStyle reads.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using CydaTo;
using Ipa;
using System.Xml.Linq;
using System.Collections.Generic;

namespace Ipa
{
public class GrPointDef : IXmlObj
{
    public Color                m_color;
    public GrPointType          m_type;
    public int                  m_size;
    public bool                 m_solid;
    /// <summary>
    /// Both are rebuilt by Init from m_color; the pen is always 1 wide, and neither is frozen.
    /// </summary>
    public Pen                  m_pen;
    public SolidColorBrush      m_brush;

    /// <summary>
    /// Cached symbol builder. Init resets it to null, so the next GetSymbol builds one from the
    /// current type and fill setting.
    /// </summary>
    public PointSymbol          m_symbol;

    public GrPointDef()
    {
        m_color = Colors.Black;
        m_type  = GrPointType.Circle;
        m_size  = 4;
        m_solid = false;

        Init();
    }
    public GrPointDef(Color color, GrPointType type, int size, bool solid)
    {
        m_color = color;
        m_type  = type;
        m_size  = size;
        m_solid = solid;

        Init();
    }
    /// <summary>
    /// Must run after any change to the public fields, because the brush, pen and symbol are
    /// derived from them and are not updated otherwise.
    /// </summary>
    public void Init()
    {
        m_brush   = new SolidColorBrush(m_color);
        m_pen       = new Pen(m_brush, 1);
        m_symbol    = null;
    }
    /// <summary>
    /// m_size goes to PointSymbol unchanged as the size argument, together with x and y as a Point.
    /// </summary>
    public Geometry GetSymbol(double x, double y)   // Log Coordinates
    {
        double dphys    = m_size;

        if (m_symbol == null)
            m_symbol    = new PointSymbol(m_type, m_solid);

        return m_symbol.GetSymbol(new Point(x, y), dphys);
    }

    #region IXmlObj Members

    public XElement ToXml(string name)
    {
        // The sequence Init, then the Add calls, then Xml all goes through the static XmlObj, so
        // these steps belong together in this order.
        XmlObj.Init(name, this);
        XmlObj.AddColor("Color", m_color);
        XmlObj.AddEnum("Type", m_type);
        XmlObj.AddInt("Size", m_size);
        XmlObj.AddBool("Solid", m_solid);
        return XmlObj.Xml;
    }

    public void FromXml(XElement xe)
    {
        XmlObj.Init(xe);
        m_color  = XmlObj.GetColor("Color");
        // The enum type comes from the current value's runtime type, so this reads a GrPointType.
        m_type   = (GrPointType)XmlObj.GetEnum(m_type.GetType(), "Type");
        m_size   = XmlObj.GetInt("Size");
        m_solid  = XmlObj.GetBool("Solid");

        // Rebuilds the brush and pen and drops the cached symbol, so the loaded values take
        // effect.
        Init();
    }

    #endregion
    public void Draw(DrawingContext drc, double x, double y)
    {
        // Non-solid symbols are only outlined, because a null brush leaves the inside unfilled.
        Brush brush = (m_solid) ? m_brush : null;

        drc.DrawGeometry(brush, m_pen, GetSymbol(x, y));
    }

}   // End Class GrPointDef
public class GrLineDef
{
    public Color                m_color;
    public System.Windows.Media.DashStyle                m_type;
    public double               m_width;
    public Pen                  m_pen;
    public SolidColorBrush      m_brush;

    public GrLineDef()
    {
        m_color     = Colors.Green;
        m_type      = System.Windows.Media.DashStyles.Solid;
        m_width     = 1;
        Init();
    }
    public GrLineDef(Color color, System.Windows.Media.DashStyle style, double width)
    {
        m_color     = color;
        m_type      = style;
        m_width     = width;

        Init();
    }
    /// <summary>
    /// Always builds new objects, because frozen brushes and pens cannot be modified. To change
    /// colour or dash style later, set the fields and call Init again.
    /// </summary>
    public void Init()
    {
        m_brush = new SolidColorBrush(m_color);
        m_pen = new Pen(m_brush, 1);
        m_pen.DashStyle = m_type;
        m_brush.Freeze();           // Dramatically improve performance
        m_pen.Freeze();
    }
    /// <summary>
    /// Unknown or null text falls back to Solid. The five names match DashTo, so a written style
    /// reads back the same.
    /// </summary>
    public System.Windows.Media.DashStyle DashFrom(string x)
    {
        if (x == "Solid")
            return DashStyles.Solid;
        if (x == "Dash")
            return DashStyles.Dash;
        if (x == "Dot")
            return DashStyles.Dot;
        if (x == "DashDot")
            return DashStyles.DashDot;
        if (x == "DashDotDot")
            return DashStyles.DashDotDot;

        return DashStyles.Solid;
    }
    /// <summary>
    /// Matches with ==, so only the five DashStyles values are recognised; any other DashStyle is
    /// written as Solid.
    /// </summary>
    public string DashTo(System.Windows.Media.DashStyle x)
    {
        if (x == DashStyles.Solid)
            return "Solid";
        if (x == DashStyles.Dash)
             return "Dash";
        if (x ==  DashStyles.Dot)
             return "Dot";
        if (x ==  DashStyles.DashDot)
            return "DashDot";
        if (x ==  DashStyles.DashDotDot)
            return "DashDotDot";

        return "Solid"; 
    }

    #region IXmlObj Members

    /// <summary>
    /// The element is always named Line, which is the child name LoadStyle looks for.
    /// </summary>
    public XElement ToXml()
    {
        XmlObj.Init("Line");
        XmlObj.AddColor("Color", m_color);
        XmlObj.AddStr("Type", DashTo(m_type));
        XmlObj.AddFloat("Width", m_width, 2);
        return XmlObj.Xml;
    }

    public void FromXml(XElement xe)
    {
        XmlObj.Init(xe);
        m_color  = XmlObj.GetColor("Color");
        m_type   = DashFrom(XmlObj.GetStr("Type"));
        m_width  = XmlObj.GetFloat("Width");

        Init();
    }

    #endregion
}   // End Class GrLineDef
public class GrTextDef
{
    public Color                m_color;
    public string          m_fontName;
    public GrTextStyle     m_style;
    public int          m_size;

    public Typeface             m_typeface;
    public SolidColorBrush      m_brush;

    public GrTextDef()
    {
        m_color         = Colors.Black;
        m_fontName      = "Tahoma";
        m_style         = GrTextStyle.Normal;
        m_size          = 8;
        Init();
    }
    public GrTextDef(Color color, string fontname, GrTextStyle style, int size)
    {
        m_color     = color;
        m_fontName  = fontname;
        m_style     = style;
        m_size      = size;

        Init();
    }
    /// <summary>
    /// Bold and Italic are exclusive: each sets only the weight or only the slant, and every other
    /// style value keeps normal weight and upright slant.
    /// </summary>
    public void Init()
    {
        FontStyle fstyle        = FontStyles.Normal;
        System.Windows.FontWeight fweight = System.Windows.FontWeights.Normal;
        switch (m_style)
        {
             case GrTextStyle.Bold:
                  fweight   = System.Windows.FontWeights.Bold;
                  break;
            case GrTextStyle.Italic:
                  fstyle    = System.Windows.FontStyles.Italic;
                  break;
        }
        m_typeface      = new System.Windows.Media.Typeface(new FontFamily(m_fontName), 
                                                fstyle, fweight, FontStretches.Normal);
        m_brush     = new SolidColorBrush(m_color);
    }
    public FormattedText FormatText(string text)
    {
        // Uses the current culture, left-to-right flow and m_size as the em size in
        // device-independent units; a new object is built on every call.
        FormattedText   ftext = new FormattedText(text, System.Globalization.CultureInfo.CurrentCulture,
                                FlowDirection.LeftToRight, m_typeface, m_size, m_brush);
        
        return ftext;
    }
}   // End Class GrTextDef
public class GraphLayer
{
    public int              Id;
    public string           Name;
    public GrPointDef       PointDef;
    public GrLineDef        LineDef;
    public GrTextDef        TextDef;
    public bool             Visible;

    /// <summary>
    /// Any def may be null. PointGeometry needs PointDef and FormatText needs TextDef, and several
    /// layers in GraphData are built without a TextDef or without a LineDef.
    /// </summary>
    public GraphLayer(int id, string name, GrPointDef pointDef, GrLineDef lineDef, GrTextDef textDef)
    {
        Id          = id;
        Name        = name;
        PointDef    = pointDef;
        LineDef     = lineDef;
        TextDef     = textDef;
        Visible     = true;
    }
    public Geometry PointGeometry(double x, double y)   // Log Coordinates
    {
        return PointDef.GetSymbol(x, y);
    }
    public FormattedText FormatText(string text)        // Log Coordinates
    {
        return TextDef.FormatText(text);
    }
}   // End Class GraphLayer
public static class GraphData
{
    public const int MAX_BS          = 10;
    public const int MAX_PAT         = 10;
    public const int MAX_PE          = 2;
    public const int MAX_MESS        = 15;
    public const int MIN_ZOOM_SIZE   = 50;
    public const int MAX_ZOOM_SIZE   = 100;
    public const int MIN_ZOOM_FACTOR = 1;       // Undo Zoom exponent
    public const int MAX_ZOOM_FACTOR = 3;

    /// <summary>
    /// Initialized before the static constructor body runs, so LoadStyle can add to it. Keys are
    /// layer names: the number strings from LoadStyle, Gml_Point, or names passed to AddLayer.
    /// </summary>
    public static Dictionary<string, GraphLayer>    Layers      = new Dictionary<string, GraphLayer>();
    public static Rect              RectNull        = new Rect(0, 0, 0, 0);
    public static GraphLayer        DefaultLayer;
    public static GraphLayer        SelectLayer;
    public static GraphLayer        PointLayer;
    public static GraphLayer        Gml_Point_Layer;

    public static GraphLayer AX_PunktOrt_AG_Layer;
    public static GraphLayer AX_PunktOrt_AU_Layer;
    public static GraphLayer AX_PunktOrt_TA_Layer;
    public static Pen               SelectPen       = new Pen(System.Windows.Media.Brushes.Transparent, 4);
    /// <summary>
    /// Starts at 5, the value ScaleSearchRadius gives for scale 1.
    /// </summary>
    public static double            SearchRadius    = 5;
    public static MatrixTransform   CurrentTrans;       // Former trans for search radius, current for redraw

    /// <summary>
    /// Shared fallbacks: every style element without a Point or Line child gets these same
    /// instances, so changing one alters all such layers.
    /// </summary>
    static GrPointDef               m_defaultPoint;
    static GrLineDef                m_defaultLine;
    public static double            Scale           = 1;

    #region Styles

    /// <summary>
    /// Order matters, because the default defs are created before LoadStyle uses them. Of the fixed
    /// layers only Gml_Point goes into Layers; the others are reached through their fields and are
    /// not found by name unless added later.
    /// </summary>
    static     GraphData()
    {
        DefaultLayer    =   new GraphLayer(0, "Default",
                                           new GrPointDef(Colors.RoyalBlue,
                                                  GrPointType.Rectangle, 4, false),
                                           new GrLineDef(Colors.Gray, System.Windows.Media.DashStyles.Solid, 0.1),
                                           new GrTextDef(Colors.Black, "Arial", GrTextStyle.Normal,8));

        SelectLayer     =   new GraphLayer(1, "Select",
                                           new GrPointDef(Colors.DarkBlue,
                                                  GrPointType.Cross, 4, false),
                                           new GrLineDef(Colors.Red, System.Windows.Media.DashStyles.Dash, 3),
                                           null);
        PointLayer      =   new GraphLayer(2, "RefPoint",
                                           new GrPointDef(Colors.Green,
                                                  GrPointType.Circle, 1, true),
                                           new GrLineDef(Colors.Green, System.Windows.Media.DashStyles.Solid, 0.1),
                                           new GrTextDef(Colors.Blue, "Tahoma", GrTextStyle.Normal, 10));
        PointLayer.Visible = true;
        Gml_Point_Layer      =   new GraphLayer(3, "Gml_Point",
                                           new GrPointDef(Colors.Red,
                                                  GrPointType.Circle, 4, false),
                                           new GrLineDef(Colors.DarkBlue, System.Windows.Media.DashStyles.Solid, 0.1),
                                           null);

        Layers.Add("Gml_Point", Gml_Point_Layer);

        AX_PunktOrt_AG_Layer =   new GraphLayer(4, "AX_PunktOrt_AG",
                                           new GrPointDef(Colors.Blue,
                                                  GrPointType.Circle, 3, false),
                                           null,
                                           null);

        AX_PunktOrt_AU_Layer =   new GraphLayer(5, "AX_PunktOrt_AU",
                                           new GrPointDef(Colors.Blue,
                                                  GrPointType.Circle, 3, true),
                                           null,
                                           null);

        AX_PunktOrt_TA_Layer =   new GraphLayer(6, "AX_PunktOrt_TA",
                                           new GrPointDef(Colors.Gray,
                                                  GrPointType.Circle, 3, true),
                                           null,
                                           null);

        m_defaultPoint      = new GrPointDef(Colors.Red, GrPointType.Triangle, 3, false);
        m_defaultLine       = new GrLineDef(Colors.Red, System.Windows.Media.DashStyles.Solid, 2);

        // An exception escaping LoadStyle, such as a missing style file, leaves GraphData
        // uninitialized. Every later access then throws TypeInitializationException.
        LoadStyle();
    }
    static void LoadStyle()
    {
        // Layer ids for loaded styles start at MAX_ZOOM_SIZE, which is 100, and rise by one for
        // each added layer.
        int         i   = GraphData.MAX_ZOOM_SIZE;
        int         axNo;
        string      name;
        XElement    xe;

        GrPointDef  pDef;
        GrLineDef   lDef;

        XDocument xmlGraphs = XDocument.Load(GlobalData.GraphStyleFile);
        foreach (XElement x in xmlGraphs.Root.Elements())
        {
            lDef    = null;
            pDef    = null;

            XmlObj.Init(x);
            name    = XmlObj.GetStr("Target");
            // The layer key is the number returned for the Target name, turned into a string, not
            // the name itself.
            axNo    = AxTypeData.GetAxNo(name);

            // A failure partway keeps whatever was already assigned. If reading the Line child
            // fails, lDef is the new, partly read GrLineDef and pDef stays null, and the layer is
            // still added below after the message is shown.
            try
            {

                xe      = x.Element("Line");
                if (xe != null)
                {
                    lDef    = new GrLineDef();
                    lDef.FromXml(xe);
                }
                else
                {
                    lDef    = m_defaultLine;
                }

                xe      = x.Element("Point");
                if (xe != null)
                {
                    pDef    = new GrPointDef();
                    pDef.FromXml(xe);
                }
                else
                {
                    pDef    = m_defaultPoint;
                }
            }
            catch (System.Exception e)
            {
                string msg  = e.Message + "\nTaget: " + name;
                MessageBox.Show(msg);
            }
            if(lDef != null || pDef != null)
            {
                GraphLayer  gLayer  = new GraphLayer(i++, axNo.ToString(), pDef, lDef, null);
                // Dictionary.Add throws on a duplicate key, and this line is outside the try. Two
                // styles that resolve to the same number therefore end the static constructor with
                // an exception.
                Layers.Add(axNo.ToString(), gLayer);
            }
        }
    }
    /// <summary>
    /// Keyed by layer.Name; adding a name already present throws ArgumentException.
    /// </summary>
    public static void AddLayer(GraphLayer layer)
    {
        Layers.Add(layer.Name, layer);
    }
    public static GraphLayer AddLayer(int id, string name, GrPointDef point, GrLineDef line)
    {
        GraphLayer  layer   = new GraphLayer(id, name, point, line, null);
        GraphData.AddLayer(layer);
        return layer;
    }
    public static void RemoveLayer(GraphLayer layer)
    {
        // Removing a name that is not present does nothing.
        Layers.Remove(layer.Name);
    }
    #endregion
    #region Layers

    /// <summary>
    /// Unknown names get DefaultLayer, so the result is never null.
    /// </summary>
    public static GraphLayer GetAxLayer(string name)
    {
        GraphLayer  layer   = null;
        if (!Layers.TryGetValue(name, out layer))
        {
            layer   = DefaultLayer;
        }
        return layer;
    }
    public static GraphLayer GetAxLayer(object obj)
    {
        GraphLayer  layer   = null;
        // Looks up the runtime type's simple name, without its namespace.
        System.Type type    = obj.GetType();
 
        if (!Layers.TryGetValue(type.Name, out layer))
        {
            layer   = DefaultLayer;
        }

        return layer;
    }
    /// <summary>
    /// A selected object always gets SelectLayer and leaves layer untouched. Otherwise the first
    /// lookup is stored in the caller's variable and reused: with layer null and selected false,
    /// the type lookup runs once, and later calls passing the same variable skip it.
    /// </summary>
    public static GraphLayer GetAxLayer(object obj, bool selected, ref GraphLayer layer)
    {
        if (selected)
        {
            return SelectLayer;
        }
        else if (layer == null)
        {
            layer = GetAxLayer(obj);
        }
        return layer;
    }
    #endregion
    #region Search

    // It depends on zoom scale
    public static void ScaleSearchRadius(double scale)
    {
        // Divides the fixed 5 by the zoom scale: scale 2 gives 2.5, scale 0.5 gives 10, and scale
        // 0 gives infinity.
        SearchRadius = 5 / scale;
    }
    #endregion
    #region Utility

    // Create style file for catalog
    public static void CreateAxStyles()
    {
        // Calling this runs GraphData's static constructor first, so the current style file must
        // still load. The method then overwrites that same file.
        string          name;

        // One shared green line style goes into every generated entry, and no Point child is
        // written, so on the next load those layers get m_defaultPoint.
        GrLineDef       lDef    = new GrLineDef(Colors.Green, System.Windows.Media.DashStyles.Solid, 0.1);


        XDocument   xDoc    = new XDocument(new XElement("Graph_Style"));
        XElement    xStyle;
        // Matches on the local name only, so Element tags in any XML namespace count.
        foreach (XElement xe in XDocument.Load(GlobalData.AlkisDefFile).Descendants().Where(o => o.Name.LocalName == "Element"))
        {
            name    = Alkis.Attribute(xe, "Name");
            // Only names whose created object implements IGraph get a style; a null result also
            // fails this check.
            if (AxObjCreation.Create(name, null) as IGraph != null)
            {
                // Writes Target as an attribute plus a Line child, the shape LoadStyle reads back.
                xStyle  = new XElement("Style", new XAttribute("Target", name));
                xStyle.Add(lDef.ToXml());
                xDoc.Root.Add(xStyle);
            }
        }
        xDoc.Save(GlobalData.GraphStyleFile);
    }
    #endregion
}
}
