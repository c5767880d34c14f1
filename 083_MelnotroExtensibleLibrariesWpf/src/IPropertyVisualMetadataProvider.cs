using Melnotro.Infrastructure.Collections;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>Gives the visual metadata of a type's properties, and a property's default one.</summary>
    public interface IPropertyVisualMetadataProvider
    {
        IReadOnlyHashedCollection<PropertyId, IPropertyVisualMetadata> GetPropertiesVisualForType(ITypeMetadataProvider typeMetadataProvider, ITypeMetadata type);

        IPropertyVisualMetadata GetDefaultPropertyVisual(ITypeMetadataProvider typeMetadataProvider, ITypeMetadata type, IPropertyDefinition propertyDefinition);
    }
}
