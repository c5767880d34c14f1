/*
 * Holds one type of the data context as an observable object, linked both ways: BaseType upward
 * and InheritedTypes downward, plus the type's extensions and entities. Its own properties are
 * keyed by the name in their id. AggregatedProperties, built from this type in the constructor, is
 * what the interfaces expose as properties by PropertyId and default properties by name. The
 * ITypeDefinition and ITypeMetadata views wrap these same collections, so they show live contents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Globalization;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>
    /// A type of the data context. Its own properties are keyed by the name in their id; its base
    /// type, inherited types, extensions and entities are linked by the data context from the ids.
    /// </summary>
    public class TypeMetadata : ObservableObject, ITypeMetadata
    {
        private Guid baseTypeId;
        private bool isAbstract, isMetadataReadOnly;
        private string typeName;
        private LString displayName, description;
        private int defaultOrdering;
        private TypeMetadata baseType;

        /// <summary>
        /// AggregatedProperties is created last, so it receives a type whose Id and Source are
        /// already set.
        /// </summary>
        public TypeMetadata(Guid id, string source = null)
        {
            Id = id;
            Source = source;
            AggregatedProperties = new AggregatedTypePropertyCollection(this);
        }

        public Guid Id { get; }
        public string Source { get; }
        public Guid BaseTypeId { get => baseTypeId; set => SetAndNotify(ref baseTypeId, value); }
        public bool IsAbstract { get => isAbstract; set => SetAndNotify(ref isAbstract, value); }
        public string TypeName { get => typeName; set => SetAndNotify(ref typeName, value); }
        public LString DisplayName { get => displayName; set => SetAndNotify(ref displayName, value); }
        /// <summary>
        /// Gives the trimmed display name when it is not blank, otherwise TypeName. For example, "
        /// Pipe " gives "Pipe", and an empty display name gives TypeName, which may itself be null.
        /// </summary>
        public string ActualDisplayName => string.IsNullOrWhiteSpace(displayName?.ToString()) ? TypeName : displayName.ToString().Trim();
        public LString Description { get => description; set => SetAndNotify(ref description, value); }
        public int DefaultOrdering { get => defaultOrdering; set => SetAndNotify(ref defaultOrdering, value); }
        public bool IsMetadataReadOnly { get => isMetadataReadOnly; set => SetAndNotify(ref isMetadataReadOnly, value); }

        /// <summary>
        /// Get-only lists edited in place. The synchronizer checks each list's own tracked state
        /// apart from the type's.
        /// </summary>
        public ObservableCollection<string> ShortDisplayNameProperties { get; } = new ObservableCollection<string>();
        public ObservableCollection<string> DisplayNameProperties { get; } = new ObservableCollection<string>();

        /// <summary>
        /// Keyed by p.Id.Name, the name at creation, so renaming a property does not change its
        /// key.
        /// </summary>
        public ObservableHashedCollection<string, PropertyMetadata> Properties { get; } =
            new ObservableHashedCollection<string, PropertyMetadata>(p => p.Id.Name);

        public AggregatedTypePropertyCollection AggregatedProperties { get; }

        public TypeMetadata BaseType { get => baseType; set => SetAndNotify(ref baseType, value); }

        public ObservableHashedCollection<Guid, TypeMetadata> InheritedTypes { get; } =
            new ObservableHashedCollection<Guid, TypeMetadata>(t => t.Id);

        public ObservableHashedCollection<Guid, TypeExtensionMetadata> TypeExtensions { get; } =
            new ObservableHashedCollection<Guid, TypeExtensionMetadata>(t => t.Id);

        public ObservableHashedCollection<Guid, Entity> Entities { get; } =
            new ObservableHashedCollection<Guid, Entity>(e => e.Id);

        public ObservableDictionary<string, object> LinkedObjects { get; } = new ObservableDictionary<string, object>();

        /// <summary>
        /// Walks from this type up through the linked BaseType, counting the type itself. With C
        /// based on B based on A, C.IsOfType(A) and C.IsOfType(C) are true, but A.IsOfType(C) is
        /// false. It follows BaseType rather than BaseTypeId, so a base that is not yet linked is
        /// not seen.
        /// </summary>
        public bool IsOfType(Guid typeId)
        {
            for (var type = this; type != null; type = type.BaseType)
                if (type.Id == typeId)
                    return true;
            return false;
        }

        /// <summary>The inherited types, theirs, and so on down.</summary>
        public IEnumerable<TypeMetadata> GetDerivedTypes() =>
            InheritedTypes.SelectMany(t => new[] { t }.Concat(t.GetDerivedTypes()));

        IEnumerable<string> ITypeDefinition.ShortDisplayNameProperties => ShortDisplayNameProperties;
        IEnumerable<string> ITypeDefinition.DisplayNameProperties => DisplayNameProperties;
        IEnumerable<string> ITypeMetadata.ShortDisplayNameProperties => ShortDisplayNameProperties;
        IEnumerable<string> ITypeMetadata.DisplayNameProperties => DisplayNameProperties;
        /// <summary>
        /// ITypeDefinition sees only the type's own properties keyed by name, while ITypeMetadata
        /// below sees the aggregated ones keyed by PropertyId.
        /// </summary>
        IReadOnlyHashedCollection<string, IPropertyDefinition> ITypeDefinition.Properties =>
            Properties.AsGeneralizedReadOnlyHashedCollection<string, PropertyMetadata, IPropertyDefinition>();
        IReadOnlyHashedCollection<PropertyId, IPropertyMetadata> ITypeMetadata.Properties =>
            AggregatedProperties.AsGeneralizedReadOnlyHashedCollection<PropertyId, PropertyMetadata, IPropertyMetadata>();
        IReadOnlyHashedCollection<string, IPropertyMetadata> ITypeMetadata.DefaultProperties =>
            AggregatedProperties.DefaultProperties.AsGeneralizedReadOnlyHashedCollection<string, PropertyMetadata, IPropertyMetadata>();
        ITypeMetadata ITypeMetadata.BaseType => BaseType;
        IReadOnlyHashedCollection<Guid, ITypeMetadata> ITypeMetadata.InheritedTypes =>
            InheritedTypes.AsGeneralizedReadOnlyHashedCollection<Guid, TypeMetadata, ITypeMetadata>();
        IReadOnlyDictionary<string, object> ITypeMetadata.LinkedObjects => LinkedObjects;

        /// <summary>
        /// Uses ActualDisplayName, so lists show the display name rather than the id.
        /// </summary>
        public override string ToString() => ActualDisplayName;
    }
}
