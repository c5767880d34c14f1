/*
 * Carries the id of an added entity and the id of its type, passed straight to EntityMessageBase.
 */
using System;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>An entity was added.</summary>
    public class EntityAddedMessage : EntityMessageBase
    {
        public EntityAddedMessage(object sender, Guid entityId, Guid typeId) : base(sender, entityId, typeId)
        {
        }
    }
}
