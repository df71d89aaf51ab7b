using System.Windows;

namespace VallaRia
{
    /// <summary>
    /// A reference point on the map, in map pixel coordinates, and the geo point it is linked to.
    /// </summary>
    public class RefPoint
    {
        public Point Pos;
        public Geo2dPoint Link { get; set; }
        public IpEditState State;
        public VisualElement Visual;

        public RefPoint(Point pos)
        {
            Pos = pos;
            State = IpEditState.None;
        }
    }
}
