using System.Windows;
using System.Windows.Media;

namespace VallaRia
{
    /// <summary>
    /// The magnifier of the Digit window over the map bitmap; the map's pixel coordinates are the
    /// points' coordinates.
    /// </summary>
    public class DigitZoom : MapZoom
    {
        private DigitView m_view;
        public ShowSelectPkz ShowPkz;

        public DigitZoom(DigitView view) : base(view)
        {
            m_view = view;
        }

        protected override Matrix SourceMatrix { get { return m_view.Transform.Matrix; } }

        protected override Drawing ContentDrawing()
        {
            DrawingGroup group = new DrawingGroup();
            group.Children.Add(m_view.Image.Drawing);
            group.Transform = Transform;
            return group;
        }

        protected override Point ToZoom(Geo2dPoint gp)
        {
            return Transform.Transform(new Point(gp.Y, gp.X));
        }

        /// <summary>
        /// Marks the point in the magnifier; showPkz also shows its identifier.
        /// </summary>
        public void Select(VisualElement ve, bool showPkz)
        {
            DrawSelect(ve);
            if (showPkz && ShowPkz != null) ShowPkz(ve);
        }
    }
}
