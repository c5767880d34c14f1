/*
 * Wire form of one enumeration choice: localized texts, ordering, and the value as a string
 * together with its type name, serialization method and optional dimension. Only Type and Value
 * are always written.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Globalization;
using System;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries.Service
{
    [DataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries")]
    public class EnumValueDto
    {
        [DataMember(EmitDefaultValue = false)]        
        public LString DisplayName { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public LString Description { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public int DefaultOrdering { get; set; }
        [DataMember]
        public string Type { get; set; }
        /// <summary>
        /// The property name doubles as the serialized element name, so renaming it changes the
        /// wire contract.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public PropertyValueSerializationMethod SerilizationMethod { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public Dimension? Dimension { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
