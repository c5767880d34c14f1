/*
 * Value key for a property, made of the owning type id, an optional type-extension id and the
 * property name. It serializes as a data contract, and a null extension id is left out of the
 * output.
 */
using System;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries
{
    [DataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries")]
    public struct PropertyId
    {
        public static bool operator ==(PropertyId left, PropertyId right) => left.Equals(right);
        public static bool operator !=(PropertyId left, PropertyId right) => !(left == right);

        public PropertyId(Guid typeId, Guid? typeExtensionId, string name)
        {
            this.TypeId = typeId;
            this.TypeExtensionId = typeExtensionId;
            this.Name = name;
        }

        [DataMember]
        public Guid TypeId { get; private set; }
        [DataMember(EmitDefaultValue = false)]
        public Guid? TypeExtensionId { get; private set; }
        [DataMember]
        public string Name { get; private set; }

        public override string ToString()
        {
            // The extension id appears in the text only when one is set.
            if (this.TypeExtensionId != null) { return $"TypeId={this.TypeId}, TypeExtensionId={this.TypeExtensionId}, PropertyName={this.Name}"; }
            return $"TypeId={this.TypeId}, PropertyName={this.Name}";
        }
        public override bool Equals(object obj)
        {
            if (obj is PropertyId propertyId)
            {
                if (this.TypeId.Equals(propertyId.TypeId))
                {
                    // For Nullable<Guid>, null equals null, while null never equals a value. The
                    // name is then compared with object.Equals, which handles null names and
                    // compares case-sensitively.
                    if (this.TypeExtensionId.Equals(propertyId.TypeExtensionId))
                    {
                        return object.Equals(this.Name, propertyId.Name);
                    }                    
                }
            }
            return false;
        }
        /// <summary>
        /// A null extension id hashes as 0 and a null name adds 0. Two ids that differ only by such
        /// nulls can collide, but Equals still separates them.
        /// </summary>
        public override int GetHashCode() => this.TypeId.GetHashCode() ^ this.TypeExtensionId.GetHashCode() ^ (this.Name?.GetHashCode() ?? 0);
    }
}
