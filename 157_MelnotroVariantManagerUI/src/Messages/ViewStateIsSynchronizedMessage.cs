using Melnotro.VariantManager.Contracts.Messages;

namespace Melnotro.VariantManager.UI.Messages {

    /// <summary>
    /// Indicates that view state for the VariantView is synchronized with actual state of IVariants list.
    /// </summary>
    public class ViewStateIsSynchronizedMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewStateIsSynchronizedMessage" /> class.
        /// </summary>
        /// <param name="sender">Message sender.</param>
        public ViewStateIsSynchronizedMessage(object sender) : base(sender) {
        }
    }
}
