using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.Services.Move
{
    /// <summary>
    /// Turns and flips the selected items of a document, as commands of its command context.
    /// </summary>
    public interface IDrawingItemMoveService
    {
        bool CanRotate(DrawingDocumentItem[] items);

        bool CanFlipByX(DrawingDocumentItem[] items);

        bool CanFlipByY(DrawingDocumentItem[] items);

        void Rotate(DrawingDocumentItem[] items, bool clockwise, ICommandContext commandContext);

        void FlipByX(DrawingDocumentItem[] items, ICommandContext commandContext);

        void FlipByY(DrawingDocumentItem[] items, ICommandContext commandContext);
    }
}
