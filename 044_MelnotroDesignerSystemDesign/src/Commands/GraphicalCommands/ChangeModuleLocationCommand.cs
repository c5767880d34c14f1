/*
 * Sets a module's rectangle and undoes it by restoring the rectangle read when the command was
 * constructed. Because of that, the command must be created before the item's Rect changes.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Infrastructure.Commands.Implementation;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public class ChangeModuleLocationCommand : CommandBase
    {
        private readonly IEntryOwner drawingItem;
        private readonly Rect newItemRect;
        private readonly Rect oldItemRect;

        public ChangeModuleLocationCommand(IEntryOwner item, Rect newRect)
        {
            drawingItem = item;
            newItemRect = newRect;
            oldItemRect = item.Rect;
        }

        public override void Execute()
        {
            drawingItem.Rect = newItemRect;
        }

        public override void Rollback()
        {
            drawingItem.Rect = oldItemRect;
        }
    }
}
