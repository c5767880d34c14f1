/*
 * Describes one grid column as a property name and the metadata of every same-named property from
 * different types. For a given row type, it picks the property that applies.
 */
using System.Linq;
using Melnotro.ExtensibleLibraries.Data;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>A column of an entity grid (see <see cref="IColumnInfo"/>).</summary>
    public class ColumnInfo : IColumnInfo
    {
        public ColumnInfo(string propertyName, IReadOnlyHashedCollection<PropertyId, PropertyMetadataEx> properties, ColumnSettings settings)
        {
            PropertyName = propertyName;
            Properties = properties;
            Settings = settings;
        }

        public string PropertyName { get; }
        public IReadOnlyHashedCollection<PropertyId, PropertyMetadataEx> Properties { get; }
        public ColumnSettings Settings { get; }

        public PropertyMetadataEx GetExtendedPropertyForType(ITypeMetadata type)
        {
            // A null type, such as a row with no type, gets no property.
            if (type == null)
                return null;
            // Attached properties belong to every type; a type's own property is preferred to an inherited one.
            return Properties.FirstOrDefault(ep => ep.Metadata is IAttachedPropertyMetadata)
                   ?? Properties.Where(ep => type.IsOfType(ep.PropertyId.TypeId))
                       .OrderBy(ep => Depth(type, ep.PropertyId.TypeId)).FirstOrDefault();
        }

        /// <summary>
        /// Counts the steps up the BaseType chain from type to typeId. If C derives from B and B
        /// from A, Depth(C, A) is 2 and Depth(C, C) is 0, so C's own property is ordered first. The
        /// caller keeps only properties that pass IsOfType before calling this.
        /// </summary>
        private static int Depth(ITypeMetadata type, System.Guid typeId)
        {
            var depth = 0;
            for (var t = type; t != null && t.Id != typeId; t = t.BaseType)
                depth++;
            return depth;
        }
    }
}
