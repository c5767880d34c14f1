/*
 * Holds one CAD property: an id fixed at construction plus a settable name, untyped value and
 * value type, defaulting to string; ToString shows all three.
 */
using System;

namespace SelsaRix.Serializer.Model
{
    public class CADProperty
    {
        public string Id { get; private set; }
        public CADProperty(string id, string name, object value = null, CADPropertyType type = CADPropertyType.@string)
        {
            Id = id;
            Name = name;
            Value = value;
            Type = type;
        }

        public string Name { get; set; }

        public object Value { get; set; }

        public CADPropertyType Type { get; set; }

        public override string ToString()
        {
            return $"{Name} : {Value} ({Type})";
        }
    }
}
