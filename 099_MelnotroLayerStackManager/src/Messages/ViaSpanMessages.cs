namespace Melnotro.LayerStackManager.Messages
{
    /// <summary>
    /// Message that a via span was added.
    /// </summary>
    public class ViaSpanAddedMessage : ViaSpanMessageBase
    {
        /// <summary>
        /// Raised with the id of the new span; the span itself is not carried.
        /// </summary>
        public ViaSpanAddedMessage(object sender, System.Guid documentId, ViaSpanId viaSpanId) : base(sender, documentId, viaSpanId)
        {
        }
    }

    /// <summary>
    /// Message that a via span was changed.
    /// </summary>
    public class ViaSpanChangedMessage : ViaSpanMessageBase
    {
        /// <summary>
        /// Only the id is sent, so handlers must read the current span from the document.
        /// </summary>
        public ViaSpanChangedMessage(object sender, System.Guid documentId, ViaSpanId viaSpanId) : base(sender, documentId, viaSpanId)
        {
        }
    }
    
    /// <summary>
    /// Message that the via span collection of a <see cref="ILayerStack"/> was changed.
    /// </summary>
    public class ViaSpanCollectionChangedMessage : LayerStackMessageBase
    {
        /// <summary>
        /// Names a stack rather than a span, for changes to the whole collection of one stack.
        /// </summary>
        public ViaSpanCollectionChangedMessage(object sender, System.Guid documentId, System.Guid stackId) : base(sender, documentId, stackId)
        {
        }
    }

    /// <summary>
    /// Message that a via span was removed.
    /// </summary>
    public class ViaSpanRemovedMessage : ViaSpanMessageBase
    {
        /// <summary>
        /// The span may already be gone when this arrives, so handlers should not expect to resolve
        /// the id.
        /// </summary>
        public ViaSpanRemovedMessage(object sender, System.Guid documentId, ViaSpanId viaSpanId) : base(sender, documentId, viaSpanId)
        {
        }
    }

    /// <summary>
    /// Base class for <see cref="ViaSpan"/> messages.
    /// </summary>
    public abstract class ViaSpanMessageBase : DocumentMessageBase
    {
        /// <summary>
        /// The id is stored as given and never changes, so one message always names exactly one via
        /// span.
        /// </summary>
        public ViaSpanMessageBase(object sender, System.Guid documentId, ViaSpanId viaSpanId) : base(sender, documentId)
        {
            ViaSpanId = viaSpanId;
        }

        /// <summary>
        /// Gets the id of the via span.
        /// </summary>
        public ViaSpanId ViaSpanId { get; }
    }
}
