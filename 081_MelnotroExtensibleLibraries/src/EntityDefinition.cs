/*
 * Mutable entity record holding an identity, a type id, a revision stamp and a string-keyed
 * property bag. The interface exposes the same dictionary through a read-only view, so anything
 * added through Properties appears there too.
 */
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using System;
using System.Collections.Generic;

namespace Melnotro.ExtensibleLibraries
{
    public class EntityDefinition : IEntityDefinition
    {
        public Guid Id { get; set; }
        public Guid TypeId { get; set; }
        public Guid RevisionId { get; set; }
        public DateTime RevisionDate { get; set; }
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
        IReadOnlyDictionary<string, object> IEntityDefinition.Properties => Properties;
    }
}
