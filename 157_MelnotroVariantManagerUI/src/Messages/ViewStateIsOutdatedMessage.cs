using Melnotro.VariantManager.Contracts.Messages;

namespace Melnotro.VariantManager.UI.Messages {

    /// <summary>
    /// Indicates that view state for the VariantView is not synchronized with actual state of IVariants list.
    /// </summary>
    public class ViewStateIsOutdatedMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewStateIsOutdatedMessage" /> class.
        /// </summary>
        /// <param name="sender">Message sender.</param>
        public ViewStateIsOutdatedMessage(object sender) : base(sender) {
        }
    }
}
