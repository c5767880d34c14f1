/*
 * Reports a change to an entity's own values by entity id and type id.
 */
using System;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>An entity's own values changed.</summary>
    public class EntityChangedMessage : EntityMessageBase
    {
        public EntityChangedMessage(object sender, Guid entityId, Guid typeId) : base(sender, entityId, typeId)
        {
        }
    }
}
