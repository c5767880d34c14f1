using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items
{
    // The message that asks the view to redraw an item (its target) or the items it reaches, which no file of the
    // tree held: written from its callers.
    public interface IInvalidateVisualMessage : ISpecifiedMessage
    {
        InvalidateType Type { get; }
    }
}
