/*
 * Value type that identifies one extension of one entity by pairing an entity id with a
 * type-extension id, and it serializes as a data contract. Equality and hashing use both ids, so
 * two instances match only when both ids are equal.
 */
using System;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries
{
    [DataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries")]
    public struct EntityExtensionId
    {
        public static bool operator ==(EntityExtensionId left, EntityExtensionId right) => left.Equals(right);
        public static bool operator !=(EntityExtensionId left, EntityExtensionId right) => !(left == right);

        public EntityExtensionId(Guid entityId, Guid typeExtensionId)
        {
            this.EntityId = entityId;
            this.TypeExtensionId = typeExtensionId;
        }

        [DataMember]
        public Guid EntityId { get; private set; }
        [DataMember]
        public Guid TypeExtensionId { get; private set; }

        public override string ToString() => $"EntityId={this.EntityId}, TypeExtensionId={this.TypeExtensionId}";
        public override bool Equals(object obj)
        {
            if (obj is EntityExtensionId extensionId)
            {
                if (this.EntityId.Equals(extensionId.EntityId))
                {
                    return this.TypeExtensionId.Equals(extensionId.TypeExtensionId);
                }
            }
            return false;
        }
        /// <summary>
        /// The two hashes are combined with XOR, so swapping the two ids gives the same hash.
        /// Equals still tells such instances apart, because it compares each id with its
        /// counterpart.
        /// </summary>
        public override int GetHashCode() => this.EntityId.GetHashCode() ^ this.TypeExtensionId.GetHashCode();
    }
}
