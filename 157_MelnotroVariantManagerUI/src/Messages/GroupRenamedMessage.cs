/*
 * Announces a renamed group and exposes the data-model IGroup as Group from either constructor.
 */
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Messages;
using Melnotro.VariantManager.UI.ViewModels.Groups;

namespace Melnotro.VariantManager.UI.Messages;

class GroupRenamedMessage : MessageBase {
    public GroupRenamedMessage(object source, IGroup group) : base(group) {
        Group = group;
    }

    /// <summary>
    /// The view model becomes the sender, and Group exposes its SourceGroup.
    /// </summary>
    public GroupRenamedMessage(GroupViewModel group) : base(group) {
        Group = group.SourceGroup;
    }

    public IGroup Group {
        get;
    }
}
