/*
 * Hosts the WPF drawing control for a system design document inside the host's editor form, and
 * implements the document UI that the editing state and actions call back into. The control is
 * made lazily the first time a non-null document is set, wrapped in an element host that fills the
 * form; until then most members return null or empty, or do nothing. Group objects reported per
 * page are kept in a set per page, and each change triggers a redraw. Fitting computes a rectangle
 * in canvas coordinates and sets zoom and scroll offset from it; panning stores the last mouse
 * position and moves the offset while the left button is held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Designer.SdDrawing.Implementation.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Messages;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Implementation.Hosting;
using Melnotro.Designer.SystemDesign.Implementation.UI.DocumentActions;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Hosting;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SdDrawing.Interfaces.Data;
using Melnotro.Infrastructure.Composition;
using RT_ClientServerInterface;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace Melnotro.Designer.SystemDesign.Implementation.UI.ServerEditorForm;

/// <summary>
/// The host's editor form of a system design document: it holds the drawing control (in an element
/// host that answers the host's drag-and-drop), the view's editing state and its actions, and fits,
/// zooms and pans the view.
/// </summary>
public class SdServerEditorForm : DXP.ServerEditorForm, IDrawingDocumentUI
{
    private readonly IComponentCompositionService compositionService;
    private readonly DrawingDocumentEditing editing;
    private readonly DrawingDocumentActions actions;
    /// <summary>
    /// Per page, the group objects present as (name, key, item type); a page's entry is dropped
    /// once its set is empty.
    /// </summary>
    private readonly Dictionary<DrawingDocumentPage, HashSet<(string GroupName, string GroupKey, DrawingDocumentItemType ItemType)>> pageGroups = new();
    private SdElementHost elementHost;
    private DrawingDocumentControl drawingControl;
    /// <summary>
    /// Non-null only while panning: the last mouse position in the control, set by Pan and cleared
    /// on left button up.
    /// </summary>
    private Point? panStart;

    public SdServerEditorForm(SystemDesignServerDocument serverDocument, IComponentCompositionService compositionService)
    {
        ServerDocument = serverDocument;
        this.compositionService = compositionService;
        // The lambda reads the field at each call, so the editing state sees the control made
        // later.
        editing = new DrawingDocumentEditing(this, compositionService, () => drawingControl);
        actions = new DrawingDocumentActions(this);
        compositionService?.SatisfyImportsOnce(actions);
    }

    public event EventHandler<DxpNotificationEventArgs> OnProjectChangedNotificationReceived;

    public SystemDesignServerDocument ServerDocument { get; set; }

    ISystemDesignServerDocument IDrawingDocumentUI.ServerDocument
    {
        get => ServerDocument;
        // A value of another implementation fails the cast with InvalidCastException.
        set => ServerDocument = (SystemDesignServerDocument)value;
    }

    public SystemDesignServerDocumentEditorView EditorView { get; set; }

    public DXP.ServerEditorForm DxpServerForm => this;

    /// <summary>The WPF control drawing the document's pages, made with the form's first document.</summary>
    internal DrawingDocumentControl DrawingControl => drawingControl;

    public DrawingDocument DrawingDocument => drawingControl?.Document;

    public IDrawingDocumentEditing Editing => editing;

    public IDrawingDocumentActions Actions => actions;

    public Cursor MouseCursor
    {
        get => drawingControl?.Cursor;
        set
        {
            if (drawingControl != null)
            {
                drawingControl.Cursor = value;
            }
        }
    }

    /// <summary>
    /// Without a control the position is the origin.
    /// </summary>
    public Point CurrentMouseCursorPositionWindowPoint => drawingControl == null ? new Point() : Mouse.GetPosition(drawingControl);

    public void SetDrawingDocument(DrawingDocument document)
    {
        // The old document is torn down first: editors are cancelled and the selection cleared
        // while the control still shows it, so its frames are removed, and the listener is taken
        // off its context.
        editing.CancelRunningEditors();
        editing.SelectedItems = null;
        DrawingDocument?.Context?.RemoveListener(this);
        pageGroups.Clear();

        // The control is made once, on the first non-null document; setting null before that makes
        // none.
        if (document != null && drawingControl == null)
        {
            CreateDrawingControl();
        }

        if (drawingControl != null)
        {
            drawingControl.Document = document;
        }

        // The message is matched against the document shown when it arrives, so group messages for
        // any other document are ignored.
        document?.Context?.AddListener<GroupHostObjectMessage>(this, message =>
        {
            if (message.TargetDocument == DrawingDocument)
            {
                actions.InsertOrRemoveGroup(message);
            }
        });
    }

    public DrawingHitTestResult HitTest(Point windowPoint, DrawingHitTestOptions options = DrawingHitTestOptions.None, Func<DrawingDocumentItem, bool> filterFunc = null)
        => drawingControl?.HitTest(windowPoint, options, filterFunc);

    /// <summary>
    /// Unlike HitTest, never null: no control yields an empty array.
    /// </summary>
    public DrawingHitTestResult[] HitTests(Point windowPoint, DrawingHitTestOptions options = DrawingHitTestOptions.None, Func<DrawingDocumentItem, bool> filterFunc = null)
        => drawingControl?.HitTests(windowPoint, options, filterFunc) ?? Array.Empty<DrawingHitTestResult>();

    public IDrawingPageRenderer GetPageRenderer(DrawingDocumentPage page) => drawingControl?.GetPageControl(page);

    /// <summary>The items of the target's page whose snaps hang on the target.</summary>
    public IEnumerable<DrawingDocumentItem> GetAllItemsSnappedToTarget(IDrawingItemRenderer target)
        => GetItemsOnTargetPage(target, renderer => renderer.IsSnappedToItem(target.DrawingItem.Id));

    /// <summary>The items of the target's page that are snapped to it or depend on it.</summary>
    public IEnumerable<DrawingDocumentItem> GetAllItemsSnappedToOrDependentFromTarget(IDrawingItemRenderer target)
        => GetItemsOnTargetPage(target, renderer => renderer.IsSnappedToItem(target.DrawingItem.Id) || renderer.IsDependentFromItem(target.DrawingItem.Id));

    private IEnumerable<DrawingDocumentItem> GetItemsOnTargetPage(IDrawingItemRenderer target, Func<IDrawingItemRenderer, bool> isLinked)
    {
        var page = target?.DrawingItem?.Page;
        var pageRenderer = page == null ? null : GetPageRenderer(page);
        if (pageRenderer == null)
        {
            return Enumerable.Empty<DrawingDocumentItem>();
        }

        // The target itself and items with no renderer are skipped, and the result is an array
        // taken now, not a lazy query.
        return page.Items.OfType<DrawingDocumentItem>()
            .Where(item => item != target.DrawingItem)
            .Where(item => pageRenderer.GetItemRenderer(item) is { } renderer && isLinked(renderer))
            .ToArray();
    }

    /// <summary>A group object (its name and key) appeared on a page: the page is redrawn with it.</summary>
    public void CreateGroupOnPage(DrawingDocumentPage page, string groupName, DrawingDocumentItemType itemType, string groupKey)
    {
        // The set is made on first use; adding a tuple already present changes nothing but still
        // redraws.
        if (!pageGroups.TryGetValue(page, out var groups))
        {
            pageGroups[page] = groups = new();
        }

        // Stored as (name, key, type), the same order RemoveGroupFromPage looks for.
        groups.Add((groupName, groupKey, itemType));
        GetPageRenderer(page)?.Invalidate();
    }

    /// <summary>A group object left a page: the page is redrawn without it.</summary>
    public void RemoveGroupFromPage(DrawingDocumentPage page, string groupName, DrawingDocumentItemType itemType, string groupKey)
    {
        if (pageGroups.TryGetValue(page, out var groups) && groups.Remove((groupName, groupKey, itemType)) && groups.Count == 0)
        {
            pageGroups.Remove(page);
        }

        // The page is redrawn even when the tuple was not there.
        GetPageRenderer(page)?.Invalidate();
    }

    /// <summary>All pages in the view.</summary>
    public void Fit()
    {
        if (drawingControl == null)
        {
            return;
        }

        // The content size is measured from the canvas origin, so the fitted rectangle always
        // starts at (0, 0).
        var size = drawingControl.GetContentSize();
        FitRect(new Rect(0, 0, size.Width, size.Height));
    }

    /// <summary>The current page's sheet in the view.</summary>
    public void FitSheet()
    {
        var page = DrawingDocument?.CurrentPage;
        var pageControl = page == null ? null : drawingControl?.GetPageControl(page);
        if (pageControl == null)
        {
            return;
        }

        FitRect(GetPageRectOnCanvas(pageControl));
    }

    /// <summary>The selected items' bounds in the view; the sheet when nothing is selected.</summary>
    public void FitSelected()
    {
        var bounds = Rect.Empty;
        foreach (var item in editing.SelectedItems ?? Array.Empty<DrawingDocumentItem>())
        {
            var pageControl = drawingControl?.GetPageControl(item.Page);
            var itemBounds = item.GetBounds();
            // Items on pages without a control, or with empty bounds, add nothing to the union.
            if (pageControl == null || itemBounds.IsEmpty)
            {
                continue;
            }

            var pageRect = GetPageRectOnCanvas(pageControl);
            // Page coordinates go into the page control's space, then move by the page's canvas
            // position: if the control maps an item to (10, 10) and the page sits at (100, 50),
            // the item ends at (110, 60).
            var rect = pageControl.RectOnPageToCanvas(itemBounds);
            rect.Offset(pageRect.X, pageRect.Y);
            bounds.Union(rect);
        }

        // Empty bounds mean no usable selection, so the current sheet is fitted instead.
        if (bounds.IsEmpty)
        {
            FitSheet();
            return;
        }

        FitRect(bounds);
    }

    /// <summary>Starts panning: the view follows the mouse while the left button is held.</summary>
    public void Pan()
    {
        if (drawingControl == null)
        {
            return;
        }

        MouseCursor = Cursors.SizeAll;
        // Only the start point and cursor are set here; the mouse handlers do the moving.
        panStart = Mouse.GetPosition(drawingControl);
    }

    /// <summary>
    /// Does nothing when there is no composition service or no hosting service to resolve.
    /// </summary>
    public void SetStatusBarText(int panel, string text)
        => compositionService?.TryResolve<IHostingInteractionService>()?.SetStatusBarText(panel, text);

    public void OnDocumentActivated()
    {
        drawingControl?.Focus();
    }

    /// <summary>A project's managed parameters changed: the view's parameter texts follow.</summary>
    public void DxpNotificationReceived(INotification notification)
    {
        // Only document notifications carrying the project-info-updated code are passed on.
        if (notification is IDocumentNotification && notification.GetCode() == (int)ENotificationCode.eNotification_ProjectInfoUpdated)
        {
            OnProjectChangedNotificationReceived?.Invoke(this, new DxpNotificationEventArgs());
        }
    }

    private static Rect GetPageRectOnCanvas(DocumentPageControl pageControl)
    {
        var left = Canvas.GetLeft(pageControl);
        var top = Canvas.GetTop(pageControl);
        // An unset Canvas.Left or Canvas.Top reads as NaN and counts as 0.
        return new Rect(double.IsNaN(left) ? 0 : left, double.IsNaN(top) ? 0 : top, pageControl.ActualWidth, pageControl.ActualHeight);
    }

    /// <summary>
    /// Zooms so the canvas rectangle fills the view and centres it (window point = canvas point x
    /// zoom + scroll offset).
    /// </summary>
    private void FitRect(Rect rect)
    {
        // Callers make sure the control exists: Fit and FitSheet check it, and FitSelected only
        // gets non-empty bounds through an existing control.
        var view = new Size(drawingControl.ActualWidth, drawingControl.ActualHeight);
        // Zero-size rectangles, or a view not yet laid out, leave zoom and offset unchanged and
        // avoid a division by zero.
        if (rect.Width <= 0 || rect.Height <= 0 || view.Width <= 0 || view.Height <= 0)
        {
            return;
        }

        // Example: a view of 800 by 600 and rect (0, 0, 400, 200) give zoom min(2, 3) = 2; the
        // rect's centre (200, 100) maps to (400, 200), so the offset is (400 - 400, 300 - 200) =
        // (0, 100).
        drawingControl.ZoomLevel = System.Math.Min(view.Width / rect.Width, view.Height / rect.Height);
        // The zoom is read back from the control so the offset uses the value the control holds.
        var zoom = drawingControl.ZoomLevel;
        drawingControl.ScrollOffset = new Point(
            view.Width / 2 - (rect.X + rect.Width / 2) * zoom,
            view.Height / 2 - (rect.Y + rect.Height / 2) * zoom);
    }

    private void CreateDrawingControl()
    {
        drawingControl = new DrawingDocumentControl { OwnerUI = this };
        compositionService?.SatisfyImportsOnce(drawingControl);
        drawingControl.MouseMove += OnDrawingControlMouseMove;
        drawingControl.MouseLeftButtonUp += OnDrawingControlMouseLeftButtonUp;
        // Drops on the host are answered through a DragDropTarget made for this form.
        elementHost = new SdElementHost(new DragDropTarget(this))
        {
            Dock = System.Windows.Forms.DockStyle.Fill,
            Child = drawingControl,
        };
        Controls.Add(elementHost);
    }

    private void OnDrawingControlMouseMove(object sender, MouseEventArgs e)
    {
        // Moves only during a pan with the left button down; other mouse moves leave the offset
        // alone.
        if (panStart == null || e.LeftButton != MouseButtonState.Pressed)
        {
            return;
        }

        var position = e.GetPosition(drawingControl);
        // The offset moves by the mouse delta: going from (100, 100) to (110, 95) adds (10, -5),
        // and the new position becomes the next start.
        drawingControl.ScrollOffset += position - panStart.Value;
        panStart = position;
    }

    private void OnDrawingControlMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        // A button release outside a pan leaves the cursor as it is.
        if (panStart == null)
        {
            return;
        }

        panStart = null;
        MouseCursor = Cursors.Arrow;
    }
}
