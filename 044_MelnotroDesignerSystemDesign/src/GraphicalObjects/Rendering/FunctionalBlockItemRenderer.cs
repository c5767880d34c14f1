/*
 * Draws a functional block as a rectangle and keeps its editing handles in step with the block's
 * bounds. The constructor records which properties need only a repaint, builds the geometry once,
 * and then listens to the block and to the document options. A property change either repaints or
 * rebuilds geometry; a rebuild refreshes the four corner control points and the top-left control
 * location before the base class runs. Dispose detaches both handlers.
 */
using System;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SystemDesign.Data.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering
{
    internal sealed class FunctionalBlockItemRenderer : DrawingItemRendererBase
    {
        private FunctionalBlockDocumentItem FunctionalBlock { get; }

        public override DrawingDocumentItem DrawingItem => FunctionalBlock;

        public FunctionalBlockItemRenderer(FunctionalBlockDocumentItem functionalBlock, IDrawingPageRenderer pageRenderer)
            : base(functionalBlock, pageRenderer)
        {
            FunctionalBlock = functionalBlock;
            // Observable properties are filled before the handlers are attached, so the very first
            // change notification is already classified as repaint-only or geometry-changing.
            FillObservableProperties(FunctionalBlock);
            // Builds the control points and control location before any event can arrive.
            OnGeometryChanged(true);
            FunctionalBlock.PropertyChanged += OnPropertyChanged;
            FunctionalBlock.Document.DocumentOptionsChanged += OnDocumentOptionsChanged;
        }

        private void OnDocumentOptionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to the document's line style settings matters here; every other option
            // change is ignored.
            if (e.PropertyName != nameof(Implementation.Document.DrawingDocumentOptions.LineStyleSettings))
                return;

            // The block redraws only when its line style refers to a dash pattern preset or a
            // thickness preset by id. With both ids null, the change is ignored.
            if (FunctionalBlock.LineStyle.DashPatternPresetId != null || FunctionalBlock.LineStyle.ThicknessPresetId != null)
            {
                //If using default settings from document redraw control.
                OnGeometryChanged(true);
            }
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Names listed in ObservableProperties need only a repaint. Every other property, and
            // any property when the list is null, goes through a full geometry rebuild.
            if (ObservableProperties != null && Array.Exists(ObservableProperties, item => item == e.PropertyName))
            {
                InvalidateVisual();
                return;
            }

            OnGeometryChanged(true);
        }

        public override Rect GetBounds() => FunctionalBlock.GetBounds();

        protected override void InternalRender(DrawingContextWrapper context)
        {
            // Bounds are in page coordinates and are converted to canvas coordinates before
            // drawing.
            var blockRect = PageRenderer.RectOnPageToCanvas(FunctionalBlock.GetBounds());
            context.DrawRectangle(blockRect, FunctionalBlock.LineStyle, FunctionalBlock.FillStyle);
            // The same rectangle is drawn a second time with the selection-span line style and no
            // fill, laid over the block's own outline.
            context.DrawRectangle(blockRect, RenderingDefaults.SelectionSpanLineStyle, null);
        }

        public override ControlPointData[] ControlPoints
        {
            get
            {
                // The array is rebuilt lazily when it is null or empty; normally OnGeometryChanged
                // has already filled it.
                if (controlPoints.IsNullOrEmpty())
                {
                    UpdateControlPoints();
                }

                return controlPoints;
            }
        }

        private ControlPointData[] controlPoints;

        private void UpdateControlPoints()
        {
            Rect bounds = FunctionalBlock.GetBounds();

            // The four handles run clockwise from the top-left with indices 0 to 3, which is the
            // count ApplyControlPointLocations checks for.
            controlPoints = new[]
            {
                new ControlPointData { Index = 0, Location = bounds.TopLeft },
                new ControlPointData { Index = 1, Location = bounds.TopRight },
                new ControlPointData { Index = 2, Location = bounds.BottomRight },
                new ControlPointData { Index = 3, Location = bounds.BottomLeft }
            };

            OnControlPointsChanged();
        }

        private void UpdateControlLocation()
        {
            Rect bounds = FunctionalBlock.GetBounds();
            ControlLocation = bounds.TopLeft;
        }

        public override void ApplyControlPointLocations(ControlPointData[] points)
        {
            // Only a full set of four points makes the block invalidate its children. The point
            // locations are not read here, and any other count does nothing.
            if (points.Length == 4)
            {
                FunctionalBlock.InvalidateChildren();
            }
        }

        public override SelectionIndicatorPrimitive[] SelectionIndicators
        {
            get
            {
                // Unlike InternalRender, the indicator stays in page coordinates, and the first
                // corner is repeated to close the outline.
                var blockRect = FunctionalBlock.GetBounds();

                return new[] {
                    new SelectionIndicatorPrimitive {
                        Points = new[] {
                            blockRect.TopLeft,
                            blockRect.TopRight,
                            blockRect.BottomRight,
                            blockRect.BottomLeft,
                            blockRect.TopLeft
                        }
                    }
                };
            }
        }

        public override void OnGeometryChanged(bool invalidate)
        {
            // Control points and location are refreshed before base.OnGeometryChanged, so whatever
            // the base does with invalidate sees the current handles.
            UpdateControlPoints();
            UpdateControlLocation();
            base.OnGeometryChanged(invalidate);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The null check guards a block that was never assigned. Removing both handlers stops
            // the block and the document from referencing this renderer.
            if (disposing && FunctionalBlock != null)
            {
                FunctionalBlock.PropertyChanged -= OnPropertyChanged;
                FunctionalBlock.Document.DocumentOptionsChanged -= OnDocumentOptionsChanged;
            }
        }
    }
}
