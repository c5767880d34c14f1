/*
 * Stands in for a group item without drawing anything of its own. It offers no control points or
 * selection indicators and reports a fixed 1 by 1 rectangle at the origin as its bounds. It
 * ignores geometry changes, so the control location taken from those bounds in the constructor
 * stays at (0, 0).
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering
{
    public class GroupDrawingItemRenderer : DrawingItemRendererBase
    {
        private readonly GroupDrawingDocumentItem document;

        public GroupDrawingItemRenderer(GroupDrawingDocumentItem document, IDrawingPageRenderer pageRenderer)
            : base(document, pageRenderer)
        {
            DrawingItem = document;
            this.document = document;
            ControlLocation = GetBounds().TopLeft;
        }

        public override ControlPointData[] ControlPoints => new ControlPointData[0];

        public override DrawingDocumentItem DrawingItem { get; }

        public override SelectionIndicatorPrimitive[] SelectionIndicators => new SelectionIndicatorPrimitive[0];

        public override Rect GetBounds()
        {
            return new Rect(0, 0, 1, 1);
        }

        public override void OnGeometryChanged(bool invalidate)
        {
        }
    }
}
