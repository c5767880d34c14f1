/*
 * Checks that ColumnsProvider builds a grid's column list for a type and its derived types. A
 * small in-memory ITypeMetadataProvider holds the types, and the helper Type registers each type,
 * links it to its base and refreshes its aggregated properties. A default-settings factory marks
 * every new column visible. The tests then check the column order and the Ordering numbers, the
 * reuse of saved settings with forced visibility, the type column's presence, and which type's
 * property each row reads for a column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.DataSource.Implementation;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.ExtensibleLibraries.Wpf.Implementation;
using Melnotro.Infrastructure.Collections;
using Xunit;

namespace Melnotro.Tests.ExtensibleLibrariesWpf
{
    /// <summary>
    /// The columns an entity grid shows for a type: one a property name across the type and its
    /// derived types, the attached ones first, saved layouts kept but a locked visibility forced,
    /// and each row reading a column through the property its own type has.
    /// </summary>
    public class ColumnsProviderTests
    {
        /// <summary>
        /// Type lookup over a plain list. Single throws for an unknown id in GetDerivedTypes and
        /// IsTypeOfType, while GetTypeMetadata returns null instead.
        /// </summary>
        private sealed class Types : ITypeMetadataProvider
        {
            public List<TypeMetadata> All = new List<TypeMetadata>();
            /// <summary>
            /// A type whose BaseTypeId is Guid.Empty has no base, so asking for Guid.Empty lists
            /// the root types.
            /// </summary>
            public IEnumerable<ITypeMetadata> GetInheritedTypes(Guid baseTypeId) => All.Where(t => t.BaseTypeId == baseTypeId);
            public IEnumerable<ITypeMetadata> GetDerivedTypes(Guid baseTypeId) => All.Single(t => t.Id == baseTypeId).GetDerivedTypes();
            public ITypeMetadata GetTypeMetadata(Guid typeId) => All.SingleOrDefault(t => t.Id == typeId);
            public bool IsTypeOfType(Guid typeIdToCheck, Guid requiredTypeId) => All.Single(t => t.Id == typeIdToCheck).IsOfType(requiredTypeId);
        }

        /// <summary>
        /// Gives each new column visible settings 100 wide through the collection overload, and
        /// null through the single-property overload.
        /// </summary>
        private sealed class VisibleByDefault : IDefaultColumnSettingsFactory
        {
            public ColumnSettings CreateDefaultColumnSettings(IReadOnlyHashedCollection<PropertyId, Melnotro.ExtensibleLibraries.Wpf.PropertyMetadataEx> columnProperties, string defaultSourceName) =>
                new ColumnSettings { IsVisible = true, Width = 100 };
            public ColumnSettings CreateDefaultColumnSettings(IPropertyDefinition propertyDefinition, IPropertyVisualMetadata propertyVisual, string defaultSourceName) => null;
        }

        private static TypeMetadata Type(Types types, string name, TypeMetadata baseType, params (string Name, int Ordering)[] properties)
        {
            // A type without a base gets Guid.Empty as BaseTypeId, so the provider lists it as a
            // root type.
            var type = new TypeMetadata(Guid.NewGuid(), "Library") { TypeName = name, BaseType = baseType, BaseTypeId = baseType?.Id ?? Guid.Empty };
            foreach (var (propertyName, ordering) in properties)
                type.Properties.Add(new PropertyMetadata(new PropertyId(type.Id, null, propertyName), "Library") { PropertyType = typeof(string), DefaultOrdering = ordering });
            // Registering the type with its base lets the base's derived-type lookup find it.
            baseType?.InheritedTypes.Add(type);
            types.All.Add(type);
            // Refreshed last, once the type's own properties and its base link are in place.
            type.AggregatedProperties.Update();
            return type;
        }

        [Fact]
        public void A_type_gets_one_column_a_property_name_in_layout_order()
        {
            var types = new Types();
            // Note (ordering 0) and Name (ordering 1) on the base, and Thickness (ordering 0) on
            // the derived Core.
            var material = Type(types, "Material", null, ("Name", 1), ("Note", 0));
            var core = Type(types, "Core", material, ("Thickness", 0));
            var savedRowNumber = new ColumnSettings { IsVisible = false, Width = 10 };
            var saved = new Dictionary<string, ColumnSettings> { ["RowNumber"] = savedRowNumber };

            var columns = new ColumnsProvider().GetColumns(types, material, new AttachedPropertiesProvider(), new PropertyVisualMetadataProvider(),
                saved, new VisibleByDefault(), "Library");

            // The attached columns come first. TypeId is present because Material has a derived
            // type, and the properties then follow by DefaultOrdering: Note 0 and Thickness 0,
            // then Name 1.
            Assert.Equal(new[] { "RowNumber", "Source", "TypeId", "Note", "Thickness", "Name" }, columns.Select(c => c.PropertyName));
            // The saved layout is the one used; the row number's locked visibility overrides it.
            Assert.Same(savedRowNumber, columns.Dictionary["RowNumber"].Settings);
            Assert.True(savedRowNumber.IsVisible);
            // Ordering is renumbered 0 to 5 in the order the columns come out, whatever each
            // property's DefaultOrdering was.
            Assert.Equal(Enumerable.Range(0, 6), columns.Select(c => c.Settings.Ordering.Value));

            var thickness = columns.Dictionary["Thickness"];
            // Material has no Thickness, so a Material row has no property behind that column.
            Assert.Null(thickness.GetExtendedPropertyForType(material));
            Assert.Equal(core.Id, thickness.GetExtendedPropertyForType(core).PropertyId.TypeId);
            // Core inherits Name, so a Core row reads it through Material's property.
            Assert.Equal(material.Id, columns.Dictionary["Name"].GetExtendedPropertyForType(core).PropertyId.TypeId);
        }

        [Fact]
        public void A_type_without_derived_types_has_no_type_column()
        {
            var types = new Types();
            var foil = Type(types, "Foil", null, ("Weight", 0));

            var columns = new ColumnsProvider().GetColumns(types, foil, new AttachedPropertiesProvider(), new PropertyVisualMetadataProvider(),
                new Dictionary<string, ColumnSettings>(), new VisibleByDefault(), "Library");

            // With no derived types there is no TypeId column, only the two other attached columns
            // and the type's own property.
            Assert.Equal(new[] { "RowNumber", "Source", "Weight" }, columns.Select(c => c.PropertyName));
        }
    }
}
