/*
 * Draws the page's background grid inside the sheet margins as a WPF element that ignores hit
 * testing. On each render it first resizes itself to the sheet size. It then builds one tile
 * holding the right and bottom edges of a grid cell, tiles it with a DrawingBrush across the area
 * inside the margins, and paints that area through DrawFilledRect, which mirrors it vertically.
 * The mode chosen at construction picks a solid pen for the macro grid or a dashed pen for the
 * micro grid. Both modes take their spacing and color from the document options.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Grid
{
    internal class DocumentPageGridControl : FrameworkElement
    {
        /// <summary>
        /// Pen thickness before zoom scaling. It is divided by (1 + ZoomLevel), so at zoom 1 the
        /// lines are 0.55 units thick and they get thinner in page units as zoom grows.
        /// </summary>
        private const double BaseThickness = 1.1;
        /// <summary>
        /// Dash and gap length used by the micro grid pen.
        /// </summary>
        private const double DashLength = 4;

        /// <summary>
        /// Fixed at construction; any value other than Macro or Micro makes OnRender draw nothing.
        /// </summary>
        private DocumentPageGridControlMode mode;

        /// <summary>
        /// Filled by composition and needed before the first render, because both grid modes build
        /// their pen through it.
        /// </summary>
        [Import]
        private IGraphicResourcesService graphicResourcesService;

        public DocumentPageGridControl(DocumentPageGridControlMode mode, DocumentPageControl pageControl)
        {
            this.mode = mode;
            this.PageControl = pageControl;
            // The grid is an overlay only, so mouse input passes through to elements beneath it.
            IsHitTestVisible = false;
        }

        public DocumentPageControl PageControl
        {
            get;
            private set;
        }

        private Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page.DrawingDocumentPage Page
        {
            get { return PageControl.Page; }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            try
            {
                // Width and Height must match the sheet before drawing, because both the fill
                // rectangle and the brush viewport are computed from them.
                UpdateControlSize();

                switch (mode)
                {
                    case DocumentPageGridControlMode.Macro:
                        RenderMacro(drawingContext);
                        break;
                    case DocumentPageGridControlMode.Micro:
                        RenderMicro(drawingContext);
                        break;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Paints rect with the brush mirrored vertically in place. The scale maps y to -y and the
        /// translation adds rect.Bottom + Margin.Top. Since rect.Top equals Margin.Top at both
        /// callers, y = rect.Top lands on rect.Bottom and y = rect.Bottom lands on rect.Top, so
        /// tiles are laid out from the bottom margin upward. Both pushes are popped so later
        /// drawing is unaffected.
        /// </summary>
        private void DrawFilledRect(DrawingContext context, Rect rect, DrawingBrush drawingBrush)
        {
            context.PushTransform(new TranslateTransform(0, rect.Bottom + Page.SheetProperties.Margin.Top));
            context.PushTransform(new ScaleTransform(1, -1));
            context.DrawRectangle(drawingBrush, null, rect);
            context.Pop();
            context.Pop();
        }

        private void RenderMacro(DrawingContext context)
        {
            var options = Page.Document.DocumentOptions;
            var gridSize = options.GridSize;

            var gridGeometry = new GeometryGroup();
            // The tile holds only the right and bottom edges of one gridSize cell, and tiling
            // repeats them into a full grid without doubling shared lines.
            gridGeometry.Children.Add(new LineGeometry(new Point(gridSize, 0), new Point(gridSize, gridSize)));
            gridGeometry.Children.Add(new LineGeometry(new Point(0, gridSize), new Point(gridSize, gridSize)));

            var gridPen = graphicResourcesService.GetPen(
                options.GridColor,
                BaseThickness / (1 + PageControl.ParentDocumentControl.ZoomLevel));
            var gridDrawing = new GeometryDrawing(null, gridPen, gridGeometry);

            var drawingBrush = new DrawingBrush();
            drawingBrush.Drawing = gridDrawing;
            // Viewport is relative to the filled area, so each tile spans gridSize units. With
            // gridSize 10 and a content area 200 units wide, the width fraction is 0.05 and twenty
            // tiles fit across.
            drawingBrush.Viewport = new Rect(
                0,
                0,
                gridSize / (Width - Page.SheetProperties.Margin.Left - Page.SheetProperties.Margin.Right),
                gridSize / (Height - Page.SheetProperties.Margin.Bottom - Page.SheetProperties.Margin.Top));
            drawingBrush.TileMode = TileMode.Tile;
            DrawFilledRect(
                context,
                new Rect(
                    Page.SheetProperties.Margin.Left,
                    Page.SheetProperties.Margin.Top,
                    Width - Page.SheetProperties.Margin.Right - Page.SheetProperties.Margin.Left,
                    Height - Page.SheetProperties.Margin.Bottom - Page.SheetProperties.Margin.Top),
                drawingBrush);
        }

        private void RenderMicro(DrawingContext context)
        {
            var options = Page.Document.DocumentOptions;
            var gridSize = options.GridSize;

            var drawingBrush = new DrawingBrush();

            var gridGeometry = new GeometryGroup();
            gridGeometry.Children.Add(new LineGeometry(new Point(gridSize, 0), new Point(gridSize, gridSize)));
            gridGeometry.Children.Add(new LineGeometry(new Point(0, gridSize), new Point(gridSize, gridSize)));

            // Same construction as the macro grid, except the pen is dashed with equal DashLength
            // dashes and gaps.
            var gridPen = graphicResourcesService.GetPen(
                options.GridColor,
                BaseThickness / (1 + PageControl.ParentDocumentControl.ZoomLevel),
                new[] { DashLength, DashLength });
            var gridDrawing = new GeometryDrawing(null, gridPen, gridGeometry);

            drawingBrush.Drawing = gridDrawing;
            drawingBrush.Viewport = new Rect(
                0,
                0,
                gridSize / (Width - Page.SheetProperties.Margin.Left - Page.SheetProperties.Margin.Right),
                gridSize / (Height - Page.SheetProperties.Margin.Bottom - Page.SheetProperties.Margin.Top));
            drawingBrush.TileMode = TileMode.Tile;
            DrawFilledRect(
                context,
                new Rect(
                    Page.SheetProperties.Margin.Left,
                    Page.SheetProperties.Margin.Top,
                    Width - Page.SheetProperties.Margin.Right - Page.SheetProperties.Margin.Left,
                    Height - Page.SheetProperties.Margin.Bottom - Page.SheetProperties.Margin.Top),
                drawingBrush);
        }

        /// <summary>
        /// Sizes the element to the full sheet, margins included; the grid itself is then confined
        /// to the area inside the margins.
        /// </summary>
        private void UpdateControlSize()
        {
            Width = Page.SheetProperties.Size.Width;
            Height = Page.SheetProperties.Size.Height;
        }
    }
}
