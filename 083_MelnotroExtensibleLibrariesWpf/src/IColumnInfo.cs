using Melnotro.ExtensibleLibraries.Data;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>A column of an entity grid: the property name it shows, the properties of that name across the types, its layout.</summary>
    public interface IColumnInfo
    {
        string PropertyName { get; }
        IReadOnlyHashedCollection<PropertyId, PropertyMetadataEx> Properties { get; }
        ColumnSettings Settings { get; }

        /// <summary>The column's property that an entity of the type has (its own type's, else a base type's), or null.</summary>
        PropertyMetadataEx GetExtendedPropertyForType(ITypeMetadata type);
    }
}
