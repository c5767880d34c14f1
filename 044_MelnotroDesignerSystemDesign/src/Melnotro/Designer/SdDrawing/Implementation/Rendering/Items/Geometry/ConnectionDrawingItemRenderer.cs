/*
 * Renders a connection document item as a straight line between its two ends or, while it is being
 * edited, as a polyline through its path points, and feeds it to hit testing, snapping and SVG
 * geometry export. It offers no control points: each geometry change instead rebuilds a single
 * line-segment hit test between FirstPosition and SecondPosition and moves the control location to
 * the top-left of the bounds. The constructor fills the observable property set before the first
 * OnGeometryChanged, and later property changes trigger a refresh only for names in that set;
 * document line-style changes trigger one when a preset is in use. Highlight rendering for
 * comments goes through the same drawing routine with a fixed line style.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Implementation.Editing;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.GeometryMaker;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Geometry
{
    internal class ConnectionDrawingItemRenderer : DrawingItemRendererBase, ICommentedItemRenderer
    {
        /// <summary>
        /// Set only to an empty array by UpdateControlPoints, so the renderer exposes no draggable
        /// points.
        /// </summary>
        private ControlPointData[] controlPoints;

        public ConnectionDrawingItemRenderer(ConnectionDocumentItem connection, IDrawingPageRenderer pageRenderer) :
            base(connection, pageRenderer)
        {
            Connection = connection;

            // The observable properties are filled first so that ConnectionPropertyChanged has its
            // filter ready; the handler is attached only after the initial geometry update.
            FillObservableProperties(connection);
            OnGeometryChanged();

            Connection.PropertyChanged += ConnectionPropertyChanged;
            Connection.Document.DocumentOptionsChanged += Document_DocumentOptionsChanged;
        }

        private void Document_DocumentOptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only line-style settings matter here, and only when the connection's line style uses
            // a dash or thickness preset, whose look comes from the document options.
            if (e.PropertyName == nameof(SystemDesign.GraphicalObjects.Implementation.Document.DrawingDocumentOptions.LineStyleSettings))
            {
                // If the document options change and the connection uses a preset, we need to refresh it
                if (Connection.LineStyle.DashPatternPresetId != null || Connection.LineStyle.ThicknessPresetId != null)
                {
                    OnGeometryChanged();
                }
            }
        }

        public ConnectionDocumentItem Connection { get; }

        public override ControlPointData[] ControlPoints => controlPoints;

        public override DrawingDocumentItem DrawingItem => Connection;

        /// <summary>
        /// No selection marks are given; a selected connection shows through the selected line
        /// style in DoRender.
        /// </summary>
        public override SelectionIndicatorPrimitive[] SelectionIndicators => CollectionHelper.Empty<SelectionIndicatorPrimitive>();

        public override void ApplyControlPointLocations(ControlPointData[] locations)
        {
            OnGeometryChanged();
        }

        public override Rect GetBounds()
        {
            return CalculateBoundsImpl();
        }

        public override bool IsDependentFromItem(int itemId) => false;

        public override bool RenderToSvgGeometry(I2DGeometryMaker maker, IGeometryGroupContext parent)
        {
            // A connection without a parent is exported by the base implementation.
            if (Connection.Parent == null)
            {
                //Connection connects ports and other pins directly
                return base.RenderToSvgGeometry(maker, parent);
            }

            // Nested connections climb the Parent chain to its root and are placed under a group
            // named by the root's IdString, then into their own group keyed by the connection's
            // IdString, so all connections under one root share a group.
            var topParent = Connection.Parent;
            while (topParent.Parent != null)
            {
                topParent = topParent.Parent;
            }

            var topParentGroup = maker.CreateOrFindGroup(parent, topParent.IdString);
            var rendered = maker.CreateOrFindEmptyGroup(topParentGroup, Connection.IdString, out var connectionGroup);

            // Drawing happens only when the maker reports true, and that same flag is returned;
            // the render context targets the connection's own group.
            if (rendered)
            {
                var renderContext = new RenderingContext { GeometryContext = connectionGroup };
                InternalRender(DrawingContextWrapper.Create(renderContext, CompositionService));
            }

            return rendered;
        }

        public override void OnGeometryChanged(bool invalidate)
        {
            UpdateControlPoints();
            UpdateControlLocation();
            base.OnGeometryChanged(invalidate);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing && Connection != null)
            {
                Connection.PropertyChanged -= ConnectionPropertyChanged;
                Connection.Document.DocumentOptionsChanged -= Document_DocumentOptionsChanged;
            }
        }

        protected override DrawingItemSnapTargets GetPossibleSnapTargets()
        {
            var result = new List<DrawingSnapPrimitive>();

            string suffix;

            // A horizontal direction takes precedence: X below zero gives RIGHT and above zero
            // gives LEFT; otherwise Y below zero gives DOWN and above zero gives UP. A zero
            // direction produces no snap targets.
            if (Connection.LineDirection.X != 0)
            {
                suffix = Connection.LineDirection.X < 0 ? "RIGHT" : "LEFT";
            }
            else if (Connection.LineDirection.Y != 0)
            {
                suffix = Connection.LineDirection.Y < 0 ? "DOWN" : "UP";
            }
            else
            {
                return new DrawingItemSnapTargets(result);
            }

            var fp = Connection.FirstPosition;
            var sp = Connection.SecondPosition;

            // The midpoint of the two positions: (0,0) and (10,4) give (5,2), which a direction
            // with X of 1 labels "MidPoint LEFT".
            var midPoint = new Point((fp.X + sp.X) / 2, (fp.Y + sp.Y) / 2);

            result.Add(new DrawingSnapPrimitive
            {
                Id = $"MidPoint {suffix}",
                SnapType = DrawingSnapType.Point,
                SnapDesignation = DrawingSnapDesignation.LineCenter,
                Points = [midPoint]
            });

            return new DrawingItemSnapTargets(result);
        }

        void ICommentedItemRenderer.RenderHighlight(DrawingContextWrapper context)
        {
            // Passing a special style makes DoRender skip the selected and error styling and draw
            // with the comment highlight line.
            DoRender(context, RenderingDefaults.Comment.ObjectHighlightLine);
        }

        private Rect CalculateBoundsImpl()
        {
            // While the connection is being created, the bounds collapse to a zero-size rectangle
            // at the origin, so the control location becomes (0,0); otherwise WPF normalizes the
            // two corners, so their order does not matter.
            if (Connection.IsCreating)
            {
                return new Rect();
            }
            return new Rect(Connection.FirstPosition, Connection.SecondPosition);
        }

        private void ConnectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null property set or a name outside it leaves the renderer untouched.
            if (ObservableProperties?.Contains(e.PropertyName) == true)
            {
                OnGeometryChanged();
            }
        }

        private void DoRender(DrawingContextWrapper context, LineStyle specialLineStyle = null)
        {
            // A connection whose parent connection is being edited is not drawn at all.
            if (Connection.Parent is ConnectionDocumentItem parentItem && parentItem.IsEditing)
            {
                return;
            }

            LineStyle lineStyle;

            // The styles are cloned so that selection and error coloring never alter the item's
            // stored styles; selection replaces the base style, and an error then recolors
            // whichever style was chosen.
            if (specialLineStyle == null)
            {
                lineStyle = Connection.LineStyle.Clone();

                if (Connection.IsSelected)
                {
                    lineStyle = Connection.SelectedStyle.Clone();
                }

                if (Connection.IsError)
                {
                    lineStyle.Color = System.Windows.Media.Colors.OrangeRed;
                }
            }
            else
            {
                lineStyle = specialLineStyle;
            }

            // A transparent line as thick as the selection area is drawn along every visible
            // segment, together with the styled line.
            var transparentLineStyle = RenderingDefaults.DefaultTransparentLineStyle.Clone();
            transparentLineStyle.Thickness = RenderingDefaults.Connection.DefaultSelectionAreaThickness;

            // While the connection is being edited and has path points, each consecutive pair
            // becomes a segment, so n points draw n-1 segments and the straight line below is
            // skipped.
            if (Connection.PathPoints != null && Connection.IsEditing)
            {
                for (var i = 0; i < Connection.PathPoints.Length - 1; i++)
                {
                    var p1 = PageRenderer.PointOnPageToCanvas(Connection.PathPoints[i].Position);
                    var p2 = PageRenderer.PointOnPageToCanvas(Connection.PathPoints[i + 1].Position);
                    context.DrawLine(p1, p2, lineStyle);
                    context.DrawLine(p1, p2, transparentLineStyle);
                }
                return;
            }

            // Outside editing, branch connections draw nothing.
            if (Connection.IsBranch) return;

            var firstPoint = Connection.FirstPoint;
            var secondPoint = Connection.SecondPoint;

            // The drawn line runs between the ConnectToPosition of each end point, while the
            // bounds and the hit test use FirstPosition and SecondPosition.
            var dp1 = PageRenderer.PointOnPageToCanvas(firstPoint.ConnectToPosition);
            var dp2 = PageRenderer.PointOnPageToCanvas(secondPoint.ConnectToPosition);

            context.DrawLine(dp1, dp2, transparentLineStyle);
            context.DrawLine(dp1, dp2, lineStyle);
        }

        protected override void InternalRender(DrawingContextWrapper context)
        {
            DoRender(context);
        }

        private void UpdateControlLocation()
        {
            var bounds = CalculateBoundsImpl();
            ControlLocation = bounds.TopLeft;
        }

        private void UpdateControlPoints()
        {
            controlPoints = CollectionHelper.Empty<ControlPointData>();
            // Connections being edited and branch connections get no hit test; any other
            // connection gets one line segment with index 0 from FirstPosition to SecondPosition,
            // as wide as the default selection area.
            if (Connection.IsEditing || Connection.IsBranch)
            {
                HitTestData = CollectionHelper.Empty<HitTestData>();
            }
            else
            {
                HitTestData = new[]
                      {
                    new HitTestData(new ControlLineSegmentData { Point1Index = 0 }, new LineHitTest(Connection.FirstPosition, Connection.SecondPosition, Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.RenderingDefaults.Connection.DefaultSelectionAreaThickness))
                };
            }

            OnControlPointsChanged();
        }
    }
}
