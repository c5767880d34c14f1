/*
 * Common base that carries a name-keyed property list created on first use, with lookups that read
 * a property's text as an integer, a floating-point number or a plain string. Property keeps the
 * raw text and parses it on each read; PropertyList holds one property per name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CRLib.PCB
{
    abstract class PCBObject
    {
        /// <summary>
        /// Null until the first AddProperty; every query treats null as having no properties.
        /// </summary>
        private PropertyList properties;

        //
        // queries
        //

        public int PropertyCount
        {
            get
            {
                if (properties != null)
                    return properties.Count;

                return 0;
            }
        }

        public Property FindPropertyByName(string name)
        {
            if (properties != null)
                return properties.FindByName(name);

            return null;
        }

        /// <summary>
        /// The return value tells whether the property exists, not whether it parsed: text "abc"
        /// gives true with a null result, and "42" gives true with 42.
        /// </summary>
        public bool TryGetPropertyValueI(string name, out long? result)
        {
            Property property = FindPropertyByName(name);
            if (property == null)
            {
                result = null;
                return false;
            }

            result = property.ValueI;
            return true;
        }

        /// <summary>
        /// Text "1,234.5" gives true with 1234.5, since thousands separators are allowed; text that
        /// does not parse gives true with null.
        /// </summary>
        public bool TryGetPropertyValueF(string name, out double? result)
        {
            Property property = FindPropertyByName(name);
            if (property == null)
            {
                result = null;
                return false;
            }

            result = property.ValueF;
            return true;
        }

        /// <summary>
        /// Null both for a missing property and for a property whose text is null.
        /// </summary>
        public string TryGetPropertyValueS(string name)
        {
            Property property = FindPropertyByName(name);
            if (property != null)
                return property.ValueS;

            return null;
        }

        //
        // modifications
        //

        public void AddProperty(PropertyType type, string name, string value)
        {
            if (properties == null)
                properties = new PropertyList();

            // A repeated name throws ArgumentException from PropertyList.Add; the list stays
            // created even then.
            properties.Add(type, name, value);
        }
    }

    class Property
    {
        private PropertyType type;

        private string name;

        public Property(PropertyType type, string name, string value)
        {
            this.type = type;
            this.name = name;
            Value = value;
        }

        public PropertyType Type => type;

        public string Name => name;

        public string Value { get; set; }

        public long? ValueI
        {
            get
            {
                // Default integer parsing with the current culture, so "12.0" or "1e3" give null.
                if (long.TryParse(Value, out long value))
                    return value;

                return null;
            }
        }

        public double? ValueF
        {
            get
            {
                // Parses with the invariant number format, so the text is read the same way
                // regardless of the machine settings.
                if (double.TryParse(Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out double value))
                    return value;

                return null;
            }
        }

        public string ValueS => Value;
    }

    class PropertyList : Dictionary<string, Property>
    {
        /// <summary>
        /// The dictionary Add throws on a repeated name instead of replacing the property.
        /// </summary>
        public Property Add(PropertyType type, string name, string value)
        {
            Property property = new Property(type, name, value);
            base.Add(name, property);
            return property;
        }

        public Property FindByName(string name)
        {
            Property result = null;

            // Returns null when no property has this name.
            if (TryGetValue(name, out result))
                return result;

            return null;
        }
    }
}
