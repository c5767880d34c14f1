using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.BlockObjects;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Parameters;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using System;
using System.Windows;


namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering
{
    /// <summary>
    /// Provides the render for <see cref="LinkedComponentDocumentItem"/> item.
    /// </summary>
    public sealed class LinkedComponentDrawingItemRenderer : DrawingItemRendererBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkedComponentDrawingItemRenderer"/> class.
        /// </summary>
        /// <param name="linkedComponent">The linked component.</param>
        /// <param name="pageRenderer">The page renderer.</param>
        public LinkedComponentDrawingItemRenderer(LinkedComponentDocumentItem linkedComponent, IDrawingPageRenderer pageRenderer)
            : base(linkedComponent, pageRenderer)
        {
            // No event subscriptions are made here, so Dispose has nothing to unsubscribe.
            LinkedComponent = linkedComponent;
        }

        /// <summary>
        /// Gets the control points data for a <see cref="IDrawingItemRenderer"/>.
        /// May be an empty collection.
        /// </summary>
        public override ControlPointData[] ControlPoints => Array.Empty<ControlPointData>();

        /// <summary>
        /// Gets the selection indicators to draw around the selected drawing item.
        /// </summary>
        public override SelectionIndicatorPrimitive[] SelectionIndicators => Array.Empty<SelectionIndicatorPrimitive>();

        /// <summary>
        /// Gets the drawing item that is rendered by this <see cref="IDrawingItemRenderer"/>.
        /// </summary>
        public override DrawingDocumentItem DrawingItem => LinkedComponent;

        /// <summary>
        /// Gets the bounding box of the drawing item being rendered.
        /// </summary>
        public override Rect GetBounds() => new Rect(0, 0, 1, 1);

        /// <summary>
        /// Gets the linked component.
        /// </summary>
        public LinkedComponentDocumentItem LinkedComponent { get; }

        /// <summary>
        /// Draws this item to the specified <see cref="DrawingContextWrapper"/>.
        /// </summary>
        /// <param name="context">The drawing context to use.</param>
        protected override void InternalRender(DrawingContextWrapper context)
        {
            // Don't render
        }
    }
}
