/*
 * Keeps a line item's on-screen form in step with the line itself. The constructor builds the
 * control points once, then subscribes to the line's property changes and to the document's option
 * changes. Both handlers rebuild through OnGeometryChanged, so the control points, the control
 * location and the invalidation always follow the current start and end. A dragged handle comes
 * back through ApplyControlPointLocations, which writes the new ends into the line. Rendering maps
 * the page points to canvas coordinates, and Dispose removes both subscriptions.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using DocumentOptions = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document.DrawingDocumentOptions;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Geometry
{
    // A line's renderer, which no file of the tree held: written from its caller (the renderer factory). Its control
    // points are its start (0) and end (1).
    internal class LineDrawingItemRenderer : DrawingItemRendererBase
    {
        /// <summary>
        /// Replaced as a whole on every geometry change. It is filled in the constructor, before
        /// any subscription can fire, so ControlPoints never copies a null array.
        /// </summary>
        private ControlPointData[] controlPoints;

        public LineDrawingItemRenderer(LineDocumentItem line, IDrawingPageRenderer pageRenderer) : base(line, pageRenderer)
        {
            Line = line;
            // Runs after Line is assigned because OnGeometryChanged reads Line.StartPoint and
            // Line.EndPoint. It also runs before the handlers are attached, so the first build is
            // not triggered by an event.
            OnGeometryChanged(true);
            Line.PropertyChanged += OnLinePropertyChanged;
            Line.Document.DocumentOptionsChanged += OnDocumentOptionsChanged;
        }

        public LineDocumentItem Line { get; }

        public override DrawingDocumentItem DrawingItem => Line;

        /// <summary>
        /// Hands out a copy, so a caller editing the returned array does not change the stored
        /// points; edits go back through ApplyControlPointLocations.
        /// </summary>
        public override ControlPointData[] ControlPoints => controlPoints.ToArray();

        /// <summary>
        /// One indicator spanning the two ends, built fresh on each read from the line's current
        /// points.
        /// </summary>
        public override SelectionIndicatorPrimitive[] SelectionIndicators => new[]
        {
            new SelectionIndicatorPrimitive { Points = new[] { Line.StartPoint, Line.EndPoint } }
        };

        public override Rect GetBounds() => Line.GetBounds();

        /// <summary>
        /// Index 0 moves the start, 1 the end; other indices are ignored.
        /// </summary>
        public override void ApplyControlPointLocations(ControlPointData[] points)
        {
            // The ends are set one after the other; any PropertyChanged the line raises for them
            // reaches OnLinePropertyChanged and rebuilds the control points.
            foreach (var point in points)
            {
                if (point.Index == 0)
                    Line.StartPoint = point.Location;
                else if (point.Index == 1)
                    Line.EndPoint = point.Location;
            }
        }

        public override void OnGeometryChanged(bool invalidate)
        {
            // The indices 0 and 1 here are the ones ApplyControlPointLocations reads back to tell
            // the start from the end.
            controlPoints = new[]
            {
                new ControlPointData { Index = 0, Location = Line.StartPoint },
                new ControlPointData { Index = 1, Location = Line.EndPoint }
            };
            OnControlPointsChanged();
            // Set before base.OnGeometryChanged runs, so whatever the base does with the
            // invalidation already sees the new location.
            ControlLocation = GetBounds().TopLeft;
            base.OnGeometryChanged(invalidate);
        }

        protected override void InternalRender(DrawingContextWrapper context)
        {
            Line.ActualizeLineStyle(Line.LineStyle);
            // The line is kept in page coordinates, and each end is converted to canvas
            // coordinates only for drawing.
            context.DrawLine(PageRenderer.PointOnPageToCanvas(Line.StartPoint), PageRenderer.PointOnPageToCanvas(Line.EndPoint), Line.LineStyle);
        }

        /// <summary>
        /// The ends (vertices) and the middle.
        /// </summary>
        protected override DrawingItemSnapTargets GetPossibleSnapTargets()
        {
            // The middle is the start plus half the span. For a line from (10, 40) to (30, 20)
            // that is (10, 40) + (20, -20) / 2 = (20, 30). Only the middle target carries the
            // LineCenter designation.
            return new DrawingItemSnapTargets(new[]
            {
                new DrawingSnapPrimitive { Id = "Start", SnapType = DrawingSnapType.Point, Points = new[] { Line.StartPoint } },
                new DrawingSnapPrimitive { Id = "End", SnapType = DrawingSnapType.Point, Points = new[] { Line.EndPoint } },
                new DrawingSnapPrimitive
                {
                    Id = "Middle",
                    SnapType = DrawingSnapType.Point,
                    SnapDesignation = DrawingSnapDesignation.LineCenter,
                    Points = new[] { Line.StartPoint + (Line.EndPoint - Line.StartPoint) / 2 }
                }
            });
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from both events the constructor joined, so the line and its document no
            // longer reach this renderer through their handlers.
            if (disposing && Line != null)
            {
                Line.PropertyChanged -= OnLinePropertyChanged;
                Line.Document.DocumentOptionsChanged -= OnDocumentOptionsChanged;
            }

            base.Dispose(disposing);
        }

        private void OnDocumentOptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the line style settings rebuilds; every other document option
            // change is ignored here.
            if (e.PropertyName == nameof(DocumentOptions.LineStyleSettings))
                OnGeometryChanged(true);
        }

        /// <summary>
        /// Any property change of the line, whatever its name, rebuilds and invalidates.
        /// </summary>
        private void OnLinePropertyChanged(object sender, PropertyChangedEventArgs e) => OnGeometryChanged(true);
    }
}
