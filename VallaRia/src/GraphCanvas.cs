/*
 * Provides a FrameworkElement that renders and hit-tests a collection of DrawingVisual children.
 * Those children are VisualElements, which carry a type tag, a data object, a linked visual and a
 * selection flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace VallaRia
{
    /// <summary>
    /// Data holds the model object, such as a Geo2dPoint for digit points and labels, and Link
    /// holds a companion visual, such as a point's label.
    /// </summary>
    public class VisualElement : DrawingVisual
    {
        public VisualType Type;
        public object Data;
        public object Link;
        public bool Selected;

        public VisualElement(VisualType type)
        {
            Type = type;
            Data = null;
            Link = null;
            Selected = false;
        }

        public VisualElement(VisualType type, object data)
        {
            Type = type;
            Data = data;
            Link = null;
            Selected = false;
        }
    }

    public class GraphCanvas : FrameworkElement
    {
        /// <summary>
        /// Created with this element as parent, so added visuals join its visual tree.
        /// </summary>
        public VisualCollection m_visuals;

        // Static constructor.
        static GraphCanvas()
        {
            // Create DefaultStyleKeyProperty metadata informing the property 
            // of the type the custom control owns.
            Type type = typeof(GraphCanvas);

            DefaultStyleKeyProperty.OverrideMetadata(
                type, new FrameworkPropertyMetadata(type));
        }

        public GraphCanvas()
        {
            m_visuals = new VisualCollection(this);
        }

        /// <summary>
        /// Filled behind the visuals, so that the whole canvas takes mouse input.
        /// </summary>
        public Brush Background { get; set; }

        protected override void OnRender(DrawingContext dc)
        {
            // Fills the full render size; with a null Background nothing is drawn.
            dc.DrawRectangle(Background, null, new Rect(RenderSize));
        }

        public VisualCollection Visuals
        {
            get
            {
                return m_visuals;
            }
        }

        public void AddVisual(VisualElement visual)
        {
            m_visuals.Add(visual);
        }

        public void InsertVisual(int index, VisualElement visual)
        {
            m_visuals.Insert(index, visual);
        }

        public void RemoveVisual(VisualElement visual)
        {
            m_visuals.Remove(visual);
        }

        public void RemoveVisuals(int startIndex, int length)
        {
            m_visuals.RemoveRange(startIndex, length);
        }

        /// <summary>
        /// This count and GetVisualChild let WPF render and hit-test the children in collection
        /// order, with later ones on top.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return m_visuals.Count;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= m_visuals.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return m_visuals[index];
        }
    }
}
