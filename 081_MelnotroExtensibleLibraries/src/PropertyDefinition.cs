/*
 * Mutable property metadata: name, localized texts, CLR type, shape flags, enum choices,
 * dimension, value range and default value.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Globalization;
using System;
using System.Collections.Generic;

namespace Melnotro.ExtensibleLibraries
{
    public class PropertyDefinition : IPropertyDefinition
    {
        public string PropertyName { get; set; }
        public LString DisplayName { get; set; }
        /// <summary>
        /// Resolved through the extension method, so it falls back to PropertyName when DisplayName
        /// is empty.
        /// </summary>
        public string ActualDisplayName => (string)this.GetActualDisplayName();
        public LString Description { get; set; }
        public int DefaultOrdering { get; set; }
        public Type PropertyType { get; set; }
        public bool IsEnum { get; set; }
        public bool IsCollection { get; set; }
        public bool IsSet { get; set; }
        public bool IsOptional { get; set; }
        public bool IsReadOnly { get; set; }
        public bool AllowFreeText { get; set; }
        public Guid? ExtensibleTypeId { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add choices without creating one first.
        /// </summary>
        public List<IEnumValue> EnumValues { get; set; } = new List<IEnumValue>();
        public Dimension? Dimension { get; set; }
        IEnumerable<IEnumValue> IPropertyDefinition.EnumValues => EnumValues;
        /// <summary>
        /// Through the interface, any dimension registered in DimUnitRepository for PropertyType
        /// wins. The stored Dimension is used only when the type has no descriptor, so setting it
        /// has no visible effect for dimensional types.
        /// </summary>
        Dimension? IPropertyDefinition.Dimension
        {
            get
            {
                var descriptor = DimUnitRepository.DescriptorsByType.GetOrDefault(PropertyType);
                if (descriptor != null) { return descriptor.Dimension; }
                return Dimension;
            }
        }
        public IDimUnitPreferences DimUnitPreferences { get; set; }
        public DimValue? MinValue { get; set; }
        public DimValue? MaxValue { get; set; }
        public object DefaultValue { get; set; }
    }
}
