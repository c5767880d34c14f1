/*
 * Stores one property's definition as mutable settings. Only Id is fixed, set in the constructor,
 * and it is the key under which a type's Properties collection holds this property.
 */
using System;
using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Globalization;

namespace Melnotro.ExtensibleLibraries.Service
{
    /// <summary>A property of a type or type extension, as the service stores it.</summary>
    public class PropertyMetadata
    {
        public PropertyMetadata(PropertyId id)
        {
            Id = id;
        }

        public PropertyId Id { get; }
        public LString DisplayName { get; set; }
        public LString Description { get; set; }
        public int DefaultOrdering { get; set; }
        public Type PropertyType { get; set; }
        public bool IsEnum { get; set; }
        /// <summary>
        /// The list is created empty and has no setter, so enum values are changed by editing its
        /// contents and the list itself cannot be replaced.
        /// </summary>
        public List<EnumValue> EnumValues { get; } = new List<EnumValue>();
        public bool IsOptional { get; set; }
        public bool IsCollection { get; set; }
        public bool IsSet { get; set; }
        public bool IsReadOnly { get; set; }
        public bool AllowFreeText { get; set; }
        public Guid? ExtensibleTypeId { get; set; }
        public Dimension? Dimension { get; set; }
        public DimUnitPreferences DimUnitPreferences { get; set; }
        /// <summary>
        /// MinValue, MaxValue and Dimension are nullable and stay null until set.
        /// </summary>
        public DimValue? MinValue { get; set; }
        public DimValue? MaxValue { get; set; }
        public object DefaultValue { get; set; }
    }
}
