/*
 * Keeps one view's editing state: a selection normalised to null or a duplicate-free array, a
 * per-page map of highlighted primitives, and the list of item editors currently running.
 * Selection changes rebuild the drawing control's selection frames. Creation and deletion requests
 * build editing data and hand it to the best item editor resolved from the composition service. An
 * editor leaves the running list when it raises EditEnded or when all running editors are ended
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Implementation.Commenting;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Highlighting;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SystemDesign.Implementation.UI.ServerEditorForm;

/// <summary>
/// The editing state of a document's view: its selection (shown by the page controls' selection
/// frames), its highlighted primitives and the item editors running on it. An editing request
/// (creating an item kind, deleting items) goes to the registered item editor of highest priority
/// that can edit it; the editor runs until it ends itself or is applied or cancelled.
/// </summary>
internal class DrawingDocumentEditing : IDrawingDocumentEditing
{
    /// <summary>How near (in page units) a control point must be to be hit.</summary>
    private const double ControlPointHitDistance = 4;

    private readonly IDrawingDocumentUI ui;
    private readonly IComponentCompositionService compositionService;
    /// <summary>
    /// Read on every use because the form makes its control only when it first gets a document;
    /// each caller copes with it returning null.
    /// </summary>
    private readonly Func<DrawingDocumentControl> drawingControl;
    private readonly List<IDrawingItemEditor> runningEditors = new();
    /// <summary>
    /// Never an empty array: the setter turns an empty value into null.
    /// </summary>
    private DrawingDocumentItem[] selectedItems;
    private Dictionary<DrawingDocumentPage, HighlightingPrimitiveData[]> highlightedItems;

    public DrawingDocumentEditing(IDrawingDocumentUI ui, IComponentCompositionService compositionService,
        Func<DrawingDocumentControl> drawingControl)
    {
        this.ui = ui;
        this.compositionService = compositionService;
        this.drawingControl = drawingControl;
        var comments = new CommentsInteractionController(ui);
        compositionService?.SatisfyImportsOnce(comments);
        Comments = comments;
    }

    public event EventHandler SelectionChanged;

    public event EventHandler HighlightedItemsChanged;

    public ICommentsInteraction Comments { get; }

    public bool IsItemEditorActive => runningEditors.Count > 0;

    /// <summary>Null when nothing is selected.</summary>
    public DrawingDocumentItem[] SelectedItems
    {
        get => selectedItems;
        set
        {
            // Example: [a, b, a] becomes [a, b]; Distinct keeps first occurrences in order.
            var items = value == null || value.Length == 0 ? null : value.Distinct().ToArray();
            // Order counts: [a, b] followed by [b, a] is a change and rebuilds the frames, while
            // an equal sequence leaves the frames alone and raises no event.
            if (items == selectedItems || (items != null && selectedItems != null && items.SequenceEqual(selectedItems)))
            {
                return;
            }

            var control = drawingControl();
            // Old frames go first, then the field changes, then new frames are added; items whose
            // page has no page control get no frame either way.
            foreach (var item in selectedItems ?? Array.Empty<DrawingDocumentItem>())
            {
                if (control?.GetPageControl(item.Page) != null)
                {
                    control.RemoveSelectionControlForItem(item);
                }
            }

            selectedItems = items;
            foreach (var item in selectedItems ?? Array.Empty<DrawingDocumentItem>())
            {
                if (control?.GetPageControl(item.Page) != null)
                {
                    control.AddSelectionControlForItem(item);
                }
            }

            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public Dictionary<DrawingDocumentPage, HighlightingPrimitiveData[]> HighlightedItems
    {
        get => highlightedItems;
        set
        {
            // No comparison here: every assignment, even of the same dictionary, raises
            // HighlightedItemsChanged.
            highlightedItems = value;
            HighlightedItemsChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public void StartDrawingItemInteractiveCreation(DrawingDocumentItemType itemType, bool cancel = true, object state = null)
    {
        // With cancel false the running editors stay, and the new creation editor runs beside
        // them.
        if (cancel)
        {
            CancelRunningEditors();
        }

        SelectedItems = null;
        StartEditor(new DrawingDocumentEditingData
        {
            UI = ui,
            EditingItems = new[] { new DrawingItemEditingData { ItemType = itemType, State = state } },
            EditingMode = DrawingItemEditingMode.Creation,
            State = state,
        });
    }

    public void CancelRunningEditors() => EndRunningEditors(true);

    public void ApplyRunningEditors() => EndRunningEditors(false);

    /// <summary>
    /// The items are handed to the deleting editor that takes them, which removes them (and what
    /// hangs on them) as one command; the selection drops them.
    /// </summary>
    public void DeleteDrawingItems(IEnumerable<DrawingDocumentItem> items)
    {
        // Null input, null entries and duplicates are dropped; with nothing left the call does
        // nothing, not even cancelling editors.
        var toDelete = items?.Where(item => item != null).Distinct().ToArray() ?? Array.Empty<DrawingDocumentItem>();
        if (toDelete.Length == 0)
        {
            return;
        }

        CancelRunningEditors();
        // If every selected item is deleted, Except yields an empty array, which the setter turns
        // into null.
        SelectedItems = SelectedItems?.Except(toDelete).ToArray();
        var editor = StartEditor(new DrawingDocumentEditingData
        {
            UI = ui,
            EditingItems = toDelete.Select(item => new DrawingItemEditingData
            {
                Item = item,
                ItemType = item.ItemType,
                Renderer = ui.GetPageRenderer(item.Page)?.GetItemRenderer(item),
            }).ToArray(),
            EditingMode = DrawingItemEditingMode.Deleting,
        });
        // The editor may already have ended itself in OnBeginEdit and left the list; only one
        // still running is applied at once.
        if (editor != null && runningEditors.Contains(editor))
        {
            editor.OnEndEdit(false);
        }
    }

    /// <summary>
    /// The selected items' control points nearest the point, within the hit distance; null when
    /// none is there.
    /// </summary>
    public ControlPointHitTestResult ControlPointHitTest(Point pointOnPage)
    {
        foreach (var item in SelectedItems ?? Array.Empty<DrawingDocumentItem>())
        {
            var renderer = ui.GetPageRenderer(item.Page)?.GetItemRenderer(item);
            // A hit means a straight-line distance of at most 4: a control point 3 away along one
            // axis hits, while one offset by (3, 3) is about 4.24 away and misses. The first
            // selected item with a hit ends the search.
            if (renderer?.ControlPoints?.Any(point => (point.Location - pointOnPage).Length <= ControlPointHitDistance) == true)
            {
                return new ControlPointHitTestResult();
            }
        }

        return null;
    }

    private IDrawingItemEditor StartEditor(DrawingDocumentEditingData data)
    {
        // Among editors whose CanEdit accepts the data, the highest Priority wins, and ties keep
        // resolve order because OrderByDescending is stable; no composition service means no
        // editor and a null result.
        var editor = (compositionService?.ResolveAll<IDrawingItemEditor>() ?? Array.Empty<IDrawingItemEditor>())
            .Where(candidate => candidate.CanEdit(data))
            .OrderByDescending(candidate => candidate.Priority)
            .FirstOrDefault();
        if (editor == null)
        {
            return null;
        }

        // Subscribed before OnBeginEdit, so an editor that ends during begin still leaves the
        // running list.
        editor.EditEnded += OnEditorEditEnded;
        runningEditors.Add(editor);
        editor.OnBeginEdit(data);
        return editor;
    }

    private void OnEditorEditEnded(object sender, DrawingItemEditingEndedEventArgs e)
    {
        if (sender is IDrawingItemEditor editor)
        {
            editor.EditEnded -= OnEditorEditEnded;
            runningEditors.Remove(editor);
        }
    }

    private void EndRunningEditors(bool cancel)
    {
        // Iterates a copy because ending an editor can raise EditEnded, whose handler removes from
        // the list; unsubscribing and removing here again also clears editors that raise nothing.
        foreach (var editor in runningEditors.ToArray())
        {
            editor.OnEndEdit(cancel);
            editor.EditEnded -= OnEditorEditEnded;
            runningEditors.Remove(editor);
        }
    }
}
