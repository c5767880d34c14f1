/*
 * Editing state of a drawing document. It starts interactive creation of an item type, cancels or
 * applies running editors, and deletes items. It keeps the selection and per-page highlight data,
 * each with a change event, and runs control-point hit tests. It also exposes whether an item
 * editor is active and the comments interaction.
 */
using System;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Highlighting;

namespace Melnotro.Designer.SystemDesign.Interfaces.UI
{
    public interface IDrawingDocumentEditing
    {
        /// <summary>
        /// cancel defaults to true and state to null; state is passed as a plain object.
        /// </summary>
        void StartDrawingItemInteractiveCreation(DrawingDocumentItemType itemType, bool cancel = true, object state = null);

        void CancelRunningEditors();
        void ApplyRunningEditors();

        void DeleteDrawingItems(IEnumerable<DrawingDocumentItem> items);

        DrawingDocumentItem[] SelectedItems { get; set; }
        event EventHandler SelectionChanged;

        /// <summary>
        /// Highlights are keyed by page, with an array of HighlightingPrimitiveData for each page.
        /// </summary>
        Dictionary<DrawingDocumentPage, HighlightingPrimitiveData[]> HighlightedItems { get; set; }
        event EventHandler HighlightedItemsChanged;

        /// <summary>
        /// Takes a point in page coordinates, not window coordinates.
        /// </summary>
        ControlPointHitTestResult ControlPointHitTest(System.Windows.Point pointOnPage);

        bool IsItemEditorActive { get; }

        ICommentsInteraction Comments { get; }
    }
}
