using System.Collections.Generic;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>Makes the columns an entity grid shows for a type and its derived types.</summary>
    public interface IColumnsProvider
    {
        IReadOnlyHashedList<string, IColumnInfo> GetColumns(
            ITypeMetadataProvider typeMetadataProvider,
            ITypeMetadata type,
            IAttachedPropertiesProvider attachedPropertyProvider,
            IPropertyVisualMetadataProvider propertyVisualMetadataProvider,
            IReadOnlyDictionary<string, ColumnSettings> columnsSettings,
            IDefaultColumnSettingsFactory defaultColumnSettingsFactory,
            string defaultSourceName);
    }
}
