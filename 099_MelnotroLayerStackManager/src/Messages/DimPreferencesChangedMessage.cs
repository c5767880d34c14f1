/*
 * Message carrying a DimPreferences value with its sender. It derives directly from MessageBase,
 * so unlike the document messages it has no document Guid.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    public class DimPreferencesChangedMessage : MessageBase
    {
        public DimPreferencesChangedMessage(object sender, DimPreferences dimPreferences)
            : base(sender)
        {
            DimPreferences = dimPreferences;
        }

        public DimPreferences DimPreferences { get; }
    }
}
