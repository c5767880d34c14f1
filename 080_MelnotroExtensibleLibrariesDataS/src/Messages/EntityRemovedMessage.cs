using System;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>An entity was removed (TypeId: the type it had before the transaction).</summary>
    public class EntityRemovedMessage : EntityMessageBase
    {
        public EntityRemovedMessage(object sender, Guid entityId, Guid typeId) : base(sender, entityId, typeId)
        {
        }
    }
}
