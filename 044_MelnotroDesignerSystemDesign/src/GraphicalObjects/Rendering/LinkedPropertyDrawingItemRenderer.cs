/*
 * Draws a linked property's text near its parent item and builds a selection outline that leads
 * back to that parent. The constructor fills the repaint-only property list, computes geometry and
 * subscribes to the item and its document. Font, scale and other property changes feed
 * OnGeometryChanged, which moves the control location to the top-left of the bounds. With
 * Autoposition on and a Ccw90 rotation, the transforms from GetGeometryTransform move both the
 * drawn text and the selection box. The selection polyline starts at the parent snap point nearest
 * the control location, found with the lazily resolved math service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Math;
using Melnotro.Designer.SystemDesign.Data.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Math;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.UI.Graphics.Drawing;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.Pen;
using SdDrawingData = Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering
{
    internal sealed class LinkedPropertyDrawingItemRenderer : DrawingItemRendererBase
    {
        /// <summary>
        /// Holds the math service after MathService first resolves it.
        /// </summary>
        private IMathService mathService;

        public LinkedPropertyDrawingItemRenderer(LinkedPropertyDocumentItem sheetSymbol, IDrawingPageRenderer pageRenderer)
            : base(sheetSymbol, pageRenderer)
        {
            SheetSymbol = sheetSymbol;
            FillObservableProperties(sheetSymbol);
            OnGeometryChanged(true);
            SheetSymbol.PropertyChanged += OnPropertyChanged;
            SheetSymbol.Document.DocumentOptionsChanged += OnDocumentOptionsChanged;
        }

        public override ControlPointData[] ControlPoints => new ControlPointData[0];
        public override DrawingDocumentItem DrawingItem => SheetSymbol;

        public override SelectionIndicatorPrimitive[] SelectionIndicators
        {
            get
            {
                // A hidden item has no selection outline, matching InternalRender, which draws
                // nothing for it.
                if (!SheetSymbol.IsVisible)
                {
                    return CollectionHelper.Empty<SelectionIndicatorPrimitive>();
                }

                // The transforms are built for canvas coordinates, so the bounds go to the canvas,
                // are transformed there and then come back to page coordinates.
                var geometryRect = PageRenderer.RectOnPageToCanvas(SheetSymbol.GetBounds());
                foreach (Transform tr in SheetSymbol.Autoposition ? GetGeometryTransform(geometryRect) : CollectionHelper.Empty<Transform>())
                {
                    // Rect.Transform replaces the rectangle with the axis-aligned box around its
                    // transformed corners.
                    geometryRect.Transform(tr.Value);
                }

                geometryRect = PageRenderer.RectOnCanvasToPage(geometryRect);
                var parentPoint = GetNearestParentPoint();

                // The polyline starts at the parent snap point and then traces the closed box, so
                // its first segment runs from the parent to the box's top-left corner.
                var lines = new[]
                {
                    parentPoint,
                    geometryRect.TopLeft,
                    geometryRect.TopRight,
                    geometryRect.BottomRight,
                    geometryRect.BottomLeft,
                    geometryRect.TopLeft
                };

                var indicator = new SelectionIndicatorPrimitive
                {
                    Points = lines
                };

                return new[] { indicator };
            }
        }

        public LinkedPropertyDocumentItem SheetSymbol { get; }

        public override Rect GetBounds() => SheetSymbol.GetBounds();

        /// <summary>
        /// A symbol with no parent depends on no item, because a null Id never equals itemId.
        /// </summary>
        public override bool IsDependentFromItem(int itemId) => SheetSymbol.Parent?.Id == itemId;

        public override void OnGeometryChanged(bool invalidate)
        {
            // Moves the control location before OnControlPointsChanged fires, so listeners see the
            // new location. The control point list itself is always empty.
            UpdateControlLocation();
            OnControlPointsChanged();
            base.OnGeometryChanged(invalidate);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Unsubscribing stops the item and its document from holding this renderer after it is
            // disposed.
            if (disposing)
            {
                SheetSymbol.PropertyChanged -= OnPropertyChanged;
                SheetSymbol.Document.DocumentOptionsChanged -= OnDocumentOptionsChanged;
            }
        }

        private Transform[] GetGeometryTransform(Rect geometryRect)
        {
            var transforms = new List<Transform>();
            // middle is the rectangle's center, its top-left plus half its size. For example, a
            // rectangle at (10, 20) sized 40 by 10 gives (30, 25).
            var middle = new Point(geometryRect.X, geometryRect.TopLeft.Y) + 0.5 * (Vector)geometryRect.Size;
            // radius is half the width and height is half the height; for the 40 by 10 box they
            // are 20 and 5.
            var radius = geometryRect.Width / 2;
            var height = geometryRect.Height / 2;

            // Only a Ccw90 rotation produces transforms. Any other rotation returns an empty array
            // and leaves the text where it is.
            if (SheetSymbol.Rotation == SdDrawingData.OrthogonalRotation.Ccw90)
            {
                // The rotation is applied first, about the center, by the negative of the view
                // rotation value for Ccw90.
                transforms.Add(new RotateTransform(-SdDrawingData.RotationHelper.GetViewRotationValue(SheetSymbol.Rotation), middle.X, middle.Y));

                // The anchor chooses a shift applied after the rotation. With radius 20 and height
                // 5, TopCenter shifts by (-20, -20), BottomCenter by (20, 20), BottomLeft by (-25,
                // -25) and BottomRight by (-25, 15). MiddleCenter adds a zero shift, and any other
                // anchor keeps only the rotation.
                switch (SheetSymbol.AnchorType)
                {
                    case AnchorType.TopCenter:
                        transforms.Add(new TranslateTransform(-radius, -radius));
                        break;
                    case AnchorType.BottomCenter:
                        transforms.Add(new TranslateTransform(radius, radius));
                        break;
                    case AnchorType.MiddleCenter:
                        transforms.Add(new TranslateTransform(0, 0));
                        break;
                    case AnchorType.BottomLeft:
                        transforms.Add(new TranslateTransform(-radius - height, -radius - height));
                        break;
                    case AnchorType.BottomRight:
                        transforms.Add(new TranslateTransform(-radius - height, radius - height));
                        break;
                    default:
                        break;
                }
            }

            return transforms.ToArray();
        }

        /// <summary>
        /// Resolved through the composition service on first use, after imports are in place. While
        /// the field is still null, each access tries to resolve it again.
        /// </summary>
        public IMathService MathService => mathService ?? (mathService = CompositionService.TryResolve<IMathService>());
        private Point GetNearestParentPoint()
        {
            // Without a parent, the polyline starts at the default point (0, 0).
            if (SheetSymbol.Parent == null)
            {
                return default;
            }

            IEnumerable<Point> snapPointsLocal = SheetSymbol.Parent.LinkedPropertySnapPoints;
            // First() throws InvalidOperationException when the parent has no snap points, so a
            // parent must offer at least one.
            var parentPoint = snapPointsLocal.First();
            var minimalDistance = MathService.Distance(ControlLocation, parentPoint);

            // Distances are measured from the control location, the top-left of the bounds. The
            // strict less-than keeps the earliest point when two are equally close.
            foreach (var point in snapPointsLocal)
            {
                var distance = MathService.Distance(ControlLocation, point);
                if (distance < minimalDistance)
                {
                    minimalDistance = distance;
                    parentPoint = point;
                }
            }

            return parentPoint;
        }

        private void OnDocumentOptionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A document font change matters only when the item uses the document font, while a
            // scale change always rebuilds geometry.
            if (e.PropertyName == nameof(Implementation.Document.DrawingDocumentOptions.FontStyle) && SheetSymbol.UseDocumentFont
                || e.PropertyName == nameof(Implementation.Document.DrawingDocumentOptions.Scale))
            {
                OnGeometryChanged(true);
            }
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Repaint-only properties just invalidate the visual. Everything else, or any property
            // when the list is null, rebuilds geometry.
            if (ObservableProperties?.Contains(e.PropertyName) == true)
            {
                InvalidateVisual();
            }
            else
            {
                OnGeometryChanged(true);
            }
        }

        /// <summary>
        /// Draws this item to the specified <see cref="DrawingContextWrapper"/>.
        /// </summary>
        /// <param name="context">The drawing context to use.</param>
        protected override void InternalRender(DrawingContextWrapper context)
        {
            if (!SheetSymbol.IsVisible)
            {
                return;
            }

            Panel.SetZIndex(Control, 99); // The 99 is for reducing superimposition with other items when dragging as unattached

            // textCenter holds the item's canvas bounds. textPoint is its top-left moved down by
            // Size.Height, and the text is drawn left- and bottom-aligned within that height.
            var textCenter = PageRenderer.RectOnPageToCanvas(SheetSymbol.GetBounds());
            var textPoint = new Point(textCenter.TopLeft.X, textCenter.TopLeft.Y + SheetSymbol.Size.Height);
            var geometryTransform = SheetSymbol.Autoposition ? GetGeometryTransform(textCenter) : CollectionHelper.Empty<Transform>();
            // The transforms are collected into one group so a single push and pop bracket the
            // text; an empty group leaves the drawing unchanged.
            var tr = new TransformGroup();
            foreach (Transform transform in geometryTransform)
            {
                tr.Children.Add(transform);
            }
            context.PushTransform(tr);
            context.DrawText(
                SheetSymbol.GetFormattedText(),
                textPoint,
                SheetSymbol.Font,
                SheetSymbol.Color,
                Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment.Left,
                Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment.Bottom,
                null,
                SheetSymbol.Size.Height
            );
            // Pops the pushed group so later drawing on the same context is not rotated or
            // shifted.
            context.PopTransform();
        }

        private void UpdateControlLocation()
        {
            Rect bounds = SheetSymbol.GetBounds();
            ControlLocation = bounds.TopLeft;
        }
    }
}
