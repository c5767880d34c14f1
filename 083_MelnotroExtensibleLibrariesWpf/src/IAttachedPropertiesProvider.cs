using Melnotro.ExtensibleLibraries.Data;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>Gives the properties a grid shows for a type beside its own (row number, source ...).</summary>
    public interface IAttachedPropertiesProvider
    {
        IReadOnlyHashedCollection<PropertyId, IAttachedPropertyMetadata> GetAttachedPropertiesForType(ITypeMetadataProvider typeMetadataProvider, ITypeMetadata type);
    }
}
