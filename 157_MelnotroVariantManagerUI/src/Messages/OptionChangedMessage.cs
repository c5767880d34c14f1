/*
 * Reports a changed option and carries the affected IOption alongside the sender kept by
 * MessageBase.
 */
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Messages;

namespace Melnotro.VariantManager.UI.Messages;

public class OptionChangedMessage : MessageBase {
    public OptionChangedMessage(object sender, IOption option) : base(sender) {
        Option = option;
    }

    public IOption Option {
        get;
    }
}
