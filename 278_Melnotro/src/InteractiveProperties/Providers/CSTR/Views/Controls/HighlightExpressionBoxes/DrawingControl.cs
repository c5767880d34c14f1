/*
 * Hosts a single DrawingVisual as this element's only visual child, so callers can repaint it by
 * opening a drawing context on it instead of overriding OnRender.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace InteractiveProperties.Providers.CSTR.Views.Controls.HighlightExpressionBoxes
{
    public class DrawingControl : FrameworkElement
    {
        private readonly VisualCollection visuals;
        private readonly DrawingVisual visual;

        public DrawingControl()
        {
            this.visual = new DrawingVisual();
            this.visuals = new VisualCollection(this)
            {
                this.visual
            };
        }

        /// <summary>
        /// Each call opens the visual for rendering and replaces what it drew before; the caller
        /// must close the returned context before the new content shows.
        /// </summary>
        public DrawingContext GetContext()
        {
            return this.visual.RenderOpen();
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return this.visuals.Count;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= this.visuals.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            return this.visuals[index];
        }
    }
}
