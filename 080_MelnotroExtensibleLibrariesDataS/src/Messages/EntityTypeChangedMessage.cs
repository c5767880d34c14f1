/*
 * Reports an entity given another type. TypeId holds the new type and OldTypeId the one before.
 */
using System;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>An entity was given another type.</summary>
    public class EntityTypeChangedMessage : EntityMessageBase
    {
        public EntityTypeChangedMessage(object sender, Guid entityId, Guid typeId, Guid oldTypeId) : base(sender, entityId, typeId)
        {
            OldTypeId = oldTypeId;
        }

        public Guid OldTypeId { get; }
    }
}
