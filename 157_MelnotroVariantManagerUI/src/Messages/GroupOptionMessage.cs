/*
 * Shared base for group-option messages: it stores the group and option pair that the added,
 * removed and renamed subclasses hand to it as given.
 */
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Messages;

namespace Melnotro.VariantManager.UI.Messages;

class GroupOptionMessage : MessageBase {
    public GroupOptionMessage(object sender, IGroup group, IOption option) : base(sender) {
        Option = option;
        Group  = group;
    }

    public IGroup Group {
        get;
    }

    public IOption Option {
        get;
    }
}
