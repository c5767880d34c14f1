/*
 * Reports changed property values of an entity, identified by entity id and type id.
 */
using System;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>An entity's property values changed.</summary>
    public class EntityPropertiesChangedMessage : EntityMessageBase
    {
        public EntityPropertiesChangedMessage(object sender, Guid entityId, Guid typeId) : base(sender, entityId, typeId)
        {
        }
    }
}
