/*
 * Announces a removed group, with the group view model itself as both sender and payload.
 */
using Melnotro.VariantManager.Contracts.Messages;
using Melnotro.VariantManager.UI.ViewModels.Groups;

namespace Melnotro.VariantManager.UI.Messages;

class GroupRemovedMessage : MessageBase {
    public GroupRemovedMessage(GroupViewModel group) : base(group) {
        GroupViewModel = group;
    }

    public GroupViewModel GroupViewModel {
        get;
    }
}
