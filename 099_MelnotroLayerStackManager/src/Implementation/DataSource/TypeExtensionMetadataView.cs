/*
 * Adapts a library-service TypeExtensionMetadata to the ITypeExtensionMetadata that the document
 * data hands out. Id and ExtendedTypeId read straight through to the metadata. Properties is
 * rebuilt on every read as a fresh collection of PropertyDefinition copies. Each copy is keyed by
 * a PropertyId made of the extended type id, the extension id and the property name.
 */
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Infrastructure.Collections;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Implementation.DataSource
{
    /// <summary>
    /// A layer type extension kept in the library service's form, as the document data hands it
    /// out: its properties as property definitions keyed by their ids.
    /// </summary>
    public sealed class TypeExtensionMetadataView : ITypeExtensionMetadata
    {
        private readonly TypeExtensionMetadata metadata;

        public TypeExtensionMetadataView(TypeExtensionMetadata metadata)
        {
            this.metadata = metadata;
        }

        /// <summary>The type extension the view shows; properties added to it show through.</summary>
        public TypeExtensionMetadata Metadata => metadata;

        public Guid Id => metadata.Id;

        public Guid ExtendedTypeId => metadata.ExtendedTypeId;

        public IReadOnlyHashedCollection<PropertyId, IPropertyDefinition> Properties
        {
            get
            {
                // The key is computed from each added definition's PropertyName, with the type and
                // extension ids taken from this metadata. A PropertyId built elsewhere from the
                // same three parts therefore finds the definition.
                var properties = new HashedCollection<PropertyId, IPropertyDefinition>(
                    p => new PropertyId(metadata.ExtendedTypeId, metadata.Id, p.PropertyName));
                // Source properties are copied in their own order.
                foreach (var property in metadata.Properties)
                {
                    // Each read makes new definition objects with a new EnumValues list, so
                    // setting a value on a definition does not change the metadata.
                    properties.Add(new PropertyDefinition
                    {
                        PropertyName = property.Id.Name,
                        DisplayName = property.DisplayName,
                        Description = property.Description,
                        DefaultOrdering = property.DefaultOrdering,
                        PropertyType = property.PropertyType,
                        IsEnum = property.IsEnum,
                        EnumValues = property.EnumValues.Cast<IEnumValue>().ToList(),
                        IsCollection = property.IsCollection,
                        IsSet = property.IsSet,
                        IsOptional = property.IsOptional,
                        IsReadOnly = property.IsReadOnly,
                        AllowFreeText = property.AllowFreeText,
                        ExtensibleTypeId = property.ExtensibleTypeId,
                        Dimension = property.Dimension,
                        DimUnitPreferences = property.DimUnitPreferences,
                        MinValue = property.MinValue,
                        MaxValue = property.MaxValue,
                        DefaultValue = property.DefaultValue,
                    });
                }
                // Callers that read Properties twice get two separate collections.
                return properties;
            }
        }
    }
}
