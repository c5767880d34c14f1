using System.ComponentModel;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using DocumentOptions = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document.DrawingDocumentOptions;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Geometry
{
    // What the renderers of the boxed items (rectangle, text, picture) share, which no file of the tree held: written
    // from the factory that makes them and the editors that move their corners (as the power port's renderer does).
    internal abstract class RectangularItemRendererBase<T> : DrawingItemRendererBase where T : RectangularDrawingDocumentItem
    {
        private ControlPointData[] controlPoints;

        protected RectangularItemRendererBase(T item, IDrawingPageRenderer pageRenderer) : base(item, pageRenderer)
        {
            Item = item;
            OnGeometryChanged(true);
            Item.PropertyChanged += OnItemPropertyChanged;
            Item.Document.DocumentOptionsChanged += OnDocumentOptionsChanged;
        }

        public T Item { get; }

        public override DrawingDocumentItem DrawingItem => Item;

        /// <summary>
        /// The corners 0 to 3: top left, top right, bottom right, bottom left.
        /// </summary>
        public override ControlPointData[] ControlPoints => controlPoints.ToArray();

        public override SelectionIndicatorPrimitive[] SelectionIndicators => new[]
        {
            new SelectionIndicatorPrimitive
            {
                Points = new[] { Item.Rect.TopLeft, Item.Rect.TopRight, Item.Rect.BottomRight, Item.Rect.BottomLeft, Item.Rect.TopLeft }
            }
        };

        public override Rect GetBounds() => Item.Rect;

        /// <summary>
        /// Four corners give the box of the dragged corner's diagonal (of 0 and 2 when none is dragged); any other
        /// count leaves the box.
        /// </summary>
        public override void ApplyControlPointLocations(ControlPointData[] points)
        {
            if (points.Length == 4)
                Item.Rect = points.ToRect();
        }

        public override void OnGeometryChanged(bool invalidate)
        {
            controlPoints = Item.Rect.ToControlPointDatas();
            OnControlPointsChanged();
            ControlLocation = Item.Rect.TopLeft;
            base.OnGeometryChanged(invalidate);
        }

        /// <summary>
        /// The corners (vertices) and the middles of the sides.
        /// </summary>
        protected override DrawingItemSnapTargets GetPossibleSnapTargets()
        {
            Rect rect = Item.Rect;
            var corners = new[] { rect.TopLeft, rect.TopRight, rect.BottomRight, rect.BottomLeft };
            var snaps = corners.Select((point, index) => new DrawingSnapPrimitive
            {
                Id = "Corner" + index,
                SnapType = DrawingSnapType.Point,
                Points = new[] { point }
            }).Concat(corners.Select((point, index) => new DrawingSnapPrimitive
            {
                Id = "Middle" + index,
                SnapType = DrawingSnapType.Point,
                SnapDesignation = DrawingSnapDesignation.LineCenter,
                Points = new[] { point + (corners[(index + 1) % 4] - point) / 2 }
            }));
            return new DrawingItemSnapTargets(snaps.ToArray());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Item != null)
            {
                Item.PropertyChanged -= OnItemPropertyChanged;
                Item.Document.DocumentOptionsChanged -= OnDocumentOptionsChanged;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Whether a change of the document's options changes the drawing (its line style presets, its font).
        /// </summary>
        protected virtual bool DependsOn(string documentOption) => documentOption == nameof(DocumentOptions.LineStyleSettings);

        private void OnDocumentOptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DependsOn(e.PropertyName))
                OnGeometryChanged(true);
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnGeometryChanged(true);
        }
    }
}
