/*
 * Declares shared delegate signatures and enumerations, none with behavior of its own. Two
 * delegates take three strings or return three integers through out parameters, one takes a
 * VisualElement, and the enums name search directions, graph and edit modes, text styles, line
 * types, angle units and reference states.
 */
using System.Windows;

namespace VallaRia
{
    public delegate bool PkzExist(string pkz0, string pkz1, string pkz2);
    public delegate void GetLastPkz(out int pkz0, out int pkz1, out int pkz2);
    public delegate void ShowSelectPkz(VisualElement ve);

    public enum SearchDirection
    {
        None,
        Start,
        Previous,
        Next,
        Last,
        Jump
    }

    public enum GraphState
    {
        None,
        Edit,
        PointSelect,
        AreaSelect,
        SideSelect,
        RectZoomIn, 
        RectZoomOut
    }

    public enum PointEditType
    {
        ShowProp,
        Append,
        Rename
    }

    public enum GrTextStyle
    {
        Normal,
        Bold,
        Italic,
        Underline,
        Strikeout
    }

    public enum RmLineType
    {
        Unknown,
        Follow,
        Orthogonal,
        Strecke,
        Flaeche
    }

    /// <summary>
    /// LandXmlObs.SetAngleUnit picks a member of this enum from the LandXML angularUnit text, with
    /// unknown for any text it does not match.
    /// </summary>
    public enum AngleUnit
    {
        radian = 0,
        grad = 1,
        degree = 2,
        dms = 3,
        unknown = 4
    }

    public enum RefState
    {
        None,
        Started,
        Translated,
        Transformed
    }
}
