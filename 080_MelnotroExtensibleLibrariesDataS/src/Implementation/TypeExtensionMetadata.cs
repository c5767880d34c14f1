/*
 * Describes the properties one source adds to an existing type. ExtendedTypeId names that type,
 * and ExtendedType holds the linked object once it is set. Properties are keyed by the name in
 * their id and entity extensions by their own id, so each key is unique within one extension.
 */
using System;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>The properties one source adds to a type it does not own.</summary>
    public class TypeExtensionMetadata : ObservableObject
    {
        private Guid extendedTypeId;
        private bool isMetadataReadOnly;
        private TypeMetadata extendedType;

        /// <summary>
        /// Id and Source are fixed here. Source stays null when no client is given.
        /// </summary>
        public TypeExtensionMetadata(Guid id, string source = null)
        {
            Id = id;
            Source = source;
        }

        public Guid Id { get; }
        public string Source { get; }
        public Guid ExtendedTypeId { get => extendedTypeId; set => SetAndNotify(ref extendedTypeId, value); }
        public bool IsMetadataReadOnly { get => isMetadataReadOnly; set => SetAndNotify(ref isMetadataReadOnly, value); }
        public TypeMetadata ExtendedType { get => extendedType; set => SetAndNotify(ref extendedType, value); }

        public ObservableHashedCollection<string, PropertyMetadata> Properties { get; } =
            new ObservableHashedCollection<string, PropertyMetadata>(p => p.Id.Name);

        public ObservableHashedCollection<EntityExtensionId, EntityExtension> EntityExtensions { get; } =
            new ObservableHashedCollection<EntityExtensionId, EntityExtension>(e => e.Id);
    }
}
