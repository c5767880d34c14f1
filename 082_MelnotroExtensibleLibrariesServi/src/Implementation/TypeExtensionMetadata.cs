using System;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.ExtensibleLibraries.Service
{
    /// <summary>Properties added to a type by another library, as the service stores them.</summary>
    public class TypeExtensionMetadata
    {
        public TypeExtensionMetadata(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }
        public Guid ExtendedTypeId { get; set; }
        public HashedCollection<PropertyId, PropertyMetadata> Properties { get; } = new HashedCollection<PropertyId, PropertyMetadata>(p => p.Id);
    }
}
