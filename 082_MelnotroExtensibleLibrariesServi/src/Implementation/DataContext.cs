/*
 * Holds a library's four collections. Each collection is keyed by its items' own id through the
 * selector passed to HashedCollection: a Guid for types, type extensions and entities, and an
 * EntityExtensionId for entity extensions.
 */
using System;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.ExtensibleLibraries.Service
{
    /// <summary>What an extensible library service holds: types, type extensions, entities and entity extensions.</summary>
    public class DataContext
    {
        public HashedCollection<Guid, TypeMetadata> Types { get; } = new HashedCollection<Guid, TypeMetadata>(t => t.Id);

        public HashedCollection<Guid, TypeExtensionMetadata> TypeExtensions { get; } = new HashedCollection<Guid, TypeExtensionMetadata>(t => t.Id);

        public HashedCollection<Guid, Entity> Entities { get; } = new HashedCollection<Guid, Entity>(e => e.Id);

        public HashedCollection<EntityExtensionId, EntityExtension> EntityExtensions { get; } = new HashedCollection<EntityExtensionId, EntityExtension>(e => e.Id);
    }
}
