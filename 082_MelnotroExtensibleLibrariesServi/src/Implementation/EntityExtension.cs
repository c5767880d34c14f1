using System;
using System.Collections.Generic;

namespace Melnotro.ExtensibleLibraries.Service
{
    /// <summary>The values of a type extension's properties for one entity, by property name.</summary>
    public class EntityExtension
    {
        public EntityExtension(EntityExtensionId id)
        {
            Id = id;
        }

        public EntityExtensionId Id { get; }
        public Guid RevisionId { get; set; }
        public DateTime RevisionDate { get; set; }
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }
}
