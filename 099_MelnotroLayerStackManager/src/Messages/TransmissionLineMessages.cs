namespace Melnotro.LayerStackManager.Messages
{
    /// <summary>
    /// Message that a transmission line was added.
    /// </summary>
    public class TransmissionLineAddedMessage : TransmissionLineMessageBase
    {
        /// <summary>
        /// Raised with the id of the new line; the line itself is not carried in the message.
        /// </summary>
        public TransmissionLineAddedMessage(object sender, System.Guid documentId, TransmissionLineId transmissionLineId) : base(sender, documentId, transmissionLineId)
        {
        }
    }

    /// <summary>
    /// Message that a transmission line was changed.
    /// </summary>
    public class TransmissionLineChangedMessage : TransmissionLineMessageBase
    {
        /// <summary>
        /// Only the id is sent, so handlers must look up the current state of the line.
        /// </summary>
        public TransmissionLineChangedMessage(object sender, System.Guid documentId, TransmissionLineId transmissionLineId) : base(sender, documentId, transmissionLineId)
        {
        }
    }

    /// <summary>
    /// Message that a transmission line was removed.
    /// </summary>
    public class TransmissionLineRemovedMessage : TransmissionLineMessageBase
    {
        /// <summary>
        /// The line may already be gone when this arrives, so handlers should not expect to resolve
        /// the id.
        /// </summary>
        public TransmissionLineRemovedMessage(object sender, System.Guid documentId, TransmissionLineId transmissionLineId) : base(sender, documentId, transmissionLineId)
        {
        }
    }

    /// <summary>
    /// Base class for <see cref="TransmissionLine"/> messages.
    /// </summary>
    public abstract class TransmissionLineMessageBase : DocumentMessageBase
    {
        /// <summary>
        /// The id is stored as given and never changes after construction, so one message always
        /// names exactly one line.
        /// </summary>
        public TransmissionLineMessageBase(object sender, System.Guid documentId, TransmissionLineId transmissionLineId) : base(sender, documentId)
        {
            TransmissionLineId = transmissionLineId;
        }

        /// <summary>
        /// Gets the id of the transmission line.
        /// </summary>
        public TransmissionLineId TransmissionLineId { get; }
    }
}
