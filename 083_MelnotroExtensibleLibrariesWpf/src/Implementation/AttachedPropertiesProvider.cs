using Melnotro.ExtensibleLibraries.Data;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
    /// <summary>
    /// The attached properties of every type: row number and source; the entity type too for a
    /// type with inherited types, where rows can differ in type.
    /// </summary>
    public class AttachedPropertiesProvider : IAttachedPropertiesProvider
    {
        public IReadOnlyHashedCollection<PropertyId, IAttachedPropertyMetadata> GetAttachedPropertiesForType(ITypeMetadataProvider typeMetadataProvider, ITypeMetadata type)
        {
            var result = new HashedCollection<PropertyId, IAttachedPropertyMetadata>(p => p.Id)
            {
                AttachedProperties.RowNumberProperty,
                AttachedProperties.SourceProperty,
            };
            if (type.InheritedTypes.Count > 0)
                result.Add(AttachedProperties.EntityTypeProperty);
            return result;
        }
    }
}
