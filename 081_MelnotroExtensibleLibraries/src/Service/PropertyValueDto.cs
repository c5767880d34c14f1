/*
 * Wire form of one named property value: the value as a string, plus the type name, collection and
 * set flags, serialization method and optional dimension that describe how to read it back. Flags
 * and extra details are omitted when they hold default values.
 */
using Melnotro.Data.Dimensional;
using System;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries.Service
{
    [DataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries")]
    public class PropertyValueDto
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public bool IsCollection { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public bool IsSet { get; set; }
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
