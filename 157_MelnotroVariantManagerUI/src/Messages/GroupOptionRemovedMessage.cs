/*
 * Marks an option removed from a group, and takes its payload from GroupOptionMessage.
 */
using Melnotro.VariantManager.Contracts.DataModel.Objects;

namespace Melnotro.VariantManager.UI.Messages;

class GroupOptionRemovedMessage : GroupOptionMessage {
    public GroupOptionRemovedMessage(object sender, IGroup group, IOption option) : base(sender, group, option) {
    }
}
