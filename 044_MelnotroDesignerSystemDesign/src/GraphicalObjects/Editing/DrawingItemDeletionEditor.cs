/*
 * A base for deleting editors: it accepts an edit only in deleting mode for its item type, ignores
 * the mouse, and at the edit's end runs what the subclass builds as one command.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing;

/// <summary>
/// Deletes one item of its type: when the edit ends, the item is unselected and the commands the
/// editor builds are executed in the document.
/// </summary>
public abstract class DrawingItemDeletionEditor<T> : DrawingItemEditor<T>
    where T : DrawingDocumentItem
{
    private readonly DrawingDocumentItemType itemType;

    protected DrawingItemDeletionEditor(DrawingDocumentItemType itemType)
    {
        this.itemType = itemType;
    }

    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        // Besides the inherited rule of no item or a single T item, the data must hold this
        // editor's item type and be in deleting mode.
        return base.CanEdit(data)
            && data.HasItemType(this.itemType)
            && data.IsEditingMode(DrawingItemEditingMode.Deleting);
    }

    public override void OnEndEdit(bool cancel)
    {
        try
        {
            this.UnselectItems();
            this.ExecuteInCurrentContext(this.CreateCommands, cancel);
        }
        finally
        {
            // Kept in finally so EditEnded is still raised when unselecting or executing throws.
            base.OnEndEdit(cancel);
        }
    }

    /// <summary>
    /// Gets OnEndEdit's cancel flag; the built commands are executed whether or not it is set.
    /// </summary>
    protected abstract void CreateCommands(CommandBuilder commandBuilder, bool cancel);

    public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
    {
        // Mouse presses and moves are left unhandled.
        return false;
    }

    public override bool OnMouseMove(Point cursorLocationInWindow)
    {
        return false;
    }
}
