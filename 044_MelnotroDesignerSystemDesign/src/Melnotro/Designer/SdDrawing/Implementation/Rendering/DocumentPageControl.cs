/*
 * Hosts one drawing page as a WPF canvas. The canvas stacks fixed overlay layers (sheet border,
 * grids, zones, collisions, highlights, frame, grid cursor) and keeps one item renderer per page
 * item, each with its own child control. Assigning Page subscribes to page and document events,
 * which then add or remove renderers and refresh the overlays. Item renderers report moves, and
 * their selection controls and any items snapped to them follow. Page coordinates measure Y from
 * the bottom edge, so every canvas/page conversion flips Y against Height, which tracks the sheet
 * size. When the global geometry option is on, items are also drawn into a geometry maker whose
 * redraw is queued once on the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Rendering.Grid;
using Melnotro.Designer.SdDrawing.Implementation.Rendering.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Data;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Implementation.Graphics.Font;
using Melnotro.Designer.SystemDesign.Implementation.Rendering;
using Melnotro.Designer.SystemDesign.Implementation.Rendering.Collisions;
using Melnotro.Designer.SystemDesign.Implementation.Rendering.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.Units;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.GeometryMaker;
using Melnotro.Infrastructure.Composition;
using Font = System.Drawing.Font;
using Page = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page.DrawingDocumentPage;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering
{
    internal class DocumentPageControl : System.Windows.Controls.Canvas, IDrawingPageRenderer, IDisposable
    {

        #region Members

        /// <summary>
        /// Filled by SatisfyImportsOnce in the constructor. It is used only when the sheet size or
        /// margins are about to change, to shift anchored items.
        /// </summary>
        [Import]
        #pragma warning disable IDE0044
        private IAnchorService anchorService;
        #pragma warning restore IDE0044

        /// <summary>
        /// One renderer per page item, keyed by item. AddItemRenderer skips duplicates and
        /// RemoveItemRenderer drops entries, so the dictionary mirrors the items currently shown.
        /// </summary>
        private readonly Dictionary<DrawingDocumentItem, IDrawingItemRenderer> itemRenderers = [];
        /// <summary>
        /// Selection controls per item. The public AddSelectionControlForItem stores a one-element
        /// array, and moves of the item's renderer reposition every control in the array.
        /// </summary>
        private readonly Dictionary<DrawingDocumentItem, DrawingItemSelectionControl[]> selectionControls = [];

        private System.Windows.Controls.Border border = null!;
        private IComponentCompositionService componentCompositionService;
        private PageDebugInfoControl? debugInfoControl;
        [Import]
        private IDrawingItemRendererFactory drawingItemRendererFactory = null!;
        [Import]
        private ICollisionService collisionService;
        private PageFrameControl frame = null!;
        private GridCursor gridCursor = null!;
        /// <summary>
        /// Last mouse position in page coordinates, kept so the grid cursor can be recomputed when
        /// it is shown again.
        /// </summary>
        private Point gridCursorPoint;
        [Import]
        #pragma warning disable IDE0044 // Add readonly modifier
        private IGridSnappingSevice gridSnappingSevice;
        #pragma warning restore IDE0044
        private DrawingHighlightedItemsControl highlightedItemsControl = null!;
        private DocumentPageGridControl macroGrid = null!;
        [Import]
        private IMeasurementUnitsService measurementUnitsService = null!;
        private DocumentPageGridControl microGrid = null!;
        /// <summary>
        /// Whether a caller asked for the grid cursor. Actual visibility also depends on grid and
        /// snap options and on the point lying inside the margins.
        /// </summary>
        private bool needGridCursor;
        private Page page = null!;
        private PageCollisionControl pageCollisionControl = null!;
        private PointSnappingControl pointSnappingControl = null!;
        private PrimitiveSnappingControl primitiveSnappingControl = null!;
        private bool showDebugInfo;
        [Import]
        private ITextCachingService textCachingService = null!;
        private ZoneControl zoneControl = null!;

        /// <summary>
        /// Created only when the global geometry option is on, and appended last in the constructor
        /// so it sits above the fixed overlay layers.
        /// </summary>
        private GeometryMakerRenderer itemsRenderer = null!;
        /// <summary>
        /// Non-null while a PresentGeometryMaker call is queued, which lets Invalidate coalesce
        /// repeated requests into one dispatch.
        /// </summary>
        private System.Windows.Threading.DispatcherOperation invalidateOperation = null!;
        #endregion Members

        public DocumentPageControl(IComponentCompositionService componentCompositionService, IDrawingDocumentRenderer parentDocumentControl)
        {
            this.componentCompositionService = componentCompositionService;
            // Resolves the [Import] fields on this instance once. Children created later get their
            // own SatisfyImportsOnce calls.
            this.componentCompositionService.SatisfyImportsOnce(this);
            this.ParentDocumentControl = parentDocumentControl;

            this.Background = System.Windows.Media.Brushes.Transparent;
            this.ClipToBounds = true;

            // The order of the Create calls matters because several use fixed Children.Insert
            // indexes that depend on what is already present. Traced through, the final stack from
            // bottom to top is: border, micro grid, macro grid, zones, collisions, highlights,
            // frame, grid cursor.
            this.CreateBorder();
            this.CreateGridControls();
            this.CreateFrame();
            this.CreateGridCursor();
            this.CreateHighlightedItemsControl();
            // Both snapping controls are created and given their imports, but neither is inserted
            // into Children here.
            this.CreatePointSnappingControl();
            this.CreatePrimitiveSnappingControl();
            this.CreateZonesControl();
            this.CreatePageCollisionControl();

            // Runs last so the geometry renderer, when created, is appended above every overlay.
            // Item controls added later stack above it.
            this.CreateWpfItemsRenderer();
        }

        public System.Windows.FrameworkElement Control =>
            this;

        /// <summary>
        /// Read live from the document options, so a change to the grid size takes effect on the
        /// next grid cursor update.
        /// </summary>
        public virtual double GridSize => Page.Document.DocumentOptions.GridSize;

        public Page Page
        {
            get => page;
            set
            {
                // Reassigning the same page does nothing, so renderers are not torn down and
                // rebuilt.
                if (page == value) return;

                // Teardown happens while the old page is still assigned, because
                // ClearItemRenderers and RemoveItemRenderer read Page.IdString to delete that
                // page's geometry groups.
                if (page != null)
                {
                    page.PropertyChanged -= this.Page_PropertyChanged;
                    page.BeforePropertyChanged -= this.Page_BeforePropertyChanged;
                    // Document events are removed from whatever document the parent control
                    // currently exposes, not from the page's own document.
                    this.UnsubscribeFromDocumentEvents();
                    this.ClearItemRenderers();
                }

                page = value;

                if (page != null)
                {
                    // Size is applied first so that Height, which every canvas/page conversion
                    // uses, already matches the new sheet when renderers for the existing items
                    // are added.
                    this.UpdateControlSize();
                    AddRenderersForItems(page.Items);
                    // These events are document-wide. The handlers filter them down to items whose
                    // Page is this page.
                    Document.ItemAdded += this.DocumentItem_Added;
                    Document.ItemRemoving += this.DocumentItem_Removing;
                    Document.DocumentOptionsChanged += this.Document_DocumentOptionsChanged;
                    Document.DocumentPageCollectionChanged += this.DocumentPageCollectionChanged;
                    page.PropertyChanged += this.Page_PropertyChanged;
                    page.BeforePropertyChanged += this.Page_BeforePropertyChanged;

                    // A new page may bring a different grid, zones and sheet colour, so the
                    // option-dependent layers are refreshed before collisions are redrawn.
                    this.UpdateGrids();
                    this.UpdateZones();
                    this.UpdateBorder();

                    this.UpdateCollisions();
                }
            }
        }

        public IDrawingDocumentRenderer ParentDocumentControl { get; set; }

        public bool ShowDebugInfo
        {
            get => showDebugInfo;
            // Private setter. Turning it on creates and adds the debug overlay once; turning it
            // off removes it.
            private set
            {
                showDebugInfo = value;

                if (value)
                {
                    CreateDebugControl();
                }
                else
                {
                    RemoveDebugControl();
                }
            }
        }

        /// <summary>
        /// Taken from the parent renderer rather than from the page, so it follows whatever
        /// document the parent currently holds.
        /// </summary>
        private DrawingDocument Document => ParentDocumentControl.Document;

        #region IDrawingPageRenderer Members

        public void AddSelectionControlForItem(DrawingDocumentItem item)
        {
            IDrawingItemRenderer itemRenderer = GetItemRenderer(item);

            DrawingItemSelectionControl control = this.AddSelectionControlForItem(itemRenderer);
            // Replaces any existing entry for the item with a one-element array holding the new
            // control.
            selectionControls[itemRenderer.DrawingItem] = [control];
        }

        public SelectionFrameToolControl AddSelectionFrameToolControl()
        {
            // Added on top of all current children. Callers pass it back to
            // RemoveSelectionFrameToolControl to take it off the canvas.
            var control = new SelectionFrameToolControl(this);

            componentCompositionService.SatisfyImportsOnce(control);

            Children.Add(control);

            return control;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void ExportToPdf(PdfSharp.Pdf.PdfDocument document)
        {
            // The PDF page size is the sheet size converted by the units service from points to
            // PDF units, then wrapped as XUnit points.
            PdfSharp.Pdf.PdfPage pdfPage = document.AddPage();
            pdfPage.Width = PdfSharp.Drawing.XUnit.FromPoint(this.measurementUnitsService.PointsToPdf(page.SheetProperties.Size.Width));
            pdfPage.Height = PdfSharp.Drawing.XUnit.FromPoint(this.measurementUnitsService.PointsToPdf(page.SheetProperties.Size.Height));

            // Disposed when the method returns, including on the early return of the geometry
            // path.
            using var graphics = PdfSharp.Drawing.XGraphics.FromPdfPage(pdfPage);


            // With the geometry option on, the page is rebuilt in a separate geometry maker and
            // presented onto the PDF graphics. Otherwise each part draws straight to PDF. Both
            // paths draw the frame, then zones, then items in ascending Id order.
            if (GlobalOptions.GetUseGeometryMaker())
            {
                double width = Page.SheetProperties.Size.Width;
                double height = Page.SheetProperties.Size.Height;
                var bitmapCache = new Melnotro.Designer.SystemDesign.Implementation.Rendering.GeometryMaker.PdfGraphics(graphics, this.textCachingService);
                // This new maker is independent of the GeometryMaker property, holds only this
                // export, and is disposed when the method returns.
                using var maker = new GeometryMaker.GeometryMaker(true);
                var rootGroup = maker.CreateOrFindGroup(null!, Page.IdString);
                frame.RenderToGeometry(rootGroup);
                zoneControl.RenderToGeometry(rootGroup);
                foreach (var item in itemRenderers.OrderBy(x => x.Key.Id))
                {
                    item.Value.RenderToGeometry(maker, rootGroup);
                }
                // A 3/4 scale is pushed onto the PDF graphics for the Present call and popped when
                // the using scope ends. The presented rectangle uses the unscaled sheet width and
                // height.
                using var scaleTransform = bitmapCache.PushTransform(System.Numerics.Matrix3x2.CreateScale(3f / 4f));
                maker.Present(bitmapCache, new SharpDX.Mathematics.Interop.RawRectangleF(0, 0, (float)width, (float)height)
                , 1f);
                return;
            }

            frame.RenderToPdf(graphics);
            zoneControl.RenderToPdf(graphics);

            foreach (var item in itemRenderers.OrderBy(x => x.Key.Id))
            {
                item.Value.RenderToPdf(graphics);
            }
        }

        public void ExportToSvg(I2DGeometryMaker maker, IGeometryGroupContext context)
        {
            // Draws the page appearance first, then creates or reuses a group named after the
            // logical document's unique id. Zones go into its ZoneGroup child, while the frame and
            // items draw into the document group itself.
            A365WebViewerSpecific.DrawPageAppearance(context, this.Page, true, this.componentCompositionService);
            context.FindOrCreateGroup(this.Document.LogicalDocument.UniqueId, out IGeometryGroupContext documentItemContext);
            IGeometryGroupContext zoneContext;
            documentItemContext.FindOrCreateGroup("ZoneGroup", out zoneContext);
            this.zoneControl.RenderToGeometry(zoneContext);
            this.frame.RenderToGeometry(documentItemContext);
            foreach (var item in itemRenderers.OrderBy(x => x.Key.Id))
            {
                item.Value.RenderToSvgGeometry(maker, documentItemContext);
            }
        }

        public void ExportToBitmap(System.Windows.Media.DrawingContext context, bool transparentBackground)
        {
            // Each call draws over the previous one, so items, drawn last in ascending Id order,
            // end up above the frame and zones. transparentBackground is passed only to the page
            // appearance.
            A365WebViewerSpecific.DrawPageAppearance(context, Page, transparentBackground, this.componentCompositionService);
            frame.Render(context);
            zoneControl.Render(context);

            foreach (var item in itemRenderers.OrderBy(x => x.Key.Id))
            {
                item.Value.RenderToWindowsContext(context);
            }
        }

        public DrawingSnapPrimitive GetClosestSnap(Point pointOnPage,
            double snapDistance,
            Func<DrawingDocumentItem, bool> itemFilter,
            Func<DrawingDocumentItem, DrawingSnapPrimitive, bool> snapFilter)
        {
            // Convenience overload that discards which renderer supplied the snap.
            return this.GetClosestSnap(pointOnPage, snapDistance, itemFilter, snapFilter, out _);
        }

        public DrawingSnapPrimitive GetClosestSnap(Point pointOnPage,
            double snapDistance,
            Func<DrawingDocumentItem, bool> itemFilter,
            Func<DrawingDocumentItem, DrawingSnapPrimitive, bool> snapFilter, out IDrawingItemRenderer renderer)
        {
            // Starts at MaxValue so the first snap found wins. A later snap replaces it only when
            // strictly closer, so a tie keeps the one found earlier in dictionary order.
            double minimalDistance = double.MaxValue;
            DrawingSnapPrimitive result = null!;
            renderer = null!;

            // Get all items that are candidates for snapping and check distance from bounds
            foreach (IDrawingItemRenderer itemRenderer in itemRenderers.Values)
            {
                DrawingDocumentItem item;
                // A null itemFilter accepts every item.
                if (itemFilter != null && (!itemFilter.Invoke(itemRenderer.DrawingItem)))
                {
                    continue;
                }

                item = itemRenderer.DrawingItem;

                Rect bounds = itemRenderer.GetBounds();
                // A cheap rejection before asking the renderer. Inflate adds the amount on each
                // side, so the bounds grow by twice the snap distance all round. For example,
                // snapDistance 5 turns bounds (0,0,100,100) into (-10,-10,120,120).
                bounds.Inflate(snapDistance * 2, snapDistance * 2);
                if (!bounds.Contains(pointOnPage))
                {
                    continue;
                }

                // The renderer sees only primitives that snapFilter accepts for this item. Because
                // item is declared inside the loop, each lambda captures its own item.
                DrawingSnapPrimitive localClosest = itemRenderer.GetClosestSnap(pointOnPage, snapDistance, primitive =>
                    snapFilter(item, primitive),
                    out var localDistance);

                if (localClosest != null && (localDistance < minimalDistance))
                {
                    minimalDistance = localDistance;
                    result = localClosest;
                    renderer = itemRenderer;
                }
            }

            // Null, with renderer also null, when no item passes the filters or none offers a snap
            // in range.
            return result;
        }

        /// <summary>
        /// Yields null when the item has no renderer on this page.
        /// </summary>
        public IDrawingItemRenderer GetItemRenderer(DrawingDocumentItem item)
        {
            itemRenderers.TryGetValue(item, out var renderer);
            return renderer;
        }

        public void HideGridCursor()
        {
            // Already hidden, so the redraw is skipped.
            if (!needGridCursor)
            {
                return;
            }

            needGridCursor = false;
            UpdateGridCursor();
        }
        #endregion IDrawingPageRenderer Members

        public GeometryMaker.I2DGeometryMaker GeometryMaker { get; private set; }

        private void CreateGeometryObjects()
        {
            // Created lazily, once. Until then, ClearItemRenderers and RemoveItemRenderer skip
            // their geometry group cleanup.
            if (GeometryMaker == null)
            {
                this.GeometryMaker = new GeometryMaker.GeometryMaker(true);
            }
        }


        public void Invalidate()
        {
            // Coalesces requests. While a present is queued, further calls do nothing, so many
            // item changes in one pass trigger a single redraw at Send priority on the calling
            // thread's dispatcher.
            if (invalidateOperation == null)
            {
                this.invalidateOperation = System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(PresentGeometryMaker),
                    System.Windows.Threading.DispatcherPriority.Send);
            }
        }

        public void PresentGeometryMaker()
        {
            // Cleared first so that an Invalidate raised during this drawing queues a new present
            // instead of being ignored.
            this.invalidateOperation = null!;

            this.CreateGeometryObjects();
            // DrawItems needs GeometryMaker, which the line above guarantees.
            DrawItems();

            itemsRenderer.InvalidateVisual();
        }

        public void OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Mouse positions arrive in canvas coordinates and are flipped into page coordinates
            // before being stored for the grid cursor.
            Point positionOnCanvas = e.GetPosition(this);
            Point positionOnpage = PointOnCanvasToPage(positionOnCanvas);
            this.gridCursorPoint = positionOnpage;
            UpdateGridCursor();
            // The collision overlay is redrawn on every mouse move.
            UpdateCollisions();
        }

        public void OnZoomLevelChanged()
        {
            var scale = ParentDocumentControl.ZoomLevel;

            // Zoom is pushed to every renderer and selection controls are redrawn. Grids are
            // re-evaluated because micro grid visibility depends on the zoom threshold in
            // UpdateGrids.
            foreach (var itemRenderer in itemRenderers)
            {
                itemRenderer.Value.OnScaleChanged(scale);
            }

            foreach (var controlList in selectionControls.Values)
            {
                foreach (var control in controlList)
                {
                    control.InvalidateVisual();
                }
            }

            UpdateGrids();
        }

        public void OtherPagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other properties of other pages are ignored; only a Pages change redraws the zones.
            if (e.PropertyName == "Pages")
            {
                this.UpdateZones();
            }
        }

        /// <summary>
        /// Page coordinates measure Y from the bottom and canvas coordinates from the top, so the
        /// conversion flips Y against Height. For Height 800, canvas (10,100) becomes page
        /// (10,700). The same formula converts back, as PointOnPageToCanvas shows.
        /// </summary>
        public Point PointOnCanvasToPage(Point page) =>
            new(page.X, Height - page.Y);

        public Point PointOnPageToCanvas(Point canvas) =>
            new(canvas.X, Height - canvas.Y);

        /// <summary>
        /// A rect's top edge on one side is its bottom edge on the other, so its height is
        /// subtracted too. For Height 800, a canvas rect at Y 100 with height 50 lands at page Y
        /// 650 with the same size.
        /// </summary>
        public Rect RectOnCanvasToPage(Rect page) =>
            new Rect(new Point(page.X, Height - page.Y - page.Height), page.Size);

        public Rect RectOnPageToCanvas(Rect canvas) =>
            new Rect(new Point(canvas.X, Height - canvas.Y - canvas.Height), canvas.Size);

        public void RemoveSelectionControlForItem(DrawingDocumentItem item)
        {
            // Items without selection controls are ignored.
            if (!selectionControls.ContainsKey(item)) return;

            var controls = selectionControls[item];

            foreach (var control in controls)
            {
                // The renderer link is cleared before removal so the detached control no longer
                // refers to the item's renderer.
                control.ItemRenderer = null;
                Children.Remove(control);
            }

            selectionControls.Remove(item);
        }

        public void RemoveSelectionFrameToolControl(SelectionFrameToolControl control)
        {
            Children.Remove(control);
        }

        public void ShowGridCursor()
        {
            // Already requested, so the redraw is skipped.
            if (needGridCursor)
            {
                return;
            }

            needGridCursor = true;
            UpdateGridCursor();
        }

        public void UnsubscribeFromDocumentEvents()
        {
            // Skipped when the parent has no document.
            if (Document != null)
            {
                Document.DocumentOptionsChanged -= this.Document_DocumentOptionsChanged;
                Document.ItemAdded -= this.DocumentItem_Added;
                Document.ItemRemoving -= this.DocumentItem_Removing;
                Document.DocumentPageCollectionChanged -= this.DocumentPageCollectionChanged;
            }
        }

        protected void Dispose(bool disposing)
        {
            // Only the managed path does work: it detaches from the page and document and disposes
            // every item renderer, as the Page setter does when a page is replaced. The page field
            // itself stays set.
            if (disposing && page != null)
            {
                page.PropertyChanged -= this.Page_PropertyChanged;
                page.BeforePropertyChanged -= this.Page_BeforePropertyChanged;
                this.UnsubscribeFromDocumentEvents();
                this.ClearItemRenderers();
            }
        }

        protected override void OnRenderSizeChanged(System.Windows.SizeChangedInfo sizeInfo)
        {
            // The sheet border is sized to the canvas here because Canvas does not stretch its
            // children.
            base.OnRenderSizeChanged(sizeInfo);
            this.border.Width = sizeInfo.NewSize.Width;
            this.border.Height = sizeInfo.NewSize.Height;
        }

        private void AddItemRenderer(DrawingDocumentItem item)
        {
            // Duplicate adds are ignored, so an item reached both through AddRenderersForItems and
            // through ItemAdded keeps a single renderer.
            if (itemRenderers.ContainsKey(item)) return;

            var renderer = this.CreateItemRenderer(item);
            itemRenderers.Add(item, renderer);

            // Positioned before its control joins the canvas, so it is placed at its location from
            // its first layout.
            this.UpdateRendererControlLocation(renderer);

            renderer.ControlLocationChanged += this.ItemRenderer_ControlLocationChanged;
            renderer.ControlPointsChanged += this.ItemRenderer_ControlPointsChanged;

            // Appended to Children, so item controls stack above the fixed overlays. OnAddedToPage
            // runs only after the control is in the tree.
            base.Children.Add(renderer.Control);
            renderer.OnAddedToPage();
        }

        private void AddRenderersForItems(IEnumerable<DrawingDocumentItem> items)
        {
            foreach (var item in items)
            {
                this.AddItemRenderer(item);
            }
        }

        private DrawingItemSelectionControl AddSelectionControlForItem(IDrawingItemRenderer renderer)
        {
            // The control is added to the page that owns the renderer, which need not be this one.
            // The cast requires that page to be a DocumentPageControl.
            var itemPage = (DocumentPageControl)renderer.PageRenderer.Control;
            var control = new DrawingItemSelectionControl
            {
                PageControl = itemPage
            };

            componentCompositionService.SatisfyImportsOnce(control);
            control.ItemRenderer = renderer;
            itemPage.Children.Add(control);

            // Positioning reads control.ItemRenderer, so it must come after ItemRenderer is
            // assigned.
            this.UpdateSelectionControlLocation(control);

            return control;
        }

        private void ClearItemRenderers()
        {
            // Clears the page's geometry group while Page still names the page being torn down.
            GeometryMaker?.ClearGroup(Page.IdString, string.Empty);
            // Keys are copied first because RemoveItemRenderer removes entries, and changing a
            // Dictionary while enumerating it throws.
            var keys = itemRenderers.Keys.ToArray();
            foreach (var item in keys)
            {
                RemoveItemRenderer(item);
            }
        }

        public void DrawItems()
        {
            // Creates the page's root group on first use or finds it again, then lets each
            // renderer draw into it in ascending Id order.
            var rootGroup = this.GeometryMaker.CreateOrFindGroup(null!, Page.IdString);
            foreach (var item in itemRenderers.OrderBy(x => x.Key.Id))
            {
                item.Value.RenderToGeometry(GeometryMaker, rootGroup);
            }
        }

        private void CreateBorder()
        {
            // During construction page is still null, so the border starts white; UpdateBorder
            // applies the sheet colour once a page is assigned. The border ignores hit testing, so
            // clicks reach the layers and items above it.
            this.border = new System.Windows.Controls.Border
            {
                BorderBrush = System.Windows.Media.Brushes.Black,
                BorderThickness = new System.Windows.Thickness(0.5),
                Background = new System.Windows.Media.SolidColorBrush(
                page != null
                    ? page.Document.DocumentOptions.SheetColor
                    : System.Windows.Media.Colors.White),
                IsHitTestVisible = false,
                Effect = new System.Windows.Media.Effects.DropShadowEffect() { Color = System.Windows.Media.Colors.DarkGray }
            };

            // Index 0 keeps the border at the bottom of the stack.
            base.Children.Insert(0, this.border);
        }

        private void CreateDebugControl()
        {
            // Guarded so a second enable does not add another debug overlay.
            if (this.debugInfoControl == null && this.ShowDebugInfo)
            {
                this.debugInfoControl = new PageDebugInfoControl(this);
                this.componentCompositionService.SatisfyImportsOnce(this.debugInfoControl);
                this.Children.Add(this.debugInfoControl);
            }
        }

        private void CreateFrame()
        {
            this.frame = new PageFrameControl(this.componentCompositionService, this);
            // At this point index 3 is the end of the list (border plus two grids). Later inserts
            // at index 3 push the frame upward.
            base.Children.Insert(3, this.frame);
        }

        private void CreateGridControls()
        {
            this.macroGrid = new DocumentPageGridControl(DocumentPageGridControlMode.Macro, this);
            this.componentCompositionService.SatisfyImportsOnce(this.macroGrid);
            // Both grids are inserted at index 1, so the micro grid, inserted second, ends up
            // below the macro grid.
            base.Children.Insert(1, this.macroGrid);

            this.microGrid = new DocumentPageGridControl(DocumentPageGridControlMode.Micro, this);
            this.componentCompositionService.SatisfyImportsOnce(this.microGrid);
            base.Children.Insert(1, this.microGrid);
        }

        private void CreateGridCursor()
        {
            this.gridCursor = new GridCursor(this);
            this.componentCompositionService.SatisfyImportsOnce(this.gridCursor);
            // Index 4 places the cursor just above the frame at this point.
            base.Children.Insert(4, this.gridCursor);
        }

        private void CreateHighlightedItemsControl()
        {
            this.highlightedItemsControl = new DrawingHighlightedItemsControl(this);
            this.componentCompositionService.SatisfyImportsOnce(this.highlightedItemsControl);
            // Inserted at index 3, below the frame and the grid cursor.
            base.Children.Insert(3, this.highlightedItemsControl);
        }

        private IDrawingItemRenderer CreateItemRenderer(DrawingDocumentItem item) =>
            drawingItemRendererFactory.CreateRendererForDrawingItem(item, this);

        private void CreatePageCollisionControl()
        {
            this.pageCollisionControl = new PageCollisionControl(this);
            this.componentCompositionService.SatisfyImportsOnce(this.pageCollisionControl);
            // Index 4 lands directly above the zone control inserted just before it, and below the
            // highlights.
            base.Children.Insert(4, this.pageCollisionControl);
        }

        private void CreatePointSnappingControl()
        {
            this.pointSnappingControl = new PointSnappingControl(this);
            this.componentCompositionService.SatisfyImportsOnce(this.pointSnappingControl);
        }

        private void CreatePrimitiveSnappingControl()
        {
            this.primitiveSnappingControl = new PrimitiveSnappingControl(this);
            this.componentCompositionService.SatisfyImportsOnce(this.primitiveSnappingControl);
        }

        private void CreateZonesControl()
        {
            this.zoneControl = new ZoneControl(this);
            this.componentCompositionService.SatisfyImportsOnce(this.zoneControl);
            // Inserted at index 3, directly above the grids.
            base.Children.Insert(3, this.zoneControl);
        }

        private void CreateWpfItemsRenderer()
        {
            if (GlobalOptions.GetUseGeometryMaker())
            {
                this.itemsRenderer = new GeometryMakerRenderer(this);
                Children.Add(itemsRenderer);
            }
        }

        private void Document_DocumentOptionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Options can change the sheet colour, grid, zones and frame, so every option-driven
            // layer is refreshed. The grid cursor is not recomputed here.
            this.UpdateFrame();
            this.UpdateGrids();
            this.UpdateZones();
            this.UpdateBorder();
            this.UpdateCollisions();
        }

        private void DocumentItem_Added(object sender, DrawingDocumentItemEventArgs e)
        {
            // ItemAdded fires for the whole document, so items on other pages are ignored.
            if (e.Item.Page != Page) return;

            this.AddItemRenderer(e.Item);
        }

        private void DocumentItem_Removing(object sender, DrawingDocumentItemEventArgs e)
        {
            // Same page filter as for additions, so only this page's renderers are removed.
            if (e.Item.Page != Page) return;

            this.RemoveItemRenderer(e.Item);
        }

        /// <summary>
        /// Any change in the page collection redraws both zones and collisions.
        /// </summary>
        private void DocumentPageCollectionChanged(object? sender, EventArgs e)
        {
            this.UpdateZones();
            this.UpdateCollisions();
        }

        private void DrawUnlicencedWatermarkToPdfPage(PdfSharp.Drawing.XGraphics graphics)
        {
            var pageSize = Page.SheetProperties.Size;
            var drawingContext = Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext.DrawingContextWrapper.Create(
                new RenderingContext() { PdfDrawingContext = graphics }, this.componentCompositionService);
            var font = new Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle()
            {
                FamilyName = "Century Gothic",
                Size = 50
            };
            var watermarkColor = System.Windows.Media.Color.FromArgb(128, 128, 128, 128);

            var line = textCachingService.GetFormattedText("Melnotro Designer", font, watermarkColor, Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment.Left);

            double size = line.Width;

            double originX = -size / 2;
            double originY = -size / 2;

            for (var x = originX; x < pageSize.Width + size; x += size)
            {
                for (var y = originY; y < pageSize.Height + size; y += size)
                {
                    drawingContext.PushTranslateTransform(x, y);
                    drawingContext.PushRotateTransform(-45);
                    try
                    {
                        drawingContext.DrawText("Melnotro Designer", new Point(),
                                                font, watermarkColor, Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment.Left);
                    }
                    finally
                    {
                        drawingContext.PopTransform();
                        drawingContext.PopTransform();
                    }
                }
            }
        }

        private Point GetGridCursorPos(Point point)
        {
            // With the grid hidden, the cursor follows the raw point. Otherwise the point is
            // snapped to the grid of the current size within the sheet properties.
            if (!Page.Document.DocumentOptions.GridVisible)
            {
                return point;
            }

            return gridSnappingSevice.GetPointOnGrid(point, GridSize, Page.SheetProperties);
        }

        private void ItemRenderer_ControlLocationChanged(object sender, EventArgs e)
        {
            // The sender is the renderer that subscribed in AddItemRenderer.
            var renderer = (IDrawingItemRenderer)sender;
            this.UpdateRendererControlLocation(renderer);

            // Selection controls follow the item's new location.
            if (selectionControls.TryGetValue(renderer.DrawingItem, out var controls))
            {
                foreach (var control in controls)
                {
                    this.UpdateSelectionControlLocation(control);
                }
            }
            // The primitive snapping overlay is redrawn only when it is showing this renderer.
            if (primitiveSnappingControl.ItemRenderers.FirstOrDefault(ir => ir == renderer) != null)
            {
                primitiveSnappingControl.InvalidateVisual();
            }

            // Items snapped to this one are notified through OnSnappingTargetGeometryChanged.
            this.UpdateItemsSnappedToTarget(renderer.DrawingItem.Id);
        }

        private void ItemRenderer_ControlPointsChanged(object sender, EventArgs e)
        {
            var renderer = (IDrawingItemRenderer)sender;
            // Control point edits do not move the control, so only the items snapped to this one
            // are notified.
            this.UpdateItemsSnappedToTarget(renderer.DrawingItem.Id);
        }

        private void Page_BeforePropertyChanged(object? sender, PagePropertiesChangeEventArgs e)
        {
            // Runs before the new size is stored, and every item gets the size delta for its
            // anchors. For example, a sheet growing from 600x800 to 700x800 passes (100,0).
            if (e.PropertyName == nameof(Page.SheetProperties.Size))
            {
                Size oldSize = (Size)e.CurrentValue;
                Size newSize = (Size)e.NewValue;

                foreach (DrawingDocumentItem item in page.Items)
                {
                    this.anchorService.ApplyAnchorToPrimitive(item, new Vector(newSize.Width - oldSize.Width, newSize.Height - oldSize.Height));
                }
            }
            else if (e.PropertyName == nameof(Page.SheetProperties.Margin))
            {
                // Margin changes pass two deltas: the left/top changes as the first vector, and
                // the right/bottom changes negated as the second. For example, a right margin
                // going from 20 to 30 contributes -10 to the second vector's X.
                var oldMargin = (Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Margin)e.CurrentValue;
                var newMargin = (Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Margin)e.NewValue;

                foreach (DrawingDocumentItem item in page.Items)
                {
                    this.anchorService.ApplyAnchorToPrimitive(item,
                        new Vector(newMargin.Left - oldMargin.Left, newMargin.Top - oldMargin.Top),
                        -new Vector(newMargin.Right - oldMargin.Right, newMargin.Bottom - oldMargin.Bottom));
                }
            }
        }

        private void Page_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A new SheetProperties value can change size and margins, so size, grids, frame,
            // zones, every item's geometry and collisions are refreshed. Size comes first so the
            // later steps see the new Height.
            if (e.PropertyName == nameof(Page.SheetProperties))
            {
                this.UpdateControlSize();
                this.UpdateGrids();
                this.UpdateFrame();
                this.UpdateZones();
                this.UpdateAllItemsGeometry();
                this.UpdateCollisions();
            }
            else if (e.PropertyName == nameof(Page.InvalidateCollision))
            {
                // The collision service is invalidated before the overlay that draws collisions is
                // redrawn.
                this.collisionService.InvalidateCollisions();
                this.UpdateCollisions();
            }
        }

        private void RemoveDebugControl()
        {
            if (this.debugInfoControl != null)
            {
                this.Children.Remove(this.debugInfoControl);
                // Nulled so a later enable creates a fresh control.
                this.debugInfoControl = null;
            }
        }

        private void RemoveItemRenderer(DrawingDocumentItem item)
        {
            var renderer = GetItemRenderer(item);

            // The entry is removed even if no renderer existed, and the geometry group is still
            // deleted.
            itemRenderers.Remove(item);

            if (renderer != null)
            {
                renderer.ControlLocationChanged -= this.ItemRenderer_ControlLocationChanged;
                renderer.ControlPointsChanged -= this.ItemRenderer_ControlPointsChanged;
                base.Children.Remove(renderer.Control);
                renderer.OnRemovedFromPage();
                // The renderer is unsubscribed and its control removed from the canvas before
                // disposal, so no event from the disposed renderer reaches this page.
                renderer.Dispose();
            }
            if (GeometryMaker != null)
            {
                // Deletes the item's group, named by its IdString, under the page group, then
                // queues a redraw.
                GeometryMaker.DeleteGroup(Page.IdString, item.IdString, false);
                Invalidate();
            }
        }

        private void UpdateAllItemsGeometry()
        {
            foreach (var renderer in itemRenderers.Values)
            {
                // Passes true to every renderer. This runs when the sheet properties change.
                renderer.OnGeometryChanged(true);
            }
        }

        private void UpdateBorder() =>
            border.Background = new System.Windows.Media.SolidColorBrush(page.Document.DocumentOptions.SheetColor);

        public void UpdateCollisions()
        {
            this.pageCollisionControl.InvalidateVisual();
        }

        private void UpdateControlSize()
        {
            // The Height set here is what the canvas/page conversions flip Y against.
            Width = page.SheetProperties.Size.Width;
            Height = page.SheetProperties.Size.Height;
        }

        private void UpdateDebugInfo()
        {
            this.debugInfoControl?.InvalidateVisual();
        }

        private void UpdateFrame()
        {
            this.frame.Width = page.SheetProperties.Size.Width;
            this.frame.Height = page.SheetProperties.Size.Height;
            this.frame.InvalidateVisual();
        }

        private void UpdateGridCursor()
        {
            if (needGridCursor)
            {
                this.gridCursor.Location = GetGridCursorPos(gridCursorPoint);
                // The sheet area inside the margins; for example, a 600x800 page with margins of
                // 20 all round gives a rect at (20,20) sized 560x760. The cursor shows only when
                // its snapped location lies inside that rect and grid, snapping and snap-to-grid
                // are all enabled.
                Rect sheet = new Rect(new Point(this.Page.SheetProperties.Margin.Left, this.Page.SheetProperties.Margin.Top),
                   new Size(this.Width - this.Page.SheetProperties.Margin.Left - this.Page.SheetProperties.Margin.Right,
                   this.Height - this.Page.SheetProperties.Margin.Top - this.Page.SheetProperties.Margin.Bottom));
                this.gridCursor.Visible = this.needGridCursor && this.Page.Document.DocumentOptions.GridVisible && this.Page.Document.DocumentOptions.SnapEnabled && this.Page.Document.DocumentOptions.SnapToGrid && sheet.Contains(this.gridCursor.Location);
                this.gridCursor.GridSize = this.GridSize;
            }
            else
            {
                this.gridCursor.Visible = false;
            }
            // Redrawn in both branches so that hiding takes effect. The debug overlay, if present,
            // is refreshed too.
            this.gridCursor.InvalidateVisual();
            this.UpdateDebugInfo();
        }

        private void UpdateGrids()
        {
            // Returns early when called before the grid controls exist.
            if (this.microGrid == null || this.macroGrid == null) return;

            var zoom = ParentDocumentControl.ZoomLevel;

            // With the grid off, both grids are hidden and the zoom is not checked.
            if (!Page.Document.DocumentOptions.GridVisible)
            {
                this.microGrid.Visibility = System.Windows.Visibility.Hidden;
                this.macroGrid.Visibility = System.Windows.Visibility.Hidden;
                return;
            }

            this.microGrid.Visibility = System.Windows.Visibility.Visible;
            this.macroGrid.Visibility = System.Windows.Visibility.Visible;
            this.macroGrid.InvalidateVisual();

            // Below zoom 0.7 only the macro grid is drawn. For example, at zoom 0.5 the micro grid
            // is hidden, while at 1.0 both grids show.
            if (zoom < 0.7)
            {
                this.microGrid.Visibility = System.Windows.Visibility.Hidden;
                return;
            }

            this.microGrid.Visibility = System.Windows.Visibility.Visible;
            this.microGrid.InvalidateVisual();
        }

        private void UpdateItemsSnappedToTarget(int targetId)
        {
            // Checks every renderer on this page, so the cost grows with the item count.
            foreach (var item in itemRenderers.Values)
            {
                if (item.IsSnappedToItem(targetId))
                {
                    item.OnSnappingTargetGeometryChanged();
                }
            }
        }

        private void UpdateRendererControlLocation(IDrawingItemRenderer renderer)
        {
            var renderControl = renderer.Control;

            var controlPosition = renderer.ControlLocation;
            // Canvas attached properties place the control at the renderer's ControlLocation.
            System.Windows.Controls.Canvas.SetLeft(renderControl, controlPosition.X);
            System.Windows.Controls.Canvas.SetTop(renderControl, controlPosition.Y);
        }

        private void UpdateSelectionControlLocation(DrawingItemSelectionControl control)
        {
            // Selection controls use their renderer's ControlLocation, so they line up with the
            // item's own control.
            System.Windows.Controls.Canvas.SetLeft(control, control.ItemRenderer.ControlLocation.X);
            System.Windows.Controls.Canvas.SetTop(control, control.ItemRenderer.ControlLocation.Y);
        }

        private void UpdateZones()
        {
            this.zoneControl.InvalidateVisual();
        }

        public IComponentCompositionService GetCompositionService()
        {
            // Exposes the composition service passed to the constructor.
            return componentCompositionService;
        }
    }
}
