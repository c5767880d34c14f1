/*
 * Holds a fully settable copy of property metadata that implements IPropertyMetadata, so a grid
 * can edit every field, including Id. The interface asks for read-only views of EnumValues,
 * DimUnitPreferences and LinkedObjects. Explicit implementations supply them by returning the
 * mutable public members.
 */
using System;
using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Globalization;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>A copy of a property's metadata a grid edits; its Id is set before the copy is handed to a row.</summary>
    public class ObservablePropertyDefinition : IPropertyMetadata
    {
        public PropertyId Id { get; set; }
        public string Source { get; set; }
        public bool IsMetadataReadOnly { get; set; }
        public string PropertyName { get; set; }
        public LString DisplayName { get; set; }
        public string ActualDisplayName { get; set; }
        public LString Description { get; set; }
        public int DefaultOrdering { get; set; }
        public Type PropertyType { get; set; }
        public bool IsEnum { get; set; }
        /// <summary>
        /// The list and the dictionary start empty. Their setters also let a caller replace them
        /// whole, and the interface views then follow the new instance.
        /// </summary>
        public List<EnumValue> EnumValues { get; set; } = new List<EnumValue>();
        public bool IsCollection { get; set; }
        public bool IsSet { get; set; }
        public bool IsOptional { get; set; }
        public bool IsReadOnly { get; set; }
        public bool AllowFreeText { get; set; }
        public Guid? ExtensibleTypeId { get; set; }
        public Dimension? Dimension { get; set; }
        public DimUnitPreferences DimUnitPreferences { get; set; }
        public DimValue? MinValue { get; set; }
        public DimValue? MaxValue { get; set; }
        public object DefaultValue { get; set; }
        public Dictionary<string, object> LinkedObjects { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// The explicit members return the same instances as the public ones, with no copy, so
        /// edits made through the public properties show through the interface.
        /// </summary>
        IEnumerable<IEnumValue> IPropertyDefinition.EnumValues => EnumValues;
        IDimUnitPreferences IPropertyDefinition.DimUnitPreferences => DimUnitPreferences;
        IReadOnlyDictionary<string, object> IPropertyMetadata.LinkedObjects => LinkedObjects;
    }
}
