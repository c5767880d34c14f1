using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Messages;

namespace Melnotro.VariantManager.UI.Messages {

    /// <summary>
    /// Message containing a changed variant.
    /// </summary>
    public class VariantChangedMessage : MessageBase {
        /// <summary>
        /// Initializes a new instance of the <see cref="VariantChangedMessage"/> class.
        /// </summary>
        /// <param name="sender">Message sender.</param>
        /// <param name="variant">Changed variant.</param>
        public VariantChangedMessage(object sender, IVariant variant) : base(sender) {
            // Stored as passed, with no null check, so a null variant reaches subscribers
            // unchanged.
            Variant = variant;
        }

        /// <summary>
        /// Gets the changed variant.
        /// </summary>
        public IVariant Variant { get; }
    }
}
