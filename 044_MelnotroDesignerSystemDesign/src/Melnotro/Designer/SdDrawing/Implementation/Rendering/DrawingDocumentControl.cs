/*
 * Shows a drawing document on a WPF canvas, with one DocumentPageControl for each page, stacked
 * vertically and centred horizontally, and applies zoom and scrolling through a single render
 * transform. Setting Document subscribes to the document's page-collection, item-removal, property
 * and option events, which keep the page controls, the selection and the status bar in step. Hit
 * testing, exporting (PDF, SVG, bitmap) and selection-control requests are passed on to the page
 * controls. Hit tests use either the WPF visual tree or each page's GeometryMaker, chosen by
 * GlobalOptions. OwnerUI has to be assigned before Document, because the Document setter and
 * several handlers call into OwnerUI without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Implementation.Rendering.Items;
using Melnotro.Designer.SdDrawing.Implementation.UI;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.SVG;
using Melnotro.Infrastructure.Composition;
using DevExpress.Utils.Extensions;
using PdfSharp.Pdf;
using SharpDX.Mathematics.Interop;
using Melnotro.Designer.SystemDesign.Helpers;
using SelectionFrameToolControl = Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.SelectionFrameToolControl;
using ScaleTransform = System.Windows.Media.ScaleTransform;
using TranslateTransform = System.Windows.Media.TranslateTransform;
using Melnotro.Designer.SystemDesign;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering
{
    using Math = System.Math;
    /// <summary>
    /// Canvas that owns the page controls and keeps pageControls, Children and the document's Pages
    /// in the same order. It also implements the renderer interface used for hit tests and exports.
    /// </summary>
    internal class DrawingDocumentControl : Canvas, IDrawingDocumentRenderer, IDisposable
    {
        /// <summary>
        /// Gap in device-independent units between the canvas edge and the outermost pages, on
        /// every side. Both LayoutPageControls and GetContentSize add it.
        /// </summary>
        public const double PagesOuterMargin = 10;
        /// <summary>
        /// Vertical gap between one page and the next in the stack.
        /// </summary>
        public const double SpaceBetweenPages = 10;

        /// <summary>
        /// Filled in by MEF composition and handed to each new DocumentPageControl. It stays null
        /// if the control is never composed.
        /// </summary>
        [Import]
        private IComponentCompositionService componentCompositionService = null;

        /// <summary>
        /// Re-entrancy guard for LayoutPageControls. That method returns early while IsCounting is
        /// set and does its work inside a CounterLogic scope over this counter.
        /// </summary>
        private readonly SystemDesign.Implementation.Extensions.Counter layoutCounter = new SystemDesign.Implementation.Extensions.Counter();
        private DrawingDocument document = null;
        private Point scrollOffset = new Point();
        /// <summary>
        /// One control per shown page, in document order. The same controls sit at the same indices
        /// in Children.
        /// </summary>
        private readonly List<DocumentPageControl> pageControls = new List<DocumentPageControl>();
        /// <summary>
        /// Scale factor, where 1 means 100 percent. The ZoomLevel setter keeps it within 0.25 to
        /// 25.
        /// </summary>
        private double zoomLevel = 1;

        #region Construction

        /// <summary>
        /// A transparent background (rather than none) makes the empty canvas between pages
        /// hit-testable, so double-clicks there arrive. Focusable lets the control take keyboard
        /// focus.
        /// </summary>
        public DrawingDocumentControl()
        {
            
            Background = Brushes.Transparent;
            Focusable = true;

            MouseLeftButtonDown += OnMouseLeftButtonDown;
        }

        /// <summary>
        /// Detaching the document through the property unsubscribes every document event and
        /// removes all page controls.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Goes through the setter, not the field, so the event handlers are removed and
                // the page controls are torn down.
                Document = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised after the page controls have been repositioned and the canvas Width and Height
        /// updated.
        /// </summary>
        public event Action<DrawingDocumentControl> OnLayoutPageChanged;
        /// <summary>
        /// Raised only when the zoom/scroll transform matrix actually changes.
        /// </summary>
        public event Action<DrawingDocumentControl> OnRenderTransformChanged;
        /// <summary>
        /// Raised after the new zoom is applied to the transform and passed on to every page
        /// control.
        /// </summary>
        public event Action<DrawingDocumentControl> OnZoomLevelChanged;

        #endregion

        #region Public properties

        /// <summary>
        /// Swapping documents first unsubscribes from the old one and removes its page controls,
        /// then subscribes to the new one and builds controls for its pages. Assigning the same
        /// instance returns early, which prevents double subscription.
        /// </summary>
        public DrawingDocument Document
        {
            get
            {
                return document;
            }

            set
            {
                if (document == value)
                {
                    return;
                }

                if (document != null)
                {
                    document.Pages.CollectionChanged -= PagesCollectionChanged;
                    document.ItemRemoved -= DocumentItemRemoved;
                    document.PropertyChanged -= OnDocumentPropertyChanged;
                    document.DocumentOptionsChanged -= DocumentDocumentOptionsChanged;

                    ClearPageControls();
                }

                document = value;

                if (document != null)
                {
                    document.Pages.CollectionChanged += PagesCollectionChanged;
                    document.ItemRemoved += DocumentItemRemoved;
                    document.PropertyChanged += OnDocumentPropertyChanged;
                    document.DocumentOptionsChanged += DocumentDocumentOptionsChanged;

                    AddControlsForPages(document.Pages);
                }

                // Runs even when the document is set to null; the status bar slots then get empty
                // strings.
                UpdateStatusBar();
            }
        }

        public IDrawingDocumentUI OwnerUI { get; set; }

        public IEnumerable<DocumentPageControl> PageControls
        {
            get
            {
                return pageControls;
            }
        }

        /// <summary>
        /// Offset in screen units. UpdateRenderTransform divides it by the zoom before scaling, so
        /// the final shift equals this value at any zoom.
        /// </summary>
        public Point ScrollOffset
        {
            get
            {
                return scrollOffset;
            }
            
            set
            {
                if (scrollOffset == value)
                {
                    return;
                }

                scrollOffset = value;
                UpdateRenderTransform();
            }
        }

        /// <summary>
        /// Clamped to the range 0.25 to 25: setting 30 stores 25, and setting 0.1 stores 0.25.
        /// </summary>
        public double ZoomLevel
        {
            get
            {
                return zoomLevel;
            }

            set
            {
                if (zoomLevel == value)
                {
                    return;
                }

                if (value < 0.25)
                {
                    value = 0.25;
                }
                else if (value > 25.0)
                {
                    value = 25.0;
                }

                zoomLevel = value;
                UpdateRenderTransform();
                // Page controls are told about the zoom only after the transform is rebuilt, so
                // they see the new scale.
                pageControls.ForEach(control => control.OnZoomLevelChanged());
                OnZoomLevelChanged?.Invoke(this);
            }
        }

        #endregion

        #region Rendering

        /// <summary>
        /// The item's page must have a page control; GetPageControl returns null otherwise and the
        /// call then fails.
        /// </summary>
        public void AddSelectionControlForItem(DrawingDocumentItem item)
        {
            GetPageControl(item.Page).AddSelectionControlForItem(item);
        }

        /// <summary>
        /// Creates the rubber-band selection frame on the given page's control and returns it.
        /// RemoveSelectionFrameToolControl later removes it through its own PageControl.
        /// </summary>
        public SelectionFrameToolControl AddSelectionFrameToolControl(DrawingDocumentPage page)
        {
            return GetPageControl(page).AddSelectionFrameToolControl();
        }

        /// <summary>
        /// Every page control appends its content to one shared PdfDocument in page order before
        /// the single save. The local variable shadows the document field.
        /// </summary>
        public void ExportToPdf(string fileName)
        {
            using (PdfDocument document = new PdfDocument())
            {
                foreach (DocumentPageControl control in pageControls)
                {
                    control.ExportToPdf(document);
                }

                // Only I/O and access failures are rewrapped as InformationMessageException; any
                // other exception from saving propagates unchanged.
                try
                {
                    document.Save(fileName);
                }
                catch (IOException ex)
                {
                    throw new InformationMessageException("Unable to save PDF file: " + ex, ex);
                }
                catch (UnauthorizedAccessException ex)
                {
                    throw new InformationMessageException("Unable to save PDF file: " + ex, ex);
                }
            }
        }

        /// <summary>
        /// The SVG canvas takes the first page's sheet size, or 0 by 0 when there are no pages.
        /// Every page draws into the one "DocumentMainGroup" group, which is then presented at
        /// scale 1 into that rectangle.
        /// </summary>
        public void ExportToSvg(string fileName)
        {
            var width = pageControls.FirstOrDefault()?.Page.SheetProperties.Size.Width ?? 0;
            var height = pageControls.FirstOrDefault()?.Page.SheetProperties.Size.Height ?? 0;

            using (var svg = new SvgGraphics(fileName, (float)width, (float)height, Document.LogicalDocument.UniqueId))
            {
                svg.UseColorAlphaChannel = true;
                
                using (var geometryMaker = new Melnotro.GeometryMaker.GeometryMaker(true))
                {
                    var group = geometryMaker.CreateOrFindGroup(null, "DocumentMainGroup");

                    foreach (DocumentPageControl control in pageControls)
                    {
                        control.ExportToSvg(geometryMaker, group);
                    }

                    geometryMaker.Present(svg, new RawRectangleF(0, 0, (float)width, (float)height), 1f);
                }
            }
        }

        /// <summary>
        /// Renders all pages into one DrawingVisual. The first page's sheet size is the source size
        /// and the size argument is the output size, both passed to ImportExportHelper.
        /// </summary>
        public void ExportToBitmap(string fileName, Size size, bool transparentBackground)
        {
            DrawingVisual visual = new DrawingVisual();
            var width = pageControls.FirstOrDefault()?.Page.SheetProperties.Size.Width ?? 0;
            var height = pageControls.FirstOrDefault()?.Page.SheetProperties.Size.Height ?? 0;
            // With no pages, or a zero-sized sheet, nothing is rendered and no file is written.
            if (width == 0 || height == 0)
            {
                return;
            }

            using (DrawingContext drawingContext = visual.RenderOpen())
            {
                foreach (DocumentPageControl control in pageControls)
                {
                    control.ExportToBitmap(drawingContext, transparentBackground);
                }
            }

            ImportExportHelper.SaveToBitmap(visual, fileName, new Size(width, height), size);
        }

        /// <summary>
        /// Height is the sum of all page heights plus gaps and margins; width is the widest page
        /// plus both margins. Example: pages of 200x300 and 250x100 give height 20+300+10+100 = 430
        /// and width 250+20 = 270. With no pages the result is 20 by 20.
        /// </summary>
        public Size GetContentSize()
        {
            const double initialHeight = 2 * PagesOuterMargin;

            double width = 0;
            double height = initialHeight;

            if (pageControls.Any())
            {
                DocumentPageControl firstControl = pageControls.First();

                Size pageSize = new Size(firstControl.ActualWidth, firstControl.ActualHeight);
                height += pageSize.Height;
                width = pageSize.Width;

                foreach (DocumentPageControl control in pageControls.Skip(1))
                {
                    pageSize = new Size(control.ActualWidth, control.ActualHeight);
                    height += SpaceBetweenPages + pageSize.Height;
                    width = Math.Max(width, pageSize.Width);
                }
            }

            width += 2 * PagesOuterMargin;

            return new Size(width, height);
        }

        /// <summary>
        /// Compares by reference; returns null when the page has no control.
        /// </summary>
        public DocumentPageControl GetPageControl(DrawingDocumentPage page)
        {
            return pageControls.FirstOrDefault(x => x.Page == page);
        }

        #endregion

        #region Hit testing

        /// <summary>
        /// Walks the WPF visual tree under the point, topmost visual first. The result records the
        /// document, the page and the first drawing item renderer it meets.
        /// </summary>
        public DrawingHitTestResult HitTestWpf(Point windowPoint, DrawingHitTestOptions options = DrawingHitTestOptions.None, Func<DrawingDocumentItem, bool> filterFunc = null)
        {
            var result = new DrawingHitTestResult();
            FrameworkElement pageControl = null;

            VisualTreeHelper.HitTest(
                this,
                hitVisual =>
                {
                    // With a filter, an item renderer that fails it is skipped but its children
                    // are still tested. For item renderers this check takes precedence over
                    // PagesOnly.
                    if (filterFunc != null && hitVisual is DrawingItemRendererBase itemRenderer)
                    {
                        if (!filterFunc(itemRenderer.DrawingItem))
                        {
                            return HitTestFilterBehavior.ContinueSkipSelf;
                        }

                        return HitTestFilterBehavior.Continue;
                    }

                    // PagesOnly prunes each item renderer together with its children, so only the
                    // canvas and the pages can be hit.
                    if ((options & DrawingHitTestOptions.PagesOnly) != 0 && hitVisual is DrawingItemRendererBase)
                    {
                        return HitTestFilterBehavior.ContinueSkipSelfAndChildren;
                    }

                    return HitTestFilterBehavior.Continue;
                },
                hit =>
                {
                    // Hits on the canvas and on page controls only fill in context and let the
                    // walk go on. The first item renderer completes the result and stops the walk.
                    if (hit.VisualHit is DrawingDocumentControl)
                    {
                        result.Document = ((DrawingDocumentControl)hit.VisualHit).Document;
                        return HitTestResultBehavior.Continue;
                    }

                    if (hit.VisualHit is DocumentPageControl)
                    {
                        pageControl = (DocumentPageControl)hit.VisualHit;
                        result.PageRenderer = (IDrawingPageRenderer)pageControl;
                        result.Page = result.PageRenderer.Page;
                        result.Document = result.Page.Document;
                        return HitTestResultBehavior.Continue;
                    }

                    if (hit.VisualHit is DrawingItemRendererBase)
                    {
                        IDrawingItemRenderer itemRenderer = (IDrawingItemRenderer)hit.VisualHit;
                        result.DrawingItemRenderer = itemRenderer;
                        result.DrawingItem = itemRenderer.DrawingItem;
                        result.Page = result.DrawingItem.Page;
                        result.PageRenderer = itemRenderer.PageRenderer;
                        result.Document = result.Page.Document;
                        pageControl = itemRenderer.PageRenderer.Control;

                        return HitTestResultBehavior.Stop;
                    }

                    return HitTestResultBehavior.Continue;
                },
                new PointHitTestParameters(windowPoint));

            // PointOnPage is filled only when a page or item was hit. The point is moved into the
            // page control's coordinates and then converted to page units.
            if (pageControl != null)
            {
                result.PointOnPage = result.PageRenderer.PointOnCanvasToPage(TranslatePoint(windowPoint, pageControl));
            }

            return result;
        }

        /// <summary>
        /// Walks up the group chain from the hit group until a GroupId parses as an integer, which
        /// is then looked up as an item id on the page. Returns null when no ancestor has a numeric
        /// id.
        /// </summary>
        private DrawingDocumentItem FindHitTestItem(IGeometryItemsGroup hitTest, DocumentPageControl page)
        {
            var group = hitTest;
            while (group != null)
            {
                if (int.TryParse(group.GroupId, out var id))
                {
                    return page.Page.GetItemById(id);
                }

                group = group.Parent;
            }

            return null;
        }

        /// <summary>
        /// Pages carry their own layout offsets and the canvas is zoomed, so the point goes to
        /// screen coordinates and back into each page's local space. Each page is tested against
        /// its own 0..Width by 0..Height bounds.
        /// </summary>
        public DrawingHitTestResult HitTestGeometryMaker(Point windowPoint, DrawingHitTestOptions options = DrawingHitTestOptions.None, Func<DrawingDocumentItem, bool> filterFunc = null)
        {
            var result = new DrawingHitTestResult();

            var screenPoint = PointToScreen(windowPoint);

            DocumentPageControl hitControl = null;
            var pageHitPoint = new Point(0d, 0d);

            // The loop does not break, so if bounds overlap, the last page containing the point
            // wins.
            for (int i = 0; i < pageControls.Count; i++)
            {
                var candidatePoint = pageControls[i].PointFromScreen(screenPoint);
                var pageBound = new Rect(0.0, 0.0, pageControls[i].Width, pageControls[i].Height);

                if (pageBound.Contains(candidatePoint))
                {
                    pageHitPoint = candidatePoint;
                    hitControl = pageControls[i];
                    result.PageRenderer = hitControl;
                    result.Page = hitControl.Page;
                    result.Document = result.Page.Document;
                    result.PointOnPage = hitControl.PointOnCanvasToPage(TranslatePoint(windowPoint, hitControl));
                }
            }

            // PagesOnly returns page, document and point information without looking for items.
            if (options.HasFlag(DrawingHitTestOptions.PagesOnly))
            {
                return result;
            }

            // Without a page under the point, or a page without a GeometryMaker, only the
            // page-level information (possibly none) is returned.
            if (hitControl?.GeometryMaker == null)
            {
                return result;
            }

            IEnumerable<IGeometryItemsGroup> hitTestResult;
            // Without HitThrough, HitTest's result is wrapped in EnumerationWalkUpAdapter so it
            // can be enumerated like the HitTestFull sequence used with HitThrough.
            if (!options.HasFlag(DrawingHitTestOptions.HitThrough))
            {
                hitTestResult = new Algorithms.EnumerationWalkUpAdapter<IGeometryItemsGroup>(hitControl.GeometryMaker.HitTest(new RawVector2((float)pageHitPoint.X, (float)pageHitPoint.Y)));
            }
            else
            {
                hitTestResult = hitControl.GeometryMaker.HitTestFull(new RawVector2((float)pageHitPoint.X, (float)pageHitPoint.Y));
            }

            // The first group that maps to an item passing the filter sets the item and its
            // renderer; later groups are ignored.
            foreach (var itemGroup in hitTestResult)
            {
                var item = FindHitTestItem(itemGroup, hitControl);

                if (item != null && (filterFunc == null || filterFunc(item)))
                {
                    result.DrawingItem = item;
                    result.DrawingItemRenderer = hitControl.GetItemRenderer(result.DrawingItem);
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// GlobalOptions selects the hit-test engine; both paths return a DrawingHitTestResult
        /// built the same way.
        /// </summary>
        public DrawingHitTestResult HitTest(Point windowPoint, DrawingHitTestOptions options = DrawingHitTestOptions.None, Func<DrawingDocumentItem, bool> filterFunc = null)
        {
            if (GlobalOptions.GetUseGeometryMaker())
            {
                return HitTestGeometryMaker(windowPoint, options, filterFunc);
            }
            else
            {
                return HitTestWpf(windowPoint, options, filterFunc);
            }
        }

        /// <summary>
        /// Like HitTestWpf, but the walk never stops: every page and item renderer under the point
        /// becomes its own result, in the order WPF reports them (topmost first).
        /// </summary>
        public DrawingHitTestResult[] HitTestsWpf(Point windowPoint, DrawingHitTestOptions options = DrawingHitTestOptions.None, Func<DrawingDocumentItem, bool> filterFunc = null)
        {
            var resultList = new List<DrawingHitTestResult>();
            FrameworkElement pageControl = null;
            
            VisualTreeHelper.HitTest(
                this,
                hitVisual =>
                {
                    if (filterFunc != null && hitVisual is DrawingItemRendererBase itemRenderer)
                    {
                        if (!filterFunc(itemRenderer.DrawingItem))
                        {
                            return HitTestFilterBehavior.ContinueSkipSelf;
                        }

                        return HitTestFilterBehavior.Continue;
                    }
                    
                    if ((options & DrawingHitTestOptions.PagesOnly) != 0 && hitVisual is DrawingItemRendererBase)
                    {
                        return HitTestFilterBehavior.ContinueSkipSelfAndChildren;
                    }

                    return HitTestFilterBehavior.Continue;
                },
                hit =>
                {
                    // Records the last page control seen; every result's PointOnPage below is
                    // computed relative to it.
                    if (hit.VisualHit is DocumentPageControl)
                    {
                        pageControl = (DocumentPageControl)hit.VisualHit;
                    }

                    if (TryHitTestItem(hit, out var result))
                    {
                        resultList.Add(result);
                    }

                    return HitTestResultBehavior.Continue;
                },
                new PointHitTestParameters(windowPoint));

            // Results without a page renderer come only from the canvas hit, and TryHitTestItem
            // already drops those, so this filter guards the translation.
            foreach (var result in resultList.Where(r => r.PageRenderer != null))
            {
                result.PointOnPage = result.PageRenderer.PointOnCanvasToPage(TranslatePoint(windowPoint, pageControl));
            }

            // When nothing was hit, a single result for the first page is returned, with the point
            // mapped through the first page control. This requires at least one page, since First
            // throws on an empty sequence.
            if (resultList.Count == 0)
            {
                pageControl = pageControls.First();
                resultList.Add( new DrawingHitTestResult()
                {
                    Document = Document,
                    Page = Document.Pages.First(),
                    PointOnPage = GetWindowPointOnCanvas(pageControl, windowPoint)
                });
            }

            return resultList.ToArray();
        }

        /// <summary>
        /// Returns item results followed by the page result. Only the first page containing the
        /// point is used, because the loop breaks on the first match.
        /// </summary>
        public DrawingHitTestResult[] HitTestsGeometryMaker(Point windowPoint, DrawingHitTestOptions options = DrawingHitTestOptions.None, Func<DrawingDocumentItem, bool> filterFunc = null)
        {
            var resultList = new List<DrawingHitTestResult>();

            var screenPoint = PointToScreen(windowPoint);

            DocumentPageControl hitControl = null;
            var pageHitPoint = new Point(0d, 0d);
            DrawingHitTestResult pageHitResult = null;

            for (int i = 0; i < pageControls.Count; i++)
            {
                pageHitPoint = pageControls[i].PointFromScreen(screenPoint);
                var pageBound = new Rect(0.0, 0.0, pageControls[i].Width, pageControls[i].Height);

                if (pageBound.Contains(pageHitPoint))
                {
                    pageHitResult = new DrawingHitTestResult();
                    hitControl = pageControls[i];
                    pageHitResult.PageRenderer = hitControl;
                    pageHitResult.Page = hitControl.Page;
                    pageHitResult.Document = pageHitResult.Page.Document;
                    pageHitResult.PointOnPage = hitControl.PointOnCanvasToPage(TranslatePoint(windowPoint, hitControl));

                    resultList.Add(pageHitResult);
                    break;
                }
            }

            if (options.HasFlag(DrawingHitTestOptions.PagesOnly))
            {
                return resultList.ToArray();
            }

            if (hitControl?.GeometryMaker == null)
            {
                return resultList.ToArray();
            }

            // Unlike HitTestGeometryMaker, every group under the point is used, and each GroupId
            // is parsed on its own without walking up to parent groups.
            var hitTestResult = hitControl.GeometryMaker.HitTestFull(new RawVector2((float)pageHitPoint.X, (float)pageHitPoint.Y));
            foreach (var itemGroupId in hitTestResult.Select(group => group.GroupId))
            {
                if (int.TryParse(itemGroupId, out var id))
                {
                    var item = hitControl.Page.GetItemById(id);

                    if (item != null && (filterFunc == null || filterFunc(item)))
                    {
                        var drawingItem = new DrawingHitTestResult();
                        drawingItem.PageRenderer = hitControl;
                        drawingItem.Page = pageHitResult.Page;
                        drawingItem.Document = pageHitResult.Document;
                        drawingItem.PointOnPage = pageHitResult.PointOnPage;
                        drawingItem.DrawingItem = item;
                        drawingItem.DrawingItemRenderer = hitControl.GetItemRenderer(item);

                        // Inserting at index 0 keeps the page result last and reverses the item
                        // order: if HitTestFull yields groups for items A then B, the array is B,
                        // A, page.
                        resultList.Insert(0, drawingItem);
                    }
                }
            }

            return resultList.ToArray();
        }

        /// <summary>
        /// Chooses between the visual-tree and GeometryMaker multi-hit versions, the same way
        /// HitTest does.
        /// </summary>
        public DrawingHitTestResult[] HitTests(Point windowPoint, DrawingHitTestOptions options = DrawingHitTestOptions.None, Func<DrawingDocumentItem, bool> filterFunc = null)
        {
            if (GlobalOptions.GetUseGeometryMaker())
            {
                return HitTestsGeometryMaker(windowPoint, options, filterFunc);
            }
            else
            {
                return HitTestsWpf(windowPoint, options, filterFunc);
            }
        }

        /// <summary>
        /// The element must implement IDrawingPageRenderer, as DocumentPageControl does; the point
        /// is moved into its space and converted to page units.
        /// </summary>
        private Point GetWindowPointOnCanvas(FrameworkElement pageControl, Point windowPoint)
        {
            return ((IDrawingPageRenderer)pageControl).PointOnCanvasToPage(TranslatePoint(windowPoint, pageControl));
        }

        #endregion

        #region Other

        public void RemoveSelectionControlForItem(DrawingDocumentItem item)
        {
            GetPageControl(item.Page).RemoveSelectionControlForItem(item);
        }

        /// <summary>
        /// The frame control knows its own page control, so no page lookup is needed.
        /// </summary>
        public void RemoveSelectionFrameToolControl(SelectionFrameToolControl control)
        {
            control.PageControl.RemoveSelectionFrameToolControl(control);
        }

        #endregion

        #region Working methods

        /// <summary>
        /// Layout runs once after all controls are added instead of once per page.
        /// </summary>
        private void AddControlsForPages(IEnumerable<DrawingDocumentPage> pages)
        {
            foreach (DrawingDocumentPage page in pages)
            {
                AddPageControl(page);
            }

            LayoutPageControls();
        }

        /// <summary>
        /// The control is inserted at the page's index in Document.Pages so pageControls and
        /// Children keep document order. A page not found in the document is appended.
        /// </summary>
        private void AddPageControl(DrawingDocumentPage page)
        {
            DocumentPageControl control = new DocumentPageControl(componentCompositionService, this);

            var pageIndex = Document.Pages.IndexOf(page);
            if (pageIndex > -1)
            {
                pageControls.Insert(pageIndex, control);
                control.Page = page;
                Children.Insert(pageIndex, control);
            }
            else
            {
                pageControls.Add(control);
                control.Page = page;
                Children.Add(control);
            }

            // Any size change of a page control (for example a new sheet size) re-runs the
            // vertical stacking.
            control.SizeChanged += ControlSizeChanged;
        }

        private void ClearPageControls()
        {
            // Iterates over a snapshot because RemovePageControl removes entries from pageControls
            // during the loop.
            pageControls.ToArray().ForEach(c => RemovePageControl(c.Page));
        }

        private void ControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            LayoutPageControls();
        }

        /// <summary>
        /// Only the snapping option is shown on the status bar, so other option changes are
        /// ignored.
        /// </summary>
        private void DocumentDocumentOptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SnapEnabled")
            {
                UpdateStatusBar();
            }
        }

        /// <summary>
        /// Drops a removed item from the editor's selection by assigning a new array without it.
        /// Nothing is assigned when the item was not selected.
        /// </summary>
        private void DocumentItemRemoved(object sender, DrawingDocumentItemEventArgs e)
        {
            var selectedItems = OwnerUI.Editing.SelectedItems;
            if (selectedItems != null && selectedItems.Contains(e.Item))
            {
                OwnerUI.Editing.SelectedItems = selectedItems.Where(x => x != e.Item).ToArray();
            }
        }

        /// <summary>
        /// Stacks pages top to bottom and centres each one within the widest page. Example: widths
        /// 200 and 100 give totalWidth 200, so the second page's left is 10 + (200-100)/2 = 60.
        /// Each top grows by the page's rendered height plus 10.
        /// </summary>
        private void LayoutPageControls()
        {
            if (layoutCounter.IsCounting)
            {
                return;
            }

            using (var layoutLogic = new SystemDesign.Implementation.Extensions.CounterLogic(layoutCounter))
            {
                if (pageControls.Any())
                {
                    double top = PagesOuterMargin;
                    double totalWidth = pageControls.Select(c => c.Width).Max();
                    
                    foreach (DocumentPageControl control in pageControls)
                    {
                        UIElement element = control;

                        Size size = element.RenderSize;
                        double left = PagesOuterMargin + (totalWidth - size.Width) / 2;

                        SetLeft(element, left);
                        SetTop(element, top);

                        top += size.Height + SpaceBetweenPages;
                    }
                }

                // set current size
                Vector contentSize = GetContentSize().ToVector().ToRound();
                Width = contentSize.X;
                Height = contentSize.Y;

                // Raised while the counter scope is still open, so a handler that triggers a
                // layout of this control returns early rather than recursing.
                OnLayoutPageChanged?.Invoke(this);
            }
        }

        /// <summary>
        /// A change to "Pages" is passed on to every page control; a change to "CurrentPage" only
        /// refreshes the page number on the status bar.
        /// </summary>
        private void OnDocumentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            switch (propertyName)
            {
                case "Pages":
                    pageControls.ForEach(p => p.OtherPagePropertyChanged(sender, e));
                    break;

                case "CurrentPage":
                    UpdateStatusBar();
                    break;
            }
        }

        /// <summary>
        /// A left double-click that the owner's hit test places outside every page opens the
        /// document options dialog.
        /// </summary>
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left && e.ClickCount == 2 && OwnerUI != null)
            {
                Point point = e.GetPosition(this);
                if (OwnerUI.HitTest(point).Page == null)
                {
                    OwnerUI.Actions.ShowDocumentOptionsUI();
                }
            }
        }

        /// <summary>
        /// Keeps page controls in step with the document's page collection. Move and Replace are
        /// handled as a remove followed by an add, and AddPageControl's index-based insert puts the
        /// controls at their new positions.
        /// </summary>
        private void PagesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (DrawingDocumentPage page in e.NewItems)
                    {
                        AddPageControl(page);
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (DrawingDocumentPage page in e.OldItems)
                    {
                        RemovePageControl(page);
                    }
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    ClearPageControls();
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    foreach (DrawingDocumentPage page in e.OldItems)
                    {
                        RemovePageControl(page);
                    }
                    foreach (DrawingDocumentPage page in e.NewItems)
                    {
                        AddPageControl(page);
                    }
                    break;

                // Add, Remove, Reset, Move and Replace are handled. Any other action throws.
                default:
                    throw new Exception();
            }

            // One layout pass after the whole change, whatever the action.
            LayoutPageControls();
        }

        /// <summary>
        /// Takes the control out of the list, detaches it from document events, removes it from the
        /// visual tree and drops the size handler, in that order.
        /// </summary>
        private void RemovePageControl(DrawingDocumentPage page)
        {
            DocumentPageControl control = GetPageControl(page);

            pageControls.Remove(control);
            control.UnsubscribeFromDocumentEvents();
            Children.Remove(control);
            control.SizeChanged -= ControlSizeChanged;
        }

        /// <summary>
        /// Turns one WPF hit into a result. A hit on the canvas itself returns false, so its
        /// document-only result is discarded. Page and item renderer hits return true, with page
        /// and document filled in.
        /// </summary>
        private bool TryHitTestItem(HitTestResult hit, out DrawingHitTestResult hitTestResult)
        {
            hitTestResult = new DrawingHitTestResult();

            if (hit.VisualHit is DrawingDocumentControl)
            {
                hitTestResult.Document = ((DrawingDocumentControl)hit.VisualHit).Document;
                return false;
            }

            if (hit.VisualHit is DocumentPageControl)
            {
                hitTestResult.PageRenderer = (IDrawingPageRenderer)hit.VisualHit;
                hitTestResult.Page = hitTestResult.PageRenderer.Page;
                hitTestResult.Document = hitTestResult.Page.Document;
                return true;
            }

            if (hit.VisualHit is DrawingItemRendererBase)
            {
                IDrawingItemRenderer itemRenderer = (IDrawingItemRenderer)hit.VisualHit;
                hitTestResult.DrawingItemRenderer = itemRenderer;
                hitTestResult.DrawingItem = itemRenderer.DrawingItem;
                hitTestResult.Page = hitTestResult.DrawingItem.Page;
                hitTestResult.PageRenderer = itemRenderer.PageRenderer;
                hitTestResult.Document = hitTestResult.Page.Document;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Translation comes before scale, and the offset is divided by the zoom, so the final
        /// shift equals scrollOffset. Example: offset (100, 50) at zoom 2 becomes translate (50,
        /// 25), then scale 2, giving (100, 50).
        /// </summary>
        private void UpdateRenderTransform()
        {
            TranslateTransform translate = new TranslateTransform(scrollOffset.X / zoomLevel, scrollOffset.Y / zoomLevel);
            ScaleTransform scale = new ScaleTransform(zoomLevel, zoomLevel);

            TransformGroup transform = new TransformGroup();
            transform.Children.Add(translate);
            transform.Children.Add(scale);

            // Comparing matrix values stops a rebuilt but equal transform from being reassigned
            // and from raising OnRenderTransformChanged.
            if (RenderTransform.Value == transform.Value)
            {
                // This may happen depending on order of calling Zoom and ScrollOffset properties
                return;
            }
            
            RenderTransform = transform;
            OnRenderTransformChanged?.Invoke(this);
        }
        
        /// <summary>
        /// Writes the page position to status bar slot 2 and the snapping state to slot 3. The page
        /// number is one-based: the second of three pages gives "Page 2 of 3".
        /// </summary>
        private void UpdateStatusBar()
        {
            string message = Document != null ? string.Format("Page {0} of {1}", Document.Pages.IndexOf(Document.CurrentPage) + 1, Document.Pages.Count) : string.Empty;
            OwnerUI.SetStatusBarText(2, message);
            
            message = Document != null ? "Snapping: " + (Document.DocumentOptions.SnapEnabled ? "Enabled" : "Disabled") : string.Empty;
            OwnerUI.SetStatusBarText(3, message);
        }

        /// <summary>
        /// Gives the interface the Canvas RenderTransform that UpdateRenderTransform assigns, so
        /// callers can map between screen and canvas coordinates.
        /// </summary>
        Transform IDrawingDocumentRenderer.RenderTransform
        {
            get
            {
                return RenderTransform;
            }
        }

        #endregion
    }
}
