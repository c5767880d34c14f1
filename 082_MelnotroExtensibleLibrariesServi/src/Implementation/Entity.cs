using System;
using System.Collections.Generic;

namespace Melnotro.ExtensibleLibraries.Service
{
    /// <summary>An entity as the service stores it; its values by property name.</summary>
    public class Entity
    {
        public Entity(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }
        public Guid TypeId { get; set; }
        public Guid RevisionId { get; set; }
        public DateTime RevisionDate { get; set; }
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }
}
