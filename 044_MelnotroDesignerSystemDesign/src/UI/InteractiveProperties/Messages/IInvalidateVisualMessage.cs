using Infrastructure.Messaging.Interfaces;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages
{
    /// <summary>
    /// Asks the invalidators to redraw an item (or the items of a logical object): what to
    /// invalidate and, for its children, of which item type.
    /// </summary>
    public interface IInvalidateVisualMessage : ISpecifiedMessage
    {
        new DrawingDocumentItem Target { get; }

        BaseLogicalObject LogicalTarget { get; }

        InvalidateType Type { get; }

        DrawingDocumentItemType? ItemsType { get; }
    }
}
