/*
 * Draws one board section's layer stack as a WPF canvas: a column of header info cells, then one
 * render per layer with a nonzero row size, stacked from top to bottom. It also builds closed
 * outline geometries that callers use as overlays for the section, a selected sub-stack, a layer
 * selection and validation markers. Layers that intrude left or right are widened and shifted by
 * IntrusionOffset. Outline edges step in or out by that offset wherever this section's layers, or
 * those of the parent or child section found in availableSections, intrude. Positions are counted
 * in row units (SizeRation) and turned into pixels with ROW_HEIGHT. GetLayerByPosition maps such a
 * row position to a neighbouring section's layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melnotro.LayerStackManager.UI.Properties;
using Melnotro.LayerStackManager.UI.ViewModels.Board.SectionModels;

namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics
{
    /// <summary>
    /// Canvas-style render for one BranchSectionViewModel. Child renders are created once in the
    /// constructor, and model changes afterwards only trigger a redraw of the background.
    /// </summary>
    public class LayerStackRender : BaseItemRender<BranchSectionViewModel>
    {
        /// <summary>
        /// Pixel distance that an intruding layer extends past the stack edge. Outline edges also
        /// step in or out by this amount, so 24 px is the size of every intrusion notch.
        /// </summary>
        public const double IntrusionOffset = 24.0;
        /// <summary>
        /// Right-hand outline points are measured from this constant rather than from the current
        /// Width, so the outlines assume a 340 px wide stack.
        /// </summary>
        public const double LayerStackRenderWidth = 340.0;
        /// <summary>
        /// Sibling sections searched by id: the parent has Id equal to Model.ParentSectionId, and
        /// the child has ParentSectionId equal to Model.Id. Their layers decide where this
        /// section's outline edges are pushed inward.
        /// </summary>
        private readonly IReadOnlyCollection<BranchSectionViewModel> availableSections;
        /// <summary>
        /// Per-stack cache filled by GetSelectedSubStackOverlaySettings. The first result computed
        /// for a stack is returned on every later call for that stack.
        /// </summary>
        private readonly Dictionary<BranchSectionStackViewModel, OverlayConfig> substackOverlayConfig = new Dictionary<BranchSectionStackViewModel, OverlayConfig>();
        /// <summary>
        /// Holds renders in Model.Layers order, without zero-size layers. Vertical placement,
        /// FillLayerSequence and the running row counts in the validation methods all depend on
        /// this order.
        /// </summary>
        private readonly List<LayerRender> layerRenders = new List<LayerRender>();
        /// <summary>
        /// Header cells, which RecalculatePositionsAndSizes places above every layer render.
        /// </summary>
        private readonly List<InfoCellRender> infoColumnRenders = [];
        /// <summary>
        /// Only the height changes after construction; RecalculatePositionsAndSizes sets it to the
        /// sum of all child heights.
        /// </summary>
        private Size layerStackSize = new Size(LayerStackRenderWidth, 0);

        public LayerStackRender(BranchSectionViewModel model, IReadOnlyCollection<BranchSectionViewModel> availableSections) : base(model)
        {  
            // Width is set first because AddHeader and the info group sizes read it during
            // InitializeRenders.
            Width = LayerStackRenderWidth;
            this.availableSections = availableSections;
            // A weak subscription lets this render be collected even while the model it listens to
            // stays alive.
            SubscribeEvents(model);
            InitializeRenders(model);
        }

        private void SubscribeEvents(BranchSectionViewModel model)
        {
            WeakEventManager<Infrastructure.Wpf.ViewModelBase, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(model, nameof(BranchSectionStackViewModel.PropertyChanged), OnModelPropertyChanged);
        }

        /// <summary>
        /// Only forces OnRender to run again. Child renders, their positions and the cached overlay
        /// geometries are not rebuilt here.
        /// </summary>
        private void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (IsObservable(e.PropertyName))
            {
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Adds the header cells first and the layer renders second, then assigns vertical
        /// positions in one pass. Changing this order would change the stacking order on the
        /// canvas.
        /// </summary>
        private void InitializeRenders(BranchSectionViewModel model)
        {
            AddLayerStackHeaders(model);
            double headersHeight = infoColumnRenders.Sum(x => x.Height);
            var infoColumnsGroup = new InfoCellGroupRender(new Size(Width, model.LayerRowsCount * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT));
            Canvas.SetTop(infoColumnsGroup, headersHeight);
            Panel.SetZIndex(infoColumnsGroup, int.MaxValue);
            foreach (var @object in model.Layers)
            {
                // Layers with zero rows get no render. The geometry methods still walk over them,
                // but their SizeRation of 0 leaves row counts and y positions unchanged.
                if (@object.SizeRation == 0)
                   continue;
                LayerRender layerRender = new LayerRender(@object, this);;
                // A left intrusion moves the render 24 px to the left and widens it by 24 px, so
                // it reaches into the neighbouring section. For example, a LayerSize width of 340
                // becomes 364, starting at x = -24.
                if (@object.HasLeftIntrusion)
                {
                    Canvas.SetLeft(layerRender, -IntrusionOffset);
                    layerRender.LayerSize = new Size(layerRender.LayerSize.Width + IntrusionOffset, layerRender.LayerSize.Height);
                }

                // A right intrusion only widens the render, so it spills past the right edge. A
                // layer intruding on both sides is 48 px wider and starts at -24.
                if (@object.HasRightIntrusion)
                {
                    layerRender.LayerSize = new Size(layerRender.LayerSize.Width + IntrusionOffset, layerRender.LayerSize.Height);
                }

                AddLayerRender(layerRender);
            }

            RecalculatePositionsAndSizes();
        }

        /// <summary>
        /// Always adds five header rows. For a blank section, the first row shows the blank label
        /// and the other four hold empty strings, so the layer rows start at the same height in
        /// every section.
        /// </summary>
        private void AddLayerStackHeaders(BranchSectionViewModel model)
        {
          AddHeader(new InfoColumnViewModel(model.IsBlank ? Properties.Resources.UIBoardRender_Blank : model.StackNames));
          AddHeader(model.IsBlank ? new InfoColumnViewModel(string.Empty) : new InfoColumnViewModel(model.LayerCount));
          AddHeader(new InfoColumnViewModel(model.IsBlank ? string.Empty : model.ViaStructure));
          AddHeader(new InfoColumnViewModel(model.IsBlank ? string.Empty : model.SurfaceFinish));
          AddHeader(model.IsBlank ? new InfoColumnViewModel(string.Empty) : new InfoColumnViewModel(model.TotalThickness));
          var headerGroup = new InfoCellGroupRender(new Size(Width, infoColumnRenders.Sum(x=> x.Height)));
          Panel.SetZIndex(headerGroup, int.MaxValue);
          Children.Add(headerGroup);
        }

        /// <summary>
        /// Each header cell spans the full stack width and is registered both for positioning and
        /// as a visual child.
        /// </summary>
        private void AddHeader(InfoColumnViewModel model)
        {
          var infoCell = new InfoCellRender(model, Width);
          infoColumnRenders.Add(infoCell);
          Children.Add(infoCell);
        }

        /// <summary>
        /// The setter copies the size into Width and Height, so the layout size of the canvas
        /// matches the background rectangle drawn in OnRender.
        /// </summary>
        Size LayerStackSize
        {
            get => layerStackSize;
            set
            {
                layerStackSize = value;
                Width = value.Width;
                Height = value.Height;
            }
        }

        /// <summary>
        /// Lazily built outline of the whole section, filled by GetSectionOutline.
        /// </summary>
        OverlayConfig SectionOverlayConfig { get; set; }

        protected override void OnRender(DrawingContext dc)
        {
            // The background and a 1 px border are drawn over the full stack area before the base
            // render. Child elements are drawn on top of them.
            dc.DrawRectangle(BoardRenderBrushService.LayerStack.LayerStackBackgroundBrush, new Pen(BoardRenderBrushService.LayerStack.LayerStackBorderBrush, 1.0), new Rect(LayerStackSize));
            base.OnRender(dc);
        }

        /// <summary>
        /// Returns a new list, so callers can change it without touching layerRenders. By default
        /// air-gap renders are dropped, then the list is optionally narrowed to one StackSectionId.
        /// </summary>
        public IList<LayerRender> GetLayerRenders(Guid? stackId, bool removeAirGap = true)
        {
            var renders = layerRenders.ToList();
            if (removeAirGap)
            {
                renders = renders.Where(x => x.Model != null && !x.Model.IsAirGap).ToList();
            }
            
            if (stackId != null)
            {
                renders = renders.Where(x => x.Model.StackSectionId == stackId).ToList();
            }
            
            return renders;
        }      

        private void AddLayerRender(LayerRender layerRender)
        {
            layerRenders.Add(layerRender);
            Children.Add(layerRender);
        }

        /// <summary>
        /// Stacks children top to bottom by adding heights. For example, five 20 px headers
        /// followed by layers 40 px and 20 px tall give header tops 0 to 80, layer tops 100 and
        /// 140, and a total height of 160.
        /// </summary>
        private void RecalculatePositionsAndSizes()
        {
            double itemTop = 0;
            foreach (var infoCell in infoColumnRenders)
            {
                Canvas.SetTop(infoCell, itemTop);
                itemTop += infoCell.Height;
            }
            
            foreach (var layerRender in layerRenders)
            {
                Canvas.SetTop(layerRender, itemTop);
                itemTop += layerRender.Height;
            }
            
            LayerStackSize = new Size(Width, itemTop);
        }
        

        /// <summary>
        /// A blank section has no stack layers, so the whole section outline is returned instead.
        /// Otherwise the non-air-gap renders whose LayerId belongs to the stack are outlined, and
        /// the result is cached. Returns null when no layer belongs to the stack.
        /// </summary>
        public OverlayConfig GetSelectedSubStackOverlaySettings(BranchSectionStackViewModel stack)
        {
            if (Model.IsBlank)
            {
                return GetSectionOutline();
            }
            if (substackOverlayConfig.ContainsKey(stack))
            {
                return substackOverlayConfig[stack];
            }

            var renders = new List<LayerRender>();
            foreach (var renderObject in layerRenders)
            {
                if (!renderObject.Model.IsAirGap && renderObject.Model.LayerId.HasValue && renderObject.Model.LayerId.Value.StackId == stack.LayerStackId)
                {
                    renders.Add(renderObject);
                }
            }

            if (renders.Count > 0)
            {
                var firstLayer = renders.First();
                // Counts the rows above the first matching layer, comparing layers by reference.
                // For example, layers sized 2, 1 and 3 with the match at the third give 3, the row
                // index used to look up neighbour layers.
                var processedPositions = Model.Layers.TakeWhile(x => x != firstLayer.Model).Sum(x => x.SizeRation); 
            // Geometry y = 0 corresponds to the first matching layer's top, so Top is that
            // render's canvas top and Left is the stack's own left.
            var result = new OverlayConfig
                {
                    Geometry = GetGeometry(renders.Select(x => x.Model).ToList(), processedPositions),
                    Left = Canvas.GetLeft(this),
                    Top = Canvas.GetTop(firstLayer)
                };
                
                substackOverlayConfig.Add(stack, result);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Finds the left edge's x at the top of the outlined range. It is -24 when the layer
        /// itself intrudes left, +24 when the parent layer at that row intrudes right into this
        /// section, and 0 otherwise, each shifted by -widthDelta. The ref flags record which case
        /// applied for the later edge helpers.
        /// </summary>
        private Point GetStartPointLeft(LayerSectionViewModel model, int processedLayers, ref bool hasIntrusionBefore, ref bool connectedSectionIntrusion, out LayerSectionViewModel connectedLayer, double widthDelta = 0)
        {
            connectedLayer = null;
            if (model.HasLeftIntrusion)
            {
                hasIntrusionBefore = true;
                return new Point(-IntrusionOffset - widthDelta, 0);
            }

            var connectedSection = availableSections.FirstOrDefault(x => x.Id == Model.ParentSectionId);
            var connectedLayerCurrent = GetLayerByPosition(processedLayers, connectedSection);
            if (connectedLayerCurrent != null && connectedLayerCurrent.HasRightIntrusion)
            {
                connectedSectionIntrusion = true;
                connectedLayer = connectedLayerCurrent;
                return new Point(IntrusionOffset - widthDelta, 0);
            }

            return new Point(-widthDelta, 0);
        }

        /// <summary>
        /// Mirror of GetStartPointLeft for the right edge. It is 364 for the layer's own right
        /// intrusion, 316 when the child layer at that row intrudes left, and 340 otherwise, each
        /// plus widthDelta; a widthDelta of -1 gives 339 in the plain case.
        /// </summary>
        private Point GetStartPointRight(LayerSectionViewModel model, int processedLayers, ref bool hasIntrusionBefore, ref bool connectedSectionIntrusion, out LayerSectionViewModel connectedLayer, double widthDelta = 0)
        {
            connectedLayer = null;
            if (model.HasRightIntrusion)
            {
                hasIntrusionBefore = true;
                return new Point(LayerStackRenderWidth + IntrusionOffset + widthDelta, 0);
            }

            var connectedSection = availableSections.FirstOrDefault(x => x.ParentSectionId == Model.Id);
            var connectedLayerCurrent = GetLayerByPosition(processedLayers, connectedSection);
            if (connectedLayerCurrent != null && connectedLayerCurrent.HasLeftIntrusion)
            {
                connectedSectionIntrusion = true;
                connectedLayer = connectedLayerCurrent;
                return new Point(LayerStackRenderWidth - IntrusionOffset + widthDelta, 0);
            }

            return new Point(LayerStackRenderWidth + widthDelta, 0);
        }

        /// <summary>
        /// Groups non-air-gap renders by their source stack. Each stack with errors, or overlapping
        /// another, gets one critical marker outlining all its layers in this section, inset 1 px
        /// (negative deltas, Left + 1, Top + 2). When both conditions hold, the overlap message is
        /// used.
        /// </summary>
        public IList<ValidationOverlayConfig> GetInvalidStacksOverlaySettings()
        {
            var result = new List<ValidationOverlayConfig>();
            var renders = new Dictionary<IBranchSectionStackData, List<LayerRender>>();
            foreach (var renderObject in layerRenders.Where(x => !x.Model.IsAirGap && x.Model.SourceStack != null))
            {
                if (!renders.ContainsKey(renderObject.Model.SourceStack))
                {
                    renders.Add(renderObject.Model.SourceStack, new List<LayerRender>());
                }
                renders[renderObject.Model.SourceStack].Add(renderObject);
            }

            foreach (var item in renders)
            {
                // Skips source stacks of another type, empty groups, and stacks that are neither
                // in error nor overlapped.
                if (item.Key is not BranchSectionStackViewModel stack ||
                    item.Value.Count == 0||
                    !stack.HasErrors && !stack.IsOverlapped)
                {
                    continue;
                }

                // Renders were added in stack order, so the group's first entry is its topmost
                // layer and anchors Top and the row count.
                LayerRender firstLayer = item.Value[0];
                var processedPositions = Model.Layers.TakeWhile(x => x != firstLayer.Model).Sum(x => x.SizeRation); 
                result.Add(new ValidationOverlayConfig
                {
                    Geometry = GetGeometry(item.Value.Select(x => x.Model).ToList(), processedPositions, -1, -1),
                    Left = Canvas.GetLeft(this) + 1,
                    Top = Canvas.GetTop(firstLayer) + 2,
                    IsCritical = true,
                    Reason = stack.IsOverlapped ? Properties.Resources.UIBoard_Validations_StacksOverlapped : Properties.Resources.UIBoard_Validations_LayerStackConnectionError
                });

            }

            return result;
        }

        /// <summary>
        /// Produces one inset marker per layer with mismatched materials. The marker is critical
        /// unless the model flags the mismatch as non-critical.
        /// </summary>
        public IList<ValidationOverlayConfig> GetMaterialsMismatchedLayersSettings()
        {
            var result = new List<ValidationOverlayConfig>();

            int processedPositions = 0;
            foreach (var renderObject in layerRenders)
            {
                if (!renderObject.Model.IsMaterialsMismatched ||
                    renderObject.Model.IsAirGap ||
                    renderObject.Model.SourceStack == null ||
                    renderObject.Model.SizeRation == 0)
                {
                    // Skipped layers still advance the running row count, so the next marker looks
                    // up neighbour layers at its true row.
                    processedPositions += renderObject.Model.SizeRation;
                    continue;
                }

                result.Add(new ValidationOverlayConfig
                {
                    Geometry = GetGeometry(new List<LayerSectionViewModel>{renderObject.Model}, processedPositions, -1, -1),
                    Left = Canvas.GetLeft(this) + 1,
                    Top = Canvas.GetTop(renderObject) + 2,
                    IsCritical = !renderObject.Model.IsNotCriticalMaterialsMismatch,
                    Reason = renderObject.Model.MaterialMismatchReason
                });
                processedPositions += renderObject.Model.SizeRation;
            }

            return result;
        }

        /// <summary>
        /// Same per-layer walk as the materials check, but for layers with errors. Only electric
        /// layers are marked critical, and no reason text is attached.
        /// </summary>
        public IList<ValidationOverlayConfig> GetLayersWithErrorsOverlaySettings()
        {
            var result = new List<ValidationOverlayConfig>();

            int processedPositions = 0;
            foreach (var renderObject in layerRenders)
            {
                if (!renderObject.Model.HasErrors ||
                    renderObject.Model.IsAirGap ||
                    renderObject.Model.SourceStack == null ||
                    renderObject.Model.SizeRation == 0)
                {
                    processedPositions += renderObject.Model.SizeRation;
                    continue;
                }

                result.Add(new ValidationOverlayConfig
                {
                    Geometry = GetGeometry(new List<LayerSectionViewModel>{renderObject.Model}, processedPositions, -1, -1),
                    Left = Canvas.GetLeft(this) + 1,
                    Top = Canvas.GetTop(renderObject) + 2,
                    IsCritical = renderObject.Model.IsElectric
                });
                processedPositions += renderObject.Model.SizeRation;
            }

            return result;
        }

        public OverlayConfig GetSectionOutline()
        {
            // Built on first call and then reused. It covers every model layer plus the header
            // rows, anchored at this stack's own canvas position.
            return SectionOverlayConfig  ??= new OverlayConfig
            {
                Geometry = GetGeometry(Model.Layers),
                Left = Canvas.GetLeft(this),
                Top = Canvas.GetTop(this),
            };
        }

        /// <summary>
        /// Builds a closed polyline around a run of consecutive layers. Left-edge corners collect
        /// in startPoints and right-edge corners in endPoints from y = 0 downward, then the figure
        /// closes across the bottom and back up. processedPositions is the first layer's row index,
        /// used to read parent and child layers at matching rows.
        /// </summary>
        private PathGeometry GetGeometry(IList<LayerSectionViewModel> layers, int processedPositions, double widthDelta = 0, double heightDelta = 0)
        {
            var pathGeometry = new PathGeometry();
            var pathFigure = new PathFigure();

            var parentSection = availableSections.FirstOrDefault(x => x.Id == Model.ParentSectionId);
            var childSection = availableSections.FirstOrDefault(x => x.ParentSectionId == Model.Id);

            bool hasIntrusionBefore = false;
            bool connectedSectionsIntrusionBefore = false;
            bool connectedSectionsIntrusionBellow = false;
            bool hasIntrusionBellow = false;
            var firstLayer = layers.First();
            var start = GetStartPointLeft(firstLayer, processedPositions, ref hasIntrusionBefore, ref connectedSectionsIntrusionBefore,
                out var connectedLayerOnTopLeft);
            var end = GetStartPointRight(firstLayer, processedPositions, ref hasIntrusionBellow, ref connectedSectionsIntrusionBellow,
                out var connectedLayerOnTopRight, widthDelta);
            Dictionary<LayerSectionViewModel, int> leftBottomConnectionsProcessed = new();
            Dictionary<LayerSectionViewModel, int> rightBottomConnectionsProcessed = new();

            pathFigure.StartPoint = start;
            var startPoints = new List<Point> { start };
            var endPoints = new List<Point> { end };
            // When the parent's intruding layer is shorter than the first layer, the edge must
            // step back out part way down. CreateCurveForLayers draws that step, so the flag is
            // cleared because the edge ends outward.
            if (connectedLayerOnTopLeft != null && firstLayer.SizeRation > connectedLayerOnTopLeft.SizeRation)
            {
                connectedSectionsIntrusionBefore = false;
                start = CreateCurveForLayers(start, firstLayer, connectedLayerOnTopLeft, startPoints, IntrusionOffset,
                    processedPositions, parentSection, false);
            }
            else
            {
                // Otherwise the left edge runs straight down the whole first layer.
                start = new Point(start.X, start.Y + firstLayer.SizeRation * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
            }

            if (connectedLayerOnTopRight != null && firstLayer.SizeRation > connectedLayerOnTopRight.SizeRation)
            {
                connectedSectionsIntrusionBellow = false;
                // Right-side version of the step. delta is -24, so an edge starting at 316 steps
                // back out to 340 where the child's left intrusion ends. The default check reads
                // the child's left intrusions.
                end = CreateCurveForLayers(end, firstLayer, connectedLayerOnTopRight, endPoints, -IntrusionOffset, processedPositions, childSection);
            }
            else
            {
                end = new Point(end.X, end.Y + firstLayer.SizeRation * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
            }

            // The remaining layers use the same expand and collapse helpers as the whole-section
            // outline, with the row count advanced layer by layer.
            processedPositions += firstLayer.SizeRation;
            foreach (var layer in layers.Skip(1))
            {
                start = layer.HasLeftIntrusion ? 
                    ExpandIntrusionCurveIfRequired(start, layer, startPoints, -IntrusionOffset, ref hasIntrusionBefore) : 
                    CollapseIntrusionCurveIfRequired(start, layer, startPoints, IntrusionOffset, processedPositions, parentSection, leftBottomConnectionsProcessed,
                        false, ref hasIntrusionBefore, ref connectedSectionsIntrusionBefore);
                
                end = layer.HasRightIntrusion ? 
                    ExpandIntrusionCurveIfRequired(end, layer, endPoints, IntrusionOffset, ref hasIntrusionBellow) :
                    CollapseIntrusionCurveIfRequired(end, layer, endPoints, -IntrusionOffset, processedPositions, childSection, rightBottomConnectionsProcessed, 
                        true, ref hasIntrusionBellow, ref connectedSectionsIntrusionBellow);
                
                processedPositions += layer.SizeRation;
            }

            // A heightDelta of -1 lifts the bottom edge 1 px, matching the inset that validation
            // markers use on the right and top.
            start = new Point(start.X, start.Y + heightDelta);
            end = new Point(end.X, end.Y + heightDelta);
            startPoints.Add(start);
            endPoints.Add(end);

            // Reversing the right edge makes the polyline run down the left, across the bottom, up
            // the right, and back to the start point.
            endPoints.Reverse();
            var points = new List<Point>();
            points.AddRange(startPoints);
            points.AddRange([start, end]);
            points.AddRange(endPoints);
            points.Add(pathFigure.StartPoint);
            pathFigure.Segments.Add(new PolyLineSegment(points, true));

            pathGeometry.Figures.Add(pathFigure);
            return pathGeometry;
        }

        /// <summary>
        /// Handles a layer taller than the neighbour layer that intrudes beside it. It counts
        /// further neighbour rows that keep intruding, then steps the edge back by delta for the
        /// rows that are left. Example on the left (delta 24, x = 24): a 3-row layer beside a 1-row
        /// intrusion, followed by one more intruding row, goes straight down 2 rows, moves to x =
        /// 0, and returns a point 1 row lower.
        /// </summary>
        private Point CreateCurveForLayers(Point lastPoint, LayerSectionViewModel layer, LayerSectionViewModel connectedLayer, IList<Point> points, double delta,
            int processedPositions, BranchSectionViewModel section, bool checkLeftConnection = true)
        {
            var layerSize = layer.SizeRation - connectedLayer.SizeRation;
            int connectedLayerCurrentOffset = 0;
            for (; layerSize > 0; layerSize--)
            {
                var processLayer = GetLayerByPosition(processedPositions + connectedLayer.SizeRation + connectedLayerCurrentOffset, section);
                if (processLayer == null)
                {
                    break;
                }

                var intrusion = checkLeftConnection ? processLayer.HasLeftIntrusion : processLayer.HasRightIntrusion;
                if (!intrusion)
                {
                    break;
                }
                connectedLayerCurrentOffset++;

            }

            // A layerSize of 0 here means the intrusion covers the whole layer, so the edge stays
            // straight for its full height.
            if (layerSize > 0)
            {
                points.Add(lastPoint);
                lastPoint = new Point(lastPoint.X, lastPoint.Y + (connectedLayer.SizeRation + connectedLayerCurrentOffset) * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
                points.Add(lastPoint);
                lastPoint = new Point(lastPoint.X - delta, lastPoint.Y);
                points.Add(lastPoint);
                return new Point(lastPoint.X, lastPoint.Y + layerSize * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
            }

            return new Point(lastPoint.X, lastPoint.Y + layer.SizeRation * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
        }
        /// <summary>
        /// Whole-section outline. The first left and right points sit at the top corners (0,0) and
        /// (340,0), and the layer part starts below the header rows, taken as header count ×
        /// ROW_HEIGHT. The outline is walked from row 0 with no special first-layer case.
        /// </summary>
        private PathGeometry GetGeometry(IList<LayerSectionViewModel> layers)
        {
            var pathGeometry = new PathGeometry();
            var pathFigure = new PathFigure();

         
            var paddingLeft = 0;
            

            var start = new Point(paddingLeft, infoColumnRenders.Count * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
            var end = new Point(paddingLeft + LayerStackRenderWidth, infoColumnRenders.Count * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);

            var parentSection = availableSections.FirstOrDefault(x => x.Id == Model.ParentSectionId);
            var childSection = availableSections.FirstOrDefault(x => x.ParentSectionId == Model.Id);

            var startPoints =new List<Point>{new Point()};
            var endPoints = new List<Point>{new Point(LayerStackRenderWidth, 0)};
            Dictionary<LayerSectionViewModel, int> leftBottomPartProcessed = new();
            Dictionary<LayerSectionViewModel, int> rightBottomPartProcessed = new();

            int processedPositions = 0;
            bool hasIntrusionBefore = false;
            bool hasIntrusionBellow = false;
            bool connectedSectionsIntrusionBefore = false;
            bool connectedSectionsIntrusionBellow = false;
            foreach (var layer in layers)
            {
                start = layer.HasLeftIntrusion ? 
                    ExpandIntrusionCurveIfRequired(start, layer, startPoints, -IntrusionOffset, ref hasIntrusionBefore) : 
                    CollapseIntrusionCurveIfRequired(start, layer, startPoints, IntrusionOffset, processedPositions, parentSection, leftBottomPartProcessed,
                        false, ref hasIntrusionBefore, ref connectedSectionsIntrusionBefore);
                end = layer.HasRightIntrusion ? 
                    ExpandIntrusionCurveIfRequired(end, layer, endPoints, IntrusionOffset, ref hasIntrusionBellow) : 
                    CollapseIntrusionCurveIfRequired(end, layer, endPoints, -IntrusionOffset, processedPositions, childSection, rightBottomPartProcessed,
                        true, ref hasIntrusionBellow, ref connectedSectionsIntrusionBellow);
                processedPositions += layer.SizeRation;

            }

            

            startPoints.Add(start);
            endPoints.Add(end);
            endPoints.Reverse();
            var points = new List<Point>();
            points.AddRange(startPoints);
            points.AddRange([start, end]);
            points.AddRange(endPoints);
            points.Add( new Point());
            pathFigure.Segments.Add(new PolyLineSegment(points, true));

            pathGeometry.Figures.Add(pathFigure);
            return pathGeometry;
        }

        /// <summary>
        /// Handles a layer with no own intrusion on this side. If the previous layer intruded, the
        /// edge steps back by delta. Otherwise it checks the neighbour's layer at this row: if that
        /// layer intrudes here, the edge steps inward (left 0→24, right 340→316), and if the
        /// intrusion has stopped, it steps back out. partProcessed tracks how many rows of each
        /// neighbour layer are still left after earlier layers.
        /// </summary>
        private Point CollapseIntrusionCurveIfRequired(Point lastPoint, LayerSectionViewModel layer, IList<Point> points, double delta, 
            int processedPositions, BranchSectionViewModel section, Dictionary<LayerSectionViewModel, int> partProcessed, bool checkLeftConnection, ref bool hasIntrusionBefore,
            ref bool connectedSectionIntrusion)
        {
            if (hasIntrusionBefore)
            {
                points.Add(lastPoint);
                points.Add(new Point(lastPoint.X + delta, lastPoint.Y));
                hasIntrusionBefore = false;
                return new Point(lastPoint.X + delta, lastPoint.Y + layer.SizeRation * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
            }

            
            hasIntrusionBefore = false;
            var connectedLayer = GetLayerByPosition(processedPositions, section);
            // checkLeftConnection is true for the right edge, where the child's left intrusions
            // matter, and false for the left edge, where the parent's right intrusions matter.
            bool connectedSectionsIntrusionCurrent = connectedLayer != null && (checkLeftConnection ? connectedLayer.HasLeftIntrusion: connectedLayer.HasRightIntrusion);
            int layerSize = layer.SizeRation;
            int connectedLayerProcessedPositions = 0;
            // Rows of the neighbour layer still unmatched: the stored remainder if an earlier
            // layer already overlapped it, otherwise its full size.
            if (connectedLayer != null)
            {
                if (partProcessed.ContainsKey(connectedLayer))
                {
                    connectedLayerProcessedPositions = partProcessed[connectedLayer];
                }
                else
                {
                    connectedLayerProcessedPositions = connectedLayer.SizeRation;
                }
                
            }

            // The finally block records how much of the neighbour layer this layer consumed, even
            // though every branch returns early.
            try
            {
                // For a multi-row layer whose first row has no intrusion beside it, scans down for
                // the first neighbour row that intrudes. For example, with a 3-row layer and an
                // intrusion starting at its second row, i = 1: the edge runs 1 row straight, and 2
                // rows are left for the inward part.
                if (!connectedSectionsIntrusionCurrent && layer.SizeRation > 1)
                {
                    int i = 0;
                    for (; i < layer.SizeRation; i++)
                    {
                        connectedLayer = GetLayerByPosition(processedPositions + i, section);
                        connectedSectionsIntrusionCurrent = connectedLayer != null && (checkLeftConnection ? connectedLayer.HasLeftIntrusion : connectedLayer.HasRightIntrusion);
                        if (connectedSectionsIntrusionCurrent)
                            break;
                    }

                    if (connectedSectionsIntrusionCurrent)
                    {
                        points.Add(lastPoint);
                        lastPoint = new Point(lastPoint.X, lastPoint.Y + BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT * i);
                        points.Add(lastPoint);
                    }
                   
                    layerSize -= i;
                }

                if (connectedSectionsIntrusionCurrent)
                {
                    // Already inward from the layer above: the edge stays inward unless the
                    // neighbour's intruding run ends inside this layer.
                    if (connectedSectionIntrusion)
                    {
                        if (layer.SizeRation > connectedLayerProcessedPositions)
                        {
                            var rowsLeft = layer.SizeRation - connectedLayerProcessedPositions;
                            int connectedLayerCurrentOffset = 0;
                            for (; rowsLeft > 0; rowsLeft--)
                            {
                                var processLayer = GetLayerByPosition(processedPositions + connectedLayerProcessedPositions + connectedLayerCurrentOffset, section);
                                if (processLayer == null)
                                {
                                    break;
                                }

                                var intrusion = checkLeftConnection ? processLayer.HasLeftIntrusion : processLayer.HasRightIntrusion;
                                if (!intrusion)
                                {
                                    break;
                                }
                                connectedLayerCurrentOffset++;

                            }

                            // The intrusion stops part way down this layer. The edge runs straight
                            // for the covered rows, then steps back out by delta for the remaining
                            // rowsLeft rows.
                            if (rowsLeft > 0)
                            {
                                connectedSectionIntrusion = false;
                                points.Add(lastPoint);
                                lastPoint = new Point(lastPoint.X, lastPoint.Y + (connectedLayerProcessedPositions + connectedLayerCurrentOffset) * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
                                points.Add(lastPoint);
                                lastPoint = new Point(lastPoint.X - delta, lastPoint.Y);
                                points.Add(lastPoint);
                                return new Point(lastPoint.X, lastPoint.Y + rowsLeft * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
                            }
                        }

                        // The intrusion continues past this layer, so the edge stays inward and
                        // straight.
                        connectedSectionIntrusion = true;
                        return new Point(lastPoint.X, lastPoint.Y + layerSize * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
                    }
                    else
                    {
                        // The intrusion begins at this point, so the edge steps inward by delta
                        // before going down.
                        points.Add(lastPoint);
                        points.Add(new Point(lastPoint.X + delta, lastPoint.Y));
                        connectedSectionIntrusion = true;
                        return new Point(lastPoint.X + delta, lastPoint.Y + layerSize * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
                    }
                }
                else
                {
                    // The neighbour no longer intrudes but the edge is still inward, so it steps
                    // back out by delta.
                    if (connectedSectionIntrusion)
                    {
                        points.Add(lastPoint);
                        points.Add(new Point(lastPoint.X - delta, lastPoint.Y));
                        connectedSectionIntrusion = false;
                        return new Point(lastPoint.X - delta, lastPoint.Y + layer.SizeRation * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
                    }
                    else
                    {
                        connectedSectionIntrusion = false;
                        return new Point(lastPoint.X, lastPoint.Y + layer.SizeRation * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
                    }
                }
            }
            finally
            {
                // After the scan loop, connectedLayer may be the last neighbour layer inspected
                // rather than the one at the first row. Example: a 3-row neighbour layer beside a
                // 1-row layer stores 2, and the next 1-row layer reduces it to 1.
                if (connectedLayer != null)
                {
                    if (!partProcessed.ContainsKey(connectedLayer))
                    {
                        partProcessed.Add(connectedLayer, connectedLayer.SizeRation - layer.SizeRation);
                    }
                    else
                    {
                        partProcessed[connectedLayer] -= layer.SizeRation;
                    }
                }

            }
        }

        /// <summary>
        /// For a layer with its own intrusion on this side. A run of intruding layers keeps one
        /// straight outward edge. The first layer of a run steps outward by delta (left -24, right
        /// +24) before going down.
        /// </summary>
        private Point ExpandIntrusionCurveIfRequired(Point lastPoint, LayerSectionViewModel layer,
            IList<Point> points, double delta, ref bool hasIntrusionBefore)
        {
            if (hasIntrusionBefore)
            {
                hasIntrusionBefore = true;
                return new Point(lastPoint.X, lastPoint.Y + layer.SizeRation * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
            }
            else
            {
                points.Add(lastPoint);
                points.Add(new Point(lastPoint.X + delta, lastPoint.Y));
                hasIntrusionBefore = true;
                return new Point(lastPoint.X + delta, lastPoint.Y + layer.SizeRation * BoardRenderBrushService.LayerStack.Layout.ROW_HEIGHT);
            }
        }

        /// <summary>
        /// Walks the section's layers, subtracting row sizes until the position goes below zero.
        /// For sizes 2, 1 and 3, position 2 gives the second layer, and position 6 or more gives
        /// null. Sections without any intrusion always return null, so they never bend the outline.
        /// </summary>
        private LayerSectionViewModel GetLayerByPosition(int position, BranchSectionViewModel section)
        {
            if (section == null || !section.HasIntrusion)
            {
                return null;
            }

            foreach (var layer in section.Layers)
            {
                position -= layer.SizeRation;
                if (position < 0)
                {
                    return layer;
                }
            }

            return null;
        }

        private PathGeometry GetGeometry(double width, double height)
        {
            var pathFigure = new PathFigure();
            PathGeometry pathGeometry = new PathGeometry();
            pathFigure.Segments.Add(new PolyLineSegment([
                new Point(), 
                new Point(width, 0), 
                new Point(width, height), 
                new Point(0, height),
                new Point(), 
            ], true));

            pathGeometry.Figures.Add(pathFigure);
            return pathGeometry;
        }

        /// <summary>
        /// Expects a non-empty selection in stack order, usually prepared by FillLayerSequence. The
        /// outline is anchored at the first selected render's top.
        /// </summary>
        public OverlayConfig GetSelectedLayersGeometry(List<LayerRender> layerSequence)
        {
            int processedPositions;
            List<LayerSectionViewModel> layers;
            // This passes the summed row units above the first selected layer, as other callers do.
            processedPositions = Model.Layers.TakeWhile(x => x != layerSequence[0].Model).Sum(x => x.SizeRation);

            //Get the geometry of the selection; 
            if (layerSequence[0] != layerSequence[layerSequence.Count - 1]) //Layer count more than 1
            {
                layers = layerSequence.Select(x => x.Model).ToList();
            }
            else
            {
                layers = [layerSequence[0].Model];
            }
            var geometry = GetGeometry(layers, processedPositions);

            return new OverlayConfig
            {
                Geometry = geometry,
                Left = Canvas.GetLeft(this),
                Top = Canvas.GetTop(layerSequence[0])
            };
        }

        /// <summary>
        /// Replaces the selection in place with the contiguous run of renders from the topmost to
        /// the bottommost selected layer. For example, selecting layers at indices 4 and 1 yields
        /// the renders for 1 through 4, without air gaps. Requires at least one selected render.
        /// </summary>
        public void FillLayerSequence(List<LayerRender> selectedLayerRenders)
        {
            var selectedLayers = selectedLayerRenders.ToList();
            int rangeStart = Model.Layers.Count;
            int rangeStop = 0;
            LayerSectionViewModel startLayer = selectedLayers[0].Model;
            LayerSectionViewModel stopLayer = selectedLayers[0].Model;
            foreach (var item in selectedLayers)
            {
                // Selected renders whose model is not in this section are ignored when finding the
                // range.
                var index = Model.Layers.IndexOf(item.Model);
                if (index == -1)
                    continue;

                // if found item is located nearness, than current start, then setup it as start item
                // most part of logic will process layers between start & end
                if (index < rangeStart)
                {
                    rangeStart = index;
                    startLayer = item.Model;
                }
                // if found item is located further, than current stop, then setup it as stop item
                if (index > rangeStop)
                {
                    rangeStop = index;
                    stopLayer = item.Model;
                }
            }
            // The selection is cleared only after its contents were copied at the start, so the
            // range search above is unaffected.
            selectedLayerRenders.Clear();

            // Layers, located between start & end will processed here
            bool isSequenceStart = false;
            foreach (var item in layerRenders)
            {
                if (item.Model.IsAirGap || item.Model == null)
                    continue;
                // The start and stop layers are matched by LayerId, not by reference, so the run
                // starts at the first render carrying the start layer's id.
                if (item.Model.LayerId == startLayer.LayerId)
                    isSequenceStart = true;

                if (isSequenceStart)
                {
                    //need this in case if stackup contains 2+ layers with same layerId
                    if (item.Model.LayerId == stopLayer.LayerId)
                    {
                        selectedLayerRenders.Add(item);
                        break;
                    }

                    selectedLayerRenders.Add(item);
                }
            }
        }
    }
}
