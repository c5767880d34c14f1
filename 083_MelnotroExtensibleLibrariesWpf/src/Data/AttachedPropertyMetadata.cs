/*
 * Supplies fixed metadata for a property that no type defines. Only the name, value type, display
 * name and read-only flag come from the constructor. Every other member returns a constant: null,
 * false, zero or an empty collection.
 */
using System;
using System.Collections.Generic;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Globalization;

namespace Melnotro.ExtensibleLibraries.Data
{
    /// <summary>An attached property: it belongs to no type (its id names none) and is read from the grid row's property of its name.</summary>
    public class AttachedPropertyMetadata : IAttachedPropertyMetadata
    {
        public AttachedPropertyMetadata(string name, Type propertyType, string displayName, bool isReadOnly)
        {
            // Guid.Empty stands in the type part of the id and the middle part is null, so only
            // the name sets one attached property apart from another. ColumnInfo recognises these
            // properties by their interface, not by this id.
            Id = new PropertyId(Guid.Empty, null, name);
            PropertyType = propertyType;
            DisplayName = new LString(displayName);
            IsReadOnly = isReadOnly;
        }

        public PropertyId Id { get; }
        public string PropertyName => Id.Name;
        public LString DisplayName { get; }
        /// <summary>
        /// ActualDisplayName is the single string given to the constructor, wrapped and then
        /// unwrapped.
        /// </summary>
        public string ActualDisplayName => DisplayName.ToString();
        public LString Description => null;
        public int DefaultOrdering => 0;
        public Type PropertyType { get; }
        public bool IsEnum => false;
        /// <summary>
        /// Every read returns a new empty array.
        /// </summary>
        public IEnumerable<IEnumValue> EnumValues => new IEnumValue[0];
        public bool IsCollection => false;
        public bool IsSet => false;
        /// <summary>
        /// The property is always optional, and IsMetadataReadOnly is always true, so its
        /// definition cannot be edited.
        /// </summary>
        public bool IsOptional => true;
        public bool IsReadOnly { get; }
        public bool AllowFreeText => false;
        public Guid? ExtensibleTypeId => null;
        public Dimension? Dimension => null;
        public IDimUnitPreferences DimUnitPreferences => null;
        public DimValue? MinValue => null;
        public DimValue? MaxValue => null;
        public object DefaultValue => null;
        public string Source => null;
        public bool IsMetadataReadOnly => true;
        /// <summary>
        /// The dictionary is created empty and only a read-only view is exposed, so it stays empty.
        /// </summary>
        public IReadOnlyDictionary<string, object> LinkedObjects { get; } = new Dictionary<string, object>();
    }
}
