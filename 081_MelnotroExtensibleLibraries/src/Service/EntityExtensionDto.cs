/*
 * Wire form of an entity extension, keyed by the composite EntityExtensionId instead of a single
 * Guid. Its revision, read-only and property-value members match EntityDto, and default values are
 * omitted.
 */
using System;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries.Service
{
    [DataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries")]
    public class EntityExtensionDto
    {
        [DataMember]
        public EntityExtensionId Id { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public Guid RevisionId { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public DateTime RevisionDate { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public bool IsReadOnly { get; set; }
        [DataMember]
        public PropertyValueCollection Properties { get; set; }
    }
}
