/*
 * Moves a module entry to a new offset and docking side as one undoable command. The command
 * records the entry's current offset and dock in the constructor, so it must be created before the
 * entry is changed. Execute assigns the new pair and Rollback assigns the recorded pair. Offset
 * and side are always set together, so an undo never leaves an entry with the old offset on the
 * new side.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Infrastructure.Commands.Implementation;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public class ChangeModuleEntryLocationCommand : CommandBase
    {
        private readonly ModuleEntryDocumentItem drawingItem;
        private readonly Vector newItemLocation;
        private readonly Vector oldItemLocation;

        private readonly Dock newItemDock;
        private readonly Dock oldItemDock;

        /// <summary>
        /// Old values are taken here rather than in Execute, so they describe the entry as it was
        /// when the command was built.
        /// </summary>
        public ChangeModuleEntryLocationCommand(ModuleEntryDocumentItem item, Vector newLocation, Dock newDock)
        {
            drawingItem = item;
            oldItemLocation = item.Offset;
            oldItemDock = item.DockedToModuleSide;

            newItemLocation = newLocation;
            newItemDock = newDock;
        }

        public override void Execute()
        {
            drawingItem.Offset = newItemLocation;
            drawingItem.DockedToModuleSide = newItemDock;
        }

        public override void Rollback()
        {
            drawingItem.Offset = oldItemLocation;
            drawingItem.DockedToModuleSide = oldItemDock;
        }
    }
}
