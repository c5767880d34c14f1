using Melnotro.Infrastructure.Messaging;

namespace Melnotro.Infrastructure.Features
{
    /// <summary>
    /// Sent by a feature set manager, through the messenger of its container, after its active
    /// feature set has changed; Sender is the manager, so listeners can tell their document's
    /// manager from others.
    /// </summary>
    public class FeatureSetChangedMessage : MessageBase
    {
        public FeatureSetChangedMessage(IFeatureSetManager sender)
            : base(sender)
        {
        }
    }
}
