/*
 * Message with no data beyond its sender; its type alone is the signal.
 */
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Navigating;

namespace Melnotro.VariantManager.Contracts.Messages
{
    public class PendingNavigationMessage : MessageBase
    {
        public PendingNavigationMessage(object sender) : base(sender)
        {
        }
    }
}
