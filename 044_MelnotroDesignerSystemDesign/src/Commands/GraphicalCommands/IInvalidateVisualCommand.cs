/*
 * Read-only description of a visual invalidation request: its sender, the drawing item or logical
 * object it targets, the invalidation kind and an optional item type.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public interface IInvalidateVisualCommand
    {
        object Sender { get; }

        DrawingDocumentItem Target { get; }

        BaseLogicalObject LogicalTarget { get; }

        InvalidateType Type { get; }

        DrawingDocumentItemType? ItemsType { get; }
    }
}
