/*
 * A message with no payload, so only the sender kept by MessageBase travels with it.
 */
using Melnotro.VariantManager.Contracts.Messages;

namespace Melnotro.VariantManager.UI.Messages;

public class IsVariationKindSyncRequiredMessage : MessageBase {
    public IsVariationKindSyncRequiredMessage(object sender) : base(sender) {
    }
}
