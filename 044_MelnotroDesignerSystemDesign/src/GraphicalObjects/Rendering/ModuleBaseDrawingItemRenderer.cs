/*
 * Draws a module as a rectangle on the page and turns its rectangle into selection outlines, snap
 * points and resize control points. The constructor stores the item, collects the properties to
 * watch and computes the first geometry, then subscribes to item and document changes. A change to
 * a watched property only redraws. Other property changes, and line-style changes that use
 * presets, recompute the control points and control location through OnGeometryChanged.
 * ApplyControlPointLocations writes four dragged points back into the module's rectangle. Dispose
 * removes both event handlers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering
{
    internal abstract class ModuleBaseDrawingItemRenderer<T> : DrawingItemRendererBase
        where T : ModuleBase
    {
        /// <summary>
        /// Cached control points taken from the module's bounds. UpdateControlPoints rebuilds them
        /// whenever the geometry changes.
        /// </summary>
        private ControlPointData[] controlPoints;

        /// <summary>
        /// Module is assigned first because the two calls after it read it. Handlers are attached
        /// only after the first geometry pass.
        /// </summary>
        protected ModuleBaseDrawingItemRenderer(ModuleBaseDocumentItem<T> module, IDrawingPageRenderer pageRenderer)
            : base(module, pageRenderer)
        {
            Module = module;

            FillObservableProperties(Module);
            OnGeometryChanged(true);

            Module.PropertyChanged += OnPropertyChanged;
            Module.Document.DocumentOptionsChanged += OnDocumentOptionsChanged;
        }

        /// <summary>
        /// If the cache is null or empty, it is rebuilt on read. That rebuild also raises the
        /// control-points-changed notification.
        /// </summary>
        public override ControlPointData[] ControlPoints => CollectionHelper.IsNullOrEmpty(controlPoints)
            ? UpdateControlPoints()
            : controlPoints;

        public override DrawingDocumentItem DrawingItem => Module;

        public override SelectionIndicatorPrimitive[] SelectionIndicators
        {
            get
            {
                // A single closed outline. The top-left corner is repeated as the fifth point so
                // the polygon ends where it started.
                return new SelectionIndicatorPrimitive[]
                {
                    new SelectionIndicatorPrimitive()
                    {
                        Points = new Point[]
                        {
                            Module.Rect.TopLeft,
                            Module.Rect.TopRight,
                            Module.Rect.BottomRight,
                            Module.Rect.BottomLeft,
                            Module.Rect.TopLeft
                        }
                    }
                };
            }
        }

        private ModuleBaseDocumentItem<T> Module { get;}

        /// <summary>
        /// Only a set of exactly four points, one per corner, is turned into a rectangle. Any other
        /// count is ignored and the module is left unchanged. Children are invalidated after the
        /// rectangle moves.
        /// </summary>
        public override void ApplyControlPointLocations(ControlPointData[] points)
        {
            if (points.Length == 4)
            {
                Module.Rect = points.ToRect();
                Module.InvalidateChildren();
            }
        }

        public override Rect GetBounds()
        {
            return Module.GetBounds();
        }

        /// <summary>
        /// The order is control points, then control location, then the base handling with the
        /// caller's invalidate flag.
        /// </summary>
        public override void OnGeometryChanged(bool invalidate)
        {
            UpdateControlPoints();
            UpdateControlLocation();
            base.OnGeometryChanged(invalidate);
        }

        /// <summary>
        /// Base disposal runs first. The handlers are detached only on an explicit dispose and only
        /// while Module is set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing && Module != null)
            {
                Module.PropertyChanged -= OnPropertyChanged;
                Module.Document.DocumentOptionsChanged -= OnDocumentOptionsChanged;
            }
        }

        /// <summary>
        /// Eight point targets: the four corners and the four edge midpoints, with the midpoints
        /// tagged as line centres. For a rect at (10,20) of size 100x40, MidTop is (60,20),
        /// MidRight (110,40), MidBottom (60,60) and MidLeft (10,40).
        /// </summary>
        protected override DrawingItemSnapTargets GetPossibleSnapTargets()
        {
            return new DrawingItemSnapTargets(new DrawingSnapPrimitive[]
            {
                new DrawingSnapPrimitive()
                {
                    Id = "TopLeft",
                    SnapType = DrawingSnapType.Point,
                    Points = new Point[] { Module.Rect.TopLeft }
                },
                new DrawingSnapPrimitive()
                {
                    Id = "MidTop",
                    SnapType = DrawingSnapType.Point,
                    SnapDesignation = DrawingSnapDesignation.LineCenter,
                    Points = new Point[] { new Point(Module.Rect.Left + Module.Rect.Width / 2d, Module.Rect.Top) }
                },
                new DrawingSnapPrimitive()
                {
                    Id = "TopRight",
                    SnapType = DrawingSnapType.Point,
                    Points = new Point[] { Module.Rect.TopRight }
                },
                new DrawingSnapPrimitive()
                {
                    Id = "MidRight",
                    SnapType = DrawingSnapType.Point,
                    SnapDesignation = DrawingSnapDesignation.LineCenter,
                    Points = new Point[] { new Point(Module.Rect.Right, Module.Rect.Top + Module.Rect.Height / 2d) }
                },
                new DrawingSnapPrimitive()
                {
                    Id = "BottomRight",
                    SnapType = DrawingSnapType.Point,
                    Points = new Point[] { Module.Rect.BottomRight }
                },
                new DrawingSnapPrimitive()
                {
                    Id = "MidBottom",
                    SnapType = DrawingSnapType.Point,
                    SnapDesignation = DrawingSnapDesignation.LineCenter,
                    Points = new Point[] { new Point(Module.Rect.Left + Module.Rect.Width / 2d, Module.Rect.Bottom) }
                },
                new DrawingSnapPrimitive()
                {
                    Id = "BottomLeft",
                    SnapType = DrawingSnapType.Point,
                    Points = new Point[] { Module.Rect.BottomLeft }
                },
                new DrawingSnapPrimitive()
                {
                    Id = "MidLeft",
                    SnapType = DrawingSnapType.Point,
                    SnapDesignation = DrawingSnapDesignation.LineCenter,
                    Points = new Point[] { new Point(Module.Rect.Left, Module.Rect.Top + Module.Rect.Height / 2d) }
                }
            });
        }

        /// <summary>
        /// Reacts only to a change of the document's line style settings. Even then it acts only if
        /// the module's line style refers to a dash or thickness preset, since only those styles
        /// depend on the settings.
        /// </summary>
        private void OnDocumentOptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Implementation.Document.DrawingDocumentOptions.LineStyleSettings))
            {
                if (Module.LineStyle.DashPatternPresetId != null || Module.LineStyle.ThicknessPresetId != null)
                {
                    OnGeometryChanged(true);
                }
            }
        }

        /// <summary>
        /// A watched property, or a null or empty name (the usual all-properties signal), only
        /// redraws and returns. A change to Children is ignored. Any other name recomputes the
        /// geometry.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ((ObservableProperties != null && ObservableProperties.Contains(e.PropertyName))
                || String.IsNullOrEmpty(e.PropertyName))
            {
                InvalidateVisual();
                return;
            }

            if (e.PropertyName != nameof(ItemsHostDrawingDocumentItem.Children))
            {
                OnGeometryChanged(true);
            }
        }

        protected override void InternalRender(DrawingContextWrapper context)
        {
            // Module.Rect is in page coordinates and is converted to canvas coordinates before
            // drawing.
            var rect = PageRenderer.RectOnPageToCanvas(Module.Rect);

            // The rectangle is drawn first in the module's own styles. It is then drawn again as
            // an outline in the selection span style, with no fill.
            context.DrawRectangle(rect, Module.LineStyle, Module.FillStyle);
            context.DrawRectangle(rect, RenderingDefaults.SelectionSpanLineStyle, null);

            RenderIntersections(context, GetBounds());
        }

        private void UpdateControlLocation()
        {
            ControlLocation = Module.Rect.TopLeft;
        }

        /// <summary>
        /// Control points come from GetBounds rather than Rect directly. The changed notification
        /// is raised every time, even if the points are the same.
        /// </summary>
        private ControlPointData[] UpdateControlPoints()
        {
            controlPoints = Module.GetBounds().ToControlPointDatas();
            OnControlPointsChanged();
            return controlPoints;
        }
    }
}
