using Melnotro.ExtensibleLibraries.Data;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>Makes the layout of a column no settings are stored for.</summary>
    public interface IDefaultColumnSettingsFactory
    {
        ColumnSettings CreateDefaultColumnSettings(IReadOnlyHashedCollection<PropertyId, PropertyMetadataEx> columnProperties, string defaultSourceName);

        ColumnSettings CreateDefaultColumnSettings(IPropertyDefinition propertyDefinition, IPropertyVisualMetadata propertyVisual, string defaultSourceName);
    }
}
