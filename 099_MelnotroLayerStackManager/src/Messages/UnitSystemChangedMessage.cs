using Melnotro.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    /// <summary>
    /// Message that the unit system of the stackup document was changes.
    /// </summary>
    public class UnitSystemChangedInternalMessage : DocumentMessageBase
    {
        /// <summary>
        /// Scoped to one document by its id, unlike the global notice below.
        /// </summary>
        public UnitSystemChangedInternalMessage(object sender, System.Guid documentId) : base(sender, documentId)
        {
        }
    }
    
    /// <summary>
    /// Message that the global unit system was changed
    /// </summary>
    public class UnitSystemChangedMessage : MessageBase
    {
        /// <summary>
        /// Has no document id, so every listener receives it whatever document it serves.
        /// </summary>
        public UnitSystemChangedMessage(object sender) : base(sender)
        {
        }
    }
}
