/*
 * Deletes a linked property by giving the command builder a hide command for the edited item; the
 * base class is told that this editor handles the LinkedProperty item type.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.LinkedProperty;

using System.ComponentModel.Composition;
using Commands.GraphicalCommands.CommandBuilders;
using SystemDesign.Interfaces.Data.Document.Page.Items;
using SystemDesign.Interfaces.Editing;
using Implementation;

[Export(typeof(IDrawingItemEditor))]
public class LinkedPropertyDeletingEditor : DrawingItemDeletionEditor<LinkedPropertyDocumentItem>
{
    public LinkedPropertyDeletingEditor()
        : base(DrawingDocumentItemType.LinkedProperty)
    {
    }

    protected override void CreateCommands(CommandBuilder commandBuilder, bool cancel)
    {
        commandBuilder.HideLinkedPropertyCommand(this.EditingItem);
    }
}
