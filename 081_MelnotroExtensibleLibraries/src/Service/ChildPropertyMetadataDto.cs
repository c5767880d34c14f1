/*
 * Wire form of property metadata that mirrors PropertyDefinition, but with the type as a string,
 * enum choices and the default value in DTO form, and concrete DimUnitPreferences. Members marked
 * EmitDefaultValue = false are left out when they are false, zero or null, and read back as those
 * defaults, so an absent flag means false. Name, DisplayName and Type are always written.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Globalization;
using System;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries.Service
{
    [DataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries")]
    public class ChildPropertyMetadataDto
    {
        [DataMember(EmitDefaultValue = false)]
        public bool IsMetadataReadOnly { get; set; }
        [DataMember]
        public string Name { get; set; }        
        [DataMember]
        public LString DisplayName { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public LString Description { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public int DefaultOrdering { get; set; }
        /// <summary>
        /// The property's type is carried as text, not as a Type object as in PropertyDefinition.
        /// </summary>
        [DataMember]
        public string Type { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public bool IsEnum { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public EnumValueCollection EnumValues { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public bool IsOptional { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public bool IsCollection { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public bool IsSet { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public bool IsReadOnly { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public bool AllowFreeText { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public Guid? ExtensibleTypeId { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public Dimension? Dimension { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public DimUnitPreferences DimUnitPreferences { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public DimValue? MinValue { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public DimValue? MaxValue { get; set; }
        /// <summary>
        /// The default value travels as a PropertyValueDto, meaning a string value together with
        /// its type and serialization details.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public PropertyValueDto DefaultValue { get; set; }
    }
}
