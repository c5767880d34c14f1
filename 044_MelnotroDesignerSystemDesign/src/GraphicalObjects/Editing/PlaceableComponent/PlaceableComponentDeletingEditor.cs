/*
 * Deletion editor for placeable components. It registers with the base deletion editor for the
 * PlaceableComponent item type and supplies the removal command the base editor asks for.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.PlaceableComponent;

using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;

[Export(typeof(IDrawingItemEditor))]
public sealed class PlaceableComponentDeletingEditor 
    : DrawingItemDeletionEditor<PlaceableComponentDocumentItem>
{
    public PlaceableComponentDeletingEditor()
        : base(DrawingDocumentItemType.PlaceableComponent)
    {
    }

    /// <summary>
    /// The item is queued for removal as a block object whatever the cancel flag is.
    /// </summary>
    protected override void CreateCommands(CommandBuilder commandBuilder, bool cancel)
    {
        commandBuilder.RemoveBlockObject(this.EditingItem);
    }
}
