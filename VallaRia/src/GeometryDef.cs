/*
 * Declares enumerations for kinds of visual elements, shapes of a selection geometry and edit
 * states.
 */
using System.Windows;

namespace VallaRia
{
    /// <summary>
    /// Stored as a byte, so the enum holds at most 256 values; IpEditState uses byte the same way.
    /// </summary>
    public enum VisualType : byte
    {
        Bitmap,
        PointGroup,
        DigitPoint,
        PointText,
        ZoomDevice,
        ZoomPoints,
        SelectPoint,
        SelectGeom,
        HelpGeom,
        Digit,
        DigitText,
        GeoMap,
        GeoPoint,
        RefLine,
        RefPoint,
        Select,
        VisualContainer
    }

    public enum SelectGeometryType
    {
        None,
        Rectangle,
        Circle,
        Polyline
    }

    public enum IpEditState : byte
    {
        None,
        New,
        Append,
        Edit,
        Delete
    }
}
