/*
 * Wire form of an entity: identity, type, revision stamp, read-only flag and its property values
 * as DTOs. The revision id, revision date and flag are omitted when they hold default values,
 * while both ids and Properties are always written.
 */
using System;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries.Service
{
    [DataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries")]
    public class EntityDto
    {
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public Guid TypeId { get; set; }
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
