/*
 * Value type that points at an entity by id and carries an optional display name. Its
 * serialization string is either "id" or "id:name", and Parse and TryParse split that string at
 * the first colon. Equality and hashing look only at Id, so the name does not take part in
 * comparisons. A TypeConverter registered through the attribute converts a reference to its name
 * string or to its Guid, and builds one from any IEntity through that entity's Reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries
{
    [DataContract(Namespace = "http://schemas.example/ns/Data/ExtensibleLibraries"), TypeConverter(typeof(EntityReferenceTypeConverter))]
    public struct EntityReference
    {
        public static bool operator ==(EntityReference left, EntityReference right) => left.Equals(right);
        public static bool operator !=(EntityReference left, EntityReference right) => !(left == right);
        /// <summary>
        /// Text before the first ':' must parse as a Guid, or Guid.Parse throws. Everything after
        /// it becomes the name, including any further colons or an empty string. For example
        /// "&lt;guid&gt;:Pump:A" gives Name "Pump:A", while a bare "&lt;guid&gt;" gives a null
        /// Name.
        /// </summary>
        public static EntityReference ParseFromSerializationString(string s)
        {
            Guid entityReferenceId;
            string entityReferenceName = null;
            int separatorIndex = s.IndexOf(':');
            if (separatorIndex < 0) { entityReferenceId = Guid.Parse(s); }
            else
            {
                entityReferenceId = Guid.Parse(s.Remove(separatorIndex));
                entityReferenceName = s.Substring(separatorIndex + 1);
            }
            return new EntityReference(entityReferenceId, entityReferenceName);
        }
        /// <summary>
        /// The string is split the same way as in ParseFromSerializationString, but a bad id makes
        /// this return false instead of throwing. On failure the out value still holds Guid.Empty
        /// together with whatever name followed the colon, and the name part is never checked.
        /// </summary>
        public static bool TryParseFromSerializationString(string s, out EntityReference entityReference)
        {
            bool result = true;
            Guid entityReferenceId = Guid.Empty;
            string entityReferenceName = null;
            int separatorIndex = s.IndexOf(':');
            if (separatorIndex < 0) { result &= Guid.TryParse(s, out entityReferenceId); }
            else
            {
                result &= Guid.TryParse(s.Remove(separatorIndex), out entityReferenceId);
                entityReferenceName = s.Substring(separatorIndex + 1);
            }
            entityReference = new EntityReference(entityReferenceId, entityReferenceName);
            return result;
        }

        public EntityReference(Guid id, string name)
        {
            this.Id = id;
            this.Name = name;
        }

        [DataMember]
        public Guid Id { get; private set; }
        [DataMember(EmitDefaultValue = false)]
        public string Name { get; private set; }

        /// <summary>
        /// A null Name and an empty Name both produce just the id. A reference with Name ""
        /// therefore comes back with a null Name after a round trip.
        /// </summary>
        public string ToSerializationString()
        {
            if (!string.IsNullOrEmpty(this.Name)) { return $"{this.Id}:{this.Name}"; }
            return $"{this.Id}";
        }
        /// <summary>
        /// ToString returns only the name, which may be null. The type converter relies on this for
        /// conversion to string, so the result is not the serialization string.
        /// </summary>
        public override string ToString() => this.Name;
        public override bool Equals(object obj)
        {
            // Only Id is compared, so two references with the same id but different names are
            // equal. This matches GetHashCode.
            if (obj is EntityReference entityReference) { return this.Id.Equals(entityReference.Id); }
            return false;
        }
        public override int GetHashCode() => this.Id.GetHashCode();
    }

    internal class EntityReferenceTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || destinationType == typeof(Guid);
        }
        /// <summary>
        /// The value must be a boxed EntityReference. Conversion to string yields Name through
        /// ToString, and conversion to Guid yields Id.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var entityReference = (EntityReference)value;
            if (destinationType == typeof(string)) { return entityReference.ToString(); }
            if (destinationType == typeof(Guid)) { return entityReference.Id; }
            throw new NotSupportedException();
        }
        /// <summary>
        /// Only IEntity sources are accepted, so strings cannot be converted from here. Text has to
        /// go through TryParseFromSerializationString instead.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return typeof(IEntity).IsAssignableFrom(sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is IEntity entity) { return entity.Reference; }
            throw new NotSupportedException();
        }
    }
}
