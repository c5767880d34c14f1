using System;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.ExtensibleLibraries.DataSource.Messages
{
    /// <summary>A change of an entity of a data source (the sender).</summary>
    public abstract class EntityMessageBase : MessageBase
    {
        protected EntityMessageBase(object sender, Guid entityId, Guid typeId) : base(sender)
        {
            EntityId = entityId;
            TypeId = typeId;
        }

        public Guid EntityId { get; }

        public Guid TypeId { get; }
    }
}
