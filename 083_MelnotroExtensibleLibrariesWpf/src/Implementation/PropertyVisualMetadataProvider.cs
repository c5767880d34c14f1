/*
 * Supplies the attached-property visuals for an entity type, keyed by id, and gives no
 * per-property defaults.
 */
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
    public class PropertyVisualMetadataProvider : IPropertyVisualMetadataProvider
    {
        public IReadOnlyHashedCollection<PropertyId, IPropertyVisualMetadata> GetPropertiesVisualForType(ITypeMetadataProvider typeMetadataProvider, ITypeMetadata type)
        {
            HashedCollection<PropertyId, IPropertyVisualMetadata> result = new HashedCollection<PropertyId, IPropertyVisualMetadata>(pv => pv.Id);
            result.Add(AttachedPropertiesVisual.RowNumberPropertyVisual);
            result.Add(AttachedPropertiesVisual.SourcePropertyVisual);
            // Row number and source visuals are always added, and the entity type visual is added
            // only when the type has an inherited type, so a type with none gets two entries. The
            // type must not be null.
            if(type.InheritedTypes.Count > 0)
                result.Add(AttachedPropertiesVisual.EntityTypePropertyVisual);
            return result;
        }

        /// <summary>
        /// Returns null for every property definition.
        /// </summary>
        public IPropertyVisualMetadata GetDefaultPropertyVisual(ITypeMetadataProvider typeMetadataProvider, ITypeMetadata type, IPropertyDefinition propertyDefinition)
        {
            return null;
        }
    }
}
