/*
 * Carries a component variation change: the constructor stores the component, variant and value as
 * read-only properties, while MessageBase keeps the sender.
 */
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Messages;

namespace Melnotro.VariantManager.UI.Messages;

public class ComponentVariationChangedMessage : MessageBase {
    /// <summary>
    /// Arguments are stored as given, without null checks.
    /// </summary>
    public ComponentVariationChangedMessage(object sender, IVariantComponent component, IVariant variant,
        IVariantValue value) : base(sender) {
        Component = component;
        Variant   = variant;
        Value     = value;
    }

    public IVariantComponent Component {
        get;
    }

    public IVariant Variant {
        get;
    }

    public IVariantValue Value {
        get;
    }
}
