/*
 * Renders a circle document item as a rounded rectangle whose corner radii equal the circle's
 * radius, and derives all its editing geometry from the item's Center and Radius: two control
 * points, snap targets, a selection arc and alignment points. The constructor, the item's property
 * handler and the document-option handler all route through OnGeometryChanged, which rebuilds the
 * control points and the control location before handing on to the base class. Dragged control
 * points come back through ApplyControlPointLocations, which writes Center or Radius onto the
 * item, and the handler refreshes on any PropertyChanged the item raises. The event subscriptions
 * made in the constructor are released in Dispose.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.SystemDomain.Utilities;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Geometry
{
    internal class CircleDrawingItemRenderer : DrawingItemRendererBase
    {
        /// <summary>
        /// Rebuilt by UpdateControlPoints on every geometry change; index 0 is the center and index
        /// 1 is the point one radius to the right of it.
        /// </summary>
        private ControlPointData[] controlPoints;

        public CircleDrawingItemRenderer(CircleDocumentItem circle, IDrawingPageRenderer pageRenderer) : base(
            circle, pageRenderer)
        {
            // Circle must be assigned before OnGeometryChanged, since the control points, the
            // control location and the bounds all read it.
            Circle = circle;
            OnGeometryChanged();

            Circle.PropertyChanged += Line_PropertyChanged;
            Circle.Document.DocumentOptionsChanged += Document_DocumentOptionsChanged;
        }

        private void Document_DocumentOptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only line-style settings matter, and only when the circle's line style refers to a
            // dash or thickness preset, because then its drawn look depends on document options
            // rather than on the item alone.
            if (e.PropertyName == nameof(SystemDesign.GraphicalObjects.Implementation.Document.DrawingDocumentOptions.LineStyleSettings))
            {
                // If the document options change and the circle uses a preset, we need to refresh it
                if (Circle.LineStyle.DashPatternPresetId != null || Circle.LineStyle.ThicknessPresetId != null)
                {
                    OnGeometryChanged();
                }
            }
        }

        public override DrawingDocumentItem DrawingItem => Circle;

        public CircleDocumentItem Circle { get; private set; }

        public override void OnGeometryChanged(bool invalidate)
        {
            UpdateControlPoints();
            UpdateControlLocation();
            base.OnGeometryChanged(invalidate);
        }

        protected override void InternalRender(DrawingContextWrapper context)
        {
            var radius = Circle.Radius;
            // Shifting the center by half the diameter on both axes gives the top-left corner:
            // center (10,10) and radius 4 give (6,6) and an 8 by 8 box, and corner radii equal to
            // the radius turn that rounded rectangle into a circle.
            var point = Circle.Center + new Vector(-.5, -.5) * radius * 2;
            var bounds = new Rect(point, new Size(radius * 2, radius * 2));
            
            context.DrawRoundedRectangle(PageRenderer.RectOnPageToCanvas(bounds), new Size(radius, radius),
                                         Circle.LineStyle, Circle.FillStyle);
            
            context.DrawRoundedRectangle(PageRenderer.RectOnPageToCanvas(bounds), new Size(radius, radius),
                                         RenderingDefaults.SelectionSpanLineStyle, RenderingDefaults.SelectionSpanFillStyle);
        }

        private void UpdateControlLocation()
        {
            var bounds = CalculateBoundsImpl();
            // The control location is the top-left of the bounding square, that is, the center
            // minus the radius on both axes.
            ControlLocation = bounds.TopLeft;
        }

        private void Line_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change rebuilds the control points and the location, but invalidate
            // is passed as true only for these four properties.
            var geometryChanged = e.PropertyName == nameof(CircleDocumentItem.Center) || e.PropertyName == nameof(CircleDocumentItem.Radius) || e.PropertyName == nameof(CircleDocumentItem.LineStyle) ||
                                  e.PropertyName == nameof(CircleDocumentItem.FillStyle);
            OnGeometryChanged(geometryChanged);
        }

        protected override void Dispose(bool disposing)
        {
            // The null check covers a Dispose that runs before Circle is set; the handlers are
            // detached before the base class disposes.
            if (disposing && Circle != null)
            {
                Circle.PropertyChanged -= Line_PropertyChanged;
                Circle.Document.DocumentOptionsChanged -= Document_DocumentOptionsChanged;
            }

            base.Dispose(disposing);
        }

        private void UpdateControlPoints()
        {
            controlPoints = new[]
            {
                new ControlPointData {
                        // The indices are what ApplyControlPointLocations matches on, so the two
                        // methods must keep the same numbering.
                        Index    = 0,
                        Location = Circle.Center
                    },
                new ControlPointData {
                        Index    = 1,
                        Location = Circle.Center + new Vector(Circle.Radius, 0)
                  },
            };
            OnControlPointsChanged();
        }

        /// <summary>
        /// Returns a new array on each call, so replacing entries in it leaves the stored control
        /// points unchanged.
        /// </summary>
        public override ControlPointData[] ControlPoints => controlPoints.ToArray();

        public override void ApplyControlPointLocations(ControlPointData[] points)
        {
            // Points are applied in array order, so the radius is measured from whichever center
            // is current at that moment; if index 1 comes before index 0, it uses the old center.
            // Center (0,0) with point 1 at (3,4) gives radius 5. Indices other than 0 and 1 are
            // ignored.
            foreach (var point in points)
            {
                if (point.Index == 0)
                {
                    Circle.Center = point.Location;
                }
                else if (point.Index == 1)
                {
                    Circle.Radius = (Circle.Center - point.Location).Length;
                }
            }
        }

        private Rect CalculateBoundsImpl()
        {
            var radius = Circle.Radius;
            // An axis-aligned square enclosing the circle; a zero radius gives a zero-size
            // rectangle at the center.
            return new Rect(Circle.Center.X - radius, Circle.Center.Y - radius, radius*2, radius*2);
        }

        public override Rect GetBounds()
        {
            return CalculateBoundsImpl();
        }

        protected override DrawingItemSnapTargets GetPossibleSnapTargets()
        {
            var radius = Circle.Radius;
            var center = Circle.Center;
            // midPoint is the rightmost point on the circle; the arc starts, passes through and
            // ends there and carries the full radius.
            var midPoint = center + new Vector(1, 0) * radius;

            return new DrawingItemSnapTargets(new[]
            {
                new DrawingSnapPrimitive
                {
                    Id               = "Center",
                    SnapType         = DrawingSnapType.Point,
                    SnapDesignation  = DrawingSnapDesignation.CircleCenter,
                    Points = [Circle.Center]
                },
                new DrawingSnapPrimitive
                {
                    Arc         = new DrawingSnapPrimitiveArc
                    {
                        Center      = center,
                        StartPoint  = midPoint,
                        EndPoint    = midPoint,
                        MiddlePoint = midPoint,
                        Radius      = radius
                    },
                    SnapType    = DrawingSnapType.Arc,
                    Id = "Circle",
                }
            });
        }

        public override SelectionIndicatorPrimitive[] SelectionIndicators
        {
            get
            {
                // The same rightmost point serves as the start, middle and end of the selection
                // arc, as it does for the snap arc.
                var pointOnCircle = Circle.Center + new Vector(Circle.Radius, 0);
                return new[]
                {
                    new SelectionIndicatorPrimitive()
                    {
                        Type = SelectionIndicatorPrimitiveType.Arc,
                        Arc = new SelectionIndicatorPrimitiveArc()
                        {
                            Center = Circle.Center,
                            StartPoint = pointOnCircle,
                            MiddlePoint = pointOnCircle,
                            EndPoint = pointOnCircle,
                            Radius = Circle.Radius
                        }
                    }
                };
            }
        }

        public override AlignmentPoint[] GetAlignmentPoints()
        {
            var bounds = GetBounds();

            // Edge points are the top, right, left and bottom midpoints of the bounds, in that
            // order, followed by the center: center (10,10) and radius 4 give (10,6), (14,10),
            // (6,10), (10,14) and (10,10).
            return new[]
            {
                new AlignmentPoint
                {
                    AlignmentType = AlignmentType.Edge,
                    Point = new Point(bounds.Left + (bounds.Width / 2), bounds.Top)
                },
                 new AlignmentPoint
                {
                    AlignmentType = AlignmentType.Edge,
                    Point = new Point(bounds.Right, bounds.Top + (bounds.Height / 2))
                 },
                new AlignmentPoint
                {
                    AlignmentType = AlignmentType.Edge,
                    Point = new Point(bounds.Left, bounds.Top + (bounds.Height / 2))
                },
                new AlignmentPoint
                {
                    AlignmentType = AlignmentType.Edge,
                    Point = new Point(bounds.Left + (bounds.Width / 2), bounds.Bottom)
                },
                new AlignmentPoint
                {
                    AlignmentType = AlignmentType.Center,
                    Point =  Circle.Center
                }
            };
        }
    }
}
